using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 画面で使うラベル
    /// </summary>
    public class CustomLabel : Label
    {
    }
}
