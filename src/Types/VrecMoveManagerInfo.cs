/*
 * Decodes a fixed-layout binary record into read-only values and accepts only records whose first
 * byte is 0x17. The constructor runs ReadData once and stores its result as IsInfoEnable; fields
 * decoded before a rejection keep their values. For the fields they share, the offsets and
 * conversions match those in MoveProtectInfo. Reading stops at the 16-byte file name at offset 64,
 * so there are no record-type, protection, maximum-acceleration or address fields. The flag
 * properties test bits of the stored sw and status bytes each time they are read.
 */
using System;
using SportsDriveRecorder.Util;
using System.Text;
using DataLibrary.MemoryCard;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// Every field is set only by ReadData during construction, so an instance does not change
    /// afterwards.
    /// </summary>
    public class VrecMoveManagerInfo
    {
        /// <summary>
        /// 保護情報フィルのインスタンスの値参照フラグ
        /// </summary>
        private bool isInfoEnable;

        /// <summary>
        /// データ読込終了フラグ
        /// </summary>
        private bool isReadStopFlag;

        /// <summary>
        /// 識別ID
        /// </summary>
        private byte detectType;

        /// <summary>
        /// 日時
        /// </summary>
        private DateTime datetime;

        /// <summary>
        /// 西方向フラグ
        /// </summary>
        private ushort posWest;

        /// <summary>
        /// 南方向フラグ
        /// </summary>
        private ushort posSouth;

        /// <summary>
        /// 経度
        /// </summary>
        private int longitude;

        /// <summary>
        /// 緯度
        /// </summary>
        private int latitude;

        /// <summary>
        /// 絶対速度
        /// </summary>
        private double speed;

        /// <summary>
        /// X軸加速度
        /// </summary>
        private double gX;

        /// <summary>
        /// Y軸加速度
        /// </summary>
        private double gY;

        /// <summary>
        /// Z軸加速度
        /// </summary>
        private double gZ;

        /// <summary>
        /// SW状態
        /// </summary>
        private int sw;

        /// <summary>
        /// レコーダステータス
        /// </summary>
        private int status;

        /// <summary>
        /// 静止画チャンネル
        /// </summary>
        private int pictureChannel;

        /// <summary>
        /// Read as an unsigned 32-bit value from offset 40.
        /// </summary>
        private uint timeStamp;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string fileName;

        /// <summary>
        /// 保護情報フィルのインスタンスの値参照フラグ
        /// </summary>
        public bool IsInfoEnable
        {
            get { return isInfoEnable; }
        }

        /// <summary>
        /// データ読込終了フラグ
        /// </summary>
        public bool IsReadStopFlag
        {
            get { return isReadStopFlag; }
        }

        /// <summary>
        /// 識別ID
        /// </summary>
        public byte DetectType
        {
            get { return detectType; }
        }

        /// <summary>
        /// 日時
        /// </summary>
        public DateTime DateTime
        {
            get { return datetime; }
        }

        /// <summary>
        /// 西方向フラグ
        /// </summary>
        public ushort PosWest
        {
            get { return posWest; }
        }

        /// <summary>
        /// 南方向フラグ
        /// </summary>
        public ushort PosSouth
        {
            get { return posSouth; }
        }

        /// <summary>
        /// 経度
        /// </summary>
        public int Longitude
        {
            get { return longitude; }
        }

        /// <summary>
        /// 緯度
        /// </summary>
        public int Latitude
        {
            get { return latitude; }
        }

        /// <summary>
        /// 絶対速度
        /// </summary>
        public double Speed
        {
            get { return speed; }
        }

        /// <summary>
        /// X軸加速度
        /// </summary>
        public double GX
        {
            get { return gX; }
        }

        /// <summary>
        /// Y軸加速度
        /// </summary>
        public double GY
        {
            get { return gY; }
        }

        /// <summary>
        /// Z軸加速度
        /// </summary>
        public double GZ
        {
            get { return gZ; }
        }

        /// <summary>
        /// SW状態
        /// </summary>
        public bool ACC
        {
            // Bit 0x10 of the byte at offset 30, so 0x30 gives true and 0x20 gives false.
            get { return ((sw & 0x10) != 0x00); }
        }
        /// <summary>
        /// レコーダステータス
        /// </summary>
        public bool GPS
        {
            get
            {
                // The status byte from offset 31 supplies bit 0x04 here, 0x02 to GPS2 and 0x01 to
                // PowerDown; 0x06 makes GPS and GPS2 true and PowerDown false.
                if ((status & 0x04) == 0x00)
                {
                    return false;
                }
                return true;
            }
        }
        public bool GPS2
        {
            get
            {
                if ((status & 0x02) == 0x00)
                {
                    return false;
                }
                return true;
            }
        }
        public bool PowerDown
        {
            get
            {
                if ((status & 0x01) == 0x00)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 静止画チャンネル
        /// </summary>
        public int PictureChannel
        {
            get { return pictureChannel; }
        }

        /// <summary>
        /// タイムスタンプ
        /// </summary>
        public uint TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        /// <param name="data">データ</param>
        public VrecMoveManagerInfo(byte[] data)
        {
            // True only when the first byte is 0x17 and the file name yields a non-empty trip name
            // and a non-zero Oiban. When false, the getters return defaults or partly decoded
            // values.
            isInfoEnable = ReadData(data);
        }

        /// <summary>
        /// 静止画チャンネルの種類
        /// </summary>
        public enum PictureChannelType
        {
            /// <summary>
            /// MAIN is fixed at 1, so SUB is 2; nothing in this class converts pictureChannel to
            /// this type.
            /// </summary>
            MAIN = 1,
            SUB
        }
        /// <summary>
        /// 読み込んだデータを各変数に設定する
        /// </summary>
        /// <param name="data">バイトデータ</param>
        /// <returns>読み込んだデータをインスタンスに格納できた場合はtrue</returns>
        private bool ReadData(byte[] data)
        {
            // Stays false for null or empty input and for any first byte other than 0x17.
            bool isSuccess = false;

            // 最初の値が255だったらタイミングを失ったのでデータは書き込まれない
            if (data != null && data.Length != 0 && data[0] == 0xff)
            {
                // 0xFF cannot pass the 0x17 check below, so only this flag is set.
                isReadStopFlag = true;
            }

            // 0から読み込み
            if (data != null && data.Length != 0)
            {
                // Unlike MoveProtectInfo, 0x10 and 0x20 records are rejected here. The array needs
                // at least 80 bytes because the name is read from offsets 64 to 79, and shorter
                // arrays throw.
                if (data[0] == 0x17)
                {
                    detectType = DataLibrary.Util.DataUtility.toByteBCD1(data, 0);
                    datetime = DataLibrary.Util.DataUtility.toDateTime(data, 2);
                    // Three 0xFF bytes at offsets 6 to 8 zero both coordinates without reading
                    // offsets 9 to 11, and posWest and posSouth stay 0.
                    if (data[6] == 0xFF && data[7] == 0xFF && data[8] == 0xFF)
                    {
                        longitude = 0x00;
                        latitude = 0x00;
                    }
                    else
                    {
                        Location location = null;
                        int convLon;
                        int convLat;
                        // The top bit (8388608) of the 24-bit value at offset 6 becomes posWest
                        // and is removed, so a raw value of 8388708 gives posWest 1 and convLon
                        // 100.
                        if (8388608 <= DataLibrary.Util.DataUtility.to3ByteInt32(data, 6))
                        {
                            posWest = 1;
                            convLon = (DataLibrary.Util.DataUtility.to3ByteInt32(data, 6) - 8388608);
                        }
                        else
                        {
                            posWest = 0;
                            convLon = DataLibrary.Util.DataUtility.to3ByteInt32(data, 6);
                        }
                        // The latitude bytes at offset 9 are split the same way, with the top bit
                        // setting posSouth.
                        if (8388608 <= DataLibrary.Util.DataUtility.to3ByteInt32(data, 9))
                        {
                            posSouth = 1;
                            convLat = (DataLibrary.Util.DataUtility.to3ByteInt32(data, 9) - 8388608);
                        }
                        else
                        {
                            posSouth = 0;
                            convLat = DataLibrary.Util.DataUtility.to3ByteInt32(data, 9);
                        }
                        location = DataLibrary.MemoryCard.MemoryCardUtil.ConvStringCoordW2J(convLon, convLat);
                        // The value is scaled before the cast, so the fraction is kept. For
                        // example, 139.8 gives 13980.
                        longitude = (int)Math.Round(location.Longitude * 100);
                        latitude = (int)Math.Round(location.Latitude * 100);
                    }
                    // The raw value is in tenths. For example, a raw value of 57 gives a speed
                    // of 5.7.
                    speed = DataLibrary.Util.DataUtility.toUShort(data, 12) / 10.0;
                    uint sizeGForce = 2;
                    byte[] byteGForce = new byte[sizeGForce];
                    // Two bytes per axis at offsets 16, 18 and 20 become a hex string, such as
                    // "01F4" for 0x01 0xF4, which ConvertToDecimalG converts before the result is
                    // divided by 1000.
                    Array.Copy(data, 16, byteGForce, 0, sizeGForce);
                    var hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    gX = DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) / 1000.0;

                    Array.Copy(data, 18, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    gY = DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) / 1000.0;

                    Array.Copy(data, 20, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    // Only Z has 1000 subtracted first, so a converted 1500 gives 0.5.
                    gZ = (DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) - 1000) / 1000.0;

                    // Bytes 22 to 29 are not read by this class.
                    sw = DataLibrary.Util.DataUtility.toByte(data, 30);
                    status = DataLibrary.Util.DataUtility.toByte(data, 31);
                    pictureChannel = data[32];
                    // Offsets 44 to 63 are skipped before the 16-byte ASCII name at 64, which
                    // keeps any padding bytes in the string.
                    timeStamp = DataLibrary.Util.DataUtility.toUInt32(data, 40);
                    fileName = Encoding.ASCII.GetString(data, 64, 16);
                    // The record counts as read only if FileUtil finds a non-empty trip name and a
                    // non-zero Oiban in that name.
                    if (string.IsNullOrEmpty(FileUtil.GetTripName(fileName)) || FileUtil.GetOiban(fileName) == 0)
                    {
                        isSuccess = false;
                    }
                    else
                    {
                        isSuccess = true;
                    }

                }
            }
            return isSuccess;
        }
    }
}
