/*
 * Line chart of speed (blue) and the magnitude of the combined X and Y acceleration (red) against
 * cumulative time, drawn from the points and the rangeStart..rangeEnd span held in ChartBase. Each
 * value is clipped to a fixed maximum and scaled to the control's height. Setting Value moves a
 * white cursor line and repaints the control.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SportsDriveRecorder
{
    /// <summary>
    /// 速度（青）と加速度（赤）を時間に沿って描く折れ線グラフ
    /// </summary>
    public class LineChart : ChartBase
    {
        /// <summary> 速度の上限（km/h） </summary>
        private const double SPEED_MAX = 120.0;

        /// <summary> 加速度の上限（G） </summary>
        private const double G_MAX = 1.5;

        /// <summary> カーソルの位置 </summary>
        private int value;

        /// <summary>
        /// カーソルの位置（積算した時間）
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // Invalidate schedules a repaint so the cursor moves at once.
                Invalidate();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineChart()
        {
            BackColor = Color.Black;
        }

        /// <summary>
        /// 積算した時間のx座標
        /// </summary>
        private float X(int sumFrameTimeSpan)
        {
            // Maps rangeStart..rangeEnd onto 0..Width-1. Example: range 0 to 10000, width 501 and
            // time 2500 give x = 125. An empty or inverted range puts every point at 0.
            return rangeEnd <= rangeStart ? 0 : (float)(Width - 1) * (sumFrameTimeSpan - rangeStart) / (rangeEnd - rangeStart);
        }

        /// <summary>
        /// 目盛りと折れ線、カーソルを描く
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float height = Height - 1;
            // Three grid lines, at one quarter, one half and three quarters of the height.
            for (int i = 1; i < 4; i++)
            {
                e.Graphics.DrawLine(Pens.DimGray, 0, height * i / 4, Width, height * i / 4);
            }
            // DrawLines needs at least two points, and the cursor is drawn only along with the
            // lines.
            if (points.Count > 1)
            {
                // Speed is clipped at 120 km/h; with height 100, a speed of 60 is drawn at y 50.
                var speed = points.Select(p => new PointF(X(p.Key), height - (float)(Math.Min(p.Value.Speed, SPEED_MAX) / SPEED_MAX * height))).ToArray();
                // With GX 0.6 and GY 0.8, the magnitude is 1.0, which is clipped at 1.5 and drawn
                // at y 33.3 for height 100.
                var g = points.Select(p => new PointF(X(p.Key), height - (float)(Math.Min(Math.Sqrt(p.Value.GX * p.Value.GX + p.Value.GY * p.Value.GY), G_MAX) / G_MAX * height))).ToArray();
                e.Graphics.DrawLines(Pens.DeepSkyBlue, speed);
                e.Graphics.DrawLines(Pens.Red, g);
                float x = X(value);
                e.Graphics.DrawLine(Pens.White, x, 0, x, height);
            }
        }
    }
}
