namespace SportsDriveRecorder
{
    partial class frmMain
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackupBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSnapShot = new System.Windows.Forms.Button();
            this.btnStopWatch = new System.Windows.Forms.Button();
            this.btnGoogleEarth = new System.Windows.Forms.Button();
            this.btnFullScreen = new System.Windows.Forms.Button();
            this.btnCut = new System.Windows.Forms.CheckBox();
            this.btnZoom = new System.Windows.Forms.CheckBox();
            this.btnSpeed = new System.Windows.Forms.CheckBox();
            this.btnCircleChart = new System.Windows.Forms.CheckBox();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.dgcRecThumb = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgcRecDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvRec = new SportsDriveRecorder.Controls.CustomDataGridView();
            this.tabRec = new System.Windows.Forms.TabPage();
            this.dgcChapterThumb = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgcChapterDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvChapter = new SportsDriveRecorder.Controls.CustomDataGridView();
            this.tabChapter = new System.Windows.Forms.TabPage();
            this.dgcEventThumb = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgcEventDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEvent = new SportsDriveRecorder.Controls.CustomDataGridView();
            this.tabEvent = new System.Windows.Forms.TabPage();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.lineChart = new SportsDriveRecorder.LineChart();
            this.pnlLineChart = new System.Windows.Forms.Panel();
            this.sMeterAnalog = new SportsDriveRecorder.SpeedMeter();
            this.sMeterDigital = new SportsDriveRecorder.SpeedMeter();
            this.pnlSpeed = new System.Windows.Forms.Panel();
            this.circleChart = new SportsDriveRecorder.CircleChart();
            this.pnlCircleChart = new System.Windows.Forms.Panel();
            this.pctGps = new System.Windows.Forms.PictureBox();
            this.pnlGps = new System.Windows.Forms.Panel();
            this.pnlGraphBottom = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.playMoviePanel = new SportsDriveRecorder.PlayMoviePanel();
            this.webMapControl = new SportsDriveRecorder.WebMapControl();
            this.btnMapPopup = new System.Windows.Forms.Button();
            this.btnMapHide = new System.Windows.Forms.Button();
            this.pnlMapTool = new System.Windows.Forms.Panel();
            this.pnlMapMain = new System.Windows.Forms.Panel();
            this.pnlMap = new System.Windows.Forms.Panel();
            this.btnMapShow = new System.Windows.Forms.Button();
            this.pnlMapButton = new System.Windows.Forms.Panel();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.dataSet = new System.Data.DataSet();
            this.tblRec = new System.Data.DataTable();
            this.colRecDateString = new System.Data.DataColumn();
            this.colRecThumb = new System.Data.DataColumn();
            this.tblChapter = new System.Data.DataTable();
            this.colChapterDateString = new System.Data.DataColumn();
            this.colChapterThumb = new System.Data.DataColumn();
            this.colChapterChapterData = new System.Data.DataColumn();
            this.tblEvent = new System.Data.DataTable();
            this.colEventDateString = new System.Data.DataColumn();
            this.colEventThumb = new System.Data.DataColumn();
            this.colEventMoveProtectInfo = new System.Data.DataColumn();
            this.mnuMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabRec.SuspendLayout();
            this.tabChapter.SuspendLayout();
            this.tabEvent.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlGraphBottom.SuspendLayout();
            this.pnlLineChart.SuspendLayout();
            this.pnlSpeed.SuspendLayout();
            this.pnlCircleChart.SuspendLayout();
            this.pnlGps.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.pnlMap.SuspendLayout();
            this.pnlMapMain.SuspendLayout();
            this.pnlMapTool.SuspendLayout();
            this.pnlMapButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblChapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctGps)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiBackup});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Size = new System.Drawing.Size(1280, 24);
            this.mnuMain.TabIndex = 5;
            this.mnuMain.Name = "mnuMain";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveAs});
            this.tsmiFile.Size = new System.Drawing.Size(100, 20);
            this.tsmiFile.Text = "ファイル(&F)";
            this.tsmiFile.Name = "tsmiFile";
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Enabled = false;
            this.tsmiSaveAs.Size = new System.Drawing.Size(220, 22);
            this.tsmiSaveAs.Text = "名前を付けて保存(&A)...";
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            // 
            // tsmiBackup
            // 
            this.tsmiBackup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBackupBackup});
            this.tsmiBackup.Size = new System.Drawing.Size(100, 20);
            this.tsmiBackup.Text = "バックアップ(&B)";
            this.tsmiBackup.Name = "tsmiBackup";
            // 
            // tsmiBackupBackup
            // 
            this.tsmiBackupBackup.Enabled = false;
            this.tsmiBackupBackup.Size = new System.Drawing.Size(220, 22);
            this.tsmiBackupBackup.Text = "バックアップを作成(&B)...";
            this.tsmiBackupBackup.Name = "tsmiBackupBackup";
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(4, 4);
            this.btnOpenFile.Size = new System.Drawing.Size(84, 32);
            this.btnOpenFile.TabIndex = 0;
            this.btnOpenFile.Text = "開く";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(92, 4);
            this.btnSetting.Size = new System.Drawing.Size(84, 32);
            this.btnSetting.TabIndex = 1;
            this.btnSetting.Text = "本体設定";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(180, 4);
            this.btnSave.Size = new System.Drawing.Size(84, 32);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Name = "btnSave";
            // 
            // btnSnapShot
            // 
            this.btnSnapShot.Enabled = false;
            this.btnSnapShot.Location = new System.Drawing.Point(268, 4);
            this.btnSnapShot.Size = new System.Drawing.Size(84, 32);
            this.btnSnapShot.TabIndex = 3;
            this.btnSnapShot.Text = "静止画保存";
            this.btnSnapShot.UseVisualStyleBackColor = true;
            this.btnSnapShot.Name = "btnSnapShot";
            this.btnSnapShot.Click += new System.EventHandler(this.btnSnapShot_Click);
            // 
            // btnStopWatch
            // 
            this.btnStopWatch.Enabled = false;
            this.btnStopWatch.Location = new System.Drawing.Point(356, 4);
            this.btnStopWatch.Size = new System.Drawing.Size(84, 32);
            this.btnStopWatch.TabIndex = 4;
            this.btnStopWatch.Text = "ストップウォッチ";
            this.btnStopWatch.UseVisualStyleBackColor = true;
            this.btnStopWatch.Name = "btnStopWatch";
            this.btnStopWatch.Click += new System.EventHandler(this.btnStopWatch_Click);
            // 
            // btnGoogleEarth
            // 
            this.btnGoogleEarth.Enabled = false;
            this.btnGoogleEarth.Location = new System.Drawing.Point(444, 4);
            this.btnGoogleEarth.Size = new System.Drawing.Size(84, 32);
            this.btnGoogleEarth.TabIndex = 5;
            this.btnGoogleEarth.Text = "KML出力";
            this.btnGoogleEarth.UseVisualStyleBackColor = true;
            this.btnGoogleEarth.Visible = false;
            this.btnGoogleEarth.Name = "btnGoogleEarth";
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.Enabled = false;
            this.btnFullScreen.Location = new System.Drawing.Point(532, 4);
            this.btnFullScreen.Size = new System.Drawing.Size(84, 32);
            this.btnFullScreen.TabIndex = 6;
            this.btnFullScreen.Text = "全画面";
            this.btnFullScreen.UseVisualStyleBackColor = true;
            this.btnFullScreen.Name = "btnFullScreen";
            // 
            // btnCut
            // 
            this.btnCut.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCut.Enabled = false;
            this.btnCut.Location = new System.Drawing.Point(620, 4);
            this.btnCut.Size = new System.Drawing.Size(84, 32);
            this.btnCut.TabIndex = 10;
            this.btnCut.Text = "切り出し";
            this.btnCut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCut.UseVisualStyleBackColor = true;
            this.btnCut.Name = "btnCut";
            // 
            // btnZoom
            // 
            this.btnZoom.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnZoom.Enabled = false;
            this.btnZoom.Location = new System.Drawing.Point(708, 4);
            this.btnZoom.Size = new System.Drawing.Size(84, 32);
            this.btnZoom.TabIndex = 11;
            this.btnZoom.Text = "ズーム";
            this.btnZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZoom.UseVisualStyleBackColor = true;
            this.btnZoom.Name = "btnZoom";
            // 
            // btnSpeed
            // 
            this.btnSpeed.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnSpeed.Checked = true;
            this.btnSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnSpeed.Location = new System.Drawing.Point(796, 4);
            this.btnSpeed.Size = new System.Drawing.Size(84, 32);
            this.btnSpeed.TabIndex = 12;
            this.btnSpeed.Text = "速度計";
            this.btnSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSpeed.UseVisualStyleBackColor = true;
            this.btnSpeed.Name = "btnSpeed";
            this.btnSpeed.CheckedChanged += new System.EventHandler(this.btnSpeed_CheckedChanged);
            // 
            // btnCircleChart
            // 
            this.btnCircleChart.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCircleChart.Checked = true;
            this.btnCircleChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnCircleChart.Location = new System.Drawing.Point(884, 4);
            this.btnCircleChart.Size = new System.Drawing.Size(84, 32);
            this.btnCircleChart.TabIndex = 13;
            this.btnCircleChart.Text = "Gサークル";
            this.btnCircleChart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCircleChart.UseVisualStyleBackColor = true;
            this.btnCircleChart.Name = "btnCircleChart";
            this.btnCircleChart.CheckedChanged += new System.EventHandler(this.btnCircleChart_CheckedChanged);
            // 
            // lblDateTime
            // 
            this.lblDateTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDateTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDateTime.Location = new System.Drawing.Point(1000, 0);
            this.lblDateTime.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblDateTime.Size = new System.Drawing.Size(300, 40);
            this.lblDateTime.TabIndex = 20;
            this.lblDateTime.Text = "----.--.-- --:--:--";
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDateTime.Name = "lblDateTime";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnCircleChart);
            this.pnlTop.Controls.Add(this.btnSpeed);
            this.pnlTop.Controls.Add(this.btnZoom);
            this.pnlTop.Controls.Add(this.btnCut);
            this.pnlTop.Controls.Add(this.btnFullScreen);
            this.pnlTop.Controls.Add(this.btnGoogleEarth);
            this.pnlTop.Controls.Add(this.btnStopWatch);
            this.pnlTop.Controls.Add(this.btnSnapShot);
            this.pnlTop.Controls.Add(this.btnSave);
            this.pnlTop.Controls.Add(this.btnSetting);
            this.pnlTop.Controls.Add(this.btnOpenFile);
            this.pnlTop.Controls.Add(this.lblDateTime);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 24);
            this.pnlTop.Size = new System.Drawing.Size(1280, 40);
            this.pnlTop.TabIndex = 4;
            this.pnlTop.Name = "pnlTop";
            // 
            // dgcRecThumb
            // 
            this.dgcRecThumb.DataPropertyName = "Thumb";
            dataGridViewCellStyle1.NullValue = null;
            this.dgcRecThumb.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgcRecThumb.HeaderText = "サムネイル";
            this.dgcRecThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgcRecThumb.Name = "dgcRecThumb";
            this.dgcRecThumb.ReadOnly = true;
            this.dgcRecThumb.Width = 96;
            // 
            // dgcRecDate
            // 
            this.dgcRecDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgcRecDate.DataPropertyName = "DateString";
            this.dgcRecDate.HeaderText = "日時";
            this.dgcRecDate.Name = "dgcRecDate";
            this.dgcRecDate.ReadOnly = true;
            // 
            // dgvRec
            // 
            this.dgvRec.AllowUserToAddRows = false;
            this.dgvRec.AllowUserToDeleteRows = false;
            this.dgvRec.AllowUserToResizeRows = false;
            this.dgvRec.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvRec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcRecThumb,
            this.dgcRecDate});
            this.dgvRec.DataSource = this.tblRec;
            this.dgvRec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRec.Location = new System.Drawing.Point(3, 3);
            this.dgvRec.MultiSelect = false;
            this.dgvRec.ReadOnly = true;
            this.dgvRec.RowHeadersVisible = false;
            this.dgvRec.RowTemplate.Height = 64;
            this.dgvRec.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRec.Size = new System.Drawing.Size(326, 700);
            this.dgvRec.TabIndex = 0;
            this.dgvRec.Name = "dgvRec";
            this.dgvRec.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvRec_CellPainting);
            this.dgvRec.SelectionChanged += new System.EventHandler(this.dgvRec_SelectionChanged);
            // 
            // tabRec
            // 
            this.tabRec.Controls.Add(this.dgvRec);
            this.tabRec.Location = new System.Drawing.Point(4, 22);
            this.tabRec.Padding = new System.Windows.Forms.Padding(3);
            this.tabRec.Size = new System.Drawing.Size(332, 706);
            this.tabRec.TabIndex = 0;
            this.tabRec.Text = "走行記録";
            this.tabRec.UseVisualStyleBackColor = true;
            this.tabRec.Name = "tabRec";
            // 
            // dgcChapterThumb
            // 
            this.dgcChapterThumb.DataPropertyName = "Thumb";
            dataGridViewCellStyle2.NullValue = null;
            this.dgcChapterThumb.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgcChapterThumb.HeaderText = "サムネイル";
            this.dgcChapterThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgcChapterThumb.Name = "dgcChapterThumb";
            this.dgcChapterThumb.ReadOnly = true;
            this.dgcChapterThumb.Width = 96;
            // 
            // dgcChapterDate
            // 
            this.dgcChapterDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgcChapterDate.DataPropertyName = "DateString";
            this.dgcChapterDate.HeaderText = "日時";
            this.dgcChapterDate.Name = "dgcChapterDate";
            this.dgcChapterDate.ReadOnly = true;
            // 
            // dgvChapter
            // 
            this.dgvChapter.AllowUserToAddRows = false;
            this.dgvChapter.AllowUserToDeleteRows = false;
            this.dgvChapter.AllowUserToResizeRows = false;
            this.dgvChapter.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvChapter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChapter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcChapterThumb,
            this.dgcChapterDate});
            this.dgvChapter.DataSource = this.tblChapter;
            this.dgvChapter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChapter.Location = new System.Drawing.Point(3, 3);
            this.dgvChapter.MultiSelect = false;
            this.dgvChapter.ReadOnly = true;
            this.dgvChapter.RowHeadersVisible = false;
            this.dgvChapter.RowTemplate.Height = 64;
            this.dgvChapter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChapter.Size = new System.Drawing.Size(326, 700);
            this.dgvChapter.TabIndex = 0;
            this.dgvChapter.Name = "dgvChapter";
            this.dgvChapter.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvChapter_CellPainting);
            this.dgvChapter.SelectionChanged += new System.EventHandler(this.dgvChapter_SelectionChanged);
            // 
            // tabChapter
            // 
            this.tabChapter.Controls.Add(this.dgvChapter);
            this.tabChapter.Location = new System.Drawing.Point(4, 22);
            this.tabChapter.Padding = new System.Windows.Forms.Padding(3);
            this.tabChapter.Size = new System.Drawing.Size(332, 706);
            this.tabChapter.TabIndex = 1;
            this.tabChapter.Text = "チャプター";
            this.tabChapter.UseVisualStyleBackColor = true;
            this.tabChapter.Name = "tabChapter";
            // 
            // dgcEventThumb
            // 
            this.dgcEventThumb.DataPropertyName = "Thumb";
            dataGridViewCellStyle3.NullValue = null;
            this.dgcEventThumb.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgcEventThumb.HeaderText = "サムネイル";
            this.dgcEventThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgcEventThumb.Name = "dgcEventThumb";
            this.dgcEventThumb.ReadOnly = true;
            this.dgcEventThumb.Width = 96;
            // 
            // dgcEventDate
            // 
            this.dgcEventDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgcEventDate.DataPropertyName = "DateString";
            this.dgcEventDate.HeaderText = "日時";
            this.dgcEventDate.Name = "dgcEventDate";
            this.dgcEventDate.ReadOnly = true;
            // 
            // dgvEvent
            // 
            this.dgvEvent.AllowUserToAddRows = false;
            this.dgvEvent.AllowUserToDeleteRows = false;
            this.dgvEvent.AllowUserToResizeRows = false;
            this.dgvEvent.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcEventThumb,
            this.dgcEventDate});
            this.dgvEvent.DataSource = this.tblEvent;
            this.dgvEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEvent.Location = new System.Drawing.Point(3, 3);
            this.dgvEvent.MultiSelect = false;
            this.dgvEvent.ReadOnly = true;
            this.dgvEvent.RowHeadersVisible = false;
            this.dgvEvent.RowTemplate.Height = 64;
            this.dgvEvent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvent.Size = new System.Drawing.Size(326, 700);
            this.dgvEvent.TabIndex = 0;
            this.dgvEvent.Name = "dgvEvent";
            this.dgvEvent.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEvent_CellPainting);
            this.dgvEvent.SelectionChanged += new System.EventHandler(this.dgvEvent_SelectionChanged);
            // 
            // tabEvent
            // 
            this.tabEvent.Controls.Add(this.dgvEvent);
            this.tabEvent.Location = new System.Drawing.Point(4, 22);
            this.tabEvent.Padding = new System.Windows.Forms.Padding(3);
            this.tabEvent.Size = new System.Drawing.Size(332, 706);
            this.tabEvent.TabIndex = 2;
            this.tabEvent.Text = "イベント記録";
            this.tabEvent.UseVisualStyleBackColor = true;
            this.tabEvent.Name = "tabEvent";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabRec);
            this.tabControl.Controls.Add(this.tabChapter);
            this.tabControl.Controls.Add(this.tabEvent);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(340, 736);
            this.tabControl.TabIndex = 0;
            this.tabControl.Name = "tabControl";
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.tabControl);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(940, 64);
            this.pnlRight.Size = new System.Drawing.Size(340, 556);
            this.pnlRight.TabIndex = 2;
            this.pnlRight.Name = "pnlRight";
            // 
            // lineChart
            // 
            this.lineChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineChart.Location = new System.Drawing.Point(0, 0);
            this.lineChart.Size = new System.Drawing.Size(600, 180);
            this.lineChart.TabIndex = 0;
            this.lineChart.Name = "lineChart";
            // 
            // pnlLineChart
            // 
            this.pnlLineChart.Controls.Add(this.lineChart);
            this.pnlLineChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLineChart.Location = new System.Drawing.Point(70, 0);
            this.pnlLineChart.Size = new System.Drawing.Size(600, 180);
            this.pnlLineChart.TabIndex = 0;
            this.pnlLineChart.Name = "pnlLineChart";
            // 
            // sMeterAnalog
            // 
            this.sMeterAnalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sMeterAnalog.Location = new System.Drawing.Point(0, 0);
            this.sMeterAnalog.Size = new System.Drawing.Size(180, 144);
            this.sMeterAnalog.Style = SportsDriveRecorder.SpeedMeter.MeterStyle.Analog;
            this.sMeterAnalog.TabIndex = 0;
            this.sMeterAnalog.Name = "sMeterAnalog";
            // 
            // sMeterDigital
            // 
            this.sMeterDigital.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sMeterDigital.Location = new System.Drawing.Point(0, 144);
            this.sMeterDigital.Size = new System.Drawing.Size(180, 36);
            this.sMeterDigital.Style = SportsDriveRecorder.SpeedMeter.MeterStyle.Digital;
            this.sMeterDigital.TabIndex = 1;
            this.sMeterDigital.Name = "sMeterDigital";
            // 
            // pnlSpeed
            // 
            this.pnlSpeed.Controls.Add(this.sMeterAnalog);
            this.pnlSpeed.Controls.Add(this.sMeterDigital);
            this.pnlSpeed.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSpeed.Location = new System.Drawing.Point(850, 0);
            this.pnlSpeed.Size = new System.Drawing.Size(180, 180);
            this.pnlSpeed.TabIndex = 1;
            this.pnlSpeed.Name = "pnlSpeed";
            // 
            // circleChart
            // 
            this.circleChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.circleChart.Location = new System.Drawing.Point(0, 0);
            this.circleChart.Size = new System.Drawing.Size(180, 180);
            this.circleChart.TabIndex = 0;
            this.circleChart.Name = "circleChart";
            // 
            // pnlCircleChart
            // 
            this.pnlCircleChart.Controls.Add(this.circleChart);
            this.pnlCircleChart.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCircleChart.Location = new System.Drawing.Point(1030, 0);
            this.pnlCircleChart.Size = new System.Drawing.Size(180, 180);
            this.pnlCircleChart.TabIndex = 2;
            this.pnlCircleChart.Name = "pnlCircleChart";
            // 
            // pctGps
            // 
            this.pctGps.Location = new System.Drawing.Point(11, 8);
            this.pctGps.Size = new System.Drawing.Size(48, 20);
            this.pctGps.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctGps.TabIndex = 0;
            this.pctGps.TabStop = false;
            this.pctGps.Name = "pctGps";
            // 
            // pnlGps
            // 
            this.pnlGps.Controls.Add(this.pctGps);
            this.pnlGps.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlGps.Location = new System.Drawing.Point(0, 0);
            this.pnlGps.Size = new System.Drawing.Size(70, 180);
            this.pnlGps.TabIndex = 3;
            this.pnlGps.Name = "pnlGps";
            this.pnlGps.Resize += new System.EventHandler(this.pnlGps_Resize);
            // 
            // pnlGraphBottom
            // 
            this.pnlGraphBottom.Controls.Add(this.pnlLineChart);
            this.pnlGraphBottom.Controls.Add(this.pnlSpeed);
            this.pnlGraphBottom.Controls.Add(this.pnlCircleChart);
            this.pnlGraphBottom.Controls.Add(this.pnlGps);
            this.pnlGraphBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraphBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlGraphBottom.Size = new System.Drawing.Size(1280, 180);
            this.pnlGraphBottom.TabIndex = 0;
            this.pnlGraphBottom.Name = "pnlGraphBottom";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlGraphBottom);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 620);
            this.pnlBottom.Size = new System.Drawing.Size(1280, 180);
            this.pnlBottom.TabIndex = 3;
            this.pnlBottom.Name = "pnlBottom";
            // 
            // playMoviePanel
            // 
            this.playMoviePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playMoviePanel.Location = new System.Drawing.Point(0, 0);
            this.playMoviePanel.Size = new System.Drawing.Size(512, 556);
            this.playMoviePanel.TabIndex = 0;
            this.playMoviePanel.Name = "playMoviePanel";
            this.playMoviePanel.ValueChanged += new System.EventHandler(this.playMoviePanel_ValueChanged);
            this.playMoviePanel.PlayStatusChanged += new System.EventHandler(this.playMoviePanel_PlayStatusChanged);
            this.playMoviePanel.PrevTripClick += new System.EventHandler(this.playMoviePanel_PrevTripClick);
            this.playMoviePanel.NextTripClick += new System.EventHandler(this.playMoviePanel_NextTripClick);
            this.playMoviePanel.PlayMoveNotFound += new System.EventHandler(this.playMoviePanel_PlayMoveNotFound);
            // 
            // webMapControl
            // 
            this.webMapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMapControl.Location = new System.Drawing.Point(0, 28);
            this.webMapControl.Size = new System.Drawing.Size(400, 528);
            this.webMapControl.TabIndex = 0;
            this.webMapControl.Name = "webMapControl";
            this.webMapControl.VisibleChanged += new System.EventHandler(this.webMapControl_VisibleChanged);
            // 
            // btnMapPopup
            // 
            this.btnMapPopup.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMapPopup.Location = new System.Drawing.Point(300, 0);
            this.btnMapPopup.Size = new System.Drawing.Size(100, 28);
            this.btnMapPopup.TabIndex = 1;
            this.btnMapPopup.Text = "別ウィンドウ";
            this.btnMapPopup.UseVisualStyleBackColor = true;
            this.btnMapPopup.Name = "btnMapPopup";
            this.btnMapPopup.Click += new System.EventHandler(this.btnMapPopup_Click);
            // 
            // btnMapHide
            // 
            this.btnMapHide.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMapHide.Location = new System.Drawing.Point(240, 0);
            this.btnMapHide.Size = new System.Drawing.Size(60, 28);
            this.btnMapHide.TabIndex = 0;
            this.btnMapHide.Text = "隠す";
            this.btnMapHide.UseVisualStyleBackColor = true;
            this.btnMapHide.Name = "btnMapHide";
            this.btnMapHide.Click += new System.EventHandler(this.btnMapHide_Click);
            // 
            // pnlMapTool
            // 
            this.pnlMapTool.Controls.Add(this.btnMapHide);
            this.pnlMapTool.Controls.Add(this.btnMapPopup);
            this.pnlMapTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMapTool.Location = new System.Drawing.Point(0, 0);
            this.pnlMapTool.Size = new System.Drawing.Size(400, 28);
            this.pnlMapTool.TabIndex = 1;
            this.pnlMapTool.Name = "pnlMapTool";
            // 
            // pnlMapMain
            // 
            this.pnlMapMain.Controls.Add(this.webMapControl);
            this.pnlMapMain.Controls.Add(this.pnlMapTool);
            this.pnlMapMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMapMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMapMain.Size = new System.Drawing.Size(400, 556);
            this.pnlMapMain.TabIndex = 0;
            this.pnlMapMain.Name = "pnlMapMain";
            // 
            // pnlMap
            // 
            this.pnlMap.Controls.Add(this.pnlMapMain);
            this.pnlMap.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMap.Location = new System.Drawing.Point(540, 0);
            this.pnlMap.Size = new System.Drawing.Size(400, 556);
            this.pnlMap.TabIndex = 2;
            this.pnlMap.Name = "pnlMap";
            // 
            // btnMapShow
            // 
            this.btnMapShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMapShow.Location = new System.Drawing.Point(0, 0);
            this.btnMapShow.Size = new System.Drawing.Size(28, 556);
            this.btnMapShow.TabIndex = 0;
            this.btnMapShow.Text = "地図";
            this.btnMapShow.UseVisualStyleBackColor = true;
            this.btnMapShow.Name = "btnMapShow";
            this.btnMapShow.Click += new System.EventHandler(this.btnMapShow_Click);
            // 
            // pnlMapButton
            // 
            this.pnlMapButton.Controls.Add(this.btnMapShow);
            this.pnlMapButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMapButton.Location = new System.Drawing.Point(512, 0);
            this.pnlMapButton.Size = new System.Drawing.Size(28, 556);
            this.pnlMapButton.TabIndex = 1;
            this.pnlMapButton.Visible = false;
            this.pnlMapButton.Name = "pnlMapButton";
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.playMoviePanel);
            this.pnlCenter.Controls.Add(this.pnlMapButton);
            this.pnlCenter.Controls.Add(this.pnlMap);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(0, 64);
            this.pnlCenter.Size = new System.Drawing.Size(940, 556);
            this.pnlCenter.TabIndex = 1;
            this.pnlCenter.Name = "pnlCenter";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "MainDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblRec,
            this.tblChapter,
            this.tblEvent});
            // 
            // tblRec
            // 
            this.tblRec.Columns.AddRange(new System.Data.DataColumn[] {
            this.colRecDateString,
            this.colRecThumb});
            this.tblRec.TableName = "Rec";
            // 
            // colRecDateString
            // 
            this.colRecDateString.ColumnName = "DateString";
            this.colRecDateString.DataType = typeof(string);
            // 
            // colRecThumb
            // 
            this.colRecThumb.ColumnName = "Thumb";
            this.colRecThumb.DataType = typeof(object);
            // 
            // tblChapter
            // 
            this.tblChapter.Columns.AddRange(new System.Data.DataColumn[] {
            this.colChapterDateString,
            this.colChapterThumb,
            this.colChapterChapterData});
            this.tblChapter.TableName = "Chapter";
            // 
            // colChapterDateString
            // 
            this.colChapterDateString.ColumnName = "DateString";
            this.colChapterDateString.DataType = typeof(string);
            // 
            // colChapterThumb
            // 
            this.colChapterThumb.ColumnName = "Thumb";
            this.colChapterThumb.DataType = typeof(object);
            // 
            // colChapterChapterData
            // 
            this.colChapterChapterData.ColumnName = "ChapterData";
            this.colChapterChapterData.DataType = typeof(object);
            // 
            // tblEvent
            // 
            this.tblEvent.Columns.AddRange(new System.Data.DataColumn[] {
            this.colEventDateString,
            this.colEventThumb,
            this.colEventMoveProtectInfo});
            this.tblEvent.TableName = "Event";
            // 
            // colEventDateString
            // 
            this.colEventDateString.ColumnName = "DateString";
            this.colEventDateString.DataType = typeof(string);
            // 
            // colEventThumb
            // 
            this.colEventThumb.ColumnName = "Thumb";
            this.colEventThumb.DataType = typeof(object);
            // 
            // colEventMoveProtectInfo
            // 
            this.colEventMoveProtectInfo.ColumnName = "MoveProtectInfo";
            this.colEventMoveProtectInfo.DataType = typeof(object);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.MinimumSize = new System.Drawing.Size(1024, 640);
            this.Name = "frmMain";
            this.Text = "SportsDriveRecorder";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblChapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctGps)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabRec.ResumeLayout(false);
            this.tabChapter.ResumeLayout(false);
            this.tabEvent.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlGraphBottom.ResumeLayout(false);
            this.pnlLineChart.ResumeLayout(false);
            this.pnlSpeed.ResumeLayout(false);
            this.pnlCircleChart.ResumeLayout(false);
            this.pnlGps.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            this.pnlMap.ResumeLayout(false);
            this.pnlMapMain.ResumeLayout(false);
            this.pnlMapTool.ResumeLayout(false);
            this.pnlMapButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiBackup;
        private System.Windows.Forms.ToolStripMenuItem tsmiBackupBackup;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSnapShot;
        private System.Windows.Forms.Button btnStopWatch;
        private System.Windows.Forms.Button btnGoogleEarth;
        private System.Windows.Forms.Button btnFullScreen;
        private System.Windows.Forms.CheckBox btnCut;
        private System.Windows.Forms.CheckBox btnZoom;
        private System.Windows.Forms.CheckBox btnSpeed;
        private System.Windows.Forms.CheckBox btnCircleChart;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.DataGridViewImageColumn dgcRecThumb;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcRecDate;
        private SportsDriveRecorder.Controls.CustomDataGridView dgvRec;
        private System.Windows.Forms.TabPage tabRec;
        private System.Windows.Forms.DataGridViewImageColumn dgcChapterThumb;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcChapterDate;
        private SportsDriveRecorder.Controls.CustomDataGridView dgvChapter;
        private System.Windows.Forms.TabPage tabChapter;
        private System.Windows.Forms.DataGridViewImageColumn dgcEventThumb;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcEventDate;
        private SportsDriveRecorder.Controls.CustomDataGridView dgvEvent;
        private System.Windows.Forms.TabPage tabEvent;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Panel pnlRight;
        private SportsDriveRecorder.LineChart lineChart;
        private System.Windows.Forms.Panel pnlLineChart;
        private SportsDriveRecorder.SpeedMeter sMeterAnalog;
        private SportsDriveRecorder.SpeedMeter sMeterDigital;
        private System.Windows.Forms.Panel pnlSpeed;
        private SportsDriveRecorder.CircleChart circleChart;
        private System.Windows.Forms.Panel pnlCircleChart;
        private System.Windows.Forms.PictureBox pctGps;
        private System.Windows.Forms.Panel pnlGps;
        private System.Windows.Forms.Panel pnlGraphBottom;
        private System.Windows.Forms.Panel pnlBottom;
        private SportsDriveRecorder.PlayMoviePanel playMoviePanel;
        private SportsDriveRecorder.WebMapControl webMapControl;
        private System.Windows.Forms.Button btnMapPopup;
        private System.Windows.Forms.Button btnMapHide;
        private System.Windows.Forms.Panel pnlMapTool;
        private System.Windows.Forms.Panel pnlMapMain;
        private System.Windows.Forms.Panel pnlMap;
        private System.Windows.Forms.Button btnMapShow;
        private System.Windows.Forms.Panel pnlMapButton;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable tblRec;
        private System.Data.DataColumn colRecDateString;
        private System.Data.DataColumn colRecThumb;
        private System.Data.DataTable tblChapter;
        private System.Data.DataColumn colChapterDateString;
        private System.Data.DataColumn colChapterThumb;
        private System.Data.DataColumn colChapterChapterData;
        private System.Data.DataTable tblEvent;
        private System.Data.DataColumn colEventDateString;
        private System.Data.DataColumn colEventThumb;
        private System.Data.DataColumn colEventMoveProtectInfo;
    }
}
