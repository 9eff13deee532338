namespace SportsDriveRecorder
{
    partial class PlayMoviePanel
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
            if (disposing)
            {
                CloseFilter();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlVideo = new System.Windows.Forms.Panel();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.btnNextTrip = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnPrevTrip = new System.Windows.Forms.Button();
            this.pnlSeekBar = new System.Windows.Forms.Panel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlVideo
            // 
            this.pnlVideo.BackColor = System.Drawing.Color.Black;
            this.pnlVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVideo.Location = new System.Drawing.Point(0, 0);
            this.pnlVideo.Name = "pnlVideo";
            this.pnlVideo.Size = new System.Drawing.Size(480, 270);
            this.pnlVideo.TabIndex = 0;
            this.pnlVideo.Resize += new System.EventHandler(this.pnlVideo_Resize);
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.btnNextTrip);
            this.pnlControl.Controls.Add(this.btnStop);
            this.pnlControl.Controls.Add(this.btnPlay);
            this.pnlControl.Controls.Add(this.btnPrevTrip);
            this.pnlControl.Controls.Add(this.pnlSeekBar);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.Location = new System.Drawing.Point(0, 270);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(480, 50);
            this.pnlControl.TabIndex = 1;
            // 
            // btnNextTrip
            // 
            this.btnNextTrip.Enabled = false;
            this.btnNextTrip.Location = new System.Drawing.Point(120, 22);
            this.btnNextTrip.Name = "btnNextTrip";
            this.btnNextTrip.Size = new System.Drawing.Size(36, 26);
            this.btnNextTrip.TabIndex = 4;
            this.btnNextTrip.Text = "▶|";
            this.btnNextTrip.UseVisualStyleBackColor = true;
            this.btnNextTrip.Click += new System.EventHandler(this.btnNextTrip_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(80, 22);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(36, 26);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "■";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(40, 22);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(36, 26);
            this.btnPlay.TabIndex = 2;
            this.btnPlay.Text = "▶";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPrevTrip
            // 
            this.btnPrevTrip.Enabled = false;
            this.btnPrevTrip.Location = new System.Drawing.Point(0, 22);
            this.btnPrevTrip.Name = "btnPrevTrip";
            this.btnPrevTrip.Size = new System.Drawing.Size(36, 26);
            this.btnPrevTrip.TabIndex = 1;
            this.btnPrevTrip.Text = "|◀";
            this.btnPrevTrip.UseVisualStyleBackColor = true;
            this.btnPrevTrip.Click += new System.EventHandler(this.btnPrevTrip_Click);
            // 
            // pnlSeekBar
            // 
            this.pnlSeekBar.BackColor = System.Drawing.Color.Black;
            this.pnlSeekBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeekBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSeekBar.Name = "pnlSeekBar";
            this.pnlSeekBar.Size = new System.Drawing.Size(480, 20);
            this.pnlSeekBar.TabIndex = 0;
            this.pnlSeekBar.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSeekBar_Paint);
            this.pnlSeekBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlSeekBar_MouseDown);
            this.pnlSeekBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlSeekBar_MouseMove);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // PlayMoviePanel
            // 
            this.Controls.Add(this.pnlVideo);
            this.Controls.Add(this.pnlControl);
            this.Name = "PlayMoviePanel";
            this.Size = new System.Drawing.Size(480, 320);
            this.pnlControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlVideo;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Panel pnlSeekBar;
        private System.Windows.Forms.Button btnPrevTrip;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnNextTrip;
        private System.Windows.Forms.Timer timer;
    }
}
