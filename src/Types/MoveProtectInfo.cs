/*
 * Decodes one fixed-layout binary record into read-only values, alongside the camera quality and
 * two thumbnail fields that callers set. The constructor stores the camera type and then runs
 * ReadData once, and ReadData's result becomes IsInfoEnable. Parsing happens only when the first
 * byte is 0x10, 0x17 or 0x20, so any other record leaves every decoded field at its default. Flag
 * properties such as GPS, Protect and DelProperty test single bits of stored bytes on each read,
 * and Oiban is recomputed from the file name every time.
 */
using System;
using SportsDriveRecorder.Util;
using System.Text;
using DataLibrary.MemoryCard;
using System.IO;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// Apart from PathThumbnail, RetryCntThumbnail and EventChapter, every value is fixed by the
    /// single ReadData call made in the constructor.
    /// </summary>
    public class MoveProtectInfo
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
        /// 記録サイズ
        /// </summary>
        private uint frameSize;

        /// <summary>
        /// タイムスタンプ
        /// </summary>
        private uint timeStamp;

        /// <summary>
        /// ID
        /// </summary>
        private byte id;

        /// <summary>
        /// タイムスタンプ2
        /// </summary>
        private uint timeStamp2;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string fileName;

        /// <summary>
        /// 保護種別
        /// </summary>
        private int protectType;

        /// <summary>
        /// 削除プロパティ
        /// </summary>
        private int delProperty;

        /// <summary>
        /// 記録種別
        /// </summary>
        private byte[] recType;

        /// <summary>
        /// X軸加速度最大値
        /// </summary>
        private double maxGX;

        /// <summary>
        /// Y軸加速度最大値
        /// </summary>
        private double maxGY;

        /// <summary>
        /// Z軸加速度最大値
        /// </summary>
        private double maxGZ;

        /// <summary>
        /// ディレクトリオフセット
        /// </summary>
        private byte[] address;

        /// <summary>
        /// Not filled from the record, so it stays null until a caller assigns EventChapter.
        /// </summary>
        private ChapterData eventChapter;

        /// <summary>
        /// ReadData sets only G or SW, from the two record-type bytes; NON is the default that
        /// remains when parsing stops before that point.
        /// </summary>
        public enum DetectStatus
        {
            NON,     // 値なし
            G,      // G検知
            SW      // SW検知
        }

        /// <summary>
        /// Stored as passed to the constructor; ReadData never looks at it.
        /// </summary>
        public enum CameraType
        {
            MAIN,   // 高画質
            SUB     // 低画質
        }

        /// <summary>
        /// Nothing inside this class reads or writes it, so it is null until a caller sets
        /// PathThumbnail.
        /// </summary>
        private string pathThumbnail;

        /// <summary>
        /// Starts at 0 and changes only through the RetryCntThumbnail setter; this class does not
        /// count retries itself.
        /// </summary>
        private int retryCntThumbnail;

        /// <summary>
        /// 検知データ
        /// </summary>
        private DetectStatus detect;

        /// <summary>
        /// カメラの画質(高画質or低画質)
        /// </summary>
        private CameraType camType;

        /// <summary>
        /// 検知データの取得
        /// </summary>
        public DetectStatus Detect
        {
            get
            {
                return detect;
            }
        }

        /// <summary>
        /// カメラの画質(高画質or低画質)の取得
        /// </summary>
        public CameraType CamType
        {
            get
            {
                return camType;
            }
        }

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
            // True when bit 0x10 of the byte at offset 30 is set, so 0x13 gives true and 0x0F
            // gives false.
            get { return ((sw & 0x10) != 0x00); }
        }
        /// <summary>
        /// レコーダステータス
        /// </summary>
        public bool GPS
        {
            get
            {
                // Tests bit 0x04 of the status byte last read from offset 31; a status of 0x05
                // gives GPS true, GPS2 false and PowerDown true.
                if ((status & 0x04) == 0x00 )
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
        /// 記録サイズ
        /// </summary>
        public uint FrameSize
        {
            get { return frameSize; }
        }

        /// <summary>
        /// タイムスタンプ
        /// </summary>
        public uint TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public byte Id
        {
            get { return id; }
        }

        /// <summary>
        /// タイムスタンプ2
        /// </summary>
        public uint TimeStamp2
        {
            get { return timeStamp2; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// 保護設定
        /// </summary>
        public bool Protect
        {
            get
            {
                // Only bit 0x01 of the byte at offset 80 counts, so 0x01 and 0x03 both mean
                // protected and 0x02 does not.
                if ((protectType & 0x01) == 0x00)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 削除プロパティ
        /// </summary>
        public bool DelProperty
        {
            get
            {
                if ((delProperty & 0x01) == 0x00)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 記録種別
        /// </summary>
        public byte[] RecType
        {
            // Returns the array the instance itself holds, so a caller's changes show up in later
            // reads; it is null when the record was not parsed.
            get { return recType; }
        }

        /// <summary>
        /// X軸加速度最大値
        /// </summary>
        public double MaxGX
        {
            get { return maxGX; }
        }

        /// <summary>
        /// Y軸加速度最大値
        /// </summary>
        public double MaxGY
        {
            get { return maxGY; }
        }

        /// <summary>
        /// Z軸加速度最大値
        /// </summary>
        public double MaxGZ
        {
            get { return maxGZ; }
        }

        /// <summary>
        /// ディレクトリオフセット
        /// </summary>
        public byte[] Address
        {
            // Also returns the stored array itself, the bytes at offsets 90 to 93. It is null when
            // ReadData returned before reaching that offset, as it does for an unknown record
            // type.
            get { return address; }
        }

        /// <summary>
        /// サムネイル画像のパス
        /// </summary>
        public string PathThumbnail
        {
            get { return pathThumbnail; }
            set { pathThumbnail = value; }
        }

        /// <summary>
        /// サムネイル画像取得のリトライ回数
        /// </summary>
        public int RetryCntThumbnail
        {
            get { return retryCntThumbnail; }
            set { retryCntThumbnail = value; }
        }

        public int Oiban
        {
            get
            {
                // The extension is dropped and the last four characters are parsed. For example,
                // "ABCD0123.MP4" gives "ABCD0123", then "0123", then 123. A name shorter than four
                // characters throws ArgumentOutOfRangeException, and non-digits throw
                // FormatException. If the record was never parsed, fileName is null and the Length
                // access fails.
                string filename = System.IO.Path.GetFileNameWithoutExtension(fileName);
                return int.Parse(filename.Substring(filename.Length - 4, 4));
            }
        }

        public ChapterData EventChapter { get => eventChapter; set => eventChapter = value; }

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="camType">カメラの画質(高画質or低画質)</param>
        public MoveProtectInfo(byte[] data, CameraType camType)
        {
            // camType is stored before parsing because ReadData never sets it, so it keeps the
            // caller's value even when the record is rejected.
            this.camType = camType;
            // Fields decoded before a rejection keep their values, so check IsInfoEnable before
            // trusting the other getters.
            isInfoEnable = ReadData(data);
        }

        /// <summary>
        /// 読み込んだデータを各変数に設定する
        /// </summary>
        /// <param name="data">バイトデータ</param>
        /// <returns>読み込んだデータをインスタンスに格納できた場合はtrue</returns>
        private bool ReadData(byte[] data)
        {
            // Stays false on every early exit: null or empty input, an unsupported first byte, or
            // an unknown record type.
            bool isSuccess = false;

            // 最初の値が255だったらタイミングを失ったのでデータは書き込まれない
            if (data != null && data.Length != 0 && data[0] == 0xff)
            {
                // A first byte of 0xFF also fails the type check below, so such a record sets only
                // this flag.
                isReadStopFlag = true;
            }

            // 0から読み込み
            if (data != null && data.Length != 0)
            {
                // The accepted first byte is also decoded into detectType. From here the array
                // needs at least 94 bytes, because the last copy reads offsets 90 to 93, and
                // shorter arrays throw.
                if (data[0] == 0x10 || data[0] == 0x17 || data[0] == 0x20)
                {
                    detectType = DataLibrary.Util.DataUtility.toByteBCD1(data, 0);
                    datetime = DataLibrary.Util.DataUtility.toDateTime(data, 2);
                    // Three 0xFF bytes at offsets 6 to 8 mark a missing position. Both coordinates
                    // are then zeroed without reading offsets 9 to 11, and posWest and posSouth
                    // stay 0.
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
                        // The top bit of the 24-bit value at offset 6, 8388608 (0x800000), becomes
                        // posWest and is removed before conversion. For example, a raw value of
                        // 8388708 gives posWest 1 and convLon 100, while a raw 100 gives posWest 0
                        // and the same convLon.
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
                        // The latitude bytes at offsets 9 to 11 are split the same way, with the
                        // top bit setting posSouth.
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
                        // Only the magnitudes are converted, because the hemisphere is kept apart
                        // in posWest and posSouth.
                        location = DataLibrary.MemoryCard.MemoryCardUtil.ConvStringCoordW2J(convLon, convLat);
                        // The value is scaled before the cast, so the fraction is kept. For
                        // example, 35.7 becomes 3570.
                        longitude = (int)Math.Round(location.Longitude * 100);
                        latitude = (int)Math.Round(location.Latitude * 100);
                    }
                    // The raw value is in tenths, kept in the double. For example, 123 gives
                    // 12.3.
                    speed = DataLibrary.Util.DataUtility.toUShort(data, 12) / 10.0;
                    // Each axis is two bytes turned into a hex string, so 0x01 0xF4 becomes
                    // "01F4". ConvertToDecimalG converts that string, and the result is divided by
                    // 1000. The same buffer is reused for every axis and for the maximum values.
                    uint sizeGForce = 2;
                    byte[] byteGForce = new byte[sizeGForce];
                    Array.Copy(data, 16, byteGForce, 0, sizeGForce);
                    var hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    gX = DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) / 1000.0;

                    Array.Copy(data, 18, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    gY = DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) / 1000.0;

                    Array.Copy(data, 20, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    // Only Z has 1000 subtracted before scaling, so a converted 1250 gives 0.25
                    // and 1000 gives 0.
                    gZ = (DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) - 1000) / 1000.0;
                    status = DataLibrary.Util.DataUtility.toByte(data, 29);
                    
                    // The byte at offset 30 feeds ACC; the byte at offset 31 feeds GPS, GPS2 and
                    // PowerDown.
                    sw = DataLibrary.Util.DataUtility.toByte(data, 30);
                    status = DataLibrary.Util.DataUtility.toByte(data, 31);
                    pictureChannel = data[32];
                    var frameSizeByte = new byte[4];
                    // The bytes at offsets 36 to 39 are copied out and converted with toHexUInt.
                    // Both timestamps are read in place with toUInt32 at offsets 40 and 56.
                    Array.Copy(data, 36, frameSizeByte, 0, 4);
                    frameSize = DataLibrary.Util.DataUtility.toHexUInt(frameSizeByte);
                    timeStamp = DataLibrary.Util.DataUtility.toUInt32(data, 40);
                    id = data[44];
                    timeStamp2 = DataLibrary.Util.DataUtility.toUInt32(data, 56);
                    // A fixed 16-byte ASCII field at offset 64. Every byte, padding included,
                    // becomes part of the string that FileUtil and Oiban work on.
                    fileName = Encoding.ASCII.GetString(data, 64, 16);
                    protectType = DataLibrary.Util.DataUtility.toByte(data, 80);
                    delProperty = DataLibrary.Util.DataUtility.toByte(data, 81);

                    uint sizeRecType = 2;
                    byte[] byteRecType = new byte[sizeRecType];
                    Array.Copy(data, 82, byteRecType, 0, sizeRecType);
                    recType = byteRecType;
                    // Only the pairs 0x10 0x00 and 0x10 0x01 (G) and 0x20 0x01 (SW) are accepted.
                    // Any other pair returns false here, leaving detect as NON and the maximum
                    // values and address unset.
                    if (recType[0] == 0x10 && recType[1] == 0x00)
                        detect = DetectStatus.G;
                    else if (recType[0] == 0x10 && recType[1] == 0x01)
                        detect = DetectStatus.G;
                    else if (recType[0] == 0x20 && recType[1] == 0x01)
                        detect = DetectStatus.SW;
                    else
                        return isSuccess;

                    // The maximum values repeat the axis decoding at offsets 84, 86 and 88, again
                    // subtracting 1000 for Z only.
                    Array.Copy(data, 84, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    maxGX = DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) / 1000.0;

                    Array.Copy(data, 86, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    maxGY = DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) / 1000.0;

                    Array.Copy(data, 88, byteGForce, 0, sizeGForce);
                    hexstring = BitConverter.ToString(byteGForce).Replace("-", "");
                    maxGZ = (DataLibrary.Util.DataUtility.ConvertToDecimalG(hexstring) - 1000) / 1000.0;
                    uint sizeAddress = 4;
                    byte[] byteAddress = new byte[sizeAddress];
                    Array.Copy(data, 90, byteAddress, 0, sizeAddress);
                    address = byteAddress;
                    // Even with every field filled, success also needs FileUtil to find a
                    // non-empty trip name and a non-zero Oiban in the decoded name.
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
