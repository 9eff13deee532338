namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// アプリケーション情報
    /// </summary>
    public static class AppUtil
    {
        /// <summary>
        /// 読込める動画データのバージョン（メジャー）
        /// </summary>
        public const int FileVersionMajor = 1;

        /// <summary>
        /// 読込める動画データのバージョン（マイナー）
        /// </summary>
        public const int FileVersionMinor = 0;
    }
}
