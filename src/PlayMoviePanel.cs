/*
 * Plays a list of chapter files as one continuous timeline, measured in summed time across the
 * chapters and limited to a range within it. Setting Value clamps the target to the range, finds
 * the chapter that holds it, opens that chapter's filter if it is not the one already loaded, and
 * seeks inside it. While playing, a timer polls the filter's position to advance Value, moves on
 * to the next chapter at a chapter's end, and stops at the end of the range. The seek bar turns
 * mouse x into summed time and draws the groove, stopwatch marks and the current position. Each
 * SetContents clears the panel first, then Open sets the chapters and range before the first Value
 * assignment, because the Value setter depends on both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder
{
    /// <summary>
    /// トリップ（複数チャプター）またはイベントの範囲を1本の動画として再生するパネル
    /// </summary>
    public partial class PlayMoviePanel : UserControl
    {
        #region 変数

        /// <summary> 開いたカード </summary>
        private CardData cardData;

        /// <summary> 再生するチャプター </summary>
        private List<ChapterData> chapterDataList = new List<ChapterData>();

        /// <summary> 再生中のチャプターの番号 </summary>
        private int chapterIndex;

        /// <summary> 再生中のチャプターのフィルタ </summary>
        private PlayMovieFilter filter;

        /// <summary> 再生範囲の先頭（積算した時間） </summary>
        private int rangeStart;

        /// <summary> 再生範囲の末尾（積算した時間） </summary>
        private int rangeEnd;

        /// <summary> 現在位置（積算した時間） </summary>
        private int value;

        /// <summary> 再生状態 </summary>
        private CommonConst.PlayStatus playStatus = CommonConst.PlayStatus.NoData;

        /// <summary> ストップウォッチの状態 </summary>
        private StopWatchStatus stopWatchStatus = StopWatchStatus.Ready;

        /// <summary> ストップウォッチの開始、ラップ、停止の位置 </summary>
        private int stopWatchStart, stopWatchStop, stopWatchLastLap;
        /// <summary>
        /// Lap positions in summed time; SetStopWatchData stores its own copy of the caller's list
        /// and never holds the caller's list.
        /// </summary>
        private List<int> stopWatchLaps = new List<int>();

        #endregion

        #region イベント

        /// <summary> 再生位置が変わった </summary>
        public event EventHandler ValueChanged;

        /// <summary> 再生状態が変わった </summary>
        public event EventHandler PlayStatusChanged;

        /// <summary> 前のトリップが押された </summary>
        public event EventHandler PrevTripClick;

        /// <summary> 次のトリップが押された </summary>
        public event EventHandler NextTripClick;

        /// <summary> チャプターの動画ファイルが見つからない </summary>
        public event EventHandler PlayMoveNotFound;

        #endregion

        #region プロパティ

        /// <summary> 再生状態 </summary>
        public CommonConst.PlayStatus PlayStatus { get { return playStatus; } }

        /// <summary> 再生の種類 </summary>
        public CommonConst.PlayType PlayType { get; private set; } = CommonConst.PlayType.Movie;

        /// <summary> 再生中のイベント </summary>
        public MoveProtectInfo ProtectInfo { get; private set; }

        /// <summary> 動画のフィルタを読込んでいるか </summary>
        public bool IsFilter { get { return filter != null; } }

        /// <summary> 通常速度で再生中か </summary>
        public bool IsSettingRatePlay { get { return playStatus == CommonConst.PlayStatus.Playing; } }

        /// <summary> 範囲選択中か </summary>
        public bool SelectFrame { get; set; }

        /// <summary> 範囲選択の開始位置（積算した時間） </summary>
        public int SelectStartSumFrameTS { get; set; }

        /// <summary> 再生するチャプター </summary>
        public List<ChapterData> ChapterDataList { get { return chapterDataList; } }

        /// <summary> 再生中のチャプター </summary>
        public ChapterData CurrentChapterData
        {
            // Null while no chapters are loaded; chapterIndex is reset to 0 whenever the list is
            // replaced, so the index stays valid.
            get { return chapterDataList.Count == 0 ? null : chapterDataList[chapterIndex]; }
        }

        /// <summary> 再生中のチャプターの記録データ </summary>
        public PictureData CurrentPictureData
        {
            get { return CurrentChapterData == null ? null : CurrentChapterData.GetPictureData(true); }
        }

        /// <summary> チャプター内の現在のフレーム（GetCameraFrames(0) のキー） </summary>
        public int CurrentFrame
        {
            get
            {
                // Offset of the current position inside the current chapter, using the same
                // chapter start value that timer_Tick uses.
                int local = value - PictureDataUtil.GetSumFrameTimeSpan(chapterDataList, chapterIndex, 0);
                int frame = 0;
                // Returns the last key read before the first key greater than local; with keys 0,
                // 100, 200 and local 150 it returns 100, and with local below every nonzero key it
                // returns 0.
                foreach (int key in CurrentPictureData.Video.GetCameraFrames(0).Keys)
                {
                    if (key > local)
                    {
                        break;
                    }
                    frame = key;
                }
                return frame;
            }
        }

        /// <summary> 前のトリップへ移れるか </summary>
        public bool IsPrevTrip
        {
            get { return btnPrevTrip.Enabled; }
            set { btnPrevTrip.Enabled = value; }
        }

        /// <summary> 次のトリップへ移れるか </summary>
        public bool IsNextTrip
        {
            get { return btnNextTrip.Enabled; }
            set { btnNextTrip.Enabled = value; }
        }

        /// <summary>
        /// 現在位置（積算した時間）。設定すると移動する
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                if (chapterDataList.Count == 0)
                {
                    return;
                }
                // Clamps the requested position into the range; with a range of 1000–5000, a value
                // of 6000 becomes 5000 and -10 becomes 1000.
                int target = Math.Max(rangeStart, Math.Min(value, rangeEnd));
                int chapterStart;
                // chapterStart receives the summed time at which the found chapter begins, so
                // target minus chapterStart is the offset inside that chapter.
                int index = PictureDataUtil.GetChapterIndex(chapterDataList, target, out chapterStart);
                // A filter is reopened only when none is loaded or the target lies in another
                // chapter; if the chapter's file is missing, the position, filter position and
                // index keep their old values and ValueChanged is not raised.
                if ((filter == null || index != chapterIndex) && !LoadChapter(index))
                {
                    return;
                }
                // The filter works in milliseconds local to its own chapter, not in summed time.
                filter.Position = target - chapterStart;
                this.value = target;
                pnlSeekBar.Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlayMoviePanel()
        {
            InitializeComponent();
            // No filter exists yet, so Play and Stop start disabled.
            UpdateButtons();
        }

        #region メソッド

        /// <summary>
        /// トリップのチャプターを読込み、指定位置に移動する（経路がトリップ全体を描けるよう、全チャプターの画像データを先に読込む）
        /// </summary>
        public void SetContents(CardData card, List<ChapterData> chapters, int startSumFrameTS)
        {
            // ClearContents leaves the status at Stop without notifying; Open raises Opened
            // afterwards if a chapter could be loaded.
            ClearContents();
            cardData = card;
            PlayType = CommonConst.PlayType.Movie;
            ProtectInfo = null;
            chapters.ForEach(chapter => chapter.GetPictureData(true));
            // The range covers the whole trip, from 0 to the total span of all chapters;
            // startSumFrameTS is clamped into it by the Value setter.
            Open(chapters, 0, PictureDataUtil.GetTotalFrameTimeSpan(chapters), startSumFrameTS);
        }

        /// <summary>
        /// イベントの前後のチャプターを読込み、表示範囲の先頭に移動する
        /// </summary>
        public void SetContents(CardData card, MoveProtectInfo info)
        {
            ClearContents();
            cardData = card;
            PlayType = CommonConst.PlayType.Event;
            ProtectInfo = info;
            List<ChapterData> chapters;
            int eventSum, start, end;
            // Returns the chapters around the event and the start and end of the range to show, in
            // summed time over those chapters.
            card.GetEventChapter(info, out chapters, out eventSum, out start, out end);
            if (chapters != null)
            {
                // The range start is also the start position; when no chapters are returned the
                // panel stays empty with the status Stop and no Opened notification.
                Open(chapters, start, end, start);
            }
        }

        /// <summary>
        /// 読込んだ内容を破棄する
        /// </summary>
        /// <param name="loadingCompleted">読込みが完了した後ならtrue（停止）、それ以外はfalse（データなし）</param>
        public void ClearContents(bool loadingCompleted = true)
        {
            // The timer is stopped and the filter released before the chapter list is replaced, so
            // no tick reads a filter or index that belongs to the old chapters.
            timer.Stop();
            CloseFilter();
            chapterDataList = new List<ChapterData>();
            chapterIndex = 0;
            value = 0;
            rangeStart = 0;
            rangeEnd = 0;
            pnlSeekBar.Invalidate();
            if (loadingCompleted)
            {
                // 続けて読込むので、状態の通知は読込み後に行う
                playStatus = CommonConst.PlayStatus.Stop;
                UpdateButtons();
            }
            else
            {
                // Only this branch raises PlayStatusChanged, reporting NoData straight away.
                SetStatus(CommonConst.PlayStatus.NoData);
            }
        }

        /// <summary> 再生 </summary>
        public void Play()
        {
            if (filter == null)
            {
                return;
            }
            // At or past the end of the range, playback restarts from the range start.
            if (value >= rangeEnd)
            {
                Value = rangeStart;
            }
            filter.Run();
            timer.Start();
            SetStatus(CommonConst.PlayStatus.Playing);
        }

        /// <summary> 一時停止 </summary>
        public void Pause()
        {
            // Pausing applies only while playing; in other states the call does nothing.
            if (filter == null || playStatus != CommonConst.PlayStatus.Playing)
            {
                return;
            }
            timer.Stop();
            filter.Pause();
            SetStatus(CommonConst.PlayStatus.Paused);
        }

        /// <summary> 停止（範囲の先頭に戻る） </summary>
        public void Stop()
        {
            if (filter == null)
            {
                return;
            }
            timer.Stop();
            filter.Stop();
            Value = rangeStart;
            SetStatus(CommonConst.PlayStatus.Stop);
        }

        /// <summary>
        /// ストップウォッチの開始、ラップ、停止をシークバーに表示する
        /// </summary>
        public void SetStopWatchData(StopWatchStatus status, int start, List<int> laps, int stop, int lastLap)
        {
            stopWatchStatus = status;
            stopWatchStart = start;
            // A null list becomes an empty list, so painting never has to check for null.
            stopWatchLaps = laps == null ? new List<int>() : new List<int>(laps);
            stopWatchStop = stop;
            stopWatchLastLap = lastLap;
            pnlSeekBar.Invalidate();
        }

        /// <summary>
        /// 現在のフレームの画像
        /// </summary>
        public Bitmap GetCurrentOrgImage()
        {
            // Requires a loaded filter; IsFilter tells whether one is present.
            return filter.GetCurrentImage();
        }

        /// <summary>
        /// 現在のフレームの日時
        /// </summary>
        public override string ToString()
        {
            if (chapterDataList.Count == 0)
            {
                // With no chapters there is no frame to look up, so the fixed no-data label is
                // returned.
                return CommonConst.DATETIME_LABEL_NODATA;
            }
            return PictureDataUtil.GetCameraFrame(chapterDataList, value).Time.ToString("yyyy.MM.dd HH:mm:ss");
        }

        /// <summary>
        /// チャプターを読込み、範囲を決めて開始位置に移動する
        /// </summary>
        private void Open(List<ChapterData> chapters, int start, int end, int position)
        {
            chapterDataList = chapters;
            rangeStart = start;
            rangeEnd = end;
            // Loads the chapter that holds the position; if its file is missing, filter stays null
            // and the Opened status below is skipped.
            Value = position;
            if (filter != null)
            {
                SetStatus(CommonConst.PlayStatus.Opened);
            }
        }

        /// <summary>
        /// チャプターのフィルタを読込む。動画ファイルが無い場合は PlayMoveNotFound を通知して false
        /// </summary>
        private bool LoadChapter(int index)
        {
            // Captured before the old filter is closed, so playback continues in the new chapter
            // when it is reached during play.
            bool isRunning = playStatus == CommonConst.PlayStatus.Playing;
            CloseFilter();
            ChapterData chapter = chapterDataList[index];
            // By this point the old filter is closed, so a missing file leaves the panel with no
            // filter and the previous chapterIndex.
            if (!File.Exists(chapter.PathMove))
            {
                timer.Stop();
                PlayMoveNotFound?.Invoke(this, EventArgs.Empty);
                return false;
            }
            chapterIndex = index;
            // The new graph draws into pnlVideo, sized to its current client area.
            filter = new PlayMovieFilter(chapter, pnlVideo);
            if (isRunning)
            {
                filter.Run();
            }
            UpdateButtons();
            return true;
        }

        /// <summary>
        /// フィルタを解放する
        /// </summary>
        private void CloseFilter()
        {
            if (filter != null)
            {
                filter.Dispose();
                filter = null;
            }
        }

        /// <summary>
        /// 再生状態を変えて通知する
        /// </summary>
        private void SetStatus(CommonConst.PlayStatus status)
        {
            playStatus = status;
            UpdateButtons();
            PlayStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// ボタンの状態を合わせる
        /// </summary>
        private void UpdateButtons()
        {
            btnPlay.Enabled = filter != null;
            btnStop.Enabled = filter != null;
            // The Play button also serves as Pause: it shows the pause symbol while playing and
            // the play symbol in every other state.
            btnPlay.Text = playStatus == CommonConst.PlayStatus.Playing ? "❚❚" : "▶";
        }

        /// <summary>
        /// シークバー上の位置を積算した時間にする
        /// </summary>
        private int PointToValue(int x)
        {
            // Maps 0 to width-1 pixels onto the range; with a width of 201, a range of 0–10000 and
            // x = 50, the result is 10000 × 50 / 200 = 2500, and x outside the bar is clamped
            // first.
            int width = Math.Max(pnlSeekBar.Width - 1, 1);
            // The product is computed in long so that long ranges times pixel counts cannot
            // overflow int.
            return rangeStart + (int)((long)(rangeEnd - rangeStart) * Math.Max(0, Math.Min(x, width)) / width);
        }

        /// <summary>
        /// 積算した時間をシークバー上の位置にする
        /// </summary>
        private int ValueToPoint(int sumFrameTimeSpan)
        {
            // An empty or inverted range maps to pixel 0, which avoids a division by zero.
            if (rangeEnd <= rangeStart)
            {
                return 0;
            }
            // Inverse of PointToValue; with a width of 201 and a range of 0–10000, the value 2500
            // maps to 200 × 2500 / 10000 = 50.
            return (int)((long)(pnlSeekBar.Width - 1) * (sumFrameTimeSpan - rangeStart) / (rangeEnd - rangeStart));
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 再生中の位置の更新。チャプターの終わりで次のチャプターへ、範囲の終わりで停止する
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (filter == null || playStatus != CommonConst.PlayStatus.Playing)
            {
                return;
            }
            // Summed time at which the current chapter starts; the filter position is added to it
            // to get the summed position.
            int chapterStart = PictureDataUtil.GetSumFrameTimeSpan(chapterDataList, chapterIndex, 0);
            int span = chapterDataList[chapterIndex].FrameTimeSpan;
            int local = filter.Position;
            // The chapter has ended when its position reaches the lower of its recorded span and
            // the file's duration; it moves on only if a next chapter exists and starts inside the
            // range, for example spans of 60000 ms, a range of 0–150000 and local 60000 seek to
            // 60000 in chapter 1.
            if (local >= Math.Min(span, filter.Duration) && chapterIndex < chapterDataList.Count - 1 && chapterStart + span < rangeEnd)
            {
                // The Value setter loads the next chapter and, since the status is Playing, starts
                // it running.
                Value = chapterStart + span;
                return;
            }
            // Playback stops at the end of the range, or at the end of the file when no next
            // chapter can be reached; the position is capped at rangeEnd.
            if (chapterStart + local >= rangeEnd || local >= filter.Duration)
            {
                timer.Stop();
                // Pause rather than Stop, so the last frame stays on screen.
                filter.Pause();
                value = Math.Min(chapterStart + local, rangeEnd);
                SetStatus(CommonConst.PlayStatus.Stop);
            }
            else
            {
                // Assigned to the field directly, because the setter would seek the filter back to
                // where it already is.
                value = chapterStart + local;
            }
            pnlSeekBar.Invalidate();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Toggles between pause and play, to match the Play button's symbol.
            if (playStatus == CommonConst.PlayStatus.Playing)
            {
                Pause();
            }
            else
            {
                Play();
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void btnPrevTrip_Click(object sender, EventArgs e)
        {
            PrevTripClick?.Invoke(this, EventArgs.Empty);
        }

        private void btnNextTrip_Click(object sender, EventArgs e)
        {
            NextTripClick?.Invoke(this, EventArgs.Empty);
        }

        private void pnlVideo_Resize(object sender, EventArgs e)
        {
            // Keeps the video window filling the panel whenever the panel is resized.
            if (filter != null)
            {
                filter.SetWindowSize(pnlVideo.ClientSize);
            }
        }

        private void pnlSeekBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Value = PointToValue(e.X);
            }
        }

        private void pnlSeekBar_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held, dragging seeks continuously.
            if (e.Button == MouseButtons.Left)
            {
                Value = PointToValue(e.X);
            }
        }

        /// <summary>
        /// シークバー：溝、ストップウォッチの印（開始・ラップ・停止）、現在位置
        /// </summary>
        private void pnlSeekBar_Paint(object sender, PaintEventArgs e)
        {
            int middle = pnlSeekBar.Height / 2;
            // Groove: a 4-pixel band across the full width, centred vertically.
            e.Graphics.FillRectangle(Brushes.DimGray, 0, middle - 2, pnlSeekBar.Width, 4);
            if (stopWatchStatus != StopWatchStatus.Ready)
            {
                // Lap positions plus the start; the stop mark is added only once the stopwatch has
                // stopped.
                var marks = new List<int>(stopWatchLaps) { stopWatchStart };
                if (stopWatchStatus == StopWatchStatus.Stop)
                {
                    marks.Add(stopWatchStop);
                }
                foreach (int mark in marks)
                {
                    int x = ValueToPoint(mark);
                    // The mark equal to the last lap is drawn orange and every other mark yellow.
                    e.Graphics.DrawLine(mark == stopWatchLastLap ? Pens.Orange : Pens.Yellow, x, 0, x, pnlSeekBar.Height);
                }
            }
            if (chapterDataList.Count > 0)
            {
                int x = ValueToPoint(value);
                // Thumb: 6 pixels wide, centred on the position, drawn only when chapters are
                // loaded.
                e.Graphics.FillRectangle(Brushes.White, x - 3, 1, 6, pnlSeekBar.Height - 2);
            }
        }

        #endregion
    }
}
