/*
 * Main window of a drive-recorder viewer. It loads a card, PC file or backup folder into a
 * CardData and fills three grids (trips, chapters, events) from it. It then drives playMoviePanel,
 * the map, the graphs and a stopwatch dialog from the selected row and from the playback position.
 * One shared flag, isLoading, keeps the SelectionChanged handlers from treating programmatic row
 * changes as user choices. ReadFile, OpenFile and the tab-switch pair each save that flag, set it,
 * and restore the saved value afterwards. The map panel can be moved into a separate popup dialog
 * and back, and its Parent is the only record of which state it is in.
 */
using DataLibrary.Db;
using DataLibrary.Util;
using DirectShowLib;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        #region 定数

        /// <summary>
        /// 一覧の日時の書式
        /// </summary>
        private const string TAB_DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// イベントの検知の表示（G検知）
        /// </summary>
        private const string TXT_EVENT_G = "G検知";

        /// <summary>
        /// イベントの検知の表示（SW検知）
        /// </summary>
        private const string TXT_EVENT_SW = "SW検知";

        /// <summary>
        /// イベントの検知の表示（不明）
        /// </summary>
        private const string TXT_EVENT_NON = "";

        #endregion

        #region 変数

        /// <summary>
        /// 開いているカード
        /// </summary>
        private CardData cardData;

        /// <summary>
        /// 画面の表示モード
        /// </summary>
        private CommonConst.DispMode dispMode = CommonConst.DispMode.AllInOne;

        /// <summary>
        /// 読込み中（一覧の選択の処理をしない）
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// タブ切り替え前の読込み中フラグ
        /// </summary>
        private bool tabTmpIsLoading;

        /// <summary>
        /// 地図を表示しているか
        /// </summary>
        private bool isMapVisible = true;

        /// <summary>
        /// 地図の拡大率と中心を設定済みか
        /// </summary>
        private bool isMapZoomAndCenter;

        /// <summary>
        /// 全画面表示を閉じる処理を有効にするか
        /// </summary>
        private bool isFullscreenClosing = true;

        /// <summary>
        /// 一覧の選択を切り替え中か
        /// </summary>
        private bool isSelectRowChanging;

        /// <summary>
        /// 地図を別ウィンドウで表示する画面
        /// </summary>
        private CustomDialog webMapForm;

        /// <summary>
        /// ストップウォッチ
        /// </summary>
        private StopWatchForm stopWatchDialog;

        /// <summary>
        /// 一覧のカメラの種類のフォント
        /// </summary>
        private Font fontCameraType;

        /// <summary>
        /// 一覧のイベントの検知の種類のフォント
        /// </summary>
        private Font fontEventDetectType;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            // Runs first so that the designer-created controls and the form's Font exist before
            // the bold fonts are derived from that font's family.
            InitializeComponent();
            // Two separate bold 9-point fonts are made from the same family: one for the
            // camera-type label and one for the detection label that the CellPainting handlers
            // draw.
            fontCameraType = new Font(Font.FontFamily, 9f, FontStyle.Bold);
            fontEventDetectType = new Font(Font.FontFamily, 9f, FontStyle.Bold);
            // The stopwatch dialog is created once and kept for the form's lifetime. OpenFile
            // hides it rather than disposing it, and ChangeLapList pushes its lap data into
            // playMoviePanel whenever the laps change.
            stopWatchDialog = new StopWatchForm();
            stopWatchDialog.ChangeLapList += stopWatchDialog_ChangeLapList;
        }

        /// <summary>
        /// 地図
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMapPopup_Click(object sender, EventArgs e)
        {
            try
            {
                // The popup is built lazily and rebuilt only after it has been disposed. Otherwise
                // the same instance is reused, so its event handlers are attached only once.
                if ((webMapForm == null) || webMapForm.IsDisposed)
                {
                    // The frame border is subtracted so the popup's client area roughly matches
                    // the docked panel. For example, a 400x300 pnlMap with a 4x4 border gives a
                    // 396x296 client size.
                    Size frameSize = SystemInformation.FrameBorderSize;
                    webMapForm = new CustomDialog();
                    webMapForm.Title = "";
                    webMapForm.TitleImage = Properties.Resources.parts_map_obi_moji;
                    webMapForm.TitleBackgroundImage = Properties.Resources.parts_map_obi_kahen;
                    webMapForm.BtnCloseVisible = false;
                    webMapForm.AutoScaleMode = AutoScaleMode;
                    webMapForm.ClientSize = new Size(pnlMap.Width - frameSize.Width, pnlMap.Height - frameSize.Height);
                    webMapForm.BackColor = BackColor;
                    webMapForm.ForeColor = ForeColor;
                    webMapForm.StartPosition = FormStartPosition.Manual;
                    // Placing the popup at the screen position of pnlMap's top-left corner makes
                    // the map appear to lift out of the window in place.
                    webMapForm.Location = pnlMap.PointToScreen(new Point(0, 0));
                    webMapForm.FormBorderStyle = FormBorderStyle.Sizable;
                    webMapForm.ShowIcon = false;
                    webMapForm.ShowInTaskbar = false;
                    webMapForm.CanMaximize = true;
                    // A user close (the title-bar close button or Alt+F4) is cancelled and turned
                    // into the same toggle as the popup button, so the map docks back and the
                    // dialog survives for reuse. Close reasons other than UserClosing are not
                    // cancelled.
                    webMapForm.FormClosing += (closingSender, closingArgs) =>
                    {
                        if (closingArgs.CloseReason == CloseReason.UserClosing)
                        {
                            // 閉じずに元の位置へ戻す
                            closingArgs.Cancel = true;
                            btnMapPopup_Click(closingSender, closingArgs);
                            // After docking back, focus goes to the owner, which is frmMain
                            // because the popup is shown with Show(this).
                            if ((webMapForm.Owner != null) && (!webMapForm.Owner.IsDisposed))
                            {
                                webMapForm.Owner.Activate();
                            }
                        }
                    };
                    // The handler reads webMapControl.Visible, not the popup's own visibility, so
                    // it re-syncs isMapVisible and the show button whenever the popup appears or
                    // hides.
                    webMapForm.VisibleChanged += webMapControl_VisibleChanged;
                    // The popup's own popup button calls this same handler, which docks the map
                    // back because pnlMapMain's parent is then the popup.
                    webMapForm.BtnPopupClick += btnMapPopup_Click;
                }

                // The parent of pnlMapMain is the toggle state. Inside the popup means the map is
                // docked back; anywhere else means it is moved out into the popup.
                if (pnlMapMain.Parent == webMapForm)
                {
                    // ポップアップ中
                    pnlMap.Visible = true;
                    // Reparenting and then BringToFront puts the map panel above the other
                    // children of pnlMap, including pnlMapButton.
                    pnlMapMain.Parent = pnlMap;
                    pnlMapMain.BringToFront();
                    // Hide rather than Close keeps the instance and its handlers alive for the
                    // next toggle.
                    webMapForm.Hide();
                    if ((webMapForm.Owner != null) && (!webMapForm.Owner.IsDisposed))
                    {
                        webMapForm.Owner.Activate();
                    }
                }
                else
                {
                    // ポップアップ前
                    pnlMap.Visible = false;
                    pnlMapMain.Parent = webMapForm;
                    pnlMapMain.BringToFront();
                    // Showing with this form as owner keeps the popup above the main window and
                    // gives the Owner checks a target.
                    webMapForm.Show(this);
                }
            }
            catch (Exception ex)
            {
                // Every handler that uses this pattern logs a warning with the method name and
                // message, logs the full exception at debug level, and shows a warning box, so no
                // exception escapes into the WinForms message loop.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 地図表示切り替え時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webMapControl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // The show-map button is visible exactly when the map is hidden. isMapVisible
                // remembers the state so that UpdateDispMode can restore it.
                pnlMapButton.Visible = !webMapControl.Visible;
                isMapVisible = webMapControl.Visible;
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// スピードメーター表示切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSpeed_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The toggle is written into Settings.Default, which frmMain_FormClosed saves to
                // disk. UpdateDispMode and frmMain_Load read the same setting back.
                pnlSpeed.Visible = btnSpeed.Checked;
                Properties.Settings.Default.dispSpeed = btnSpeed.Checked;
                pnlSpeed.Refresh();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 円グラフ表示切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCircleChart_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the speed toggle: the panel's visibility follows the button, and
                // the state is stored for UpdateDispMode and the next launch.
                pnlCircleChart.Visible = btnCircleChart.Checked;
                Properties.Settings.Default.dispCircleChart = btnCircleChart.Checked;
                pnlCircleChart.Refresh();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// LAP変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stopWatchDialog_ChangeLapList(object sender, EventArgs e)
        {
            try
            {
                // All stopwatch values are read and pushed in one call so the panel receives a
                // consistent set. The times are int frame-sum spans, the same unit as
                // playMoviePanel.Value, which playMoviePanel_ValueChanged feeds back into the
                // stopwatch.
                StopWatchStatus status = stopWatchDialog.Status;
                int startTime = stopWatchDialog.StartSumFrameTimeSpan;
                List<int> lapList = stopWatchDialog.LapSumFrameTimeSpanList;
                int stopTime = stopWatchDialog.StopSumFrameTimeSpan;
                int lastLapTime = stopWatchDialog.LastLapSumFrameTimeSpan;

                playMoviePanel.SetStopWatchData(status, startTime, lapList, stopTime, lastLapTime);
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// チャプター区間の撮影画像データ生成時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Chapter_CreatedPictureData(ChapterData sender, EventArgs e)
        {
            // For movie playback the polyline covers the whole trip that owns the chapter. For
            // event playback cardData supplies the chapters around playMoviePanel.ProtectInfo and
            // their start and stop spans, and only that range is drawn. In both cases the old
            // polyline is removed first. The method has no try/catch, so an exception goes to
            // whoever raises the event.
            if(playMoviePanel.PlayType == CommonConst.PlayType.Movie)
            {
                // 動画再生ならば、走行記録の表示
                webMapControl.RemovePolyLine();
                DrawPolyline(sender.Parent);
            }
            else
            {
                // イベント記録再生ならば、走行記録の表示をチャプターからイベントに変更
                webMapControl.RemovePolyLine();

                List<ChapterData> chList;
                int eventSumFrameTimeSpan, chStartTimeSpan, chStopTimeSpan;
                cardData.GetEventChapter(playMoviePanel.ProtectInfo, out chList, out eventSumFrameTimeSpan, out chStartTimeSpan, out chStopTimeSpan);

                DrawPolylineEvent(chList, chStartTimeSpan, chStopTimeSpan);
            }
        }

        /// <summary>
        /// 走行記録のサムネイル生成時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Chapter_CreatedRecThumbnail(ChapterData sender, EventArgs e)
        {
            try
            {
                string fileName = sender.GetPathThumbnail(false);
                // This relies on tblRec rows being in the same order as cardData.TripList, because
                // the trip's list position is used as the table row index.
                int index = sender.Parent.Parent.TripList.IndexOf(sender.Parent);
                tblRec.Rows[index][colRecThumb] = FileUtil.CreateImage(fileName);
            }
            catch (Exception ex)
            {
                // Failures here only reach the debug log and show no message box, so a thumbnail
                // that cannot be loaded simply leaves the cell as it was.
                new Loggers().Debug(ex);
            }
        }

        /// <summary>
        /// チャプター区間のサムネイル生成時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Chapter_CreatedChapterThumbnail(ChapterData sender, EventArgs e)
        {
            try
            {
                // The chapter thumbnail is written only when its trip is the current row of
                // dgvRec, since tblChapter is indexed by the chapter's position in that trip. If
                // dgvRec has no current row, the exception is caught and logged at debug level.
                int index = sender.Parent.ChapterDataList.IndexOf(sender);
                int recIndex = sender.Parent.Parent.TripList.IndexOf(sender.Parent);
                if (dgvRec.CurrentRow.Index == recIndex)
                {
                    string fileName = sender.GetPathThumbnail(false);
                    tblChapter.Rows[index][colChapterThumb] = FileUtil.CreateImage(fileName);
                }
            }
            catch (Exception ex)
            {
                new Loggers().Debug(ex);
            }
        }

        /// <summary>
        /// イベント記録のサムネイル生成時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cardData_CreatedProtectThumbnail(MoveProtectInfo sender, EventArgs e)
        {
            try
            {
                string fileName = cardData.GetPathProtectThumbnail(false, sender);
                // A linear search finds the event row holding this MoveProtectInfo. The
                // object-typed cell is compared by reference, and the loop stops at the first
                // match.
                foreach (DataRow row in tblEvent.Rows)
                {
                    if (row[colEventMoveProtectInfo] == sender)
                    {
                        row[colEventThumb] = FileUtil.CreateImage(fileName);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                new Loggers().Debug(ex);
            }
        }

        /// <summary>
        /// タブ選択変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Highlight is cleared in the grids that do not match the current play type:
                // during movie playback the event grid is cleared, otherwise both trip and chapter
                // grids are. Only the list being played keeps its selection.
                if (playMoviePanel.PlayType == CommonConst.PlayType.Movie)
                {
                    dgvEvent.ClearSelection();
                }
                else
                {
                    dgvRec.ClearSelection();
                    dgvChapter.ClearSelection();
                }

                // With a card loaded, the active type is switched to events for the event tab. Any
                // other tab selects movie mode with the trip at dgvRec's current row, or null when
                // there is no current row.
                if (cardData != null)
                {
                    if (tabControl.SelectedTab == tabEvent)
                    {
                        cardData.SetActiveType(CardData.ActiveType.EventRec, null);
                    }
                    else
                    {
                        TripData trip = null;
                        if (dgvRec.CurrentRow != null)
                        {
                            trip = cardData.TripList[dgvRec.CurrentRow.Index];
                        }
                        cardData.SetActiveType(CardData.ActiveType.MovieRec, trip);
                    }
                }

                // Only the grid on the newly shown tab gets updateScrollBar called.
                if (tabControl.SelectedTab == tabRec)
                {
                    dgvRec.updateScrollBar();
                }
                else if (tabControl.SelectedTab == tabChapter)
                {
                    dgvChapter.updateScrollBar();
                }
                else if (tabControl.SelectedTab == tabEvent)
                {
                    dgvEvent.updateScrollBar();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The value saved in tabControl_Selecting is restored even if an exception
                // occurred. The ClearSelection calls above therefore ran while isLoading was true
                // and were ignored by the SelectionChanged handlers.
                isLoading = tabTmpIsLoading;
            }
        }

        /// <summary>
        /// タブ選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Selecting fires before SelectedIndexChanged. The current value is saved instead of
            // assuming false, so a tab change made inside ReadFile, where isLoading is already
            // true, keeps it true afterwards.
            tabTmpIsLoading = isLoading;
            isLoading = true;
        }

        /// <summary>
        /// 走行記録表グリッドの表示設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRec_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The text hint is set on every paint call, so cells the grid paints itself use the
            // same ClearType grid-fit rendering as the custom labels.
            if (e.Graphics != null)
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            }

            // Custom drawing is limited to real cells (header indexes are -1) of the column bound
            // to colRecDateString, and only when the background is part of this paint request.
            if (((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                && (e.ColumnIndex >= 0) && (e.RowIndex >= 0)
                && (dgvRec.Columns[e.ColumnIndex].DataPropertyName == colRecDateString.ColumnName))
            {
                // 背景（選択中の行は選択色）を先に描き、その上にラベルを描く（Mono の PaintBackground は選択色を描かない）
                e.Paint(e.ClipBounds, e.PaintParts & (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground));
                // The grid row index is used directly as a TripList index, which assumes the trip
                // grid is never sorted or filtered away from TripList order.
                string tripName = cardData.TripList[e.RowIndex].TripName;
                string disp = "";
                // The camera label is chosen by trip-name suffix, with the main-camera suffix
                // tested first. A name matching neither suffix leaves disp at its initial value.
                if(tripName.EndsWith(CommonConst.TRIP_NAME_END_WITH_MAIN))
                {
                    disp = CommonConst.DISP_TXT_MAIN_CAMERA;
                }
                else if(tripName.EndsWith(CommonConst.TRIP_NAME_END_WITH_SUB))
                {
                    disp = CommonConst.DISP_TXT_SUB_CAMERA;
                }

                // The label sits 5 pixels in from the cell's top-left corner. For a cell at (100,
                // 40) it is drawn at (105, 45).
                PointF point = new PointF(e.CellBounds.X + 5, e.CellBounds.Top + 5);
                // The selection text colour is used only when the selection background was
                // actually painted and the cell is selected, so the label contrasts with whichever
                // background the first Paint call drew.
                if (((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
                    && ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected))
                {
                    using (Brush brush = new SolidBrush(dgvRec.DefaultCellStyle.SelectionForeColor))
                    {
                        e.Graphics.DrawString(disp, fontCameraType, brush, point);
                    }
                }
                else
                {
                    using (Brush brush = new SolidBrush(dgvRec.DefaultCellStyle.ForeColor))
                    {
                        e.Graphics.DrawString(disp, fontCameraType, brush, point);
                    }
                }

                // The background and the selection color were painted first, so everything else is
                // painted without them, keeping the drawn label from being overpainted, then the
                // event is handled so the grid does not paint the cell again.
                DataGridViewPaintParts parts = e.PaintParts & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                e.Paint(e.ClipBounds, parts);
                e.Handled = true;
            }
        }

        /// <summary>
        /// チャプター表グリッドの表示設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvChapter_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.Graphics != null)
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            }

            if (((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                && (e.ColumnIndex >= 0) && (e.RowIndex >= 0)
                && (dgvChapter.Columns[e.ColumnIndex].DataPropertyName == colChapterDateString.ColumnName))
            {
                // Same layering as the trip grid: the background is painted first, then the label,
                // then the remaining parts.
                e.Paint(e.ClipBounds, e.PaintParts & (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground));
                // The ChapterData comes from the bound DataRowView rather than the row index, so
                // the label follows the row even if the view order differs from the table order.
                // The grid must be bound to a DataTable for this cast to hold.
                DataRow row = ((DataRowView)dgvChapter.Rows[e.RowIndex].DataBoundItem).Row;
                ChapterData data = (ChapterData)row[colChapterChapterData.ColumnName];

                // The camera label uses the name of the trip that owns the chapter, with the same
                // suffix rules as the trip grid.
                string tripName = data.Parent.TripName;
                string disp = "";
                if (tripName.EndsWith(CommonConst.TRIP_NAME_END_WITH_MAIN))
                {
                    disp = CommonConst.DISP_TXT_MAIN_CAMERA;
                }
                else if (tripName.EndsWith(CommonConst.TRIP_NAME_END_WITH_SUB))
                {
                    disp = CommonConst.DISP_TXT_SUB_CAMERA;
                }

                PointF point = new PointF(e.CellBounds.X + 5, e.CellBounds.Top + 5);
                if (((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
                    && ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected))
                {
                    using (Brush brush = new SolidBrush(dgvChapter.DefaultCellStyle.SelectionForeColor))
                    {
                        e.Graphics.DrawString(disp, fontCameraType, brush, point);
                    }
                }
                else
                {
                    using (Brush brush = new SolidBrush(dgvChapter.DefaultCellStyle.ForeColor))
                    {
                        e.Graphics.DrawString(disp, fontCameraType, brush, point);
                    }
                }

                DataGridViewPaintParts parts = e.PaintParts & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                e.Paint(e.ClipBounds, parts);
                e.Handled = true;
            }
        }

        /// <summary>
        /// イベント記録表グリッドの表示設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEvent_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.Graphics != null)
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            }

            if (((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                && (e.ColumnIndex >= 0) && (e.RowIndex >= 0)
                && (dgvEvent.Columns[e.ColumnIndex].DataPropertyName == colEventDateString.ColumnName))
            {
                // Same layering as the other grids, but this cell gets two labels: the camera type
                // at the top and the detection type at the bottom.
                e.Paint(e.ClipBounds, e.PaintParts & (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground));
                DataRow row = ((DataRowView)dgvEvent.Rows[e.RowIndex].DataBoundItem).Row;
                MoveProtectInfo data = (MoveProtectInfo)row[colEventMoveProtectInfo.ColumnName];

                string disp = "";
                // For events the camera comes from the CamType field of MoveProtectInfo instead of
                // a trip-name suffix.
                if (data.CamType == MoveProtectInfo.CameraType.MAIN)
                {
                    disp = CommonConst.DISP_TXT_MAIN_CAMERA;
                }
                else if (data.CamType == MoveProtectInfo.CameraType.SUB)
                {
                    disp = CommonConst.DISP_TXT_SUB_CAMERA;
                }

                PointF point = new PointF(e.CellBounds.X + 5, e.CellBounds.Top + 5);
                if (((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
                    && ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected))
                {
                    using (Brush brush = new SolidBrush(dgvEvent.DefaultCellStyle.SelectionForeColor))
                    {
                        e.Graphics.DrawString(disp, fontCameraType, brush, point);
                    }
                }
                else
                {
                    using (Brush brush = new SolidBrush(dgvEvent.DefaultCellStyle.ForeColor))
                    {
                        e.Graphics.DrawString(disp, fontCameraType, brush, point);
                    }
                }

                string dispDetect;
                // DetectStatus G and SW map to their display texts, and every other value maps to
                // TXT_EVENT_NON.
                switch (data.Detect)
                {
                    case MoveProtectInfo.DetectStatus.G:
                        dispDetect = TXT_EVENT_G;
                        break;
                    case MoveProtectInfo.DetectStatus.SW:
                        dispDetect = TXT_EVENT_SW;
                        break;
                    default:
                        dispDetect = TXT_EVENT_NON;
                        break;
                }
                // The detection text is bottom-aligned with a 5-pixel margin using its measured
                // height truncated to int. For example, a cell bottom of 120 and a text height of
                // 15.3 give y = 120 - 5 - 15 = 100.
                point = new PointF(e.CellBounds.X + 5, e.CellBounds.Bottom - 5 - (int)e.Graphics.MeasureString(dispDetect, fontEventDetectType).Height);
                // The same selected/unselected colour rule as the top label, so both labels match
                // the painted background.
                if (((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
                    && ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected))
                {
                    using (Brush brush = new SolidBrush(dgvEvent.DefaultCellStyle.SelectionForeColor))
                    {
                        e.Graphics.DrawString(dispDetect, fontEventDetectType, brush, point);
                    }
                }
                else
                {
                    using (Brush brush = new SolidBrush(dgvEvent.DefaultCellStyle.ForeColor))
                    {
                        e.Graphics.DrawString(dispDetect, fontEventDetectType, brush, point);
                    }
                }

                DataGridViewPaintParts parts = e.PaintParts & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                e.Paint(e.ClipBounds, parts);
                e.Handled = true;
            }
        }

        /// <summary>
        /// GPS表示領域サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlGps_Resize(object sender, EventArgs e)
        {
            // The GPS picture is centred horizontally with integer division while its Y is kept.
            // For example, a 200-pixel panel and a 50-pixel picture give X = 75. A picture wider
            // than the panel gets a negative X.
            Point gpsLocation = pctGps.Location;
            gpsLocation.X = (pnlGps.Width - pctGps.Width) / 2;
            pctGps.Location = gpsLocation;
        }

        /// <summary>
        /// ファイルの読み込み
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool ReadFile(string filePath)
        {
            // The previous value is saved so that a call from OpenFile, which has already set
            // isLoading, gets its own value back in the finally block.
            bool priTmpIsLoading = isLoading;
            isLoading = true;

            try
            {
                // A new file is read only while playback is stopped or nothing is loaded; otherwise
                // nothing changes and false is returned.
                if (playMoviePanel.PlayStatus != CommonConst.PlayStatus.Stop && playMoviePanel.PlayStatus != CommonConst.PlayStatus.NoData)
                {
                    // While playing or paused, nothing is disposed or changed.
                    return false;
                }

                if (cardData != null)
                {
                    // The previous card is disposed before being replaced so its data is released.
                    cardData.Dispose();
                }
                cardData = new CardData(filePath);

                /*
                 * 切り替え
                 */
                if(cardData.TripList.Count == 0)
                {
                    // An empty trip list is treated as "file not found". The new CardData stays
                    // assigned to cardData.
                    MessageBox.Show("ファイルが見つかりません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    // The readable-version check starts with the first chapter of the first trip.
                    // If that fails, it tries the second chapter of the first trip, or, when that
                    // trip has only one chapter, the first chapter of the second trip. Loading
                    // fails only when the second check fails or none is available. For example,
                    // trip 0 with one unreadable chapter and two trips leads to checking trip 1,
                    // chapter 0. This assumes the first trip has at least one chapter.
                    if(!CheckFileVersion(cardData.TripList[0].ChapterDataList[0]))
                    {
                        if (cardData.TripList[0].ChapterDataList.Count >= 2)
                        {
                            // 上位バージョンでは、先頭動画が0.1秒なのでもう一度確認
                            if (!CheckFileVersion(cardData.TripList[0].ChapterDataList[1]))
                            {
                                playMoviePanel.ClearContents(loadingCompleted: false);
                                MessageBox.Show("ファイルを読み込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                        else if(cardData.TripList.Count >= 2)
                        {
                            // 先頭動画が0.1秒なのでもう一度確認
                            if (!CheckFileVersion(cardData.TripList[1].ChapterDataList[0]))
                            {
                                playMoviePanel.ClearContents(loadingCompleted: false);
                                MessageBox.Show("ファイルを読み込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            playMoviePanel.ClearContents(loadingCompleted: false);
                            MessageBox.Show("ファイルを読み込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }

                // 走行記録表タブに切り換え
                tabControl.SelectedTab = tabRec;

                // When the map's zoom and centre have been set, they are copied into the settings
                // before the map is cleared below. A null from a getter stores null through ?. and
                // ToString. The flag is then reset for the new card.
                if (isMapZoomAndCenter)
                {
                    // 地図の現在の拡大率と中心座標を記録
                    Properties.Settings.Default.iniMapCenterLat = webMapControl.GetCenterLat()?.ToString();
                    Properties.Settings.Default.iniMapCenterLng = webMapControl.GetCenterLng()?.ToString();
                    Properties.Settings.Default.iniMapZoom = webMapControl.GetZoom()?.ToString();
                    isMapZoomAndCenter = false;
                }

                /*
                 * 再生停止
                 */
                btnCut.Checked = false;
                // Playback contents are cleared with the default argument, unlike the failure
                // paths above, which pass loadingCompleted: false.
                playMoviePanel.ClearContents();

                /*
                 * 表示
                 */
                UpdateGraphs(false);

                UpdateDateTimeLabel();

                // GoogleMap表示のクリア
                webMapControl.RemovePolyLine();
                // Polylines and the stored zoom and centre are cleared here. Markers are left as
                // they are, unlike in CloseFile, which removes them.
                webMapControl.ClearZoomAndCenter();
                tblChapter.Rows.Clear();

                Refresh();

                // 機種判断
                if (cardData.TripList[0].TerminalType == DataLibrary.Db.Types.TerminalType.A10)
                {
                    // The layout is chosen from the terminal type of the first trip: A10 gets
                    // Separate, everything else AllInOne. UpdateDispMode's switch changes panels
                    // only for Separate, Tab and AllScreen.
                    dispMode = CommonConst.DispMode.Separate;
                }
                else
                {
                    dispMode = CommonConst.DispMode.AllInOne;
                }
                // The layout is applied before the lists are built, so the Separate case can add
                // tabEvent back before UpdateEventList fills it.
                UpdateDispMode();
                /*
                 * 走行記録表の作成
                 */
                UpdateRecList(cardData.TripList);

                /*
                 * イベント記録の表生成
                 */
                UpdateEventList(cardData.MoveProtectList);

                /*
                 * 地図表示確認
                 */
                if (webMapControl.CurrentMapState == WebMapControl.MapState.Loading)
                {
                    // A map still in the Loading state is reloaded before chapter points are
                    // created on it.
                    webMapControl.Reload();
                }
                CreateMapChapterPoint();

                /*
                 * 映像表示、地図表示、グラフ表示
                 */
                if (!ChangeRecSelectRow(0, 0))
                {
                    // The first chapter of the first trip is selected and shown. If that fails,
                    // false is returned but the card remains loaded in cardData.
                    return false;
                }
            }
            finally
            {
                // isLoading is restored on every exit, including early returns and exceptions.
                isLoading = priTmpIsLoading;
            }

            return true;
        }

        /// <summary>
        /// ファイルを閉じる
        /// </summary>
        public void CloseFile()
        {
            // Playback stops before anything it uses is cleared. The three tables are emptied
            // before cardData is disposed and set to null, because the trip grid's CellPainting
            // indexes cardData.TripList by row and must find no rows once cardData is gone.
            playMoviePanel.Stop();
            btnSave.Enabled = false;
            btnCut.Checked = false;
            playMoviePanel.ClearContents(loadingCompleted: false);

            /*
             * 経過時間を表示するラベルに表示をクリア
             */
            UpdateDateTimeLabel();

            /*
             * グラフ表示を初期化
             */
            UpdateGraphs(false);

            /*
             * GoogleMapの表示をクリア
             */
            webMapControl.RemovePolyLine();
            webMapControl.RemoveMarkerAll();
            webMapControl.RemoveMyCar();

            /*
             * メニュー初期化
             */
            tsmiSaveAs.Enabled = false;
            // Save-as and backup are disabled here, and OpenFile enables them again only for a
            // card source.
            tsmiBackupBackup.Enabled = false;

            tblEvent.Rows.Clear();
            tblChapter.Rows.Clear();
            tblRec.Rows.Clear();
            if (cardData != null)
            {
                // CardDataの情報を全て解放
                cardData.Dispose();
                cardData = null;
            }

            // With cardData null the layout is refreshed, keeping the last dispMode, which
            // ReadFile will reset.
            UpdateDispMode();

            // A full garbage collection is forced right away so the released card data and images
            // are reclaimed.
            GC.Collect();
        }

        /// <summary>
        /// StopWatchの計測結果が消去されるメッセージボックス
        /// </summary>
        /// <returns></returns>
        public bool LapResetAndMessage()
        {
            // The result is true when the stopwatch can be reset: it is already Ready, or the user
            // confirmed with OK and the laps were reset. Cancel returns false and keeps the
            // measurements.
            bool retResult = false;
            // 初期状態ならStopWatchを閉じる
            if (stopWatchDialog.Status == StopWatchStatus.Ready)
            {
                retResult = true;
            }
            else
            {
                // isFullscreenClosing is cleared while the confirmation box is open and set again
                // afterwards, so any handling guarded by that flag is off during the box.
                isFullscreenClosing = false;
                // The second button (Cancel) is the default, so pressing Enter does not erase the
                // measurements.
                DialogResult result = MessageBox.Show("StopWatchの計測結果が消去されます。よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                isFullscreenClosing = true;
                if (result == DialogResult.OK)
                {
                    // LAP初期化
                    stopWatchDialog.LapReset();
                    retResult = true;
                }
            }
            return retResult;
        }

        /// <summary>
        /// ファイル読み込み
        /// </summary>
        private void OpenFile()
        {
            // isLoading stays true for the whole dialog and load, so grid selection changes made
            // by CloseFile and ReadFile are ignored.
            bool priTmpIsLoading = isLoading;
            isLoading = true;

            try
            {
                // The dialog is pre-filled with the last card, PC and backup paths from settings
                // and placed at the open button. dlg.MainForm gives it access to this form.
                using (MovieTypeSelectDialog dlg = new MovieTypeSelectDialog())
                {
                    dlg.DirPathCard = Properties.Settings.Default.pathDirCard;
                    dlg.DirPathPC = Properties.Settings.Default.pathFilePC;
                    dlg.DirPathBackup = Properties.Settings.Default.pathBackup;
                    dlg.Location = btnOpenFile.PointToScreen(new Point(0, 0));
                    dlg.MainForm = this;

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The current file is closed as soon as OK is pressed, before the new path
                        // is checked, so a rejected path leaves nothing open.
                        CloseFile();

                        string path = string.Empty;
                        // A PC source is a single file path. It is stored in settings and accepted
                        // only with the MP4 or DAT extension.
                        if (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.PC)
                        {
                            path = dlg.DirPathPC;
                            Properties.Settings.Default.pathFilePC = dlg.DirPathPC;

                            // 形式チェック
                            if (!(FileUtil.ExtensionEquals(path, FileUtil.EXTENSION_MP4)
                                 || FileUtil.ExtensionEquals(path, FileUtil.EXTENSION_DAT)))
                            {
                                /* 未対応の場合警告を表示 */
                                MessageBox.Show("未対応のファイル形式のため開くことができません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else
                        {
                            // A card source uses a fixed subfolder of the chosen directory and
                            // saves that directory to settings. A backup source uses
                            // SelectBackupPath and changes no setting. Either way the folder must
                            // exist and hold at least one file from GetMoveFiles.
                            if ((dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Card) || (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Backup))
                            {
                                if (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Card)
                                {
                                    path = FileUtil.CombinePath(dlg.DirPathCard, CommonConst.DIR_PATH_CARD_SUBDIR);
                                    Properties.Settings.Default.pathDirCard = dlg.DirPathCard;
                                }
                                else if (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Backup)
                                {
                                    path = dlg.SelectBackupPath;
                                }

                                // 記録フォルダのパスが有るかチェック
                                if (!System.IO.Directory.Exists(path))
                                {
                                    /* ディレクトリが無かったら警告を表示 */
                                    MessageBox.Show("ファイルが見つかりません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                //ファイルの有無を調べる
                                if (FileUtil.GetMoveFiles(path).Count == 0)
                                {
                                    /* ファイルが無かったら警告を表示 */
                                    MessageBox.Show("ファイルが見つかりません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                // Any other source type ends without loading.
                                return;
                            }
                        }

                        // When ReadFile fails, the buttons keep the state CloseFile left.
                        if (ReadFile(path) == false)
                        {
                            return;
                        }

                        // Overwrite-save, save-as and backup are enabled only when the records
                        // came from the card.
                        btnSave.Enabled = (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Card);
                        tsmiSaveAs.Enabled = (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Card);
                        tsmiBackupBackup.Enabled = (dlg.SelectMovieType == MovieTypeSelectDialog.MovieType.Card);

                        /*
                         * 再生を開始する
                         */
                        if (playMoviePanel.IsFilter)
                        {
                            // Playback starts automatically only when playMoviePanel.IsFilter is
                            // true.
                            playMoviePanel.Play();
                        }
                    }
                }
            }
            finally
            {
                // This runs on every exit: isLoading is restored, and the stopwatch is hidden if
                // playback is stopped, for example after a cancelled dialog or a failed load.
                isLoading = priTmpIsLoading;
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Stop)
                {
                    stopWatchDialog.Hide();
                }
            }
        }

        /// <summary>
        /// ディスプレイ配置切り替え
        /// </summary>
        private void UpdateDispMode()
        {
            // Layout is suspended so that the many visibility changes cause a single layout pass
            // at ResumeLayout.
            SuspendLayout();

            // Separate, Tab and AllScreen share one arrangement. Any other mode, such as the
            // AllInOne default, leaves all panels unchanged.
            switch (dispMode)
            {
                case CommonConst.DispMode.Separate:
                case CommonConst.DispMode.Tab:
                case CommonConst.DispMode.AllScreen:
                    btnGoogleEarth.Visible = true;
                    pnlRight.Visible = true;
                    pnlBottom.Visible = true;
                    pnlCenter.Visible = true;
                    pnlLineChart.Visible = true;
                    // The speed and circle-chart panels follow the saved toggles, not simply true.
                    pnlSpeed.Visible = Properties.Settings.Default.dispSpeed;
                    pnlCircleChart.Visible = Properties.Settings.Default.dispCircleChart;
                    pnlGraphBottom.Visible = true;
                    pnlBottom.Text = string.Empty;
                    // While the map is popped out, pnlMap stays hidden, so docked-map visibility
                    // is restored from isMapVisible only when pnlMapMain is back in pnlMap.
                    if (pnlMapMain.Parent != webMapForm)
                    {
                        pnlMap.Visible = isMapVisible;
                        webMapControl.Visible = isMapVisible;
                        pnlMapButton.Visible = !isMapVisible;
                    }
                    // The event tab is added back only when absent, so repeated calls do not add
                    // it twice.
                    if (!tabControl.Contains(tabEvent))
                    {
                        tabControl.TabPages.Add(tabEvent);
                    }
                    break;
            }
            // The stopwatch is told the current mode on every call, including for modes the switch
            // ignores.
            stopWatchDialog.DispMode = dispMode;

            // 画面の再描画
            var dock = pnlTop.Dock;
            // Setting Dock to None and back forces the docked panels to lay out again.
            pnlTop.Dock = DockStyle.None;
            pnlTop.Dock = dock;
            ResumeLayout();
            Refresh();
        }

        /// <summary>
        /// 起動時
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Setting Checked raises CheckedChanged when the value differs, and those handlers
                // set the panel visibility and write the same value back to settings.
                btnSpeed.Checked = Properties.Settings.Default.dispSpeed;
                btnCircleChart.Checked = Properties.Settings.Default.dispCircleChart;
                // The GPS image starts in its off state.
                pctGps.Image = Properties.Resources.parts_gps_off;
                UpdateDispMode();
                UpdateTopButtons();
                UpdateDateTimeLabel();
                UpdateFormTitle();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 終了時：開いている記録を閉じ、設定を保存する
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The file is closed before settings are saved. Errors are only logged here, since
                // the window is already closed.
                CloseFile();
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);
            }
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                // OpenFile has no catch of its own, so this handler reports its exceptions. Its
                // finally block still restores isLoading first.
                OpenFile();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 本体設定：カードの設定ファイルを読込んで、機種に合ったダイアログで編集する
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // The last card directory is reused when it still exists. Otherwise a folder
                // picker is shown, and cancelling it ends without opening any settings dialog.
                string dirPath = Properties.Settings.Default.pathDirCard;
                if (!System.IO.Directory.Exists(dirPath))
                {
                    using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
                    {
                        if (folderDialog.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                        dirPath = folderDialog.SelectedPath;
                    }
                }

                // settingInfo stays null when the card has no settings file, and the dialog
                // receives null.
                SettingInfo settingInfo = null;
                string settingPath = FileUtil.CombinePath(dirPath, CommonConst.FILE_NAME_SETTING_WRITE);
                if (System.IO.File.Exists(settingPath))
                {
                    settingInfo = new SettingInfo();
                    settingInfo.Load(settingPath);
                }

                // The Separate layout, chosen in ReadFile for the A10 terminal type, gets
                // ConfigSeparateDialog. Every other mode gets ConfigDialog.
                if (dispMode == CommonConst.DispMode.Separate)
                {
                    using (ConfigSeparateDialog dlg = new ConfigSeparateDialog())
                    {
                        dlg.DefaultDirPath = dirPath;
                        dlg.SettingInfo = settingInfo;
                        dlg.ShowDialog(this);
                    }
                }
                else
                {
                    using (ConfigDialog dlg = new ConfigDialog())
                    {
                        dlg.DefaultDirPath = dirPath;
                        dlg.SettingInfo = settingInfo;
                        dlg.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 静止画保存
        /// </summary>
        private void btnSnapShot_Click(object sender, EventArgs e)
        {
            try
            {
                // Playback is paused first so the frame at playMoviePanel.Value stays fixed while
                // the save dialog is open.
                playMoviePanel.Pause();
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = "JPEG (*.jpg)|*.jpg";
                    // The suggested file name is the time of the camera frame at the current
                    // position, formatted as yyyyMMdd_HHmmss, with .jpg added.
                    dlg.FileName = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.Value).Time.ToString("yyyyMMdd_HHmmss") + ".jpg";
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        SavePictureCapture(dlg.FileName, true, true, true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ストップウォッチの表示
        /// </summary>
        private void btnStopWatch_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is shown only when hidden, and it is activated either way so a click
                // brings it to the front.
                if (!stopWatchDialog.Visible)
                {
                    stopWatchDialog.Show(this);
                }
                stopWatchDialog.Activate();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 地図を隠す
        /// </summary>
        private void btnMapHide_Click(object sender, EventArgs e)
        {
            // Hiding the control raises webMapControl_VisibleChanged, which records isMapVisible
            // and shows pnlMapButton.
            pnlMap.Visible = false;
            webMapControl.Visible = false;
        }

        /// <summary>
        /// 地図を表示する
        /// </summary>
        private void btnMapShow_Click(object sender, EventArgs e)
        {
            // Showing the control raises the same handler, which hides pnlMapButton again.
            pnlMap.Visible = true;
            webMapControl.Visible = true;
        }

        /// <summary>
        /// 走行記録の選択（選択の処理が終わってから、表示中と違うトリップを読込む）
        /// </summary>
        private void dgvRec_SelectionChanged(object sender, EventArgs e)
        {
            // The check runs now to drop programmatic changes. The work is then queued with
            // BeginInvoke so it runs after the grid finishes its own selection processing, and
            // SelectRowByUser checks again at that point.
            if (IsRowChoosable(dgvRec))
            {
                BeginInvoke((Action)(() => SelectRowByUser(dgvRec, () =>
                {
                    int index = dgvRec.CurrentRow.Index;
                    // The trip is reloaded only when movie playback is not active, no chapter is
                    // loaded, or the loaded chapter belongs to a different trip. Re-selecting the
                    // trip already playing does nothing.
                    if (playMoviePanel.PlayType != CommonConst.PlayType.Movie || playMoviePanel.CurrentChapterData == null
                        || cardData.TripList.IndexOf(playMoviePanel.CurrentChapterData.Parent) != index)
                    {
                        ChangeRecSelectRow(index, 0);
                    }
                })));
            }
        }

        /// <summary>
        /// チャプターの選択（再生中のトリップでなければ、そのトリップをそのチャプターから読込む）
        /// </summary>
        private void dgvChapter_SelectionChanged(object sender, EventArgs e)
        {
            if (IsRowChoosable(dgvChapter))
            {
                BeginInvoke((Action)(() => SelectRowByUser(dgvChapter, () =>
                {
                    int index = dgvChapter.CurrentRow.Index;
                    // The row's ChapterData comes from the bound row, not from the index.
                    ChapterData chapter = (ChapterData)((DataRowView)dgvChapter.CurrentRow.DataBoundItem).Row[colChapterChapterData];
                    // A chapter in the current movie playlist is only reported with its row index
                    // through notifyTabInfo, without reloading. Otherwise its trip is loaded
                    // starting at that chapter, which uses the row index as the chapter index
                    // within that trip.
                    if (playMoviePanel.PlayType == CommonConst.PlayType.Movie && playMoviePanel.ChapterDataList.Contains(chapter))
                    {
                        notifyTabInfo("C", index);
                    }
                    else
                    {
                        ChangeRecSelectRow(cardData.TripList.IndexOf(chapter.Parent), index);
                    }
                })));
            }
        }

        /// <summary>
        /// イベント記録の選択（選択の処理が終わってから、表示中と違うイベントを読込む）
        /// </summary>
        private void dgvEvent_SelectionChanged(object sender, EventArgs e)
        {
            if (IsRowChoosable(dgvEvent))
            {
                BeginInvoke((Action)(() => SelectRowByUser(dgvEvent, () =>
                {
                    int index = dgvEvent.CurrentRow.Index;
                    // The event is loaded unless event playback is active and the row's
                    // MoveProtectInfo is the same object as the one playing.
                    if (playMoviePanel.PlayType != CommonConst.PlayType.Event
                        || ((DataRowView)dgvEvent.CurrentRow.DataBoundItem).Row[colEventMoveProtectInfo] != playMoviePanel.ProtectInfo)
                    {
                        ChangeEventSelectRow(index);
                    }
                })));
            }
        }

        /// <summary>
        /// 読込み中でも選択の切り替え中でもなく、一覧に現在の行がある（利用者の選択として処理する）か
        /// </summary>
        private bool IsRowChoosable(DataGridView grid)
        {
            // A selection counts as the user's only when no load or tab switch is in progress, no
            // selection change is being applied, a card is open, and the grid has a current row.
            return !isLoading && !isSelectRowChanging && cardData != null && grid.CurrentRow != null;
        }

        /// <summary>
        /// 利用者が選んだ行の処理を、その時点でも読込み中でなく行がある場合に行う
        /// </summary>
        private void SelectRowByUser(DataGridView grid, Action change)
        {
            try
            {
                // The conditions are checked again because state can change between BeginInvoke
                // and this call, for example when a load starts.
                if (IsRowChoosable(grid))
                {
                    change();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 再生位置の変更
        /// </summary>
        private void playMoviePanel_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Every position change refreshes the graphs and time label and moves the
                // stopwatch's current time to playMoviePanel.Value. Errors are only logged, with
                // no message box.
                UpdateGraphs(true);
                UpdateDateTimeLabel();
                stopWatchDialog.CurrentSumFrameTimeSpan = playMoviePanel.Value;
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);
            }
        }

        /// <summary>
        /// 再生状態の変更
        /// </summary>
        private void playMoviePanel_PlayStatusChanged(object sender, EventArgs e)
        {
            try
            {
                // A play-state change refreshes the top buttons, the window title and the time
                // label.
                UpdateTopButtons();
                UpdateFormTitle();
                UpdateDateTimeLabel();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);
            }
        }

        /// <summary>
        /// 前のトリップ（イベント）
        /// </summary>
        private void playMoviePanel_PrevTripClick(object sender, EventArgs e)
        {
            // Previous row in the list that matches the play type.
            SelectNeighbourRow(-1);
        }

        /// <summary>
        /// 次のトリップ（イベント）
        /// </summary>
        private void playMoviePanel_NextTripClick(object sender, EventArgs e)
        {
            // Next row in the list that matches the play type.
            SelectNeighbourRow(1);
        }

        /// <summary>
        /// 再生中の種類の一覧で、利用者が選んだときと同じく隣の行を選択する
        /// </summary>
        /// <param name="step">-1:前、1:次</param>
        private void SelectNeighbourRow(int step)
        {
            try
            {
                // Movie playback moves through the trip grid and anything else through the event
                // grid. Setting CurrentCell raises SelectionChanged, so the new row loads through
                // the same path as a click. For example, current row 3 with step -1 selects row 2,
                // column 0.
                DataGridView grid = playMoviePanel.PlayType == CommonConst.PlayType.Movie ? dgvRec : dgvEvent;
                if (grid.CurrentRow != null)
                {
                    grid.CurrentCell = grid.Rows[grid.CurrentRow.Index + step].Cells[0];
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                log.Debug(ex);

                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 動画ファイルが見つからない
        /// </summary>
        private void playMoviePanel_PlayMoveNotFound(object sender, EventArgs e)
        {
            MessageBox.Show("ファイルが見つかりません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Playback contents are cleared after the "file not found" warning.
            playMoviePanel.ClearContents(false);
        }

        /// <summary>
        /// 動画の記録データのバージョンがこのアプリで読めるか。記録データが読めない場合はfalse
        /// </summary>
        private bool CheckFileVersion(ChapterData chapterData)
        {
            // A chapter is readable when its picture data exists and the file's major version is
            // no greater than the app's. For example, a file at major 2 with the app at 1 gives
            // false, and a file at major 1 with the app at 2 gives true.
            DataLibrary.Pictures.Types.PictureData pictureData = chapterData.GetPictureData(true);
            return pictureData != null && pictureData.FileVersionMajor <= AppUtil.FileVersionMajor;
        }

        /// <summary>
        /// いずれかのチャプターの記録データがこのアプリで読めるか
        /// </summary>
        private bool CheckFileVersion(List<ChapterData> chapterDataList)
        {
            // The result is true at the first readable chapter. An empty list, or one where no
            // chapter is readable, gives false.
            foreach (ChapterData chapterData in chapterDataList)
            {
                if (CheckFileVersion(chapterData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 静止画に入れる字幕（選んだ項目ごとに、空白2つに続けて「見出し：値」）
        /// </summary>
        private string GetSubtitlesText(DataLibrary.Pictures.Types.VideoFrame frame, bool datetime, bool speed, bool acceleration, bool point)
        {
            // A null frame gives an empty string, whatever items were chosen.
            if (frame == null)
            {
                return string.Empty;
            }
            var text = new System.Text.StringBuilder();
            if (datetime)
            {
                // Each chosen item is appended with two leading spaces, so non-empty output starts
                // with spaces.
                text.Append("  日時：" + frame.Time.ToString("yyyy/MM/dd HH:mm:ss"));
            }
            if (speed)
            {
                // The speed is formatted with no decimals. For example, 62.7 becomes "
                // 速度：63km/h".
                text.Append(string.Format("  速度：{0:0}km/h", frame.Speed));
            }
            if (acceleration)
            {
                // Front-back and left-right G are each shown to two decimals.
                text.Append(string.Format("  加速度：前後{0:0.00}G 左右{1:0.00}G", frame.GX, frame.GY));
            }
            if (point)
            {
                // Longitude and latitude both at zero are treated as having no position, and
                // dashes are shown instead.
                if (frame.Longitude != 0 || frame.Latitude != 0)
                {
                    DataLibrary.MemoryCard.Location location = DataLibrary.MemoryCard.MemoryCardUtil.ConvStringCoordJ2W(frame.PosWest, frame.Longitude / 100, frame.PosSouth, frame.Latitude / 100);
                    // The converted location passes through KmlUtil.ConvS2D with 6 and is printed
                    // with six decimals.
                    text.Append(string.Format("  緯度：{0:0.000000}  経度：{1:0.000000}", KmlUtil.ConvS2D(location.Latitude, 6), KmlUtil.ConvS2D(location.Longitude, 6)));
                }
                else
                {
                    text.Append("  緯度：---  経度：---");
                }
            }
            return text.ToString();
        }
    }
}
