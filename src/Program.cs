/*
 * Starts the WinForms application with visual styles, creates the thumbnail and temporary
 * directories if they do not already exist, and runs the main form until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;

namespace SportsDriveRecorder
{
    /// <summary>
    /// アプリケーションの開始
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Directory.CreateDirectory(CommonConst.DIR_PATH_THUMB);
            Directory.CreateDirectory(CommonConst.DIR_PATH_TMP);
            Application.Run(new frmMain());
        }
    }
}
