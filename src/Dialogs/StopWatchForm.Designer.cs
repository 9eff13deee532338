namespace SportsDriveRecorder.Dialogs
{
    partial class StopWatchForm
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
            this.btnStart = new System.Windows.Forms.Button();
            this.btnLap = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblStart = new System.Windows.Forms.Label();
            this.lstLap = new System.Windows.Forms.ListBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lstLap);
            this.pnlMain.Controls.Add(this.lblStart);
            this.pnlMain.Controls.Add(this.btnReset);
            this.pnlMain.Controls.Add(this.btnStop);
            this.pnlMain.Controls.Add(this.btnLap);
            this.pnlMain.Controls.Add(this.btnStart);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(8, 8);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(64, 28);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "スタート";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnLap
            // 
            this.btnLap.Location = new System.Drawing.Point(78, 8);
            this.btnLap.Name = "btnLap";
            this.btnLap.Size = new System.Drawing.Size(64, 28);
            this.btnLap.TabIndex = 1;
            this.btnLap.Text = "ラップ";
            this.btnLap.UseVisualStyleBackColor = true;
            this.btnLap.Click += new System.EventHandler(this.btnLap_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(148, 8);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(64, 28);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "ストップ";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(218, 8);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(64, 28);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "リセット";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(8, 42);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(274, 15);
            this.lblStart.TabIndex = 4;
            // 
            // lstLap
            // 
            this.lstLap.Font = new System.Drawing.Font("Monospace", 10F);
            this.lstLap.FormattingEnabled = true;
            this.lstLap.Location = new System.Drawing.Point(8, 62);
            this.lstLap.Name = "lstLap";
            this.lstLap.Size = new System.Drawing.Size(274, 160);
            this.lstLap.TabIndex = 5;
            // 
            // StopWatchForm
            // 
            this.BtnPopupVisible = false;
            this.ClientSize = new System.Drawing.Size(290, 258);
            this.Name = "StopWatchForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Title = "ストップウォッチ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StopWatchForm_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnLap;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.ListBox lstLap;
    }
}
