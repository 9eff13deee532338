/*
 * Holds a recorder's setting values as raw BCD byte arrays and converts them to and from a binary
 * file made of eight-byte items. Each item carries a two-byte group code, up to five value bytes
 * padded with 0xFF, and a final byte that is the XOR of the first seven. Load or Load_SETINF
 * clears most fields and passes each eight-byte item to SetByteData, which checks the checksum and
 * stores the value by group code. The typed Get and Set methods decode or encode those arrays.
 * GetOutputData rebuilds the items in DataType order through GetDataToBcd and CreateItemBytes, and
 * Save, Equals and GetHashCode all work from that byte sequence.
 */
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 設定ファイル情報のクラス
    /// </summary>
    public class SettingInfo
    {
        #region  定数

        /// <summary>
        /// 1項目のバイト数
        /// </summary>
        private const int ITEM_BYTE_COUNT = 8;

        /// <summary>
        /// NODATA取得値
        /// </summary>
        private const byte NODATA = 255;

        #endregion

        #region  変数

        /// <summary>
        /// ファイル情報
        /// </summary>
        private Byte[] fileInfo = null;

        /// <summary>
        /// 日時
        /// </summary>
        private Byte[] datetime = null;

        /// <summary>
        /// デバイス
        /// </summary>
        private Byte[] deviceType = null;

        /// <summary>
        /// セキュリティキー1
        /// </summary>
        private Byte[] security1 = null;

        /// <summary>
        /// セキュリティキー2
        /// </summary>
        private Byte[] security2 = null;

        /// <summary>
        /// カメラ数
        /// </summary>
        private Byte[] cameraCount = null;

        /// <summary>
        /// ブザーアクション
        /// </summary>
        private Byte[] buzzAction = null;

        /// <summary>
        /// ガイダンス音声ボリューム
        /// </summary>
        private Byte[] guidanceVolume = null;

        /// <summary>
        /// B/Zブザー操作音
        /// </summary>
        private Byte[] buzzOperation = null;

        /// <summary>
        /// B/Zカード挿入時
        /// </summary>
        private Byte[] buzzNoCard = null;

        /// <summary>
        /// G検知感度レベル
        /// </summary>
        private Byte[] gGdcLevel = null;

        /// <summary>
        /// G検知時間
        /// </summary>
        private Byte[] gGdcTime = null;

        /// <summary>
        /// Gセンサトリガ検出レベル
        /// </summary>
        private Byte[] gTrgLevel = null;

        /// <summary>
        /// Gセンサトリガ時間
        /// </summary>
        private Byte[] gTrgTime = null;

        /// <summary>
        /// Pセンサトリガ検出レベル
        /// </summary>
        private Byte[] pTrgLevel = null;

        /// <summary>
        /// Pセンサトリガ時間
        /// </summary>
        private Byte[] pTrgTime = null;

        /// <summary>
        /// Gトリガ演出ON/OFF
        /// </summary>
        private Byte[] gTrgCross = null;

        /// <summary>
        /// 加速度補正角度
        /// </summary>
        private Byte[] modAngle = null;

        /// <summary>
        /// 画像品質
        /// </summary>
        private Byte[] qualityMode = null;

        /// <summary>
        /// 記録音声
        /// </summary>
        private Byte[] recSound = null;

        /// <summary>
        /// ファイル情報
        /// </summary>
        public Byte[] FileInfoData
        {
            get
            {
                // Returns the encoded eight-byte file-version item, or null after a load that
                // found no such item, since Load and Load_SETINF reset fileInfo to null before
                // reading.
                return GetDataToBcd(DataType.FileInfo);
            }
        }

        public Byte[] FileInfo
        {
            // The getters return the field arrays themselves, not copies, so writing into a
            // returned array changes this object and its serialized output.
            get { return fileInfo; }
        }

        public Byte[] Datetime
        {
            get { return datetime; }
        }

        public Byte[] DeviceType
        {
            get { return deviceType; }
        }

        public Byte[] Security1
        {
            get { return security1; }
        }

        public Byte[] Security2
        {
            get { return security2; }
        }
        public Byte[] CameraCount
        {
            get { return cameraCount; }
        }

        public Byte[] BuzzAction
        {
            get { return buzzAction; }
        }

        public Byte[] GuidanceVolume
        {
            get { return guidanceVolume; }
        }

        public Byte[] BuzzOperation
        {
            get { return buzzOperation; }
        }

        public Byte[] BuzzNoCard
        {
            get { return buzzNoCard; }
        }

        public Byte[] GGdcLevel
        {
            get { return gGdcLevel; }
        }

        public Byte[] GGdcTime
        {
            get { return gGdcTime; }
        }

        public Byte[] GTrgLevel
        {
            get { return gTrgLevel; }
        }

        public Byte[] GTrgTime
        {
            get { return gTrgTime; }
        }

        public Byte[] PTrgLevel
        {
            get { return pTrgLevel; }
        }

        public Byte[] PTrgTime
        {
            get { return pTrgTime; }
        }

        public Byte[] GTrgCross
        {
            get { return gTrgCross; }
        }

        public Byte[] ModAngle
        {
            get { return modAngle; }
        }

        public Byte[] QualityMode
        {
            get { return qualityMode; }
        }

        public Byte[] RecSound
        {
            get { return recSound; }
        }
        #endregion

        #region  定数値情報

        /// <summary>
        /// 車種
        /// </summary>
        private readonly byte[] CAR_TYPE = new byte[] { 0x00 };

        /// <summary>
        /// グループコード：ファイル情報
        /// </summary>
        private readonly byte[] GRP_CD_FILE_INFO = new byte[] { 0x00, 0x01 };

        /// <summary>
        /// グループコード：日時
        /// </summary>
        private readonly byte[] GRP_CD_DATETIME = new byte[] { 0x01, 0x01 };

        /// <summary>
        /// グループコード：デバイス
        /// </summary>
        private readonly byte[] GRP_CD_DEVICETYPE = new byte[] { 0x01, 0x09 };

        /// <summary>
        /// グループコード：セキュリティキー1
        /// </summary>
        private readonly byte[] GRP_CD_SECURITY1 = new byte[] { 0x01, 0x21 };

        /// <summary>
        /// グループコード：セキュリティキー2
        /// </summary>
        private readonly byte[] GRP_CD_SECURITY2 = new byte[] { 0x01, 0x22 };

        /// <summary>
        /// グループコード：カメラ数
        /// </summary>
        private readonly byte[] GRP_CD_CAMERA_COUNT = new byte[] { 0x02, 0x01 };

        /// <summary>
        /// グループコード：ブザーアクション
        /// </summary>
        private readonly byte[] GRP_CD_BUZZ_ACTION = new byte[] { 0x03, 0x01 };

        /// <summary>
        /// グループコード：ガイダンス音声ボリューム
        /// </summary>
        private readonly byte[] GRP_CD_GDC_VOLUME = new byte[] { 0x03, 0x03 };

        /// <summary>
        /// グループコード：B/Zブザー操作音
        /// </summary>
        private readonly byte[] GRP_CD_BUZZ_OPERATION = new byte[] { 0x03, 0x06 };

        /// <summary>
        /// グループコード：B/Zカード挿入時
        /// </summary>
        private readonly byte[] GRP_CD_BUZZ_NOCARD = new byte[] { 0x03, 0x07 };

        /// <summary>
        /// グループコード：G検知レベル
        /// </summary>
        private readonly byte[] GRP_CD_GGDC_LEVEL = new byte[] { 0x07, 0x24 };

        /// <summary>
        /// グループコード：G検知時間
        /// </summary>
        private readonly byte[] GRP_CD_GGDC_TIME = new byte[] { 0x07, 0x25 };

        /// <summary>
        /// グループコード：Gセンサトリガ検出レベル
        /// </summary>
        private readonly byte[] GRP_CD_GTRG_LEVEL = new byte[] { 0x08, 0x01 };

        /// <summary>
        /// グループコード：Gセンサトリガ時間
        /// </summary>
        private readonly byte[] GRP_CD_GTRG_TIME = new byte[] { 0x08, 0x02 };

        /// <summary>
        /// グループコード：P検知レベル
        /// </summary>
        private readonly byte[] GRP_CD_PTRG_LEVEL = new byte[] { 0x08, 0x03 };

        /// <summary>
        /// グループコード：P検知時間
        /// </summary>
        private readonly byte[] GRP_CD_PTRG_TIME = new byte[] { 0x08, 0x04 };

        /// <summary>
        /// グループコード：G検知演出
        /// </summary>
        private readonly byte[] GRP_CD_GTRG_CROSS = new byte[] { 0x08, 0x11 };

        /// <summary>
        /// グループコード：加速度補正角度
        /// </summary>
        private readonly byte[] GRP_CD_MOD_ANGL = new byte[] { 0x08, 0x12 };

        /// <summary>
        /// グループコード：画像品質
        /// </summary>
        private readonly byte[] GRP_CD_QLT_MODE = new byte[] { 0x10, 0x03 };

        /// <summary>
        /// グループコード：記録音声
        /// </summary>
        private readonly byte[] GRP_CD_REC_SOUND = new byte[] { 0x10, 0x06 };

        /// <summary>
        /// 未知のデータ
        /// </summary>
        private List<byte[]> unknownData = new List<byte[]>();

        #endregion

        #region  コンストラクタ
        /// <summary>
        /// クラスの初期化を行う
        /// </summary>
        public SettingInfo()
        {
            // Major then minor version, each cast to byte, so a version part above 255 keeps only
            // its low eight bits. Because this is non-null, every new instance writes a file-info
            // item until a load replaces or clears it.
            fileInfo = new byte[2] { (byte)AppUtil.FileVersionMajor, (byte)AppUtil.FileVersionMinor };
        }
        #endregion

        #region  メソッド

        /// <summary>
        /// 比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>出力データが一致すればTrue</returns>
        public override bool Equals(Object obj)
        {
            // Null is never equal, and the type test below also admits subclasses.
            if (obj == null)
            {
                return false;
            }

            if (!(obj is SettingInfo))
            {
                return false;
            }

            // Equality is judged on the serialized bytes, not the fields. A null Security1 and one
            // holding five 0xFF bytes serialize to the same item, so they compare equal, and
            // fields with no case in GetDataToBcd play no part.
            var thisByte = GetOutputData();
            var targetByte = ((SettingInfo)obj).GetOutputData();

            // SequenceEqual compares the length and then each byte in order; ToArray only copies
            // arrays that are already arrays.
            return thisByte.ToArray().SequenceEqual(targetByte.ToArray());
        }

        /// <summary>
        /// ﾊｯｼｭ値を取得する
        /// </summary>
        /// <returns>ﾊｯｼｭ値</returns>
        public override int GetHashCode()
        {
            // Equals と同じく、書き出すバイト列の内容からハッシュ値を求める
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.GetHashCode(GetOutputData());
        }

        /// <summary>
        /// 日時を設定する
        /// </summary>
        /// <param name="value">日時</param>
        public void SetDateTime(DateTime value)
        {
            // SpecifyKind relabels the value as local time without shifting the clock reading, so
            // a UTC or unspecified input is treated as local before the offset cast converts it to
            // UTC.
            var localDateTime = DateTime.SpecifyKind(value, DateTimeKind.Local);
            var dtOffset = (DateTimeOffset)localDateTime;

            // Five BCD bytes in the order year, month, day, hour, minute, all in UTC. Year % 100
            // keeps two digits, so a year ending in 45 is stored as 0x45, and a UTC hour of 9
            // becomes 0x09.
            datetime = new byte[5];
            datetime[0] = this.NumToBcd(dtOffset.UtcDateTime.Year % 100, 1)[0];
            datetime[1] = this.NumToBcd(dtOffset.UtcDateTime.Month, 1)[0];
            datetime[2] = this.NumToBcd(dtOffset.UtcDateTime.Day, 1)[0];
            datetime[3] = this.NumToBcd(dtOffset.UtcDateTime.Hour, 1)[0];
            datetime[4] = this.NumToBcd(dtOffset.UtcDateTime.Minute, 1)[0];
        }

        /// <summary>
        /// 日時を未設定にする
        /// </summary>
        public void SetDateTimeNone()
        {
            // All five bytes are the no-data marker, so the date item is still written but carries
            // no time.
            datetime = new byte[] { NODATA, NODATA, NODATA, NODATA, NODATA };
        }

        /// <summary>
        /// デバイスを取得する
        /// </summary>
        /// <returns>デバイス</returns>
        public int? GetDeviceType()
        {
            // Null means no device-type item was read from the file.
            int? ret = null;

            if (this.deviceType != null)
            {
                // Formats the byte as two hex digits and parses them as decimal, which decodes one
                // BCD byte: 0x12 gives "12" and then 12. A nibble above 9, such as the 0xFF
                // no-data marker, leaves hex letters in the string, and int.Parse then throws
                // FormatException.
                ret = int.Parse(this.deviceType[0].ToString("X2"));
            }

            return ret;
        }

        /// <summary>
        /// カメラ数を設定する
        /// </summary>
        /// <param name="backCamera">後方カメラがある場合は1</param>
        public void SetCameraCount(int backCamera)
        {
            // Only 1 counts as having a back camera and stores BCD 0x02 for two cameras. Any other
            // argument, including 0 or 2, stores 0x01.
            if (backCamera == 1) // あり
            {
                cameraCount = this.NumToBcd(2, 1);
            }
            else
            {
                cameraCount = this.NumToBcd(1, 1);
            }
        }

        /// <summary>
        /// ブザーアクションを取得する
        /// </summary>
        /// <returns>ブザーアクションを返す</returns>
        public int? GetBuzzAction()
        {
            int? ret = null;

            if (this.buzzAction != null)
            {
                // Same one-byte BCD decoding as GetDeviceType: 0x03 reads back as 3.
                ret = int.Parse(this.buzzAction[0].ToString("X2"));
            }

            return ret;
        }

        /// <summary>
        /// ブザーアクションを設定する
        /// </summary>
        /// <param name="value">ブザーアクション</param>
        public void SetBuzzAction(int value)
        {
            // One BCD byte keeps only the last two decimal digits, so 7 becomes 0x07 and 107 also
            // becomes 0x07.
            this.buzzAction = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// ガイダンス音声ボリュームを取得する
        /// </summary>
        /// <returns>ガイダンス音声ボリューム</returns>
        public int? GetGuidanceVolume()
        {
            int? ret = null;

            if (this.guidanceVolume != null)
            {
                // With size 1 BcdToString yields the same two-digit text as ToString("X2"): 0x05
                // gives "05" and then 5.
                ret = int.Parse(this.BcdToString(this.guidanceVolume, 1));
            }

            return ret;
        }

        /// <summary>
        /// ガイダンス音声ボリュームを設定する
        /// </summary>
        /// <param name="value">ガイダンス音声ボリューム</param>
        public void SetGuidanceVolume(int value)
        {
            this.guidanceVolume = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// B/Zブザー操作音を取得する
        /// </summary>
        /// <returns>B/Zブザー操作音</returns>
        public int? GetBuzzOperation()
        {
            int? ret = null;

            if (this.buzzOperation != null)
            {
                // Decodes the single BCD byte written by SetBuzzOperation.
                ret = int.Parse(this.buzzOperation[0].ToString("X2"));
            }

            return ret;
        }

        /// <summary>
        /// B/Zブザー操作音を設定する
        /// </summary>
        /// <param name="value">B/Zブザー操作音</param>
        public void SetBuzzOperation(int value)
        {
            this.buzzOperation = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// B/Zカード挿入時を取得する
        /// </summary>
        /// <returns>B/Zカード挿入時</returns>
        public int? GetBuzzNoCard()
        {
            int? ret = null;

            if (this.buzzNoCard != null)
            {
                // Decodes the single BCD byte written by SetBuzzNoCard.
                ret = int.Parse(this.buzzNoCard[0].ToString("X2"));
            }

            return ret;
        }

        /// <summary>
        /// B/Zカード挿入時を設定する
        /// </summary>
        /// <param name="value">B/Zカード挿入時</param>
        public void SetBuzzNoCard(int value)
        {
            this.buzzNoCard = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// G検知感度レベルを取得する
        /// </summary>
        /// <returns>G検知感度レベル</returns>
        public int? GetGGdcLevel()
        {
            int? ret = null;

            if (this.gGdcLevel != null)
            {
                // Two BCD bytes give four digits: {0x01, 0x50} becomes "0150" and parses to 150.
                ret = int.Parse(this.BcdToString(this.gGdcLevel, 2));
            }

            return ret;
        }

        /// <summary>
        /// G検知感度レベルを設定する
        /// </summary>
        /// <param name="value">G検知感度レベル</param>
        public void SetGGdcLevel(int value)
        {
            // Two bytes hold up to four digits. 150 becomes {0x01, 0x50}, and any digits above the
            // fourth are dropped.
            this.gGdcLevel = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// G検知時間を設定する
        /// </summary>
        /// <param name="value">G検知時間</param>
        public void SetGGdcTime(int value)
        {
            this.gGdcTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// Gセンサトリガ検出レベルを取得する
        /// </summary>
        /// <returns>Gセンサトリガ検出レベル</returns>
        public int? GetGTrgLevel()
        {
            int? ret = null;

            if (this.gTrgLevel != null)
            {
                // Same two-byte decoding as the G detection level, matching the two bytes
                // SetByteData copies for this group.
                ret = int.Parse(this.BcdToString(this.gTrgLevel, 2));
            }

            return ret;
        }

        /// <summary>
        /// Gセンサトリガ検出レベルを設定する
        /// </summary>
        /// <param name="value">Gセンサトリガ検出レベル</param>
        public void SetGTrgLevel(int value)
        {
            // Stored in two bytes, so it round-trips values up to 9999 through GetGTrgLevel.
            this.gTrgLevel = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// Gセンサトリガ解除時間を設定する
        /// </summary>
        /// <param name="value">Gセンサトリガ解除時間</param>
        public void SetGTrgTime(int value)
        {
            this.gTrgTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// Pセンサトリガ検出レベルを設定する
        /// </summary>
        /// <param name="value">Pセンサトリガ検出レベル</param>
        public void SetPTrgLevel(int value)
        {
            // The P level uses one byte, unlike the two-byte G level, so values above 99 lose
            // their upper digits. SetByteData also reads one byte for this group.
            this.pTrgLevel = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// Pセンサトリガ解除時間を設定する
        /// </summary>
        /// <param name="value">Pセンサトリガ解除時間</param>
        public void SetPTrgTime(int value)
        {
            this.pTrgTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// Gトリガ演出ON/OFFを取得する
        /// </summary>
        /// <returns>Gトリガ演出ON/OFF</returns>
        public int? GetGTrgCross()
        {
            int? ret = null;

            if (this.gTrgCross != null)
            {
                // Two bytes are decoded even for an on/off flag: {0x00, 0x01} reads as "0001" and
                // parses to 1.
                ret = int.Parse(this.BcdToString(this.gTrgCross, 2));
            }

            return ret;
        }

        /// <summary>
        /// Gトリガ演出ON/OFFを設定する
        /// </summary>
        /// <param name="value">Gトリガ演出ON/OFF</param>
        public void SetGTrgCross(int value)
        {
            // Two-byte BCD, matching the length GetGTrgCross and SetByteData expect.
            this.gTrgCross = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// 加速度補正角度を取得する
        /// </summary>
        /// <param name="isAuto">自動ならば、True</param>
        /// <param name="value">数値</param>
        public void GetModAngle(out bool? isAuto, out int? value)
        {
            // With no stored angle, both outputs are null, which is distinct from the auto case.
            if (this.modAngle == null)
            {
                isAuto = null;
                value = null;
                return;
            }

            int target;
            // The first byte is a mode flag: 0x00 means positive manual, 0x01 negative manual and
            // 0x80 auto. The second byte is the BCD magnitude.
            switch (this.modAngle[0])
            {
                case 0x00:
                case 0x01:
                    // - - - 手動の場合 - - - 
                    isAuto = false;
                    target = int.Parse(this.modAngle[1].ToString("X2"));
                    // Example: {0x01, 0x15} gives 15 from the BCD byte, and the 0x01 flag negates
                    // it to -15. With {0x00, 0x15} the result stays 15.
                    value = target * (this.modAngle[0] == 0x01 ? -1 : 1);
                    break;

                case 0x80:
                    // - - - 自動の場合 - - -
                    isAuto = true;
                    // In auto mode the value is reported as 0 without reading the second byte.
                    value = 0;
                    break;

                default:
                    // - - - その他は無条件 - - -
                    isAuto = null;
                    // Any other flag byte, such as 0xFF, gives null for both outputs, so callers
                    // cannot tell it apart from a missing item.
                    value = null;
                    break;
            }
        }

        /// <summary>
        /// 加速度補正角度を設定する
        /// </summary>
        /// <param name="isAuto">自動はTrue</param>
        /// <param name="value">数値</param>
        public void SetModAngle(bool isAuto, int value)
        {
            // Uses the layout GetModAngle reads, so values round-trip: SetModAngle(false, -15)
            // stores {0x01, 0x15} and reads back as manual -15.
            if (isAuto)
            {
                // - - - 自動の場合	 - - -
                this.modAngle = new byte[2] { 0x80, 0x00 };
            }
            else
            {
                // - - -  手動の場合 - - -
                this.modAngle = new byte[2];
                // The sign goes in the flag byte and the magnitude in BCD. Zero becomes {0x00,
                // 0x00}, and magnitudes above 99 keep only their last two digits.
                this.modAngle[0] = (byte)(value >= 0 ? 0x00 : 0x01);
                this.modAngle[1] = this.NumToBcd(Math.Abs(value), 1)[0];
            }
        }

        /// <summary>
        /// 画像品質を取得する
        /// </summary>
        /// <returns>画像品質</returns>
        public int? GetQualityMode()
        {
            int? ret = null;

            if (this.qualityMode != null)
            {
                // The low nibble holds the quality mode (0, 1 or 2), and any other low nibble
                // returns null. The high nibble belongs to the back-camera setting that
                // GetBackCamera reads.
                if ((this.qualityMode[0] & 0x0F) == 0x00)
                {
                    ret = 0; // ノーマル
                }
                else if ((this.qualityMode[0] & 0x0F) == 0x01)
                {
                    ret = 1; // 留守録
                }
                else if ((this.qualityMode[0] & 0x0F) == 0x02)
                {
                    ret = 2; // EC
                }
            }

            return ret;
        }

        /// <summary>
        /// 後方カメラを取得する
        /// </summary>
        /// <returns>後方カメラ</returns>
        public int? GetBackCamera()
        {
            int? ret = null;

            // NOTE:これ以外は設定値の中身がなんなのかわからないので参照しない
            if (this.qualityMode != null)
            {
                // A high nibble of 0x00 means no back camera (0) and 0x20 means one (1). Any other
                // high nibble returns null.
                if ((this.qualityMode[0] & 0xF0) == 0x00)
                {
                    ret = 0;
                }
                else if ((this.qualityMode[0] & 0xF0) == 0x20)
                {
                    ret = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// 画像品質を設定する
        /// </summary>
        /// <param name="bcValue">後方カメラの台数</param>
        /// <param name="qltValue">画像品質</param>
        public void SetQualityMode(int bcValue, int qltValue)
        {
            // 後方カメラ台数
            byte value1 = 0x00;
            // These defaults apply to arguments outside the handled values. A bcValue other than 0
            // or 1 leaves the high nibble at 0x00, and a qltValue other than 0, 1 or 2 leaves the
            // low nibble at 0x01.
            byte value2 = 0x01;
            if (bcValue == 1)
            {
                value1 = 0x20;
            }
            else if (bcValue == 0)
            {
                value1 = 0x00;
            }

            // 録画モード
            if (qltValue == 0)
            {
                value2 = 0x00;
            }
            else if (qltValue == 1)
            {
                value2 = 0x01;
            }
            else if (qltValue == 2)
            {
                value2 = 0x02;
            }

            // Combines both nibbles into one plain byte, not BCD. SetQualityMode(1, 2) gives 0x20
            // | 0x02 = 0x22, which GetBackCamera reads as 1 and GetQualityMode as 2.
            byte syu = (byte)(value1 | value2);
            this.qualityMode = new byte[] { (byte)syu };
        }

        /// <summary>
        /// 記録音声を取得する
        /// </summary>
        /// <returns>記録音声</returns>
        public int? GetRecSound()
        {
            int? ret = null;

            if (this.recSound != null)
            {
                // One BCD byte decoded to decimal, so 0x01 gives 1.
                ret = int.Parse(this.BcdToString(this.recSound, 1));
            }

            return ret;
        }

        /// <summary>
        /// 記録音声を設定する
        /// </summary>
        /// <param name="value">記録音声</param>
        public void SetRecSound(int value)
        {
            // One BCD byte, so only values 0 to 99 round-trip unchanged.
            this.recSound = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 既存の設定とマージを行う
        /// </summary>
        /// <param name="info">設定ファイル情報</param>
        public void Merge(SettingInfo info)
        {
            // Fills only the fields that are still null from info, so values already set on this
            // object win over info's. Arrays are assigned by reference and end up shared by both
            // objects. fileInfo and deviceType are not taken from info.
            if (this.datetime == null)
                this.datetime = info.Datetime;
            if (this.security1 == null)
                this.security1 = info.Security1;
            if (this.security2 == null)
                this.security2 = info.Security2;
            if (this.cameraCount == null)
                this.cameraCount = info.cameraCount;
            if (this.buzzAction == null)
                this.buzzAction = info.BuzzAction;
            if (this.guidanceVolume == null)
                this.guidanceVolume = info.GuidanceVolume;
            if (this.buzzOperation == null)
                this.buzzOperation = info.BuzzOperation;
            if (this.buzzNoCard == null)
                this.buzzNoCard = info.BuzzNoCard;
            if (this.gGdcLevel == null)
                this.gGdcLevel = info.GGdcLevel;
            if (this.gGdcTime == null)
                this.gGdcTime = info.GGdcTime;
            if (this.gTrgLevel == null)
                this.gTrgLevel = info.GTrgLevel;
            if (this.gTrgTime == null)
                this.gTrgTime = info.GTrgTime;
            if (this.pTrgLevel == null)
                this.pTrgLevel = info.PTrgLevel;
            if (this.pTrgTime == null)
                this.pTrgTime = info.PTrgTime;
            if (this.gTrgCross == null)
                this.gTrgCross = info.GTrgCross;
            if (this.modAngle == null)
                this.modAngle = info.ModAngle;
            if (this.qualityMode == null)
                this.qualityMode = info.QualityMode;
            if (this.recSound == null)
                this.recSound = info.RecSound;

            // The list object itself is taken, not its items, so both instances then hold one
            // list, and a later Load on either one clears it for both.
            if (this.unknownData.Count == 0)
                this.unknownData = info.unknownData;
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        /// <param name="path">設定ファイルパス</param>
        public void Load_SETINF(string path)
        {
            // Resets the setting fields before reading, so an item missing from this file stays
            // null instead of keeping a value from a previous load.
            fileInfo = null;
            datetime = null;
            security1 = null;
            security2 = null;
            cameraCount = null;
            buzzAction = null;
            guidanceVolume = null;
            buzzOperation = null;
            buzzNoCard = null;
            gGdcLevel = null;
            gGdcTime = null;
            gTrgLevel = null;
            gTrgTime = null;
            pTrgLevel = null;
            pTrgTime = null;
            gTrgCross = null;
            modAngle = null;
            qualityMode = null;
            recSound = null;

            unknownData.Clear();

            Byte[] binData = null;
            // Reads the whole file into memory. FileMode.Open throws if the file does not exist.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                binData = new byte[fs.Length];
                fs.Read(binData, 0, binData.Length);
            }

            if (binData != null)
            {
                // ヘッダの項目数から拡張部を読み込む
                int nValue = binData[8];
                // The item count is the single byte at offset 8 of the header, and items start at
                // offset 24, eight bytes each: a count of 3 reads offsets 24, 32 and 40.
                for (int ext = 24; ext < 24 + nValue * ITEM_BYTE_COUNT; ext += ITEM_BYTE_COUNT)
                {
                    byte[] item = new byte[ITEM_BYTE_COUNT];
                    Array.Copy(binData, ext, item, 0, ITEM_BYTE_COUNT);
                    // SetByteData's false result is ignored here, so items with a bad checksum or
                    // an unknown group code are skipped and the loop continues.
                    SetByteData(item);
                }
            }
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        /// <param name="path">設定ファイルパス</param>
        public void Load(string path)
        {
            // Unlike Load_SETINF, this treats the file as a flat run of eight-byte items from
            // offset 0, which is the layout Save writes.
            fileInfo = null;
            datetime = null;
            security1 = null;
            security2 = null;
            cameraCount = null;
            buzzAction = null;
            guidanceVolume = null;
            buzzOperation = null;
            buzzNoCard = null;
            gGdcLevel = null;
            gGdcTime = null;
            gTrgLevel = null;
            gTrgTime = null;
            pTrgLevel = null;
            pTrgTime = null;
            gTrgCross = null;
            modAngle = null;
            qualityMode = null;
            recSound = null;

            unknownData.Clear();

            Byte[] binData = null;
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                binData = new byte[fs.Length];
                fs.Read(binData, 0, binData.Length);
            }

            if (binData != null)
            {
                // The 0xFF padding that Save appends forms items of eight 0xFF bytes. The XOR of
                // seven 0xFF bytes is 0xFF, so the checksum matches, but group code {0xFF, 0xFF}
                // is unknown and the item is dropped. The CarType item has no checksum; its seven
                // leading bytes XOR to 0x00 against a last byte of 0xFF, so it fails the check.
                // The loop expects the length to be a multiple of eight, because Array.Copy throws
                // on a shorter final chunk.
                for (int i = 0; i < binData.Length; i = i + ITEM_BYTE_COUNT)
                {
                    byte[] item = new byte[ITEM_BYTE_COUNT];
                    Array.Copy(binData, i, item, 0, ITEM_BYTE_COUNT);
                    this.SetByteData(item);
                }
            }
        }

        /// <summary>
        /// 設定ファイルを出力する
        /// </summary>
        /// <param name="path">設定ファイルパス</param>
        public void Save(string path)
        {
            // Serializes first so the byte count is known before the padding is worked out.
            var target = this.GetOutputData();

            // 隠しファイルの変更
            if (System.IO.File.Exists(path))
            {
                // A file left read-only and hidden by an earlier Save cannot be opened by
                // File.Create, so its attributes are reset to Normal first.
                System.IO.FileInfo itemInfo = new System.IO.FileInfo(path);
                itemInfo.Attributes = System.IO.FileAttributes.Normal;
            }

            using (var bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(target, 0, target.Length);

                // 残りファイル領域を出力
                int blank = CommonConst.FILE_SIZE_SETTING_WRITE - target.Length;
                // Pads with 0xFF up to CommonConst.FILE_SIZE_SETTING_WRITE bytes. If the data is
                // already that long or longer, blank is zero or negative and the loop writes
                // nothing.
                byte[] fill = new byte[] { NODATA };
                for (int i = 0; i < blank; i++)
                {
                    bw.Write(fill);
                }
            }

            // 隠しファイル属性を付ける
            System.IO.FileInfo info = new System.IO.FileInfo(path);
            // Leaves the file read-only and hidden. The next Save can overwrite it only because of
            // the attribute reset above.
            info.Attributes = FileAttributes.ReadOnly | FileAttributes.Hidden;
        }

        /// <summary>
        /// 指定した範囲内のチェックを行う
        /// </summary>
        /// <typeparam name="Type">型</typeparam>
        /// <param name="tTarget">比較対象</param>
        /// <param name="tLow">最小値</param>
        /// <param name="tHigh">最大値</param>
        /// <param name="isPermission">境界値を含む場合はtrue, 含まない場合はfalse</param>
        /// <returns>範囲内の場合はtrue</returns>
        public static bool checkRange<Type>(Type tTarget, Type tLow, Type tHigh, bool isPermission) where Type : IComparable
        {
            // CompareTo returns a sign. iLow is positive when the target is above the low bound,
            // and iHigh is positive when the high bound is above the target.
            bool ret = false;
            int iLow = tTarget.CompareTo(tLow);
            int iHigh = tHigh.CompareTo(tTarget);

            // Inclusive mode accepts the bounds: checkRange(1, 1, 10, true) is true because iLow
            // is 0. With false the same call is false, and only 2 to 9 pass.
            if (isPermission)
            {
                // 未満、範囲超過する場合はNG
                if (iLow >= 0 && iHigh >= 0)
                {
                    ret = true;
                }
            }
            else
            {
                if (iLow > 0 && iHigh > 0)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 出力対象の値を取得する
        /// </summary>
        /// <returns>出力対象の値</returns>
        private byte[] GetOutputData()
        {
            // Output order follows the DataType declaration order, so reordering the enum changes
            // the byte layout that Save writes and Equals compares.
            List<byte[]> items = new List<byte[]>();

            foreach (DataType value in Enum.GetValues(typeof(DataType)))
            {
                // Fields left null, and fields with no case in GetDataToBcd, yield null and are
                // left out, so the output has no empty slots.
                var data = this.GetDataToBcd(value);

                if (data != null)
                {
                    items.Add(data);
                }
            }

            // Unknown items follow all the known ones, in their stored order.
            items.AddRange(unknownData);

            // Each item must be exactly eight bytes. A new instance with only file info set also
            // writes CarType and both security items, which gives four items and 32 bytes.
            var target = new byte[items.Count * ITEM_BYTE_COUNT];
            int i = 0;
            foreach (var item in items)
            {
                Array.Copy(item, 0, target, i, ITEM_BYTE_COUNT);
                i = i + ITEM_BYTE_COUNT;
            }

            return target;
        }

        /// <summary>
        /// bcdに変換したデータを取得する
        /// </summary>
        /// <param name="type">データの種類</param>
        /// <returns>変換したデータ</returns>
        private byte[] GetDataToBcd(DataType type)
        {
            // Security1 and Security2 always produce an item: a missing key is written as five
            // no-data bytes. CarType is always written from the fixed CAR_TYPE byte.
            switch (type)
            {
                case DataType.FileInfo:
                    if (fileInfo != null)
                        return this.CreateItemBytes(this.GRP_CD_FILE_INFO, fileInfo);
                    return null;

                case DataType.CarType:
                    // CarType bypasses CreateItemBytes, so its item has no group code and no
                    // checksum: CAR_TYPE sits in byte 0 and every other byte is 0xFF.
                    return CreateItemBytesCarType(CAR_TYPE);

                case DataType.DateTime:
                    if (datetime != null)
                        return this.CreateItemBytes(this.GRP_CD_DATETIME, this.datetime);
                    return null;

                case DataType.Security1:
                    if (this.security1 == null)
                    {
                        return this.CreateItemBytes(this.GRP_CD_SECURITY1, new byte[] { NODATA, NODATA, NODATA, NODATA, NODATA });
                    }
                    else
                    {
                        return this.CreateItemBytes(this.GRP_CD_SECURITY1, this.security1);
                    }

                case DataType.Security2:
                    if (this.security2 == null)
                    {
                        return this.CreateItemBytes(this.GRP_CD_SECURITY2, new byte[] { NODATA, NODATA, NODATA, NODATA, NODATA });
                    }
                    else
                    {
                        return this.CreateItemBytes(this.GRP_CD_SECURITY2, this.security2);
                    }

                case DataType.CameraCount:
                    if (this.cameraCount != null)
                        return this.CreateItemBytes(this.GRP_CD_CAMERA_COUNT, this.cameraCount);
                    return null;

                case DataType.GTrgLevel:
                    if (this.gTrgLevel != null)
                        return this.CreateItemBytes(this.GRP_CD_GTRG_LEVEL, this.gTrgLevel);
                    return null;

                case DataType.GTrgTime:
                    if (this.gTrgTime != null)
                        return this.CreateItemBytes(this.GRP_CD_GTRG_TIME, this.gTrgTime);
                    return null;

                case DataType.PTrgLevel:
                    if (this.pTrgLevel != null)
                        return this.CreateItemBytes(this.GRP_CD_PTRG_LEVEL, this.pTrgLevel);
                    return null;

                case DataType.PTrgTime:
                    if (this.pTrgTime != null)
                        return this.CreateItemBytes(this.GRP_CD_PTRG_TIME, this.pTrgTime);
                    return null;

                case DataType.GtrgCross:
                    if (this.gTrgCross != null)
                        return this.CreateItemBytes(this.GRP_CD_GTRG_CROSS, this.gTrgCross);
                    return null;

                case DataType.ModAngle:
                    if (this.modAngle != null)
                        return this.CreateItemBytes(this.GRP_CD_MOD_ANGL, this.modAngle);
                    return null;

                case DataType.QualityMode:
                    if (this.qualityMode != null)
                        return this.CreateItemBytes(this.GRP_CD_QLT_MODE, qualityMode);
                    return null;

                case DataType.BuzzAction:
                    if (this.buzzAction != null)
                        return this.CreateItemBytes(this.GRP_CD_BUZZ_ACTION, this.buzzAction);
                    return null;

                case DataType.BuzzOperation:
                    if (this.buzzOperation != null)
                        return this.CreateItemBytes(this.GRP_CD_BUZZ_OPERATION, this.buzzOperation);
                    return null;

                case DataType.BuzzNoCard:
                    if (this.buzzNoCard != null)
                        return this.CreateItemBytes(this.GRP_CD_BUZZ_NOCARD, this.buzzNoCard);
                    return null;

                case DataType.RecSound:
                    if (this.recSound != null)
                        return this.CreateItemBytes(this.GRP_CD_REC_SOUND, this.recSound);
                    return null;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 特定のデータを設定する
        /// </summary>
        /// <param name="item">データ</param>
        /// <returns>true:成功; false:それ以外</returns>
        private bool SetByteData(byte[] item)
        {
            // Guards the fixed offsets used below; both loaders pass freshly made eight-byte
            // arrays.
            if (item.Length != ITEM_BYTE_COUNT)
            {
                return false;
            }

            try
            {
                // The checksum is the XOR of bytes 0 to 6 and must equal byte 7, the same rule
                // CreateItemBytes applies when writing.
                byte check = this.CalculateCheckSum(item, 7);
                if (check != item.Last())
                {
                    return false;
                }

                // Bytes 0 and 1 are the group code. The value starts at byte 2, and its length is
                // fixed per group, from one byte up to five for the date and security keys.
                var groupCd = new byte[2];
                Array.Copy(item, 0, groupCd, 0, 2);

                // A later item with the same group code replaces the earlier value, so the last
                // duplicate in the file wins.
                if (groupCd.SequenceEqual(this.GRP_CD_FILE_INFO))
                {
                    var fileInfo = new byte[2];
                    Array.Copy(item, 2, fileInfo, 0, fileInfo.Length);
                    this.fileInfo = fileInfo;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_DATETIME))
                {
                    var datetime = new byte[5];
                    Array.Copy(item, 2, datetime, 0, datetime.Length);
                    this.datetime = datetime;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_DEVICETYPE))
                {
                    var deviceType = new byte[1];
                    Array.Copy(item, 2, deviceType, 0, deviceType.Length);
                    this.deviceType = deviceType;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_SECURITY1))
                {
                    var security = new byte[5];
                    Array.Copy(item, 2, security, 0, security.Length);
                    this.security1 = security;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_SECURITY2))
                {
                    var security = new byte[5];
                    Array.Copy(item, 2, security, 0, security.Length);
                    this.security2 = security;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_CAMERA_COUNT))
                {
                    var cameraCount = new byte[1];
                    Array.Copy(item, 2, cameraCount, 0, cameraCount.Length);
                    this.cameraCount = cameraCount;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_BUZZ_ACTION))
                {
                    var buzzAction = new byte[1];
                    Array.Copy(item, 2, buzzAction, 0, buzzAction.Length);
                    this.buzzAction = buzzAction;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_GDC_VOLUME))
                {
                    var guidanceVolume = new byte[1];
                    Array.Copy(item, 2, guidanceVolume, 0, guidanceVolume.Length);
                    this.guidanceVolume = guidanceVolume;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_BUZZ_OPERATION))
                {
                    var buzzOperation = new byte[1];
                    Array.Copy(item, 2, buzzOperation, 0, buzzOperation.Length);
                    this.buzzOperation = buzzOperation;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_BUZZ_NOCARD))
                {
                    var buzzNoCard = new byte[1];
                    Array.Copy(item, 2, buzzNoCard, 0, buzzNoCard.Length);
                    this.buzzNoCard = buzzNoCard;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_GGDC_LEVEL))
                {
                    var gGdcLevel = new byte[2];
                    Array.Copy(item, 2, gGdcLevel, 0, gGdcLevel.Length);
                    this.gGdcLevel = gGdcLevel;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_GGDC_TIME))
                {
                    var gGdcTime = new byte[1];
                    Array.Copy(item, 2, gGdcTime, 0, gGdcTime.Length);
                    this.gGdcTime = gGdcTime;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_GTRG_LEVEL))
                {
                    var gTrgLevel = new byte[2];
                    Array.Copy(item, 2, gTrgLevel, 0, gTrgLevel.Length);
                    this.gTrgLevel = gTrgLevel;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_GTRG_TIME))
                {
                    var gTrgTime = new byte[1];
                    Array.Copy(item, 2, gTrgTime, 0, gTrgTime.Length);
                    this.gTrgTime = gTrgTime;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_PTRG_LEVEL))
                {
                    var pTrgLevel = new byte[1];
                    Array.Copy(item, 2, pTrgLevel, 0, pTrgLevel.Length);
                    this.pTrgLevel = pTrgLevel;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_PTRG_TIME))
                {
                    var pTrgTime = new byte[1];
                    Array.Copy(item, 2, pTrgTime, 0, pTrgTime.Length);
                    this.pTrgTime = pTrgTime;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_GTRG_CROSS))
                {
                    var gTrgCross = new byte[2];
                    Array.Copy(item, 2, gTrgCross, 0, gTrgCross.Length);
                    this.gTrgCross = gTrgCross;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_MOD_ANGL))
                {
                    var modAngle = new byte[2];
                    Array.Copy(item, 2, modAngle, 0, modAngle.Length);
                    this.modAngle = modAngle;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_QLT_MODE))
                {
                    var qualityMode = new byte[1];
                    Array.Copy(item, 2, qualityMode, 0, qualityMode.Length);
                    this.qualityMode = qualityMode;
                }
                else if (groupCd.SequenceEqual(this.GRP_CD_REC_SOUND))
                {
                    var recSound = new byte[1];
                    Array.Copy(item, 2, recSound, 0, recSound.Length);
                    this.recSound = recSound;
                }
                else
                {
                    // Unknown group codes, including the 0xFF padding items, are not stored
                    // anywhere.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false, so one bad item does not stop the
                // loading loop.
                var logger = new Loggers();
                logger.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                logger.Debug(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 単項目用のデータを生成する
        /// </summary>
        /// <param name="groupCd">グループコード</param>
        /// <param name="param">数値</param>
        /// <returns>単項目用のデータ</returns>
        private byte[] CreateItemBytes(byte[] groupCd, byte[] param)
        {
            // Starts from eight 0xFF bytes so that unused value bytes read as no data.
            List<byte> results = new List<byte>();
            for (int i = 0 /* 初期化 */; i < ITEM_BYTE_COUNT /* null,終了条件 */ ; i++ /* ループ変数変化*/)
            {
                results.Add(NODATA);
            }
            int point = 0;
            // Example: camera count {0x02} fills bytes 02 01 02 FF FF FF FF. Their XOR is 0x01
            // because the four 0xFF bytes cancel in pairs, so the item ends in 0x01.
            results[point++] = groupCd[0];
            results[point++] = groupCd[1];

            // param must fit in bytes 2 to 6, which means at most five bytes. A sixth byte is
            // overwritten by the checksum, and a seventh lies past the end of the list, where the
            // indexer throws.
            foreach (var p in param)
            {
                results[point++] = p;
            }

            // チェックサムの作成
            results[results.Count - 1] = this.CalculateCheckSum(results.ToArray(), 7);

            return results.ToArray();
        }

        /// <summary>
        /// CarTypeの、単項目用のデータを生成する
        /// </summary>
        /// <param name="carType">CAR_TYPE</param>
        /// <returns>単項目用のデータ</returns>
        private byte[] CreateItemBytesCarType(byte[] carType)
        {
            // Unlike CreateItemBytes, no checksum is computed here, so byte 7 stays 0xFF.
            List<byte> results = new List<byte>();
            for (int i = 0 /* 初期化 */; i < ITEM_BYTE_COUNT /* null,終了条件 */ ; i++ /* ループ変数変化*/)
            {
                results.Add(NODATA);
            }
            int point = 0;

            // Only the first byte of carType is used, even if the array is longer.
            results[point++] = carType[0];
            
            return results.ToArray();
        }


        /// <summary>
        /// Bcdへの変換処理
        /// </summary>
        /// <param name="value">数値</param>
        /// <param name="size">配列数</param>
        /// <returns>変換したByte数列</returns>
        private byte[] NumToBcd(long value, int size)
        {
            // Returns an empty array for a size of 0 or less, before any digit is read.
            var ret = new byte[size];
            if (size <= 0)
            {
                return ret;
            }

            // Each byte holds two decimal digits, so size bytes hold 2 * size digits, filled from
            // the right.
            int range = size * 2;
            int[] back = new int[range];

            for (int i = 0; i < range; i++)
            {
                // Example: value 150 with size 2 fills back with 0, 1, 5, 0, which packs into 0x01
                // and 0x50. Digits beyond 2 * size are dropped, so 123 with size 1 gives 0x23.
                back[range - (i + 1)] = (int)(value % 10);
                value /= 10;
            }

            for (int i = 0; i < size; i++)
            {
                // The earlier digit goes in the high nibble and the later digit in the low nibble.
                ret[i] = (byte)((back[i * 2] << 4) | back[i * 2 + 1]);
            }

            return ret;
        }

        /// <summary>
        /// BcdをStringに変換する
        /// </summary>
        /// <param name="param">変換する材料</param>
        /// <param name="size">サイズ</param>
        /// <returns>文字列</returns>
        private string BcdToString(byte[] param, int size)
        {
            var builder = new System.Text.StringBuilder();

            // Reads the first size bytes of param as two hex digits each. For valid BCD this is
            // the decimal text: {0x01, 0x50} gives "0150". param must have at least size bytes.
            for (int i = 0; i < size; i++)
            {
                builder.Append(param[i].ToString("X2"));
            }

            return builder.ToString();
        }

        /// <summary>
        /// チェックサムを作成する
        /// </summary>
        /// <param name="p">対象データ</param>
        /// <param name="size">サイズ</param>
        /// <returns>チェックサム</returns>
        private byte CalculateCheckSum(byte[] p, int size)
        {
            // A size of 0 returns 0 without touching p.
            if (size == 0)
            {
                return 0;
            }

            // XOR of p[0] through p[size - 1]. Callers pass 7, so byte 7, the checksum slot
            // itself, is left out.
            byte ret = p[0];
            for (int i = 1; i < size; i++)
            {
                ret = (byte)(ret ^ p[i]);
            }
            return ret;
        }

        #endregion

        #region  列挙型

        /// <summary>
        /// データの種類
        /// </summary>
        private enum DataType
        {
            /// <summary>
            /// ファイル情報
            /// </summary>
            FileInfo,

            /// <summary>
            /// 車種
            /// </summary>
            CarType,

            /// <summary>
            /// 日時
            /// </summary>
            DateTime,

            /// <summary>
            /// セキュリティキー1
            /// </summary>
            Security1,

            /// <summary>
            /// セキュリティキー2
            /// </summary>
            Security2,

            /// <summary>
            /// カメラ数
            /// </summary>
            CameraCount,

            /// <summary>
            /// Gセンサトリガ検出レベル
            /// </summary>
            GTrgLevel,

            /// <summary>
            /// Gセンサトリガ時間
            /// </summary>
            GTrgTime,

            /// <summary>
            /// Pセンサトリガ検出レベル
            /// </summary>
            PTrgLevel,

            /// <summary>
            /// Pセンサトリガ時間
            /// </summary>
            PTrgTime,

            /// <summary>
            /// Gトリガ演出ON/OFF
            /// </summary>
            GtrgCross,

            /// <summary>
            /// 加速度補正角度
            /// </summary>
            ModAngle,

            /// <summary>
            /// 画像品質
            /// </summary>
            QualityMode,

            /// <summary>
            /// ブザーアクション
            /// </summary>
            BuzzAction,

            /// <summary>
            /// B/Zブザー操作音
            /// </summary>
            BuzzOperation,

            /// <summary>
            /// B/Zカード挿入時
            /// </summary>
            BuzzNoCard,

            /// <summary>
            /// 記録音声
            /// </summary>
            RecSound,
        }
        #endregion
    }
}
