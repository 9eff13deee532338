/*
 * Converts route data for output: arc-seconds to rounded degrees, and arrays of video frames taken
 * either from one recording or from a time window across chapters. Both frame getters return null
 * for null input and otherwise pass the work to the picture data or to PictureDataUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 経路データの変換
    /// </summary>
    public static class KmlUtil
    {
        /// <summary>
        /// 秒を度にして、指定桁で丸める
        /// </summary>
        public static double ConvS2D(double value, int digits)
        {
            // Dividing by 3600 turns arc-seconds into degrees, so 126000 with 4 digits gives 35.0;
            // Math.Round rounds halves to even by default.
            return Math.Round(value / 3600.0, digits);
        }

        /// <summary>
        /// 動画の全フレームを時間順で取得する
        /// </summary>
        public static VideoFrame[] getVideoFrames(PictureData pictureData)
        {
            if (pictureData == null)
            {
                return null;
            }
            // This uses camera 0's frames in the collection's own order and does not filter on
            // IsFrameEnable, unlike the chapter overload.
            return pictureData.Video.GetCameraFrames(0).Values.ToArray();
        }

        /// <summary>
        /// 積算した時間の範囲にある有効なフレームを時間順で取得する
        /// </summary>
        public static VideoFrame[] getVideoFrames(List<ChapterData> chapters, int startSumFrameTimeSpan, int endSumFrameTimeSpan)
        {
            if (chapters == null)
            {
                return null;
            }
            // The summed times are dropped and only the frames are kept.
            return PictureDataUtil.GetSumFrames(chapters, startSumFrameTimeSpan, endSumFrameTimeSpan).Select(pair => pair.Value).ToArray();
        }
    }
}
