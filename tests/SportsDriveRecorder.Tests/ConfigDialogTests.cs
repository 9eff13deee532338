/*
 * Tests that ConfigDialog and ConfigSeparateDialog show a SettingInfo in their controls and, on
 * OK, write it into the folder of a fresh CardBuilder. Values builds one setting shared by the
 * tests, so each can check how its numbers appear as control values and how they read back from
 * the written setting file. Each test expects a confirmation caption (確認) after OK and, if that is
 * accepted, an information caption (情報). The checks after each using block run once the dialog is
 * disposed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class ConfigDialogTests
    {
        /// <summary>
        /// Only the G trigger level varies; the cross 25, the manual angle -15, quality arguments 1
        /// and 2, buzzer action 2 and record sound 0 are the same in every test.
        /// </summary>
        private static SettingInfo Values(int gTrgLevel)
        {
            var setting = new SettingInfo();
            setting.SetGTrgLevel(gTrgLevel);
            setting.SetGTrgCross(25);
            setting.SetModAngle(false, -15);
            setting.SetQualityMode(1, 2);
            setting.SetBuzzAction(2);
            setting.SetRecSound(0);
            return setting;
        }

        [Fact]
        public void AllInOneDialogLoadsTheSettingAndWritesItBack()
        {
            string dir = new CardBuilder().Dir;
            using (var dlg = new ConfigDialog { DefaultDirPath = dir, SettingInfo = Values(90) })
            {
                dlg.Show();
                // Level 90 shows as 0.50 here, and entering 0.45 below must write level 45.
                Assert.Equal(0.50m, Ui.Get<NumericUpDown>(dlg, "nmrDtlSns").Value);
                Assert.Equal(0.25m, Ui.Get<NumericUpDown>(dlg, "nmrDtlCrs").Value);
                Assert.Equal(25, Ui.Get<TrackBar>(dlg, "trcDtlCrs").Value);
                Assert.Equal(-15m, Ui.Get<NumericUpDown>(dlg, "nmrDtlAngle").Value);
                // SetQualityMode(1, 2) shows as quality 2 and back camera 1, which GetQualityMode
                // and GetBackCamera must return after the write.
                Assert.Equal(2, Ui.Get<ComboBox>(dlg, "cmbQuality").SelectedValue);
                Assert.Equal(1, Ui.Get<ComboBox>(dlg, "cmbBackCamera").SelectedValue);

                Ui.Get<NumericUpDown>(dlg, "nmrDtlSns").Value = 0.45m;
                var captions = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(dlg, "btnOK_Click", dlg, EventArgs.Empty));

                Assert.Equal(new[] { "確認", "情報" }, captions);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            var written = new SettingInfo();
            written.Load(Path.Combine(dir, CommonConst.FILE_NAME_SETTING_WRITE));
            Assert.Equal(45, written.GetGTrgLevel());
            Assert.Equal(25, written.GetGTrgCross());
            Assert.Equal(2, written.GetQualityMode());
            Assert.Equal(1, written.GetBackCamera());

            byte[] group = File.ReadAllBytes(Path.Combine(dir, CommonConst.FILE_NAME_CARGROUP));
            // The car-group file must be 32768 bytes long, and byte 7 of each of its first two
            // 8-byte items must be the XOR of bytes 0 to 6, the same rule CardBuilder.Movie uses.
            Assert.Equal(32768, group.Length);
            for (int item = 0; item < 16; item += 8)
            {
                byte sum = 0;
                for (int i = 0; i < 7; i++) sum ^= group[item + i];
                Assert.Equal(sum, group[item + 7]);
            }
        }

        [Fact]
        public void CancelWritesNothing()
        {
            string dir = new CardBuilder().Dir;
            using (var dlg = new ConfigSeparateDialog { DefaultDirPath = dir })
            {
                dlg.Show();
                var captions = Ui.AnswerMessageBoxes(DialogResult.Cancel, () => Ui.Call(dlg, "btnOK_Click", dlg, EventArgs.Empty));
                // Answering Cancel to the confirmation must end with that single caption and leave
                // no setting file.
                Assert.Equal(new[] { "確認" }, captions);
            }
            Assert.False(File.Exists(Path.Combine(dir, CommonConst.FILE_NAME_SETTING_WRITE)));
        }

        [Fact]
        public void SeparateDialogLoadsTheWiderSetAndWritesItBack()
        {
            string dir = new CardBuilder().Dir;
            using (var dlg = new ConfigSeparateDialog { DefaultDirPath = dir, SettingInfo = Values(45) })
            {
                dlg.Show();
                Assert.Equal(0.45m, Ui.Get<NumericUpDown>(dlg, "nmrDtlSns").Value);
                // In this dialog, level 45 sets the sensitivity track bar to 55.
                Assert.Equal(55, Ui.Get<TrackBar>(dlg, "trcDtlSns").Value);
                Assert.Equal(2, Ui.Get<ComboBox>(dlg, "cmbBuzzerAction").SelectedValue);
                // Values never sets buzzer operation, yet the dialog must show it as 1.
                Assert.Equal(1, Ui.Get<ComboBox>(dlg, "cmbBuzzerOperation").SelectedValue);
                Assert.Equal(0, Ui.Get<ComboBox>(dlg, "cmbRec").SelectedValue);

                Ui.Get<ComboBox>(dlg, "cmbBuzzerNoCard").SelectedValue = 0;
                var captions = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(dlg, "btnOK_Click", dlg, EventArgs.Empty));
                Assert.Equal(new[] { "確認", "情報" }, captions);
            }
            var written = new SettingInfo();
            written.Load(Path.Combine(dir, CommonConst.FILE_NAME_SETTING_WRITE));
            Assert.Equal(45, written.GetGTrgLevel());
            Assert.Equal(2, written.GetBuzzAction());
            Assert.Equal(1, written.GetBuzzOperation());
            Assert.Equal(0, written.GetBuzzNoCard());
            Assert.Equal(0, written.GetRecSound());
            written.GetModAngle(out bool? isAuto, out int? angle);
            // The manual angle -15 from Values must come back unchanged from the written file.
            Assert.Equal(-15, angle);
        }
    }
}
