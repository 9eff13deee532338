namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 書込みファイルのテンプレート値
    /// </summary>
    public static class ResTemplId
    {
        /// <summary>
        /// ファイルバージョン（メジャー、マイナーの順に16進2桁ずつ）
        /// </summary>
        public static readonly string FILE_VERSION = AppUtil.FileVersionMajor.ToString("X2") + AppUtil.FileVersionMinor.ToString("X2");
    }
}
