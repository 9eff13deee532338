/*
 * Converts big-endian fields of the recorded data, BCD bytes and hex strings into numbers and
 * dates, each reading from the given offset.
 */
using System;
using System.Globalization;

namespace DataLibrary.Util
{
    /// <summary>
    /// 記録データのバイト列を変換するユーティリティ（数値はすべてビッグエンディアン）
    /// </summary>
    public static class DataUtility
    {
        /// <summary>
        /// 日時の基準（記録データの日時は、この時刻からの秒数）
        /// </summary>
        public static readonly DateTime BASE_DATETIME = new DateTime(2000, 1, 1, 0, 0, 0);

        /// <summary>
        /// BCD 1バイトを数値にする（0x17 → 17）
        /// </summary>
        public static byte toByteBCD1(byte[] data, int offset)
        {
            // The high nibble is the tens and the low nibble the ones, so 0x59 gives 59.
            return (byte)((data[offset] >> 4) * 10 + (data[offset] & 0x0F));
        }

        /// <summary>
        /// 4バイト（2000/01/01 00:00:00 からの秒数）を日時にする
        /// </summary>
        public static DateTime toDateTime(byte[] data, int offset)
        {
            // For example, 86400 seconds gives 2000-01-02 00:00:00.
            return BASE_DATETIME.AddSeconds(toUInt32(data, offset));
        }

        /// <summary>
        /// 3バイトを数値にする。最上位ビットは西経・南緯のフラグとしてそのまま残る
        /// </summary>
        public static int to3ByteInt32(byte[] data, int offset)
        {
            // For example, 0x01 0x02 0x03 gives 66051.
            return (data[offset] << 16) | (data[offset + 1] << 8) | data[offset + 2];
        }

        /// <summary>
        /// 2バイトを数値にする
        /// </summary>
        public static ushort toUShort(byte[] data, int offset)
        {
            return (ushort)((data[offset] << 8) | data[offset + 1]);
        }

        /// <summary>
        /// 1バイトを取得する
        /// </summary>
        public static byte toByte(byte[] data, int offset)
        {
            return data[offset];
        }

        /// <summary>
        /// 4バイトを数値にする
        /// </summary>
        public static uint toUInt32(byte[] data, int offset)
        {
            // Each byte is cast to uint first, so a top byte of 0x80 or more does not make an int
            // shift negative.
            return ((uint)data[offset] << 24) | ((uint)data[offset + 1] << 16) | ((uint)data[offset + 2] << 8) | data[offset + 3];
        }

        /// <summary>
        /// バイト列を16進の並びとして数値にする
        /// </summary>
        public static uint toHexUInt(byte[] data)
        {
            // Bytes 0x12 0x34 become "12-34", then "1234", then 4660.
            return uint.Parse(BitConverter.ToString(data).Replace("-", ""), NumberStyles.HexNumber);
        }

        /// <summary>
        /// 16進4桁（符号付き16ビット）をミリGにする（"FF38" → -200）
        /// </summary>
        public static int ConvertToDecimalG(string hex)
        {
            // The cast to short reads values above 0x7FFF as negative; "0064" gives 100.
            return (short)ushort.Parse(hex, NumberStyles.HexNumber);
        }

        /// <summary>
        /// 16進文字列の各バイトの排他的論理和を16進2桁で返す
        /// </summary>
        public static string calcCheckSum(string hex)
        {
            byte sum = 0;
            // Rounding the byte count up covers odd lengths: "ABC" becomes 0x0A and 0xBC, whose
            // XOR is B6.
            foreach (byte b in toHexPadLeft(hex, (hex.Length + 1) / 2))
            {
                sum ^= b;
            }
            return sum.ToString("X2");
        }

        /// <summary>
        /// 16進文字列を、左を0で埋めて指定バイト数のバイト列にする
        /// </summary>
        public static byte[] toHexPadLeft(string hex, int byteCount)
        {
            string padded = hex.PadLeft(byteCount * 2, '0');
            var result = new byte[byteCount];
            for (int i = 0; i < byteCount; i++)
            {
                // Pairs are taken from the right, so a string longer than the byte count loses its
                // leading digits: "12345" with two bytes gives 0x23 and 0x45.
                result[i] = byte.Parse(padded.Substring(padded.Length - (byteCount - i) * 2, 2), NumberStyles.HexNumber);
            }
            return result;
        }
    }
}
