/*
 * Runs the main window end to end against cards made by CardBuilder. Each test opens a fresh
 * frmMain through WithMain and loads a card with ReadFile or the open dialog. It then drives the
 * grids, player buttons and toggles the way a user would and checks the tables, map view, player
 * state, title, buttons and settings. Private controls and fields are reached by name through the
 * Ui helpers, and Ui.Pump gives queued UI work time to run after each step. Message boxes and
 * modal forms are answered through Ui.AnswerMessageBoxes, whose returned captions let a test count
 * warnings and confirmations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapRenderer;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class FrmMainTests
    {
        /// <summary>メイン画面を表示して action を実行し、閉じる</summary>
        private static void WithMain(Action<frmMain> action)
        {
            // Close and Dispose sit in finally, so a failing assertion inside the action still
            // tears the window down before the next test builds its own.
            var main = new frmMain();
            try
            {
                main.Show();
                // The pause after Show lets the form finish its start-up work before the action
                // inspects it.
                Ui.Pump(100);
                action(main);
            }
            finally
            {
                main.Close();
                main.Dispose();
            }
        }

        /// <summary>
        /// Looks up a member of the main form by name, so tests can read private controls, tables
        /// and fields.
        /// </summary>
        private static T C<T>(frmMain main, string name) => Ui.Get<T>(main, name);
        private static PlayMoviePanel Player(frmMain main) => C<PlayMoviePanel>(main, "playMoviePanel");

        /// <summary>利用者が行を選んだときと同じく、現在のセルを移して処理させる</summary>
        private static void Select(DataGridView grid, int row)
        {
            // Moving CurrentCell is what a row click does, so the form's row-change handling runs;
            // the pause lets that handling finish before the caller asserts.
            grid.CurrentCell = grid.Rows[row].Cells[0];
            Ui.Pump(100);
        }

        [Fact]
        public void StartsEmptyWithOnlyOpenAndSettingsEnabled()
        {
            WithMain(main =>
            {
                Assert.Equal(CommonConst.FMT_FORM_TITLE_DEFAULT, main.Text);
                Assert.Equal(CommonConst.DATETIME_LABEL_NODATA, C<Label>(main, "lblDateTime").Text);
                Assert.Equal(CommonConst.PlayStatus.NoData, Player(main).PlayStatus);
                // Where keeps the array's order, so the expected pair must appear in the same
                // order as here.
                var enabled = new[] { "btnOpenFile", "btnSetting", "btnSave", "btnSnapShot", "btnStopWatch", "btnFullScreen", "btnCut", "btnZoom" }
                    .Where(n => C<Control>(main, n).Enabled);
                Assert.Equal(new[] { "btnOpenFile", "btnSetting" }, enabled);
            });
        }

        [Fact]
        public void ReadFileFillsTablesMapAndStartsTheFirstTrip()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                Assert.True(main.ReadFile(card.Dir));
                // The standard card has three trips and two events. The first trip has a single
                // chapter, so the chapter table holds one row.
                Assert.Equal(3, C<DataTable>(main, "tblRec").Rows.Count);
                Assert.Equal(2, C<DataTable>(main, "tblEvent").Rows.Count);
                Assert.Equal(1, C<DataTable>(main, "tblChapter").Rows.Count);
                var view = Ui.Get<MapView>(C<WebMapControl>(main, "webMapControl"), "mapView");
                // Markers cover every trip, not only the one shown: five chapter markers and two
                // event markers. The ids are sorted so the check does not depend on the order in
                // which they were added.
                Assert.Equal(new[] { "C0", "C1", "C2", "C3", "C4", "E0", "E1" }, view.Markers.Select(m => m.Id).OrderBy(id => id));
                Assert.NotNull(view.Car);
                // The route covers only the first trip's single chapter. A chapter contributes 30
                // points, as the 90-point routes of the three-chapter trip show.
                Assert.Equal(30, view.Route.Count);

                var player = Player(main);
                Assert.Equal(CommonConst.PlayStatus.Opened, player.PlayStatus);
                // Row 0 of the trip list is trip B, the trip ReadFile starts on.
                Assert.Equal("TRIPBBB_M", player.CurrentChapterData.Parent.TripName);
                Assert.Equal(string.Format(CommonConst.FMT_FORM_TITLE_MOVIE, player.CurrentChapterData.PathMp4), main.Text);
                Assert.Equal("2024.05.01 08:30:00", C<Label>(main, "lblDateTime").Text);
                Assert.True(C<Button>(main, "btnSnapShot").Enabled);
                Assert.Equal(CommonConst.DispMode.AllInOne, C<CommonConst.DispMode>(main, "dispMode"));
            });
        }

        [Fact]
        public void TheFirstTripsRouteIsWholeAsSoonAsItIsShown()
        {
            // 先頭のトリップが3チャプター、3つとも MVREC.VREC に記録がある（チャプターの長さに動画のデータを読まない）カード
            var card = new CardBuilder();
            for (int i = 0; i < 3; i++)
            {
                // Chapter i starts at counter 100000 + 3000·i and i·3 seconds after Start; for
                // example, the third chapter starts at 106000, six seconds in.
                card.Movie("TRIPAAA_M", i + 1, 100000u + (uint)(i * 3000), CardBuilder.Start.AddSeconds(i * 3));
            }
            card.Vrec(Enumerable.Range(0, 3).Select(i => CardBuilder.Record(0x17, CardBuilder.Start.AddSeconds(i * 3), CardBuilder.Lat, CardBuilder.Lng, 40, 0,
                100000u + (uint)(i * 3000), CardBuilder.IndexName("TRIPAAA", i + 1))).ToArray());
            WithMain(main =>
            {
                Assert.True(main.ReadFile(card.Dir));
                // Three chapters at 30 points each give 90. The count must be complete right after
                // ReadFile, with no row selection or playback in between.
                Assert.Equal(90, Ui.Get<MapView>(C<WebMapControl>(main, "webMapControl"), "mapView").Route.Count);
            });
        }

        [Fact]
        public void SelectingTripChapterAndEventRowsLoadsThePlayer()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                var player = Player(main);
                var dgvRec = C<DataGridView>(main, "dgvRec");
                // Row 1 is trip A, which lies between trip B and the last trip, so both the
                // previous-trip and next-trip moves apply.
                Select(dgvRec, 1);
                Assert.Equal(3, C<DataTable>(main, "tblChapter").Rows.Count);
                Assert.Equal(3, player.ChapterDataList.Count);
                Assert.True(player.IsPrevTrip);
                Assert.True(player.IsNextTrip);
                // The line chart holds one point per 100 of frame time, which is 30 per chapter
                // and 90 for three chapters.
                Assert.Equal(90, Ui.Get<List<KeyValuePair<int, DataLibrary.Pictures.Types.VideoFrame>>>(C<LineChart>(main, "lineChart"), "points").Count);

                // The button moves the grid's current row itself; the pause lets the grid's change
                // handling load that trip.
                Ui.Call(player, "btnNextTrip_Click", player, EventArgs.Empty);
                Ui.Pump(100);
                Assert.Equal(2, dgvRec.CurrentRow.Index);
                // The last row's chapter has Oiban 5, and there is no trip after it.
                Assert.Equal(5, player.CurrentChapterData.Oiban);
                Assert.False(player.IsNextTrip);
                Ui.Call(player, "btnPrevTrip_Click", player, EventArgs.Empty);
                Ui.Pump(100);
                Assert.Equal(3, player.ChapterDataList.Count);

                var dgvChapter = C<DataGridView>(main, "dgvChapter");
                Select(dgvChapter, 2);
                // Each chapter spans 3000 of frame time, so the third chapter (row 2) starts at 2
                // × 3000 = 6000 within the trip.
                Assert.Equal(6000, player.Value);
                Assert.Same(player.ChapterDataList[2], player.CurrentChapterData);

                // The tab is switched first so that the event grid is on screen, as it would be
                // for a user's selection.
                C<TabControl>(main, "tabControl").SelectedTab = C<TabPage>(main, "tabEvent");
                var dgvEvent = C<DataGridView>(main, "dgvEvent");
                Select(dgvEvent, 1);
                Assert.Equal(CommonConst.PlayType.Event, player.PlayType);
                // An event plays from its own window, so the value here is 0 rather than a
                // position within a trip.
                Assert.Equal(0, player.Value);
                var view = Ui.Get<MapView>(C<WebMapControl>(main, "webMapControl"), "mapView");
                // The route still has 90 points after the switch to the event.
                Assert.Equal(90, view.Route.Count);
                // Formatting the event title with an empty argument leaves only its fixed text
                // before the placeholder, so StartsWith checks the kind of title without knowing
                // the event's text.
                Assert.StartsWith(string.Format(CommonConst.FMT_FORM_TITLE_EVENT, ""), main.Text);
            });
        }

        [Fact]
        public void UnreadableChaptersAreRefusedWithAWarning()
        {
            // トリップ A のチャプター3は新しい版の記録、トリップ C は記録データのない動画（MVREC.VREC にもない）
            var card = CardBuilder.Standard();
            File.Delete(Path.Combine(card.Dir, CardBuilder.IndexName("TRIPAAA_M", 3)));
            card.Movie("TRIPAAA_M", 3, 106000u, CardBuilder.Start.AddSeconds(6), major: 9);
            File.Copy(CardBuilder.BaseMovie(), Path.Combine(card.Dir, CardBuilder.IndexName("TRIPCCC_M", 1)));
            WithMain(main =>
            {
                Assert.True(main.ReadFile(card.Dir));
                var dgvRec = C<DataGridView>(main, "dgvRec");
                // Trip C is listed as row 3 even though it cannot be played; the refusal comes
                // only when the row is selected.
                Assert.Equal(4, dgvRec.Rows.Count);
                // OK dismisses the box, and exactly one warning caption must have been shown.
                Assert.Equal(new[] { "警告" }, Ui.AnswerMessageBoxes(DialogResult.OK, () => Select(dgvRec, 3)));

                // 読めないチャプターがトリップの最後なら、次のチャプターを探さずに警告する
                object changed = null;
                // Calls the row change directly with 1 and 2, trip A's row and the index of its
                // last chapter, and keeps its return value.
                Assert.Equal(new[] { "警告" }, Ui.AnswerMessageBoxes(DialogResult.OK, () => changed = Ui.Call(main, "ChangeRecSelectRow", 1, 2)));
                // The boxed return value is compared with false, meaning the change was refused
                // rather than moved on to another chapter.
                Assert.Equal(false, changed);
            });
        }

        /// <summary>タブを開いて、その一覧の行の先頭のセルをマウスで押して離す</summary>
        private static void Click(frmMain main, string tab, DataGridView grid, int row)
        {
            // The tab is selected and the pump waits so the grid is laid out before its cell
            // rectangle is measured; for a grid that is not displayed, the rectangle can be empty.
            C<TabControl>(main, "tabControl").SelectedTab = C<TabPage>(main, tab);
            Ui.Pump(100);
            Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
            // A left-button single click at a point 5 pixels inside the first cell of the row.
            var args = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            // Mouse down and up are sent to the grid itself because setting CurrentCell to the row
            // that is already current changes nothing, while a click still reaches the grid's
            // handlers.
            Ui.Call(grid, "OnMouseDown", args);
            Ui.Call(grid, "OnMouseUp", args);
            Ui.Pump(100);
        }

        [Fact]
        public void TheCurrentButUnhighlightedRowAndAChapterPlayAfterTheOtherList()
        {
            // イベントはトリップ B の1秒目とトリップ A のチャプター3の1秒目
            var card = CardBuilder.Standard();
            // In this card, trip A's third chapter starts at counter 106000 and six seconds after
            // Start. So 107000 and seven seconds put the second event one second into that
            // chapter.
            card.Prct(CardBuilder.Event(CardBuilder.Start.AddMinutes(-30).AddSeconds(1), CardBuilder.Lat, CardBuilder.Lng, 301000, CardBuilder.IndexName("TRIPBBB", 1)),
                      CardBuilder.Event(CardBuilder.Start.AddSeconds(7), CardBuilder.Lat, CardBuilder.Lng, 107000, CardBuilder.IndexName("TRIPAAA", 3)));
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                var player = Player(main);
                var dgvRec = C<DataGridView>(main, "dgvRec");
                var dgvEvent = C<DataGridView>(main, "dgvEvent");
                Select(dgvRec, 1);
                // Trip A's chapter list is kept so the test can later check that the very same
                // chapter object comes back when playback starts from the chapter grid.
                var tripA = player.ChapterDataList;

                // トリップの後、イベントの一覧で現在の（選択表示の消えた）行を選ぶとそのイベントを再生する
                Click(main, "tabEvent", dgvEvent, 0);
                Assert.Equal(CommonConst.PlayType.Event, player.PlayType);

                // トリップ B のイベントの後に選んだトリップ A のチャプターは、トリップ A をそのチャプターから再生する
                Select(dgvEvent, 1);
                Select(dgvEvent, 0);
                // No box may appear: picking one of trip A's chapters after another trip's event
                // plays trip A directly.
                Assert.Empty(Ui.AnswerMessageBoxes(DialogResult.OK, () => Click(main, "tabChapter", C<DataGridView>(main, "dgvChapter"), 2)));
                Assert.Equal(CommonConst.PlayType.Movie, player.PlayType);
                Assert.Same(tripA[2], player.CurrentChapterData);
                // The third chapter starts at 2 × 3000 = 6000.
                Assert.Equal(6000, player.Value);

                // イベントの後、走行記録の一覧で現在の行を選ぶとそのトリップを再生する
                Select(dgvEvent, 1);
                // Row 1 is already current in the trip grid, so again only the click can start
                // that trip.
                Click(main, "tabRec", dgvRec, 1);
                Assert.Equal(CommonConst.PlayType.Movie, player.PlayType);
            });
        }

        /// <summary>グリッドを画像に描き、行の日時セルの上端（top）または下端の帯に背景と違う点があるか</summary>
        private static bool LabelIsDrawn(DataGridView grid, int row, bool top)
        {
            // Draws the whole grid into an off-screen bitmap so pixels can be read without the
            // window being on top.
            using (var image = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(image, new Rectangle(Point.Empty, grid.Size));
                Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
                // The pixel 5 in from the cell's right edge and 3 down from its top is taken as
                // the cell's background colour.
                Color back = image.GetPixel(cell.Right - 5, cell.Top + 3);
                // The band is 10 rows tall, starting at top + 5 for a label at the top or at
                // bottom − 16 for one at the bottom. For example, a cell spanning rows 20 to 42
                // gives rows 25–34 or 26–35.
                int y0 = top ? cell.Top + 5 : cell.Bottom - 16;
                // Any pixel in the 40 columns from X + 5 within the band that differs from the
                // background counts as a drawn label.
                return Enumerable.Range(cell.X + 5, 40).Any(x => Enumerable.Range(y0, 10).Any(y => image.GetPixel(x, y) != back));
            }
        }

        [Fact]
        public void CameraAndDetectionLabelsAreDrawnInTheLists()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                var dgvRec = C<DataGridView>(main, "dgvRec");
                // Row 0 is the selected trip, so a selected row and a plain row are both checked.
                Assert.True(LabelIsDrawn(dgvRec, 0, true), "selected trip");
                Assert.True(LabelIsDrawn(dgvRec, 1, true), "trip");
                C<TabControl>(main, "tabControl").SelectedTab = C<TabPage>(main, "tabEvent");
                Ui.Pump(100);
                // In the event list, the label is looked for in the bottom band of the cell.
                Assert.True(LabelIsDrawn(C<DataGridView>(main, "dgvEvent"), 1, false), "event");
            });
        }

        [Fact]
        public void SwitchingTripsAsksBeforeLapsAreErased()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                // The stopwatch form belongs to the main window; starting it means there are laps
                // to lose when the trip changes.
                var watch = C<StopWatchForm>(main, "stopWatchDialog");
                Ui.Call(watch, "btnStart_Click", watch, EventArgs.Empty);
                var dgvRec = C<DataGridView>(main, "dgvRec");

                // Cancel is given to the confirmation. The selection must return to row 0, trip B
                // must keep playing and the stopwatch must keep running.
                var captions = Ui.AnswerMessageBoxes(DialogResult.Cancel, () => Select(dgvRec, 1));
                Assert.Equal(new[] { "確認" }, captions);
                Assert.Equal(StopWatchStatus.Start, watch.Status);
                Assert.Equal(0, dgvRec.CurrentRow.Index);
                Assert.Equal("TRIPBBB_M", Player(main).CurrentChapterData.Parent.TripName);

                // 次のトリップのボタンも行の選択と同じく、取り消すと再生中の行だけが選択された状態に戻る
                var player = Player(main);
                captions = Ui.AnswerMessageBoxes(DialogResult.Cancel, () =>
                {
                    Ui.Call(player, "btnNextTrip_Click", player, EventArgs.Empty);
                    Ui.Pump(100);
                });
                Assert.Equal(new[] { "確認" }, captions);
                Assert.Equal(0, dgvRec.CurrentRow.Index);
                // SelectedRows is checked too, so the cancelled move must leave no second
                // highlighted row.
                Assert.Equal(new[] { 0 }, dgvRec.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
                Assert.Equal("TRIPBBB_M", player.CurrentChapterData.Parent.TripName);

                // OK lets the switch go ahead: the stopwatch is reset to Ready and the last trip,
                // with chapter Oiban 5, loads.
                Ui.AnswerMessageBoxes(DialogResult.OK, () => Select(dgvRec, 2));
                Assert.Equal(StopWatchStatus.Ready, watch.Status);
                Assert.Equal(5, Player(main).CurrentChapterData.Oiban);
            });
        }

        [Fact]
        public void PlayerStatusDrivesButtonsAndCloseFileEmptiesEverything()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                var player = Player(main);
                // The 300 ms pump lets playback advance so that the date label and speed meter get
                // filled.
                player.Play();
                Ui.Pump(300);
                Assert.True(C<Button>(main, "btnStopWatch").Enabled);
                Assert.NotEqual(CommonConst.DATETIME_LABEL_NODATA, C<Label>(main, "lblDateTime").Text);
                // A range is used rather than one value because how far playback gets during the
                // pause can vary.
                Assert.InRange(C<SpeedMeter>(main, "sMeterDigital").Speed.Value, 41, 45);

                // CloseFile must undo everything ReadFile set up: the status, tables, date label,
                // speed meter, buttons and map markers.
                main.CloseFile();
                Assert.Equal(CommonConst.PlayStatus.NoData, player.PlayStatus);
                Assert.Equal(0, C<DataTable>(main, "tblRec").Rows.Count);
                Assert.Equal(0, C<DataTable>(main, "tblEvent").Rows.Count);
                Assert.Equal(CommonConst.DATETIME_LABEL_NODATA, C<Label>(main, "lblDateTime").Text);
                Assert.Null(C<SpeedMeter>(main, "sMeterDigital").Speed);
                Assert.False(C<Button>(main, "btnSnapShot").Enabled);
                Assert.Empty(Ui.Get<MapView>(C<WebMapControl>(main, "webMapControl"), "mapView").Markers);
            });
        }

        [Fact]
        public void SnapshotIsAJpegWithTheSubtitle()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                string path = Path.Combine(card.Root, "snap.jpg");
                // Saves the current picture as a JPEG under the card's root with all four flags
                // on.
                Ui.Call(main, "SavePictureCapture", path, true, true, true, true);
                using (var image = new Bitmap(path))
                {
                    Assert.Equal(new Size(160, 120), image.Size);
                    // The lower half of the image is scanned for any pixel with brightness above
                    // 0.8, taken as subtitle text; both loops stop at the first such pixel.
                    bool bright = false;
                    for (int x = 0; x < image.Width && !bright; x++)
                        for (int y = image.Height / 2; y < image.Height && !bright; y++)
                            bright = image.GetPixel(x, y).GetBrightness() > 0.8f;
                    Assert.True(bright);
                }
                // The text is built from the frames that GetCameraFrames(0, 0, true) returns for
                // the current picture. The expected line holds the date, speed, latitude and
                // longitude.
                string subtitle = (string)Ui.Call(main, "GetSubtitlesText", Player(main).CurrentPictureData.Video.GetCameraFrames(0, 0, true), true, true, false, true);
                Assert.Equal("  日時：2024/05/01 08:30:00  速度：40km/h  緯度：35.681111  経度：139.766944", subtitle);
            });
        }

        [Fact]
        public void OpenFileTakesACardOrABackupAndRefusesAnUnknownExtension()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                // Each handler fills in the open dialog when it appears and presses OK, as a user
                // would.
                Action<Form> chooseCard = form =>
                {
                    Ui.Get<TextBox>(form, "txtCard").Text = card.Root;
                    Ui.Get<RadioButton>(form, "rdoCard").Checked = true;
                    Ui.Call(form, "btnOk_Click", form, EventArgs.Empty);
                };
                // No box is expected: a card opens straight into playing, and its root is written
                // to the shared settings.
                var captions = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(main, "OpenFile"), chooseCard);
                Assert.Empty(captions);
                Assert.Equal(CommonConst.PlayStatus.Playing, Player(main).PlayStatus);
                Assert.Equal(card.Root, Properties.Settings.Default.pathDirCard);
                Assert.True(C<Button>(main, "btnSave").Enabled);

                Action<Form> choosePc = form =>
                {
                    // A PC file with an .avi extension is refused with one warning and leaves
                    // nothing loaded.
                    Ui.Get<TextBox>(form, "txtPC").Text = Path.Combine(card.Root, "movie.avi");
                    Ui.Get<RadioButton>(form, "rdoPC").Checked = true;
                    Ui.Call(form, "btnOk_Click", form, EventArgs.Empty);
                };
                captions = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(main, "OpenFile"), choosePc);
                Assert.Equal(new[] { "警告" }, captions);
                Assert.Equal(CommonConst.PlayStatus.NoData, Player(main).PlayStatus);

                Action<Form> chooseBackup = form =>
                {
                    Ui.Get<TextBox>(form, "txtBackup").Text = card.Root;
                    // Picks the first backup folder under the card root. A backup opens with three
                    // trips but leaves the save button disabled.
                    Ui.Get<ListBox>(form, "lstBackup").SelectedIndex = 0;
                    Ui.Call(form, "btnOk_Click", form, EventArgs.Empty);
                };
                captions = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(main, "OpenFile"), chooseBackup);
                Assert.Empty(captions);
                Assert.Equal(3, C<DataTable>(main, "tblRec").Rows.Count);
                Assert.False(C<Button>(main, "btnSave").Enabled);

                Action<Form> emptyFolder = form =>
                {
                    // A new builder root has nothing to read, so opening it gives one warning.
                    Ui.Get<TextBox>(form, "txtCard").Text = new CardBuilder().Root;
                    Ui.Call(form, "btnOk_Click", form, EventArgs.Empty);
                };
                captions = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(main, "OpenFile"), emptyFolder);
                Assert.Equal(new[] { "警告" }, captions);
            });
        }

        [Fact]
        public void APcMovieOpensAsOneTripAndASeparateCardSwitchesTheLayout()
        {
            var card = CardBuilder.Standard(0x10);
            WithMain(main =>
            {
                // TripFile gives a single movie path rather than a card folder, so only one trip
                // row results.
                Assert.True(main.ReadFile(card.TripFile()));
                Assert.Equal(1, C<DataTable>(main, "tblRec").Rows.Count);
                // This recorder type selects the Separate layout and makes btnGoogleEarth visible.
                Assert.Equal(CommonConst.DispMode.Separate, C<CommonConst.DispMode>(main, "dispMode"));
                Assert.True(C<Button>(main, "btnGoogleEarth").Visible);
            });
        }

        [Fact]
        public void MapPopsOutAndBackAndHidesAndShows()
        {
            WithMain(main =>
            {
                var pnlMapMain = C<Panel>(main, "pnlMapMain");
                // The first click moves the map panel into the popup form and shows the popup. The
                // second click moves the panel back to pnlMap and hides the popup.
                Ui.Call(main, "btnMapPopup_Click", main, EventArgs.Empty);
                var popup = C<CustomDialog>(main, "webMapForm");
                Assert.Same(popup, pnlMapMain.Parent);
                Assert.True(popup.Visible, "popup shown");
                Ui.Call(main, "btnMapPopup_Click", main, EventArgs.Empty);
                Assert.Same(C<Panel>(main, "pnlMap"), pnlMapMain.Parent);
                Assert.False(popup.Visible);

                // Hiding the map shows a small button panel in its place; showing the map again
                // hides that panel and sets isMapVisible.
                Ui.Call(main, "btnMapHide_Click", main, EventArgs.Empty);
                Assert.True(C<Panel>(main, "pnlMapButton").Visible, "map button shown");
                Ui.Call(main, "btnMapShow_Click", main, EventArgs.Empty);
                Assert.False(C<Panel>(main, "pnlMapButton").Visible);
                Assert.True(C<bool>(main, "isMapVisible"), "map visible");
            });
        }

        [Fact]
        public void SpeedAndCircleTogglesAreKeptInTheSettings()
        {
            WithMain(main =>
            {
                // Each toggle takes effect at once and is written to the shared settings.
                C<CheckBox>(main, "btnSpeed").Checked = false;
                Assert.False(C<Panel>(main, "pnlSpeed").Visible);
                Assert.False(Properties.Settings.Default.dispSpeed);
                // Speed is switched back on here and the circle chart below, so both are left on
                // for the tests that follow.
                C<CheckBox>(main, "btnSpeed").Checked = true;
                C<CheckBox>(main, "btnCircleChart").Checked = false;
                Assert.False(Properties.Settings.Default.dispCircleChart);
                C<CheckBox>(main, "btnCircleChart").Checked = true;
                Assert.True(Properties.Settings.Default.dispCircleChart);
            });
        }

        [Fact]
        public void ThumbnailsAreMadeInTheBackground()
        {
            var card = CardBuilder.Standard();
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                var rows = C<DataTable>(main, "tblRec").Rows;
                // Thumbnails are made in the background, so the test pumps in 100 ms steps for at
                // most 30 seconds until every row's Thumb holds an Image.
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (clock.ElapsedMilliseconds < 30000 && !rows.Cast<DataRow>().All(r => r["Thumb"] is Image))
                {
                    Ui.Pump(100);
                }
                // If the time ran out, Assert.All names the row that still lacks an image.
                Assert.All(rows.Cast<DataRow>(), r => Assert.IsAssignableFrom<Image>(r["Thumb"]));
            });
        }

        [Fact]
        public void SettingsButtonOpensTheDialogOfTheRecorderType()
        {
            var card = CardBuilder.Standard(0x10);
            WithMain(main =>
            {
                main.ReadFile(card.Dir);
                Properties.Settings.Default.pathDirCard = card.Root;
                Type shown = null;
                // The handler only records which dialog appeared and cancels it, so no settings
                // are changed.
                Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(main, "btnSetting_Click", main, EventArgs.Empty), form =>
                {
                    shown = form.GetType();
                    form.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal(typeof(ConfigSeparateDialog), shown);
            });
        }
    }
}
