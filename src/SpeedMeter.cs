/*
 * Shows a speed either as a number in km/h or as a needle on a 270-degree dial scaled 0–180 km/h.
 * SetContents sets a target speed and either shows it at once or starts a 30 ms timer. On each
 * tick the timer moves the shown speed 35% of the way to the target and snaps to the target once
 * within 0.5, which stops the timer. A null speed means nothing is shown and is drawn as "---".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder
{
    /// <summary>
    /// 速度計（アナログの針、またはデジタルの数字）
    /// </summary>
    public class SpeedMeter : UserControl
    {
        /// <summary>
        /// 表示の形
        /// </summary>
        public enum MeterStyle
        {
            /// <summary> 針 </summary>
            Analog,
            /// <summary> 数字 </summary>
            Digital,
        }

        /// <summary> 目盛りの上限（km/h） </summary>
        private const double SPEED_MAX = 180.0;

        /// <summary> 針が1回で目標に近づく割合 </summary>
        private const double EASING = 0.35;

        /// <summary> 表示中の速度（null は表示なし） </summary>
        private double? speed;

        /// <summary> 針の目標の速度 </summary>
        private double target;

        /// <summary> 針を動かすタイマー </summary>
        private readonly Timer timer = new Timer { Interval = 30 };

        /// <summary> 表示の形 </summary>
        public MeterStyle Style { get; set; }

        /// <summary> 表示中の速度（km/h、null は表示なし） </summary>
        public double? Speed { get { return speed; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpeedMeter()
        {
            // Double buffering keeps the frequent timer repaints from flickering, and ResizeRedraw
            // repaints the whole dial when the size changes.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            ForeColor = Color.White;
            timer.Tick += timer_Tick;
        }

        /// <summary>
        /// フレームの速度を表示する
        /// </summary>
        /// <param name="animation">true なら針を目標まで少しずつ動かす</param>
        public void SetContents(VideoFrame frame, bool animation)
        {
            // A missing frame is shown as 0.
            target = frame == null ? 0 : frame.Speed;
            // Animation needs a speed already on display; the first value after ClearContents is
            // shown at once.
            if (animation && speed.HasValue)
            {
                timer.Start();
            }
            else
            {
                timer.Stop();
                speed = target;
            }
            Invalidate();
        }

        /// <summary>
        /// 表示を消す
        /// </summary>
        public void ClearContents()
        {
            timer.Stop();
            speed = null;
            Invalidate();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            double current = speed ?? 0;
            // Eases toward the target; from 0 toward 100 the ticks give 35, 57.75, 72.5 and so on,
            // and a gap below 0.5 snaps to the target exactly, so the equality test below can stop
            // the timer.
            speed = Math.Abs(target - current) < 0.5 ? target : current + (target - current) * EASING;
            if (speed == target)
            {
                timer.Stop();
            }
            Invalidate();
        }

        /// <summary>
        /// 文字盤と針、または数字を描く
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Rounded to a whole km/h for the label, or "---" when nothing is shown.
            string text = speed.HasValue ? ((int)Math.Round(speed.Value)).ToString() : "---";
            if (Style == MeterStyle.Digital)
            {
                // The digital font is a third of the control's height, with a minimum of 8 points.
                using (var font = new Font(Font.FontFamily, Math.Max(Height / 3f, 8f), FontStyle.Bold))
                {
                    var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    e.Graphics.DrawString(text + " km/h", font, Brushes.White, ClientRectangle, format);
                }
                return;
            }
            float radius = Math.Min(Width, Height) / 2f - 4;
            var center = new PointF(Width / 2f, Height / 2f);
            // The arc starts at 135 degrees (measured clockwise from the positive x axis) and
            // sweeps 270 degrees, leaving the gap at the bottom.
            e.Graphics.DrawArc(Pens.White, center.X - radius, center.Y - radius, radius * 2, radius * 2, 135, 270);
            // Ten ticks, every 20 km/h from 0 to 180, each drawn from 85% of the radius out to the
            // rim.
            for (int s = 0; s <= SPEED_MAX; s += 20)
            {
                // Maps a speed onto the arc; 90 km/h gives 135 + 135 = 270 degrees, straight up,
                // because screen y grows downward.
                double a = (135 + 270 * s / SPEED_MAX) * Math.PI / 180;
                e.Graphics.DrawLine(Pens.White, center.X + (float)(Math.Cos(a) * radius * 0.85), center.Y + (float)(Math.Sin(a) * radius * 0.85),
                    center.X + (float)(Math.Cos(a) * radius), center.Y + (float)(Math.Sin(a) * radius));
            }
            e.Graphics.DrawString(text, Font, Brushes.White, center.X - 10, center.Y + radius / 3);
            if (speed.HasValue)
            {
                // Speeds above 180 are clamped so the needle stops at the end of the scale.
                double angle = (135 + 270 * Math.Min(speed.Value, SPEED_MAX) / SPEED_MAX) * Math.PI / 180;
                using (var pen = new Pen(Color.Red, 3))
                {
                    e.Graphics.DrawLine(pen, center, new PointF(center.X + (float)(Math.Cos(angle) * radius * 0.8), center.Y + (float)(Math.Sin(angle) * radius * 0.8)));
                }
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is owned by this control and is released with it.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
