/*
 * Appends timestamped lines to a single log file under the user's temp folder. Warn and Debug are
 * instance methods, but they share the static path and lock, so writes from every instance and
 * thread are serialized into one file. GetMethodName gives callers a "Class.Method" label to put
 * in their messages.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ログファイルへ出力するクラス
    /// </summary>
    public class Loggers
    {
        /// <summary>
        /// ログファイルのパス
        /// </summary>
        public static readonly string LogFilePath = Path.Combine(Path.GetTempPath(), "SportsDriveRecorder", "log", "SportsDriveRecorder.log");

        /// <summary>
        /// 書込み時の排他用
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// 警告を出力する
        /// </summary>
        /// <param name="message">内容</param>
        public void Warn(string message)
        {
            Write("WARN", message);
        }

        /// <summary>
        /// 例外の詳細を出力する
        /// </summary>
        /// <param name="ex">例外</param>
        public void Debug(Exception ex)
        {
            // A null exception still writes a DEBUG line, with an empty message.
            Write("DEBUG", ex == null ? string.Empty : ex.ToString());
        }

        /// <summary>
        /// 呼出し元のメソッド名を取得する
        /// </summary>
        /// <returns>クラス名.メソッド名</returns>
        public static string GetMethodName()
        {
            // Frame 0 is this method, so frame 1 is the method that called GetMethodName.
            var method = new StackFrame(1).GetMethod();
            return method == null ? string.Empty : method.DeclaringType.Name + "." + method.Name;
        }

        /// <summary>
        /// 1行を追記する。書込めない場合は何もしない
        /// </summary>
        private static void Write(string level, string message)
        {
            // Only IOException is ignored; any other exception from the write reaches the caller.
            try
            {
                lock (lockObj)
                {
                    // The folder is created on every write, so the log is still written after the
                    // temp folder has been cleaned.
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    // Each line has the form "yyyy/MM/dd HH:mm:ss.fff [LEVEL] message" followed by
                    // a newline, using local time.
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
