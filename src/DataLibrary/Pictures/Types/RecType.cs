namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 記録の種類
    /// </summary>
    public enum RecType
    {
        /// <summary> 動画（フレームごとの記録データ付き） </summary>
        SPI_MOVIE,
    }
}
