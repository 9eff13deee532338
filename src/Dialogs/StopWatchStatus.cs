using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary> StopWatchForm で扱うストップウォッチの状態を表します。</summary>
    public enum StopWatchStatus
    {
        /// <summary> 計測初期になっていることを表します。</summary>
        Ready = 0,
        /// <summary> 計測中になっていることを表します。</summary>
        Start,
        /// <summary> 計測を停止しているが、まだクリアされていないことを表します。</summary>
        Stop
    }
}
