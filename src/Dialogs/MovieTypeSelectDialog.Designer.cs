namespace SportsDriveRecorder.Dialogs
{
    partial class MovieTypeSelectDialog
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
            this.rdoCard = new System.Windows.Forms.RadioButton();
            this.txtCard = new System.Windows.Forms.TextBox();
            this.btnCard = new System.Windows.Forms.Button();
            this.rdoPC = new System.Windows.Forms.RadioButton();
            this.txtPC = new System.Windows.Forms.TextBox();
            this.btnPC = new System.Windows.Forms.Button();
            this.rdoBackup = new System.Windows.Forms.RadioButton();
            this.txtBackup = new System.Windows.Forms.TextBox();
            this.btnBackup = new System.Windows.Forms.Button();
            this.lstBackup = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.lstBackup);
            this.pnlMain.Controls.Add(this.btnBackup);
            this.pnlMain.Controls.Add(this.txtBackup);
            this.pnlMain.Controls.Add(this.rdoBackup);
            this.pnlMain.Controls.Add(this.btnPC);
            this.pnlMain.Controls.Add(this.txtPC);
            this.pnlMain.Controls.Add(this.rdoPC);
            this.pnlMain.Controls.Add(this.btnCard);
            this.pnlMain.Controls.Add(this.txtCard);
            this.pnlMain.Controls.Add(this.rdoCard);
            // 
            // rdoCard
            // 
            this.rdoCard.Checked = true;
            this.rdoCard.AutoSize = true;
            this.rdoCard.Location = new System.Drawing.Point(12, 12);
            this.rdoCard.Name = "rdoCard";
            this.rdoCard.Size = new System.Drawing.Size(120, 19);
            this.rdoCard.TabIndex = 0;
            this.rdoCard.Text = "メモリーカード";
            // 
            // txtCard
            // 
            this.txtCard.Location = new System.Drawing.Point(30, 36);
            this.txtCard.Name = "txtCard";
            this.txtCard.Size = new System.Drawing.Size(340, 19);
            this.txtCard.TabIndex = 1;
            // 
            // btnCard
            // 
            this.btnCard.UseVisualStyleBackColor = true;
            this.btnCard.Location = new System.Drawing.Point(376, 34);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new System.Drawing.Size(70, 24);
            this.btnCard.TabIndex = 2;
            this.btnCard.Text = "参照...";
            this.btnCard.Click += new System.EventHandler(this.btnCard_Click);
            // 
            // rdoPC
            // 
            this.rdoPC.AutoSize = true;
            this.rdoPC.Location = new System.Drawing.Point(12, 68);
            this.rdoPC.Name = "rdoPC";
            this.rdoPC.Size = new System.Drawing.Size(120, 19);
            this.rdoPC.TabIndex = 3;
            this.rdoPC.Text = "PCの動画";
            // 
            // txtPC
            // 
            this.txtPC.Location = new System.Drawing.Point(30, 92);
            this.txtPC.Name = "txtPC";
            this.txtPC.Size = new System.Drawing.Size(340, 19);
            this.txtPC.TabIndex = 4;
            // 
            // btnPC
            // 
            this.btnPC.UseVisualStyleBackColor = true;
            this.btnPC.Location = new System.Drawing.Point(376, 90);
            this.btnPC.Name = "btnPC";
            this.btnPC.Size = new System.Drawing.Size(70, 24);
            this.btnPC.TabIndex = 5;
            this.btnPC.Text = "参照...";
            this.btnPC.Click += new System.EventHandler(this.btnPC_Click);
            // 
            // rdoBackup
            // 
            this.rdoBackup.AutoSize = true;
            this.rdoBackup.Location = new System.Drawing.Point(12, 124);
            this.rdoBackup.Name = "rdoBackup";
            this.rdoBackup.Size = new System.Drawing.Size(120, 19);
            this.rdoBackup.TabIndex = 6;
            this.rdoBackup.Text = "バックアップ";
            // 
            // txtBackup
            // 
            this.txtBackup.Location = new System.Drawing.Point(30, 148);
            this.txtBackup.Name = "txtBackup";
            this.txtBackup.Size = new System.Drawing.Size(340, 19);
            this.txtBackup.TabIndex = 7;
            this.txtBackup.TextChanged += new System.EventHandler(this.txtBackup_TextChanged);
            // 
            // btnBackup
            // 
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Location = new System.Drawing.Point(376, 146);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(70, 24);
            this.btnBackup.TabIndex = 8;
            this.btnBackup.Text = "参照...";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // lstBackup
            // 
            this.lstBackup.FormattingEnabled = true;
            this.lstBackup.Location = new System.Drawing.Point(30, 174);
            this.lstBackup.Name = "lstBackup";
            this.lstBackup.Size = new System.Drawing.Size(340, 88);
            this.lstBackup.TabIndex = 9;
            this.lstBackup.SelectedIndexChanged += new System.EventHandler(this.lstBackup_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(290, 272);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(371, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MovieTypeSelectDialog
            // 
            this.AcceptButton = this.btnOk;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 336);
            this.Name = "MovieTypeSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Title = "ファイルを開く";
            this.Load += new System.EventHandler(this.MovieTypeSelectDialog_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoCard;
        private System.Windows.Forms.TextBox txtCard;
        private System.Windows.Forms.Button btnCard;
        private System.Windows.Forms.RadioButton rdoPC;
        private System.Windows.Forms.TextBox txtPC;
        private System.Windows.Forms.Button btnPC;
        private System.Windows.Forms.RadioButton rdoBackup;
        private System.Windows.Forms.TextBox txtBackup;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.ListBox lstBackup;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
