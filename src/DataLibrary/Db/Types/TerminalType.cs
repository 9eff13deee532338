namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 記録した端末の種類（動画データのファイル情報項目の5バイト目）
    /// </summary>
    public enum TerminalType
    {
        /// <summary> 一体型 </summary>
        A00 = 0x00,
        /// <summary> セパレート型 </summary>
        A10 = 0x10,
    }
}
