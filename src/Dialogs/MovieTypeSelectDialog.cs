/*
 * Lets the user choose where to open video from: a memory card folder, a single PC video file, or
 * a backup root folder plus one of its subfolders. The caller sets the DirPath properties before
 * showing; Load copies them into the text boxes and builds the backup list. The browse buttons
 * fill a text box and check the matching radio button. OK writes the boxes back, builds
 * SelectBackupPath, sets SelectMovieType and closes with OK. Cancel leaves every property as it
 * was.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 開く動画の種類（カード、PCの動画、バックアップ）と場所を選ぶダイアログ
    /// </summary>
    public partial class MovieTypeSelectDialog : CustomDialog
    {
        /// <summary>
        /// 開く動画の種類
        /// </summary>
        public enum MovieType
        {
            /// <summary> メモリーカード </summary>
            Card,
            /// <summary> PCの動画ファイル </summary>
            PC,
            /// <summary> バックアップ </summary>
            Backup,
        }

        /// <summary> カードのルートフォルダ </summary>
        public string DirPathCard { get; set; }

        /// <summary> PCの動画ファイル </summary>
        public string DirPathPC { get; set; }

        /// <summary> バックアップのルートフォルダ </summary>
        public string DirPathBackup { get; set; }

        /// <summary> 選んだバックアップ（バックアップのルート直下のフォルダ） </summary>
        public string SelectBackupPath { get; private set; }

        /// <summary> 呼出し元の画面 </summary>
        public Form MainForm { get; set; }

        /// <summary> 選んだ種類 </summary>
        public MovieType SelectMovieType { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MovieTypeSelectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ロード時：パスを表示し、バックアップの一覧を作る
        /// </summary>
        private void MovieTypeSelectDialog_Load(object sender, EventArgs e)
        {
            // The DirPath values must be set before the dialog is shown; a null path shows an
            // empty box.
            txtCard.Text = DirPathCard;
            txtPC.Text = DirPathPC;
            txtBackup.Text = DirPathBackup;
            // Called explicitly because setting txtBackup.Text raises TextChanged only when the
            // text actually changes.
            UpdateBackupList();
        }

        /// <summary>
        /// バックアップのルート直下のフォルダを一覧にする
        /// </summary>
        private void UpdateBackupList()
        {
            lstBackup.Items.Clear();
            // For a missing, empty or invalid path, Directory.Exists returns false, so the list
            // stays empty and no exception is thrown.
            if (Directory.Exists(txtBackup.Text))
            {
                // Only the names of immediate subfolders are listed, in default string order; for
                // example, subfolders "B" and "A" show as A then B. ToArray<object> matches the
                // object[] that AddRange takes.
                lstBackup.Items.AddRange(Directory.GetDirectories(txtBackup.Text).Select(Path.GetFileName).OrderBy(n => n).ToArray<object>());
            }
        }

        private void txtBackup_TextChanged(object sender, EventArgs e)
        {
            // Rebuilt on every edit, which also drops the current selection.
            UpdateBackupList();
        }

        private void lstBackup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a backup also selects the backup source.
            rdoBackup.Checked = true;
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
            // The browser starts at the folder already typed.
            using (var dlg = new FolderBrowserDialog { SelectedPath = txtCard.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtCard.Text = dlg.SelectedPath;
                    rdoCard.Checked = true;
                }
            }
        }

        private void btnPC_Click(object sender, EventArgs e)
        {
            // Both upper- and lower-case extensions are listed in the first filter, and a second
            // entry allows all files.
            using (var dlg = new OpenFileDialog { FileName = txtPC.Text, Filter = "動画ファイル (*.MP4;*.DAT)|*.MP4;*.mp4;*.DAT;*.dat|すべてのファイル (*.*)|*.*" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtPC.Text = dlg.FileName;
                    rdoPC.Checked = true;
                }
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = txtBackup.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting the text raises TextChanged, which refreshes the backup list.
                    txtBackup.Text = dlg.SelectedPath;
                    rdoBackup.Checked = true;
                }
            }
        }

        /// <summary>
        /// OK：選んだ種類とパスを返す
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DirPathCard = txtCard.Text;
            DirPathPC = txtPC.Text;
            DirPathBackup = txtBackup.Text;
            // Empty when no backup is selected, even if Backup is the chosen type. Otherwise it
            // joins the root folder as typed at OK time with the selected name.
            SelectBackupPath = lstBackup.SelectedItem == null ? string.Empty : FileUtil.CombinePath(DirPathBackup, (string)lstBackup.SelectedItem);
            // Checked in order PC, Backup, then Card as the fallback.
            SelectMovieType = rdoPC.Checked ? MovieType.PC : rdoBackup.Checked ? MovieType.Backup : MovieType.Card;
            // Setting DialogResult on a modal dialog closes it.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only OK writes the properties, so after Cancel the caller keeps its earlier values.
            DialogResult = DialogResult.Cancel;
        }
    }
}
