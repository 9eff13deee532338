/*
 * Draws the panel border itself in OnPaint with ForeColor, taking its line style from a
 * BorderStyle property that hides the one on Panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 罫線の線種を指定できるパネル
    /// </summary>
    public class CustomPanel : Panel
    {
        /// <summary>
        /// 罫線の線種
        /// </summary>
        private BorderStyle borderStyle = BorderStyle.None;

        /// <summary>
        /// 罫線の線種（None は罫線なし）
        /// </summary>
        [Description("罫線の線種です。"), DefaultValue(BorderStyle.None)]
        public new BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                // Invalidate makes the new style show at once.
                borderStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomPanel()
        {
            // ResizeRedraw repaints the whole panel on resize so the border follows the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 罫線を描画する
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyle.None)
            {
                using (var pen = new Pen(ForeColor))
                {
                    // 線種の値は DashStyle より1つ大きい
                    pen.DashStyle = (DashStyle)((int)borderStyle - 1);
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the client
                    // area.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
