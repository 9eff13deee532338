/*
 * Checks that the recorder's setting and card-record types read and write their binary layouts.
 * Settings must survive a save and reload and be equal with the same hash. A hand-built settings
 * file must load only the items its header counts, and skip any item whose XOR checksum is wrong.
 * BCD and angle encodings, the DataUtility helpers, and the video and protect record parsers are
 * each checked against concrete bytes and values.
 */
using System;
using System.IO;
using System.Linq;
using DataLibrary.Util;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Each call makes a new GUID-based name in the temp folder, so tests never share a
        /// settings file.
        /// </summary>
        private static string TempFile() => Path.Combine(Path.GetTempPath(), "sdr-setting-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void SettingSaveThenLoadGivesEqualSetting()
        {
            var setting = new SettingInfo();
            setting.SetGTrgLevel(45);
            setting.SetGTrgCross(25);
            setting.SetModAngle(false, -15);
            setting.SetQualityMode(1, 2);
            setting.SetCameraCount(1);
            string path = TempFile();
            setting.Save(path);

            // The saved file must have the fixed write size, whatever values were set.
            Assert.Equal(Const.CommonConst.FILE_SIZE_SETTING_WRITE, new FileInfo(path).Length);
            var loaded = new SettingInfo();
            loaded.Load(path);
            Assert.Equal(setting, loaded);
            Assert.Equal(setting.GetHashCode(), loaded.GetHashCode());
            Assert.Equal(45, loaded.GetGTrgLevel());
            loaded.GetModAngle(out bool? isAuto, out int? angle);
            Assert.Equal(false, isAuto);
            Assert.Equal(-15, angle);
            Assert.Equal(2, loaded.GetQualityMode());
            // The camera count of 1 set above reads back as the back-camera value.
            Assert.Equal(1, loaded.GetBackCamera());
        }

        /// <summary>
        /// Builds one 8-byte settings item: two group bytes, up to five values, 0xFF padding, and
        /// byte 7 as the XOR of bytes 0–6. More than five values overflow the array and CopyTo
        /// throws. Example: Item(0x03,0x01,0x02) gives 03 01 02 FF FF FF FF, and the XOR of those
        /// seven bytes is 0x00.
        /// </summary>
        private static byte[] Item(byte g0, byte g1, params byte[] values)
        {
            var item = Enumerable.Repeat((byte)0xFF, 8).ToArray();
            item[0] = g0;
            item[1] = g1;
            values.CopyTo(item, 2);
            item[7] = 0;
            for (int i = 0; i < 7; i++) item[7] ^= item[i];
            return item;
        }

        [Fact]
        public void LoadSetinfReadsTheItemsItsHeaderCountsAndSkipsBadChecksums()
        {
            var bad = Item(0x03, 0x03, 0x07);
            // Inverting the checksum makes this item fail its check, so the guidance volume it
            // carries must stay null.
            bad[7] ^= 0xFF;
            // A 24-byte zeroed header is followed by four items. The first carries the BCD level
            // 0x00 0x45.
            var data = new byte[24].Concat(Item(0x08, 0x01, 0x00, 0x45)).Concat(bad).Concat(Item(0x03, 0x01, 0x02)).Concat(Item(0x10, 0x06, 0x01)).ToArray();
            // Byte 8 of the header is the item count. Setting it to 3 leaves the fourth item
            // unread, so the record-sound value stays null.
            data[8] = 3;
            string path = TempFile();
            File.WriteAllBytes(path, data);

            var setting = new SettingInfo();
            setting.Load_SETINF(path);
            Assert.Equal(45, setting.GetGTrgLevel());
            Assert.Null(setting.GetGuidanceVolume());
            Assert.Equal(2, setting.GetBuzzAction());
            Assert.Null(setting.GetRecSound());
        }

        [Fact]
        public void BcdAndModeAngleRules()
        {
            var setting = new SettingInfo();
            setting.SetGGdcLevel(150);
            // Levels are stored as two BCD bytes: 150 becomes 0x01 0x50.
            Assert.Equal(new byte[] { 0x01, 0x50 }, setting.GGdcLevel);
            setting.SetGGdcLevel(12345);
            // 12345 does not fit in four BCD digits, so only the low digits 2345 are kept.
            Assert.Equal(2345, setting.GetGGdcLevel());
            setting.SetModAngle(true, 30);
            setting.GetModAngle(out bool? isAuto, out int? angle);
            Assert.True(isAuto);
            // In auto mode the given angle is dropped and reads back as 0.
            Assert.Equal(0, angle);
            setting.SetModAngle(false, 15);
            Assert.Equal(new byte[] { 0x00, 0x15 }, setting.ModAngle);
            Assert.True(SettingInfo.checkRange(5, 5, 10, true));
            // The last flag decides whether a value equal to the lower bound counts as in range.
            Assert.False(SettingInfo.checkRange(5, 5, 10, false));
        }

        [Fact]
        public void DataUtilityDecodesSignedGAndCheckSumsHex()
        {
            // FF38 is read as a signed 16-bit value: 0xFF38 − 0x10000 = −200.
            Assert.Equal(-200, DataUtility.ConvertToDecimalG("FF38"));
            Assert.Equal(17, DataUtility.toByteBCD1(new byte[] { 0x17 }, 0));
            // The checksum is the XOR of the bytes, the same rule Item uses: 01^08=09, then each
            // FF pair cancels and ^00 leaves 09.
            Assert.Equal("09", DataUtility.calcCheckSum("0108FFFFFFFF00"));
            Assert.Equal(new byte[] { 0x00, 0x00, 0x12, 0x34 }, DataUtility.toHexPadLeft("1234", 4));
        }

        [Fact]
        public void VrecRecordDecodesDatePositionSpeedGStatusAndName()
        {
            var time = new DateTime(2024, 5, 1, 9, 30, 15);
            var rec = CardBuilder.Record(0x17, time, -33.8688, -151.2093, 57.3, -200, 123456, CardBuilder.IndexName("TRIPAAA", 12), status: 0x04, channel: 2);
            rec[30] = 0x10;
            var info = new VrecMoveManagerInfo(rec);

            Assert.True(info.IsInfoEnable);
            Assert.Equal(time, info.DateTime);
            // Negative coordinates come back as magnitudes, with the west and south flags set to
            // 1.
            Assert.Equal(1, info.PosWest);
            Assert.Equal(1, info.PosSouth);
            Assert.Equal(54435350, info.Longitude);
            Assert.Equal(12192770, info.Latitude);
            Assert.Equal(57.3, info.Speed, 3);
            // The −200 passed to the builder reads back as −0.2 G.
            Assert.Equal(-0.2, info.GX, 3);
            Assert.Equal(0, info.GZ, 3);
            Assert.True(info.GPS);
            Assert.True(info.ACC);
            Assert.False(info.PowerDown);
            Assert.Equal(2, info.PictureChannel);
            Assert.Equal(123456u, info.TimeStamp);
            Assert.Equal(12, Util.FileUtil.GetOiban(info.FileName));
        }

        [Fact]
        public void UnknownRecordTypesStayDisabled()
        {
            var rec = CardBuilder.Record(0x30, DateTime.Now, 35, 139, 10, 0, 1, CardBuilder.IndexName("TRIPAAA", 1));
            Assert.False(new VrecMoveManagerInfo(rec).IsInfoEnable);
            // The protect parser is given 16 extra zero bytes. It must still reject record type
            // 0x30.
            Assert.False(new MoveProtectInfo(rec.Concat(new byte[16]).ToArray(), MoveProtectInfo.CameraType.MAIN).IsInfoEnable);
            var stop = new byte[80];
            // A first byte of 0xFF marks the end of the records to read.
            stop[0] = 0xFF;
            Assert.True(new VrecMoveManagerInfo(stop).IsReadStopFlag);
        }

        [Fact]
        public void ProtectRecordDecodesDetectKindAndMaxG()
        {
            var time = new DateTime(2024, 5, 1, 9, 0, 7);
            var info = new MoveProtectInfo(CardBuilder.Event(time, CardBuilder.Lat, 139.5, 107000, CardBuilder.IndexName("TRIPAAA", 3), 0x20, 0x01), MoveProtectInfo.CameraType.SUB);
            Assert.True(info.IsInfoEnable);
            Assert.Equal(12845240, info.Latitude);
            // Detect byte 0x20 decodes as a switch-triggered event.
            Assert.Equal(MoveProtectInfo.DetectStatus.SW, info.Detect);
            Assert.Equal(0.8, info.MaxGX, 3);
            Assert.Equal(3, info.Oiban);
            Assert.Equal(time, info.DateTime);

            var unknown = new MoveProtectInfo(CardBuilder.Event(time, 35.5, 139.5, 107000, CardBuilder.IndexName("TRIPAAA", 3), 0x30, 0x00), MoveProtectInfo.CameraType.MAIN);
            Assert.False(unknown.IsInfoEnable);
            // An unrecognised detect byte gives NON and leaves the record disabled.
            Assert.Equal(MoveProtectInfo.DetectStatus.NON, unknown.Detect);
        }
    }
}
