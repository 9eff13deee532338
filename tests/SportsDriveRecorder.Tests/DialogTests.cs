/*
 * Drives the movie source dialog and the stopwatch form without a running message loop. Each test
 * sets their controls, calls their button handlers through the Ui helpers, and then checks the
 * properties they expose. The dialog test runs once for each of the three radio buttons. The
 * stopwatch test feeds a fixed series of frame-time sums and checks the laps, the lap list text
 * and how many change notifications were raised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class DialogTests
    {
        [Theory]
        [InlineData("rdoCard", MovieTypeSelectDialog.MovieType.Card)]
        [InlineData("rdoPC", MovieTypeSelectDialog.MovieType.PC)]
        [InlineData("rdoBackup", MovieTypeSelectDialog.MovieType.Backup)]
        public void MovieTypeDialogReturnsTheChosenTypeAndPath(string choice, MovieTypeSelectDialog.MovieType expected)
        {
            string backupRoot = new CardBuilder().Dir;
            Directory.CreateDirectory(Path.Combine(backupRoot, "20240501"));
            Directory.CreateDirectory(Path.Combine(backupRoot, "20240502"));
            using (var dlg = new MovieTypeSelectDialog { DirPathCard = "/media/card", DirPathPC = "/home/a.MP4", DirPathBackup = backupRoot })
            {
                // Show raises the form's Load, so the backup list is filled from DirPathBackup
                // before it is read below.
                dlg.Show();
                var list = Ui.Get<ListBox>(dlg, "lstBackup");
                Assert.Equal(new object[] { "20240501", "20240502" }, list.Items.Cast<object>());
                if (expected == MovieTypeSelectDialog.MovieType.Backup)
                {
                    // Only the backup case picks a list row, so only that case checks
                    // SelectBackupPath. Index 1 is the second folder.
                    list.SelectedIndex = 1;
                }
                // The PC path is typed after the dialog was built, so the later check on DirPathPC
                // shows that OK takes the text box value, not the value given at construction.
                Ui.Get<TextBox>(dlg, "txtPC").Text = "/home/b.DAT";
                Ui.Get<RadioButton>(dlg, choice).Checked = true;
                Ui.Call(dlg, "btnOk_Click", dlg, EventArgs.Empty);

                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(expected, dlg.SelectMovieType);
                // The card path was never edited, so it comes back as it was set.
                Assert.Equal("/media/card", dlg.DirPathCard);
                Assert.Equal("/home/b.DAT", dlg.DirPathPC);
                if (expected == MovieTypeSelectDialog.MovieType.Backup)
                {
                    Assert.Equal(Path.Combine(backupRoot, "20240502"), dlg.SelectBackupPath);
                }
            }
        }

        [Fact]
        public void StopWatchMeasuresStartLapsAndStopAndResets()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            using (var watch = new StopWatchForm())
            {
                watch.SetContents(card.TripList[1].ChapterDataList);
                int changes = 0;
                watch.ChangeLapList += (s, e) => changes++;
                foreach (var step in new[] { (1000, "btnStart_Click"), (2500, "btnLap_Click"), (4200, "btnLap_Click"), (6000, "btnStop_Click") })
                {
                    // The sum is set before each handler runs because the handler records whatever
                    // sum is current when it is called.
                    watch.CurrentSumFrameTimeSpan = step.Item1;
                    Ui.Call(watch, step.Item2, watch, EventArgs.Empty);
                }

                Assert.Equal(StopWatchStatus.Stop, watch.Status);
                Assert.Equal(1000, watch.StartSumFrameTimeSpan);
                // Both lap presses are kept in order; the start and stop sums are held outside
                // this list.
                Assert.Equal(new List<int> { 2500, 4200 }, watch.LapSumFrameTimeSpanList);
                Assert.Equal(4200, watch.LastLapSumFrameTimeSpan);
                Assert.Equal(6000, watch.StopSumFrameTimeSpan);
                // One change per handler call, four in all.
                Assert.Equal(4, changes);
                // Item 2 is the third row of the lap list, the span from the last lap to the stop:
                // 6000 − 4200 = 1800, shown as 00:01.8.
                Assert.Equal("  3  00:01.8", (string)Ui.Get<ListBox>(watch, "lstLap").Items[2]);

                watch.LapReset();
                Assert.Equal(StopWatchStatus.Ready, watch.Status);
                Assert.Empty(watch.LapSumFrameTimeSpanList);
                // LapReset raises one more change, making five.
                Assert.Equal(5, changes);
            }
        }
    }
}
