/*
 * Holds a chart's frames as pairs of accumulated time and frame, plus the range being shown, for
 * subclasses to draw. Both SetContents overloads clear the list, set the range, add frames through
 * AddFrames and invalidate so the subclass repaints.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder
{
    /// <summary>
    /// トリップまたはイベントの範囲のフレームを、積算した時間とともに持つグラフの基本クラス
    /// </summary>
    public class ChartBase : UserControl
    {
        /// <summary> 積算した時間とフレーム（時間順） </summary>
        protected readonly List<KeyValuePair<int, VideoFrame>> points = new List<KeyValuePair<int, VideoFrame>>();

        /// <summary> 表示範囲（積算した時間） </summary>
        protected int rangeStart, rangeEnd;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChartBase()
        {
            // Double buffering with all painting in WM_PAINT reduces flicker, and ResizeRedraw
            // repaints the whole control on resize.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// トリップのフレームを表示する。null で消去
        /// </summary>
        public void SetContents(List<ChapterData> chapters)
        {
            points.Clear();
            rangeStart = 0;
            rangeEnd = 0;
            if (chapters != null)
            {
                // With int.MaxValue as the end, AddFrames clamps rangeEnd to the trip's total
                // length.
                AddFrames(chapters, 0, int.MaxValue);
            }
            Invalidate();
        }

        /// <summary>
        /// イベントの表示範囲のフレームを表示する
        /// </summary>
        public void SetContents(CardData card, MoveProtectInfo info)
        {
            points.Clear();
            List<ChapterData> chapters;
            int eventSum;
            // The range comes back from the card; if chapters is null it stays as returned and no
            // frames are added.
            card.GetEventChapter(info, out chapters, out eventSum, out rangeStart, out rangeEnd);
            if (chapters != null)
            {
                AddFrames(chapters, rangeStart, rangeEnd);
            }
            Invalidate();
        }

        /// <summary>
        /// 範囲内の有効なフレームを追加し、範囲の末尾を全体の長さまでに収める
        /// </summary>
        private void AddFrames(List<ChapterData> chapters, int start, int end)
        {
            points.AddRange(PictureDataUtil.GetSumFrames(chapters, start, end));
            rangeEnd = System.Math.Min(end, PictureDataUtil.GetTotalFrameTimeSpan(chapters));
        }

        /// <summary>
        /// 積算した時間以前で最後のフレームの番号（無ければ -1）
        /// </summary>
        protected int IndexAt(int sumFrameTimeSpan)
        {
            int found = -1;
            // The scan stops at the first later key, so points must be in time order; keys 0, 100,
            // 200 with 150 give 1, and a value below the first key gives -1.
            for (int i = 0; i < points.Count && points[i].Key <= sumFrameTimeSpan; i++)
            {
                found = i;
            }
            return found;
        }
    }
}
