/*
 * Draws a G-circle in which the outer ring is 1 G and the inner ring half that. Each frame in
 * points becomes a small blue dot. The frame chosen by SetMarkerValue through IndexAt is drawn on
 * top as a red dot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Const;

namespace SportsDriveRecorder
{
    /// <summary>
    /// 前後・左右の加速度を点で描くGサークル
    /// </summary>
    public class CircleChart : ChartBase
    {
        /// <summary> 外周の加速度（G） </summary>
        private const double G_MAX = 1.0;

        /// <summary> 印を付けるフレームの番号（-1 は無し） </summary>
        private int markerIndex = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CircleChart()
        {
            BackColor = Color.Black;
        }

        /// <summary>
        /// 積算した時間のフレームに印を付ける。データなしでは印を消す
        /// </summary>
        public void SetMarkerValue(int value, CommonConst.PlayStatus status)
        {
            // With NoData the marker is hidden; otherwise the value becomes the last frame at or
            // before that accumulated time.
            markerIndex = status == CommonConst.PlayStatus.NoData ? -1 : IndexAt(value);
            Invalidate();
        }

        /// <summary>
        /// 加速度の点の座標
        /// </summary>
        private PointF ToPoint(int index, float radius, PointF center)
        {
            var frame = points[index].Value;
            // Both axes are clamped to ±1 G so dots stay inside the outer ring; GY 0.5 with radius
            // 100 lands 50 px right of center, and GX 1.5 lands 100 px above it because Y is
            // subtracted.
            return new PointF(center.X + (float)(Math.Max(-G_MAX, Math.Min(frame.GY, G_MAX)) / G_MAX * radius),
                center.Y - (float)(Math.Max(-G_MAX, Math.Min(frame.GX, G_MAX)) / G_MAX * radius));
        }

        /// <summary>
        /// 円と十字、加速度の点、印を描く
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The 4 px margin keeps the outer ring inside the control.
            float radius = Math.Min(Width, Height) / 2f - 4;
            var center = new PointF(Width / 2f, Height / 2f);
            e.Graphics.DrawEllipse(Pens.DimGray, center.X - radius, center.Y - radius, radius * 2, radius * 2);
            e.Graphics.DrawEllipse(Pens.DimGray, center.X - radius / 2, center.Y - radius / 2, radius, radius);
            e.Graphics.DrawLine(Pens.DimGray, center.X - radius, center.Y, center.X + radius, center.Y);
            e.Graphics.DrawLine(Pens.DimGray, center.X, center.Y - radius, center.X, center.Y + radius);
            for (int i = 0; i < points.Count; i++)
            {
                PointF p = ToPoint(i, radius, center);
                e.Graphics.FillRectangle(Brushes.DeepSkyBlue, p.X - 1, p.Y - 1, 2, 2);
            }
            // The bounds check is needed because SetContents replaces points without resetting
            // markerIndex.
            if (markerIndex >= 0 && markerIndex < points.Count)
            {
                PointF p = ToPoint(markerIndex, radius, center);
                e.Graphics.FillEllipse(Brushes.Red, p.X - 4, p.Y - 4, 8, 8);
            }
        }
    }
}
