using System;
using SportsDriveRecorder;
using SportsDriveRecorder.Types;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 動画の1フレーム分の記録データ（位置の形式は VrecMoveManagerInfo と同じ）
    /// </summary>
    public class VideoFrame
    {
        /// <summary>
        /// 記録データの拡張情報
        /// </summary>
        public class ExInfo
        {
            /// <summary>
            /// フレームの記録データが有効か
            /// </summary>
            public bool IsFrameEnable { get; }

            /// <summary>
            /// 進行方向のアイコン
            /// </summary>
            public WebMapControl.IconId Direction { get; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ExInfo(bool isFrameEnable, WebMapControl.IconId direction)
            {
                IsFrameEnable = isFrameEnable;
                Direction = direction;
            }
        }

        /// <summary>
        /// 記録データのうち進行方向（0～7：北から時計回りに45度ずつ、それ以外：なし）の位置
        /// </summary>
        public const int OFFSET_DIRECTION = 14;

        /// <summary>
        /// 元の記録
        /// </summary>
        private readonly VrecMoveManagerInfo info;

        /// <summary> 日時 </summary>
        public DateTime Time { get { return info.DateTime; } }

        /// <summary> タイムスタンプ（ミリ秒） </summary>
        public uint TimeStamp { get { return info.TimeStamp; } }

        /// <summary> 西方向フラグ </summary>
        public ushort PosWest { get { return info.PosWest; } }

        /// <summary> 経度 </summary>
        public int Longitude { get { return info.Longitude; } }

        /// <summary> 南方向フラグ </summary>
        public ushort PosSouth { get { return info.PosSouth; } }

        /// <summary> 緯度 </summary>
        public int Latitude { get { return info.Latitude; } }

        /// <summary> GPS測位中 </summary>
        public bool GPS { get { return info.GPS; } }

        /// <summary> 速度（km/h） </summary>
        public double Speed { get { return info.Speed; } }

        /// <summary> X軸加速度（G） </summary>
        public double GX { get { return info.GX; } }

        /// <summary> Y軸加速度（G） </summary>
        public double GY { get { return info.GY; } }

        /// <summary> Z軸加速度（G） </summary>
        public double GZ { get { return info.GZ; } }

        /// <summary> カメラのチャンネル </summary>
        public int PictureChannel { get { return info.PictureChannel; } }

        /// <summary> 拡張情報 </summary>
        public ExInfo Ex { get; }

        /// <summary>
        /// 1フレーム分の記録（MVREC.VREC と同じ80バイト）から作成する
        /// </summary>
        public VideoFrame(byte[] record)
        {
            info = new VrecMoveManagerInfo(record);
            byte direction = record[OFFSET_DIRECTION];
            Ex = new ExInfo(info.IsInfoEnable,
                direction < 8 ? WebMapControl.IconId.N + direction : WebMapControl.IconId.BLACK);
        }
    }
}
