/*
 * Maps a time measured across a list of chapters, in which each chapter's FrameTimeSpan is added
 * to the lengths of those before it, to a chapter and a time inside it, and back again.
 * GetChapterIndex does the forward mapping that GetCameraFrame builds on, and GetSumFrameTimeSpan
 * does the reverse. GetSumFrames walks every chapter and adds the running offset to each frame
 * key. Every method sums lengths from index 0, so the list must be in playback order.
 */
using System.Collections.Generic;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 複数のチャプターを通した時間（チャプターの長さを積算した時間）の計算
    /// </summary>
    public static class PictureDataUtil
    {
        /// <summary>
        /// 積算した時間のフレームを取得する。最後を超える場合は最後のフレーム
        /// </summary>
        public static VideoFrame GetCameraFrame(List<ChapterData> chapters, int sumFrameTimeSpan)
        {
            // An empty list gives null, while a null list throws.
            if (chapters.Count == 0)
            {
                return null;
            }
            int chapterStart;
            int index = GetChapterIndex(chapters, sumFrameTimeSpan, out chapterStart);
            // The time inside the chapter is the summed time minus that chapter's start; with
            // lengths 1000 and 2000, a time of 1500 goes to chapter 1 at 500.
            return chapters[index].GetPictureData(true).Video.GetCameraFrames(0, sumFrameTimeSpan - chapterStart, true);
        }

        /// <summary>
        /// 積算した時間を含むチャプターの番号（最後を超える場合は最後のチャプター）
        /// </summary>
        /// <param name="chapterStart">そのチャプターの先頭の積算した時間</param>
        public static int GetChapterIndex(List<ChapterData> chapters, int sumFrameTimeSpan, out int chapterStart)
        {
            int index = 0;
            chapterStart = 0;
            // The loop moves on while a later chapter exists and the time has reached the end of
            // the current one. A time equal to a chapter's end therefore belongs to the next
            // chapter, a time past the total stays in the last chapter, and a negative time stays
            // in the first. With lengths 1000 and 2000: 999 gives 0, 1000 gives 1 with start 1000,
            // and 5000 gives 1.
            while (index < chapters.Count - 1 && sumFrameTimeSpan >= chapterStart + chapters[index].FrameTimeSpan)
            {
                chapterStart += chapters[index].FrameTimeSpan;
                index++;
            }
            return index;
        }

        /// <summary>
        /// チャプターの位置を積算した時間にする
        /// </summary>
        public static int GetSumFrameTimeSpan(List<ChapterData> chapters, int chapterIndex, int frameTimeSpan)
        {
            int sum = frameTimeSpan;
            // This adds the lengths of all chapters before chapterIndex; chapter 1 at 500, with
            // lengths 1000 and 2000, gives 1500.
            for (int i = 0; i < chapterIndex; i++)
            {
                sum += chapters[i].FrameTimeSpan;
            }
            return sum;
        }

        /// <summary>
        /// 全チャプターの長さの合計
        /// </summary>
        public static int GetTotalFrameTimeSpan(List<ChapterData> chapters)
        {
            // Passing Count as the index sums every chapter with nothing added, so 1000 + 2000
            // gives 3000, and an empty list gives 0.
            return GetSumFrameTimeSpan(chapters, chapters.Count, 0);
        }

        /// <summary>
        /// 積算した時間の範囲にある有効なフレームを、積算した時間とともに時間順で取得する
        /// </summary>
        public static List<KeyValuePair<int, VideoFrame>> GetSumFrames(List<ChapterData> chapters, int startSumFrameTimeSpan, int endSumFrameTimeSpan)
        {
            var frames = new List<KeyValuePair<int, VideoFrame>>();
            int offset = 0;
            foreach (ChapterData chapter in chapters)
            {
                PictureData pictureData = chapter.GetPictureData(true);
                if (pictureData != null)
                {
                    foreach (var pair in pictureData.Video.GetCameraFrames(0))
                    {
                        int sum = offset + pair.Key;
                        // Both bounds are inclusive, and frames whose IsFrameEnable is false are
                        // skipped.
                        if (sum >= startSumFrameTimeSpan && sum <= endSumFrameTimeSpan && pair.Value.Ex.IsFrameEnable)
                        {
                            frames.Add(new KeyValuePair<int, VideoFrame>(sum, pair.Value));
                        }
                    }
                }
                offset += chapter.FrameTimeSpan;
            }
            return frames;
        }

        /// <summary>
        /// チャプター内の時間に当たるフレームの、動画上の時刻（ミリ秒）
        /// </summary>
        public static long GetMovieTimeStamp(PictureData pictureData, int frameTimeSpan)
        {
            VideoFrame first = pictureData.Video.GetCameraFrames(0, 0, false);
            VideoFrame frame = pictureData.Video.GetCameraFrames(0, frameTimeSpan, true);
            // Subtracting the TimeStamp of the frame found for time 0 makes the result relative to
            // the start of the video.
            return frame.TimeStamp - first.TimeStamp;
        }
    }
}
