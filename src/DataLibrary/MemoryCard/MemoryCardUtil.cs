namespace DataLibrary.MemoryCard
{
    /// <summary>
    /// メモリーカードの位置データの変換
    /// </summary>
    public static class MemoryCardUtil
    {
        /// <summary>
        /// 記録データの座標（1/10秒単位の大きさ）を秒単位の位置にする
        /// </summary>
        /// <param name="lon">経度（1/10秒）</param>
        /// <param name="lat">緯度（1/10秒）</param>
        /// <returns>秒単位の位置（符号なし）</returns>
        public static Location ConvStringCoordW2J(int lon, int lat)
        {
            return new Location(lon / 10.0, lat / 10.0);
        }

        /// <summary>
        /// 秒単位の大きさに西経・南緯のフラグを付け、符号付きの秒単位の位置にする
        /// </summary>
        /// <param name="posWest">1:西経</param>
        /// <param name="lon">経度（秒）</param>
        /// <param name="posSouth">1:南緯</param>
        /// <param name="lat">緯度（秒）</param>
        /// <returns>秒単位の位置（西経・南緯は負）</returns>
        public static Location ConvStringCoordJ2W(ushort posWest, int lon, ushort posSouth, int lat)
        {
            return new Location(posWest == 1 ? -lon : lon, posSouth == 1 ? -lat : lat);
        }
    }
}
