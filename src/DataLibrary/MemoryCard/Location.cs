namespace DataLibrary.MemoryCard
{
    /// <summary>
    /// 位置（単位は変換メソッドごとに MemoryCardUtil を参照）
    /// </summary>
    public class Location
    {
        /// <summary>
        /// 経度
        /// </summary>
        public double Longitude { get; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double Latitude { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Location(double longitude, double latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }
    }
}
