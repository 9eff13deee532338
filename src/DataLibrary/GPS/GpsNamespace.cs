// 位置情報の名前空間（座標の変換は DataLibrary.MemoryCard.MemoryCardUtil と Util.KmlUtil にある）
namespace DataLibrary.GPS
{
}
