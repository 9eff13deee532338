namespace SportsDriveRecorder.Dialogs
{
    partial class ConfigDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBasic = new System.Windows.Forms.TabPage();
            this.grpQuality = new System.Windows.Forms.GroupBox();
            this.cmbBackCamera = new System.Windows.Forms.ComboBox();
            this.dataSet = new System.Data.DataSet();
            this.tblBuzzerAction = new System.Data.DataTable();
            this.colBzrActId = new System.Data.DataColumn();
            this.colBzrActName = new System.Data.DataColumn();
            this.tblRec = new System.Data.DataTable();
            this.colRecId = new System.Data.DataColumn();
            this.colRecName = new System.Data.DataColumn();
            this.tblBuzzerOperation = new System.Data.DataTable();
            this.colBzrOpeId = new System.Data.DataColumn();
            this.colBzrOpeName = new System.Data.DataColumn();
            this.tblBuzzerNoCard = new System.Data.DataTable();
            this.colBzrCrdId = new System.Data.DataColumn();
            this.colBzrCrdName = new System.Data.DataColumn();
            this.tblQuality = new System.Data.DataTable();
            this.colQualityId = new System.Data.DataColumn();
            this.colQualityName = new System.Data.DataColumn();
            this.tblPower = new System.Data.DataTable();
            this.colPowerId = new System.Data.DataColumn();
            this.colPowerName = new System.Data.DataColumn();
            this.tblBackCamera = new System.Data.DataTable();
            this.colBackCameraId = new System.Data.DataColumn();
            this.colBackCameraName = new System.Data.DataColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbQuality = new System.Windows.Forms.ComboBox();
            this.lblQltCaption = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.tabSensor = new System.Windows.Forms.TabPage();
            this.grpDtlAngle = new System.Windows.Forms.GroupBox();
            this.customLabel1 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlAngle2 = new SportsDriveRecorder.Controls.CustomLabel();
            this.customLabel2 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlAngCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrDtlAngle = new System.Windows.Forms.NumericUpDown();
            this.trcDtlAngle = new System.Windows.Forms.TrackBar();
            this.grpDtlSns = new System.Windows.Forms.GroupBox();
            this.lblDtlSensor4 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlSnsCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrDtlSns = new System.Windows.Forms.NumericUpDown();
            this.btnDtlSnsHigh = new System.Windows.Forms.Button();
            this.btnDtlSnsNormal = new System.Windows.Forms.Button();
            this.lblDtlSnsLow = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlSnsHigh = new SportsDriveRecorder.Controls.CustomLabel();
            this.trcDtlSns = new System.Windows.Forms.TrackBar();
            this.grpDtlCross = new System.Windows.Forms.GroupBox();
            this.lblDtlCrsHigh = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlCrsCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlCrsLow = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlCross2 = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrDtlCrs = new System.Windows.Forms.NumericUpDown();
            this.trcDtlCrs = new System.Windows.Forms.TrackBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnInitialize = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabBasic.SuspendLayout();
            this.grpQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBackCamera)).BeginInit();
            this.tabSensor.SuspendLayout();
            this.grpDtlAngle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlAngle)).BeginInit();
            this.grpDtlSns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlSns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlSns)).BeginInit();
            this.grpDtlCross.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlCrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlCrs)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.None;
            this.pnlMain.Controls.Add(this.btnInitialize);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.tabControl);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBasic);
            this.tabControl.Controls.Add(this.tabSensor);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabBasic
            // 
            this.tabBasic.BackColor = System.Drawing.SystemColors.Control;
            this.tabBasic.Controls.Add(this.grpQuality);
            resources.ApplyResources(this.tabBasic, "tabBasic");
            this.tabBasic.Name = "tabBasic";
            // 
            // grpQuality
            // 
            this.grpQuality.Controls.Add(this.cmbBackCamera);
            this.grpQuality.Controls.Add(this.label1);
            this.grpQuality.Controls.Add(this.cmbQuality);
            this.grpQuality.Controls.Add(this.lblQltCaption);
            this.grpQuality.Controls.Add(this.lblQuality);
            resources.ApplyResources(this.grpQuality, "grpQuality");
            this.grpQuality.Name = "grpQuality";
            this.grpQuality.TabStop = false;
            // 
            // cmbBackCamera
            // 
            this.cmbBackCamera.DataSource = this.dataSet;
            this.cmbBackCamera.DisplayMember = "BackCamera.Name";
            this.cmbBackCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackCamera.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBackCamera, "cmbBackCamera");
            this.cmbBackCamera.Name = "cmbBackCamera";
            this.cmbBackCamera.ValueMember = "BackCamera.Id";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblBuzzerAction,
            this.tblRec,
            this.tblBuzzerOperation,
            this.tblBuzzerNoCard,
            this.tblQuality,
            this.tblPower,
            this.tblBackCamera});
            // 
            // tblBuzzerAction
            // 
            this.tblBuzzerAction.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrActId,
            this.colBzrActName});
            this.tblBuzzerAction.TableName = "BuzzerAction";
            // 
            // colBzrActId
            // 
            this.colBzrActId.ColumnName = "Id";
            this.colBzrActId.DataType = typeof(int);
            // 
            // colBzrActName
            // 
            this.colBzrActName.ColumnName = "Name";
            // 
            // tblRec
            // 
            this.tblRec.Columns.AddRange(new System.Data.DataColumn[] {
            this.colRecId,
            this.colRecName});
            this.tblRec.TableName = "Rec";
            // 
            // colRecId
            // 
            this.colRecId.ColumnName = "Id";
            this.colRecId.DataType = typeof(int);
            // 
            // colRecName
            // 
            this.colRecName.ColumnName = "Name";
            // 
            // tblBuzzerOperation
            // 
            this.tblBuzzerOperation.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrOpeId,
            this.colBzrOpeName});
            this.tblBuzzerOperation.TableName = "BuzzerOperation";
            // 
            // colBzrOpeId
            // 
            this.colBzrOpeId.ColumnName = "Id";
            this.colBzrOpeId.DataType = typeof(int);
            // 
            // colBzrOpeName
            // 
            this.colBzrOpeName.Caption = "Name";
            this.colBzrOpeName.ColumnName = "Name";
            // 
            // tblBuzzerNoCard
            // 
            this.tblBuzzerNoCard.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrCrdId,
            this.colBzrCrdName});
            this.tblBuzzerNoCard.TableName = "BuzzerNoCard";
            // 
            // colBzrCrdId
            // 
            this.colBzrCrdId.ColumnName = "Id";
            this.colBzrCrdId.DataType = typeof(int);
            // 
            // colBzrCrdName
            // 
            this.colBzrCrdName.ColumnName = "Name";
            // 
            // tblQuality
            // 
            this.tblQuality.Columns.AddRange(new System.Data.DataColumn[] {
            this.colQualityId,
            this.colQualityName});
            this.tblQuality.TableName = "Quality";
            // 
            // colQualityId
            // 
            this.colQualityId.ColumnName = "Id";
            this.colQualityId.DataType = typeof(int);
            // 
            // colQualityName
            // 
            this.colQualityName.ColumnName = "Name";
            // 
            // tblPower
            // 
            this.tblPower.Columns.AddRange(new System.Data.DataColumn[] {
            this.colPowerId,
            this.colPowerName});
            this.tblPower.TableName = "Power";
            // 
            // colPowerId
            // 
            this.colPowerId.ColumnName = "Id";
            this.colPowerId.DataType = typeof(int);
            // 
            // colPowerName
            // 
            this.colPowerName.ColumnName = "Name";
            // 
            // tblBackCamera
            // 
            this.tblBackCamera.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBackCameraId,
            this.colBackCameraName});
            this.tblBackCamera.TableName = "BackCamera";
            // 
            // colBackCameraId
            // 
            this.colBackCameraId.ColumnName = "Id";
            this.colBackCameraId.DataType = typeof(int);
            // 
            // colBackCameraName
            // 
            this.colBackCameraName.ColumnName = "Name";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbQuality
            // 
            this.cmbQuality.DataSource = this.dataSet;
            this.cmbQuality.DisplayMember = "Quality.Name";
            this.cmbQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuality.FormattingEnabled = true;
            resources.ApplyResources(this.cmbQuality, "cmbQuality");
            this.cmbQuality.Name = "cmbQuality";
            this.cmbQuality.ValueMember = "Quality.Id";
            // 
            // lblQltCaption
            // 
            resources.ApplyResources(this.lblQltCaption, "lblQltCaption");
            this.lblQltCaption.Name = "lblQltCaption";
            // 
            // lblQuality
            // 
            resources.ApplyResources(this.lblQuality, "lblQuality");
            this.lblQuality.Name = "lblQuality";
            // 
            // tabSensor
            // 
            this.tabSensor.BackColor = System.Drawing.SystemColors.Control;
            this.tabSensor.Controls.Add(this.grpDtlAngle);
            this.tabSensor.Controls.Add(this.grpDtlSns);
            this.tabSensor.Controls.Add(this.grpDtlCross);
            resources.ApplyResources(this.tabSensor, "tabSensor");
            this.tabSensor.Name = "tabSensor";
            // 
            // grpDtlAngle
            // 
            this.grpDtlAngle.Controls.Add(this.customLabel1);
            this.grpDtlAngle.Controls.Add(this.lblDtlAngle2);
            this.grpDtlAngle.Controls.Add(this.customLabel2);
            this.grpDtlAngle.Controls.Add(this.lblDtlAngCaption);
            this.grpDtlAngle.Controls.Add(this.nmrDtlAngle);
            this.grpDtlAngle.Controls.Add(this.trcDtlAngle);
            resources.ApplyResources(this.grpDtlAngle, "grpDtlAngle");
            this.grpDtlAngle.Name = "grpDtlAngle";
            this.grpDtlAngle.TabStop = false;
            // 
            // customLabel1
            // 
            resources.ApplyResources(this.customLabel1, "customLabel1");
            this.customLabel1.Name = "customLabel1";
            // 
            // lblDtlAngle2
            // 
            resources.ApplyResources(this.lblDtlAngle2, "lblDtlAngle2");
            this.lblDtlAngle2.Name = "lblDtlAngle2";
            // 
            // customLabel2
            // 
            resources.ApplyResources(this.customLabel2, "customLabel2");
            this.customLabel2.Name = "customLabel2";
            // 
            // lblDtlAngCaption
            // 
            resources.ApplyResources(this.lblDtlAngCaption, "lblDtlAngCaption");
            this.lblDtlAngCaption.Name = "lblDtlAngCaption";
            // 
            // nmrDtlAngle
            // 
            resources.ApplyResources(this.nmrDtlAngle, "nmrDtlAngle");
            this.nmrDtlAngle.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nmrDtlAngle.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            -2147483648});
            this.nmrDtlAngle.Name = "nmrDtlAngle";
            this.nmrDtlAngle.ValueChanged += new System.EventHandler(this.nmrDtlAngle_ValueChanged);
            this.nmrDtlAngle.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // trcDtlAngle
            // 
            resources.ApplyResources(this.trcDtlAngle, "trcDtlAngle");
            this.trcDtlAngle.Maximum = 45;
            this.trcDtlAngle.Minimum = -45;
            this.trcDtlAngle.Name = "trcDtlAngle";
            this.trcDtlAngle.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcDtlAngle.Value = 1;
            this.trcDtlAngle.ValueChanged += new System.EventHandler(this.trcDtlAngle_ValueChanged);
            // 
            // grpDtlSns
            // 
            this.grpDtlSns.Controls.Add(this.lblDtlSensor4);
            this.grpDtlSns.Controls.Add(this.lblDtlSnsCaption);
            this.grpDtlSns.Controls.Add(this.nmrDtlSns);
            this.grpDtlSns.Controls.Add(this.btnDtlSnsHigh);
            this.grpDtlSns.Controls.Add(this.btnDtlSnsNormal);
            this.grpDtlSns.Controls.Add(this.lblDtlSnsLow);
            this.grpDtlSns.Controls.Add(this.lblDtlSnsHigh);
            this.grpDtlSns.Controls.Add(this.trcDtlSns);
            resources.ApplyResources(this.grpDtlSns, "grpDtlSns");
            this.grpDtlSns.Name = "grpDtlSns";
            this.grpDtlSns.TabStop = false;
            // 
            // lblDtlSensor4
            // 
            resources.ApplyResources(this.lblDtlSensor4, "lblDtlSensor4");
            this.lblDtlSensor4.Name = "lblDtlSensor4";
            // 
            // lblDtlSnsCaption
            // 
            resources.ApplyResources(this.lblDtlSnsCaption, "lblDtlSnsCaption");
            this.lblDtlSnsCaption.Name = "lblDtlSnsCaption";
            // 
            // nmrDtlSns
            // 
            this.nmrDtlSns.DecimalPlaces = 2;
            this.nmrDtlSns.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nmrDtlSns, "nmrDtlSns");
            this.nmrDtlSns.Maximum = new decimal(new int[] {
            70,
            0,
            0,
            131072});
            this.nmrDtlSns.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            131072});
            this.nmrDtlSns.Name = "nmrDtlSns";
            this.nmrDtlSns.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            this.nmrDtlSns.ValueChanged += new System.EventHandler(this.nmrDtlSns_ValueChanged);
            this.nmrDtlSns.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // btnDtlSnsHigh
            // 
            resources.ApplyResources(this.btnDtlSnsHigh, "btnDtlSnsHigh");
            this.btnDtlSnsHigh.Name = "btnDtlSnsHigh";
            this.btnDtlSnsHigh.UseVisualStyleBackColor = true;
            this.btnDtlSnsHigh.Click += new System.EventHandler(this.btnDtlSnsHigh_Click);
            // 
            // btnDtlSnsNormal
            // 
            resources.ApplyResources(this.btnDtlSnsNormal, "btnDtlSnsNormal");
            this.btnDtlSnsNormal.Name = "btnDtlSnsNormal";
            this.btnDtlSnsNormal.UseVisualStyleBackColor = true;
            this.btnDtlSnsNormal.Click += new System.EventHandler(this.btnDtlSnsNormal_Click);
            // 
            // lblDtlSnsLow
            // 
            resources.ApplyResources(this.lblDtlSnsLow, "lblDtlSnsLow");
            this.lblDtlSnsLow.Name = "lblDtlSnsLow";
            // 
            // lblDtlSnsHigh
            // 
            resources.ApplyResources(this.lblDtlSnsHigh, "lblDtlSnsHigh");
            this.lblDtlSnsHigh.Name = "lblDtlSnsHigh";
            // 
            // trcDtlSns
            // 
            resources.ApplyResources(this.trcDtlSns, "trcDtlSns");
            this.trcDtlSns.Maximum = 70;
            this.trcDtlSns.Minimum = 30;
            this.trcDtlSns.Name = "trcDtlSns";
            this.trcDtlSns.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcDtlSns.Value = 50;
            this.trcDtlSns.ValueChanged += new System.EventHandler(this.trcDtlSns_ValueChanged);
            // 
            // grpDtlCross
            // 
            this.grpDtlCross.Controls.Add(this.lblDtlCrsHigh);
            this.grpDtlCross.Controls.Add(this.lblDtlCrsCaption);
            this.grpDtlCross.Controls.Add(this.lblDtlCrsLow);
            this.grpDtlCross.Controls.Add(this.lblDtlCross2);
            this.grpDtlCross.Controls.Add(this.nmrDtlCrs);
            this.grpDtlCross.Controls.Add(this.trcDtlCrs);
            resources.ApplyResources(this.grpDtlCross, "grpDtlCross");
            this.grpDtlCross.Name = "grpDtlCross";
            this.grpDtlCross.TabStop = false;
            // 
            // lblDtlCrsHigh
            // 
            resources.ApplyResources(this.lblDtlCrsHigh, "lblDtlCrsHigh");
            this.lblDtlCrsHigh.Name = "lblDtlCrsHigh";
            // 
            // lblDtlCrsCaption
            // 
            resources.ApplyResources(this.lblDtlCrsCaption, "lblDtlCrsCaption");
            this.lblDtlCrsCaption.Name = "lblDtlCrsCaption";
            // 
            // lblDtlCrsLow
            // 
            resources.ApplyResources(this.lblDtlCrsLow, "lblDtlCrsLow");
            this.lblDtlCrsLow.Name = "lblDtlCrsLow";
            // 
            // lblDtlCross2
            // 
            resources.ApplyResources(this.lblDtlCross2, "lblDtlCross2");
            this.lblDtlCross2.Name = "lblDtlCross2";
            // 
            // nmrDtlCrs
            // 
            this.nmrDtlCrs.DecimalPlaces = 2;
            resources.ApplyResources(this.nmrDtlCrs, "nmrDtlCrs");
            this.nmrDtlCrs.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nmrDtlCrs.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            this.nmrDtlCrs.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this.nmrDtlCrs.Name = "nmrDtlCrs";
            this.nmrDtlCrs.Value = new decimal(new int[] {
            10,
            0,
            0,
            131072});
            this.nmrDtlCrs.ValueChanged += new System.EventHandler(this.nmrDtlCrs_ValueChanged);
            this.nmrDtlCrs.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // trcDtlCrs
            // 
            resources.ApplyResources(this.trcDtlCrs, "trcDtlCrs");
            this.trcDtlCrs.Maximum = 50;
            this.trcDtlCrs.Minimum = 10;
            this.trcDtlCrs.Name = "trcDtlCrs";
            this.trcDtlCrs.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcDtlCrs.Value = 10;
            this.trcDtlCrs.ValueChanged += new System.EventHandler(this.trcDtlCross_ValueChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnInitialize
            // 
            resources.ApplyResources(this.btnInitialize, "btnInitialize");
            this.btnInitialize.Name = "btnInitialize";
            this.btnInitialize.UseVisualStyleBackColor = true;
            this.btnInitialize.Click += new System.EventHandler(this.btnInitialize_Click);
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.btnOk;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Name = "ConfigDialog";
            this.Title = "本体設定";
            this.Load += new System.EventHandler(this.ConfigDialog_Load);
            this.pnlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabBasic.ResumeLayout(false);
            this.grpQuality.ResumeLayout(false);
            this.grpQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBackCamera)).EndInit();
            this.tabSensor.ResumeLayout(false);
            this.grpDtlAngle.ResumeLayout(false);
            this.grpDtlAngle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlAngle)).EndInit();
            this.grpDtlSns.ResumeLayout(false);
            this.grpDtlSns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlSns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlSns)).EndInit();
            this.grpDtlCross.ResumeLayout(false);
            this.grpDtlCross.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlCrs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlCrs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBasic;
        private System.Windows.Forms.TabPage tabSensor;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox grpQuality;
        private System.Windows.Forms.ComboBox cmbQuality;
        private System.Windows.Forms.Label lblQltCaption;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.Button btnInitialize;
        private System.Windows.Forms.GroupBox grpDtlAngle;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlAngle2;
        private System.Windows.Forms.NumericUpDown nmrDtlAngle;
        private System.Windows.Forms.GroupBox grpDtlCross;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsHigh;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsLow;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCross2;
        private System.Windows.Forms.NumericUpDown nmrDtlCrs;
        private System.Windows.Forms.TrackBar trcDtlCrs;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlAngCaption;
        private System.Windows.Forms.GroupBox grpDtlSns;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSensor4;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsCaption;
        private System.Windows.Forms.NumericUpDown nmrDtlSns;
        private System.Windows.Forms.Button btnDtlSnsHigh;
        private System.Windows.Forms.Button btnDtlSnsNormal;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsLow;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsHigh;
        private System.Windows.Forms.TrackBar trcDtlSns;
        private SportsDriveRecorder.Controls.CustomLabel customLabel1;
        private SportsDriveRecorder.Controls.CustomLabel customLabel2;
        private System.Windows.Forms.TrackBar trcDtlAngle;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable tblBuzzerAction;
        private System.Data.DataColumn colBzrActId;
        private System.Data.DataColumn colBzrActName;
        private System.Data.DataTable tblRec;
        private System.Data.DataColumn colRecId;
        private System.Data.DataColumn colRecName;
        private System.Data.DataTable tblBuzzerOperation;
        private System.Data.DataColumn colBzrOpeId;
        private System.Data.DataColumn colBzrOpeName;
        private System.Data.DataTable tblBuzzerNoCard;
        private System.Data.DataColumn colBzrCrdId;
        private System.Data.DataColumn colBzrCrdName;
        private System.Data.DataTable tblQuality;
        private System.Data.DataColumn colQualityId;
        private System.Data.DataColumn colQualityName;
        private System.Data.DataTable tblPower;
        private System.Data.DataColumn colPowerId;
        private System.Data.DataColumn colPowerName;
        private System.Windows.Forms.ComboBox cmbBackCamera;
        private System.Windows.Forms.Label label1;
        private System.Data.DataTable tblBackCamera;
        private System.Data.DataColumn colBackCameraId;
        private System.Data.DataColumn colBackCameraName;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsCaption;
    }
}
