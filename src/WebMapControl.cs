using System.Windows.Forms;

namespace SportsDriveRecorder
{
    /// <summary>
    /// 地図を表示するコントロール
    /// </summary>
    public partial class WebMapControl : UserControl
    {
        /// <summary>
        /// 自車アイコンの種類
        /// </summary>
        public enum IconId
        {
            /// <summary> 方向なし </summary>
            BLACK,
            /// <summary> 北 </summary>
            N,
            /// <summary> 北東 </summary>
            NE,
            /// <summary> 東 </summary>
            E,
            /// <summary> 南東 </summary>
            SE,
            /// <summary> 南 </summary>
            S,
            /// <summary> 南西 </summary>
            SW,
            /// <summary> 西 </summary>
            W,
            /// <summary> 北西 </summary>
            NW,
        }

        /// <summary>
        /// 地図の状態
        /// </summary>
        public enum MapState
        {
            /// <summary> 読込中 </summary>
            Loading,
            /// <summary> 表示済み </summary>
            Completed,
        }

        /// <summary>
        /// マーカーの種類
        /// </summary>
        public enum MarkerType
        {
            /// <summary> チャプター </summary>
            CHAPTER,
            /// <summary> イベント </summary>
            EVENT,
        }
    }
}
