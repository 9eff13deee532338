/*
 * Runs the ffmpeg found on PATH to save one frame of a video as a JPEG, and lets another thread
 * stop that run. SaveThumbnail starts the process, stores it in the shared field under the lock,
 * blocks until it ends, and then clears the field. KillProcess reads the same field under the same
 * lock, so it can only reach a run that is still registered. If several runs overlap, the field
 * holds only the most recently started one.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ffmpeg（PATH上のもの）でサムネイルを作成するクラス
    /// </summary>
    public class FfmpegUtil
    {
        /// <summary>
        /// 実行中のプロセス
        /// </summary>
        private Process process;

        /// <summary>
        /// 排他用
        /// </summary>
        private readonly object lockObj = new object();

        /// <summary>
        /// 動画の指定位置の画像をJPEGで保存する
        /// </summary>
        /// <param name="mp4Path">動画ファイルのパス</param>
        /// <param name="milliseconds">動画の位置（ミリ秒）</param>
        /// <param name="dir">保存先フォルダ</param>
        /// <returns>作成した画像のパス</returns>
        public string SaveThumbnail(string mp4Path, int milliseconds, string dir)
        {
            Directory.CreateDirectory(dir);
            // The name joins the video name, the clamped position and a new GUID, so repeated
            // calls for the same video and position do not overwrite each other; "trip_0001" at
            // 1500 ms gives trip_0001_1500_ followed by 32 hex digits and .jpeg.
            string thumb = Path.Combine(dir, string.Format("{0}_{1}_{2}.jpeg",
                Path.GetFileNameWithoutExtension(mp4Path), Math.Max(milliseconds, 0), Guid.NewGuid().ToString("N")));

            // -ss takes seconds with three decimals, formatted with the invariant culture so the
            // separator is always '.'; 1500 ms becomes "1.500", and a negative position becomes
            // "0.000".
            var info = new ProcessStartInfo("ffmpeg", string.Format(CultureInfo.InvariantCulture,
                "-nostdin -loglevel error -y -ss {0:0.000} -i \"{1}\" -frames:v 1 -q:v 3 \"{2}\"",
                Math.Max(milliseconds, 0) / 1000.0, mp4Path, thumb))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true,
            };

            Process p = Process.Start(info);
            lock (lockObj)
            {
                process = p;
            }
            // Reading stderr to the end before WaitForExit keeps ffmpeg from stalling on a full
            // pipe; the text is discarded, and the path is returned whether or not a file was
            // written.
            p.StandardError.ReadToEnd();
            p.WaitForExit();
            lock (lockObj)
            {
                process = null;
            }
            p.Dispose();
            return thumb;
        }

        /// <summary>
        /// 実行中のffmpegを終了する
        /// </summary>
        public void KillProcess()
        {
            // Kill or HasExited can throw InvalidOperationException when the process ends between
            // the check and the call; that exception is swallowed, so calling this with nothing
            // running does nothing.
            lock (lockObj)
            {
                try
                {
                    if (process != null && !process.HasExited)
                    {
                        process.Kill();
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
