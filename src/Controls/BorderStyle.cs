/*
 * Lists border line styles numbered zero to five; None, being zero, is the default value.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary> 罫線の線種を表します。</summary>
    public enum BorderStyle
    {
        None = 0,
        Solid = 1,
        Dash = 2,
        Dot = 3,
        DashDot = 4,
        DashDotDot = 5
    }
}
