/*
 * Stopwatch that measures positions in a video's cumulative time instead of the wall clock. The
 * main screen keeps CurrentSumFrameTimeSpan up to date, and the Start, Lap and Stop buttons copy
 * that value. Status moves from Ready to Start to Stop, and Reset returns it to Ready. Every such
 * change refreshes the buttons and the lap list, then raises ChangeLapList. The chapters given to
 * SetContents only enable Start and supply the camera clock time shown for the start. A user close
 * hides the form, so its state survives until it is shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 再生中の動画の位置（積算した時間）で計るストップウォッチ
    /// </summary>
    public partial class StopWatchForm : CustomDialog
    {
        /// <summary> 計る動画のチャプター </summary>
        private List<ChapterData> chapterDataList = new List<ChapterData>();

        /// <summary> 表示モード </summary>
        private CommonConst.DispMode dispMode = CommonConst.DispMode.AllInOne;

        /// <summary> 状態、開始、ラップ、停止が変わった </summary>
        public event EventHandler ChangeLapList;

        /// <summary> 状態 </summary>
        public StopWatchStatus Status { get; private set; } = StopWatchStatus.Ready;

        /// <summary> 開始位置 </summary>
        public int StartSumFrameTimeSpan { get; private set; }

        /// <summary> ラップの位置 </summary>
        public List<int> LapSumFrameTimeSpanList { get; } = new List<int>();

        /// <summary> 停止位置 </summary>
        public int StopSumFrameTimeSpan { get; private set; }

        /// <summary> 最後のラップの位置 </summary>
        public int LastLapSumFrameTimeSpan { get; private set; }

        /// <summary> 再生中の位置（メイン画面が設定する） </summary>
        public int CurrentSumFrameTimeSpan { get; set; }

        /// <summary>
        /// 表示モード（一体型はラップのみ、それ以外はスプリットも表示する）
        /// </summary>
        public CommonConst.DispMode DispMode
        {
            get { return dispMode; }
            set
            {
                // Changes the lap list layout immediately but does not raise ChangeLapList.
                dispMode = value;
                UpdateView();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StopWatchForm()
        {
            InitializeComponent();
            // Sets up the Ready state; Start stays disabled until chapters are given.
            UpdateView();
        }

        /// <summary>
        /// トリップを計る動画にする
        /// </summary>
        public void SetContents(List<ChapterData> chapters)
        {
            // Null becomes an empty list, which disables Start and blanks the start label.
            chapterDataList = chapters ?? new List<ChapterData>();
            UpdateView();
        }

        /// <summary>
        /// イベントの範囲を計る動画にする
        /// </summary>
        public void SetContents(CardData card, MoveProtectInfo info)
        {
            List<ChapterData> chapters;
            int eventSum, start, end;
            // Only the chapter list is used; the sum, start and end outputs are discarded.
            card.GetEventChapter(info, out chapters, out eventSum, out start, out end);
            SetContents(chapters);
        }

        /// <summary>
        /// 計測を消去して初期状態に戻す
        /// </summary>
        public void LapReset()
        {
            // Chapters and the current position are kept; only the measurement is cleared.
            Status = StopWatchStatus.Ready;
            StartSumFrameTimeSpan = 0;
            LapSumFrameTimeSpanList.Clear();
            StopSumFrameTimeSpan = 0;
            LastLapSumFrameTimeSpan = 0;
            Changed();
        }

        /// <summary>
        /// 表示を更新して通知する
        /// </summary>
        private void Changed()
        {
            UpdateView();
            // Raised after the view is updated, and only from Reset, Start, Lap and Stop.
            ChangeLapList?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// ボタンとラップの一覧を状態に合わせる
        /// </summary>
        private void UpdateView()
        {
            // Start needs Ready and at least one chapter; Lap and Stop need Start; Reset works
            // from Start or Stop.
            btnStart.Enabled = Status == StopWatchStatus.Ready && chapterDataList.Count > 0;
            btnLap.Enabled = Status == StopWatchStatus.Start;
            btnStop.Enabled = Status == StopWatchStatus.Start;
            btnReset.Enabled = Status != StopWatchStatus.Ready;

            lstLap.Items.Clear();
            int before = StartSumFrameTimeSpan;
            // Copied so that adding the stop position as the last row leaves the public lap list
            // unchanged.
            var ends = new List<int>(LapSumFrameTimeSpanList);
            if (Status == StopWatchStatus.Stop)
            {
                ends.Add(StopSumFrameTimeSpan);
            }
            for (int i = 0; i < ends.Count; i++)
            {
                // Each row is the time since the previous end. Example: start 1000, laps 61000 and
                // 125500, stop 130000 give rows 01:00.0, 01:04.5 and 00:04.5, with splits 01:00.0,
                // 02:04.5 and 02:09.0. The {0,3} width keeps the numbers aligned in the monospaced
                // list.
                string text = string.Format("{0,3}  {1}", i + 1, Format(ends[i] - before));
                if (dispMode != CommonConst.DispMode.AllInOne)
                {
                    text += "  (" + Format(ends[i] - StartSumFrameTimeSpan) + ")";
                }
                lstLap.Items.Add(text);
                before = ends[i];
            }
            // The label shows the clock time of the camera frame that
            // PictureDataUtil.GetCameraFrame returns for the start position.
            lblStart.Text = Status == StopWatchStatus.Ready || chapterDataList.Count == 0 ? string.Empty
                : "開始 " + PictureDataUtil.GetCameraFrame(chapterDataList, StartSumFrameTimeSpan).Time.ToString("HH:mm:ss");
        }

        /// <summary>
        /// 時間（ミリ秒）を 分:秒.1/10秒 にする
        /// </summary>
        private static string Format(int milliseconds)
        {
            // A negative difference, such as a lap taken at an earlier position than the previous
            // one, is shown as 00:00.0.
            TimeSpan span = TimeSpan.FromMilliseconds(Math.Max(milliseconds, 0));
            // Minutes come from TotalMinutes, so they go past 59, and tenths are truncated:
            // 3,725,400 ms becomes 62:05.4, and 1,999 ms becomes 00:01.9.
            return string.Format("{0:00}:{1:00}.{2}", (int)span.TotalMinutes, span.Seconds, span.Milliseconds / 100);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // All three buttons record the position the main screen last set, not elapsed real
            // time.
            StartSumFrameTimeSpan = CurrentSumFrameTimeSpan;
            Status = StopWatchStatus.Start;
            Changed();
        }

        private void btnLap_Click(object sender, EventArgs e)
        {
            // Laps are appended in click order without checking that positions increase.
            LapSumFrameTimeSpanList.Add(CurrentSumFrameTimeSpan);
            LastLapSumFrameTimeSpan = CurrentSumFrameTimeSpan;
            Changed();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopSumFrameTimeSpan = CurrentSumFrameTimeSpan;
            Status = StopWatchStatus.Stop;
            Changed();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            LapReset();
        }

        /// <summary>
        /// 閉じる操作では破棄せずに隠す
        /// </summary>
        private void StopWatchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled; other close reasons dispose the form
            // normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
