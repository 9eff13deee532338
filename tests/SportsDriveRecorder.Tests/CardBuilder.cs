/*
 * Builds throwaway memory-card folders for the tests. Each instance owns a fresh temp directory.
 * Movies are copies of one ffmpeg test clip with a record box appended, and MVREC.VREC and
 * MVEVINFO.PRCT are written from byte records made by Record and Event. Record and Event lay out
 * big-endian fields through Put, so the same bytes serve the movie box, the VREC file and the PRCT
 * blocks. Standard combines these into one card whose timestamps, start times and chapter numbers
 * the CardData tests assert against, so changing its numbers changes their expected values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using DataLibrary.Util;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// テスト用のカード（記録データ付きの動画、MVREC.VREC、MVEVINFO.PRCT）を作る
    /// </summary>
    public class CardBuilder
    {
        public static readonly DateTime Start = new DateTime(2024, 5, 1, 9, 0, 0);
        public const double Lat = 35.681236, Lng = 139.767125;
        /// <summary>
        /// Path of the shared clip, set by the first BaseMovie call and reused by every builder in
        /// the process.
        /// </summary>
        private static string baseMovie;

        /// <summary>カードのルート</summary>
        public string Root { get; }

        /// <summary>動画と管理ファイルのフォルダ（ルート/MOVIE）</summary>
        public string Dir { get; }

        public CardBuilder()
        {
            // A new GUID folder per instance keeps tests that run in parallel from clashing over
            // card files.
            Root = Path.Combine(Path.GetTempPath(), "sdr-test-" + Guid.NewGuid().ToString("N"));
            Dir = Path.Combine(Root, Const.CommonConst.DIR_PATH_CARD_SUBDIR);
            Directory.CreateDirectory(Dir);
        }

        /// <summary>3秒、10fps、160x120 の動画（ffmpeg）。一度だけ作る</summary>
        public static string BaseMovie()
        {
            // Locking on the type lets concurrent first callers run ffmpeg only once; an ffmpeg
            // executable must be found by Process.Start without shell execution.
            lock (typeof(CardBuilder))
            {
                if (baseMovie == null)
                {
                    string path = Path.Combine(Path.GetTempPath(), "sdr-test-base-" + Guid.NewGuid().ToString("N") + ".mp4");
                    var p = Process.Start(new ProcessStartInfo("ffmpeg", "-nostdin -loglevel error -y -f lavfi -i testsrc=duration=3:size=160x120:rate=10 -pix_fmt yuv420p \"" + path + "\"") { UseShellExecute = false });
                    p.WaitForExit();
                    baseMovie = path;
                }
                return baseMovie;
            }
        }

        /// <summary>16バイトの管理用ファイル名（トリップ名_追番.MP4）</summary>
        public static string IndexName(string trip, int oiban) => string.Format("{0}_{1:0000}.MP4", trip, oiban);

        /// <summary>1件の記録（80バイト）</summary>
        public static byte[] Record(byte type, DateTime time, double lat, double lng, double speed, int gxMilli, uint timeStamp, string fileName, byte status = 0x04, byte channel = 1, byte direction = 0)
        {
            // Offsets, all big-endian: 2 seconds since DataUtility.BASE_DATETIME, 6 longitude and
            // 9 latitude (3 bytes each), 12 speed in tenths (40 gives 400), 14 direction, 16
            // gxMilli as 16-bit two's complement (-500 gives 0xFE0C), 40 timestamp, 64 file name;
            // the other bytes stay zero.
            var r = new byte[80];
            r[0] = type;
            Put(r, 2, (uint)(time - DataUtility.BASE_DATETIME).TotalSeconds, 4);
            Put(r, 6, Coord(lng), 3);
            Put(r, 9, Coord(lat), 3);
            Put(r, 12, (uint)(speed * 10), 2);
            Put(r, 16, (uint)(ushort)(short)gxMilli, 2);
            Put(r, 20, 1000, 2);
            r[14] = direction;
            r[31] = status;
            r[32] = channel;
            Put(r, 40, timeStamp, 4);
            // PadRight only pads, so a name over 16 characters makes CopyTo run past the 80 bytes
            // and throw; IndexName with a 7-character trip gives exactly 16.
            Encoding.ASCII.GetBytes(fileName.PadRight(16)).CopyTo(r, 64);
            return r;
        }

        /// <summary>イベントの記録（96バイト、G検知）</summary>
        public static byte[] Event(DateTime time, double lat, double lng, uint timeStamp, string fileName, byte recType0 = 0x10, byte recType1 = 0x00)
        {
            // Bytes 82 and 83 take the two type bytes (Standard passes 0x20, 0x01 for its
            // chapter-1 event), and 84 and 88 hold 800 and 1000.
            var r = new byte[96];
            Record(0x10, time, lat, lng, 40, 500, timeStamp, fileName).CopyTo(r, 0);
            r[82] = recType0;
            r[83] = recType1;
            Put(r, 84, 800, 2);
            Put(r, 88, 1000, 2);
            return r;
        }

        /// <summary>
        /// Units of 1/36000 degree in the low 23 bits, with 0x800000 marking south or west:
        /// 35.681236 gives round(1284524.496) = 1284524.
        /// </summary>
        private static uint Coord(double deg) => (uint)Math.Round(Math.Abs(deg) * 36000) | (deg < 0 ? 0x800000u : 0u);

        /// <summary>
        /// Writes the low count bytes of value, most significant first: value 405 with count 2
        /// gives 0x01, 0x95.
        /// </summary>
        private static void Put(byte[] r, int offset, uint value, int count)
        {
            for (int i = 0; i < count; i++)
            {
                r[offset + i] = (byte)(value >> (8 * (count - 1 - i)));
            }
        }

        /// <summary>
        /// 記録データ付きの動画を作る（10件/秒、30件）。trip はカメラ末尾付きのトリップ名
        /// </summary>
        public string Movie(string trip, int oiban, uint startTimeStamp, DateTime start, byte terminal = 0x00, byte major = 1, double speed = 40)
        {
            // Records carry the name without the two-character camera suffix: trip TRIPAAA_M,
            // oiban 1 gives TRIPAAA_0001.MP4 inside the records, while the file on disk is
            // TRIPAAA_M_0001.MP4.
            string indexName = IndexName(trip.Substring(0, trip.Length - 2), oiban);
            string path = Path.Combine(Dir, IndexName(trip, oiban));
            File.Copy(BaseMovie(), path);
            var box = new MemoryStream();
            // Eight-byte item header whose byte 7 becomes the XOR of bytes 0 to 6 in the next
            // line's loop.
            var item = new byte[] { 0x00, 0x01, major, 0x00, terminal, 0xFF, 0xFF, 0 };
            for (int i = 0; i < 7; i++) item[7] ^= item[i];
            box.Write(item, 0, 8);
            // 30 records 100 ms apart span the 3-second clip: record i has time start + i*100 ms,
            // timestamp startTimeStamp + i*100, speed speed + i and direction i mod 8, so i = 5
            // gives speed 45 with the default 40.
            for (int i = 0; i < 30; i++)
            {
                var rec = Record(0x17, start.AddMilliseconds(i * 100), Lat + i * 0.0001, Lng, speed + i, i * 10, startTimeStamp + (uint)(i * 100), indexName, direction: (byte)(i % 8));
                box.Write(rec, 0, rec.Length);
            }
            using (var fs = new FileStream(path, FileMode.Append))
            {
                var size = new byte[4];
                // The size counts the 8-byte size-and-type header itself: 8 + 8 + 30*80 = 2416.
                Put(size, 0, (uint)box.Length + 8, 4);
                fs.Write(size, 0, 4);
                fs.Write(Encoding.ASCII.GetBytes("sdrd"), 0, 4);
                box.WriteTo(fs);
            }
            return path;
        }

        /// <summary>トリップ A のチャプター1（PC の動画として開く）</summary>
        public string TripFile() => Path.Combine(Dir, IndexName("TRIPAAA_M", 1));

        /// <summary>MVREC.VREC（64バイトのヘッダ＋80バイトの記録）</summary>
        public void Vrec(params byte[][] records)
        {
            using (var fs = File.Create(Path.Combine(Dir, "MVREC.VREC")))
            {
                fs.Write(new byte[64], 0, 64);
                foreach (var r in records) fs.Write(r, 0, r.Length);
            }
        }

        /// <summary>MVEVINFO.PRCT（512バイトのヘッダ＋512バイトのブロック：メイン、サブ）</summary>
        public void Prct(params byte[][] mainEntries)
        {
            using (var fs = File.Create(Path.Combine(Dir, "MVEVINFO.PRCT")))
            {
                fs.Write(new byte[512], 0, 512);
                foreach (var e in mainEntries)
                {
                    // Each entry gets its own zero-padded 512-byte block; an entry longer than 512
                    // bytes would make CopyTo throw.
                    var block = new byte[512];
                    e.CopyTo(block, 0);
                    fs.Write(block, 0, 512);
                }
            }
        }

        /// <summary>
        /// 標準のカード：トリップ A（3チャプター 1..3）、トリップ A の番号飛び（5）、トリップ B（1チャプター）、
        /// VREC はトリップ A の記録、イベントはトリップ A のチャプター1の2.9秒目（SW）とチャプター3の1秒目（G）
        /// </summary>
        public static CardBuilder Standard(byte terminal = 0x00)
        {
            var c = new CardBuilder();
            for (int i = 0; i < 3; i++)
            {
                // Chapters 1 to 3 are contiguous: timestamps 100000, 103000 and 106000 and starts
                // 0, 3 and 6 s after Start, matching the 3000 ms each chapter spans.
                c.Movie("TRIPAAA_M", i + 1, 100000u + (uint)(i * 3000), Start.AddSeconds(i * 3), terminal);
            }
            c.Movie("TRIPAAA_M", 5, 200000u, Start.AddMinutes(10));
            // Trip B starts 30 minutes before trip A, and oiban 5 on the line above starts 10
            // minutes after it.
            c.Movie("TRIPBBB_M", 1, 300000u, Start.AddMinutes(-30), terminal);
            // Only chapters 1 and 2 of trip A get a VREC record.
            c.Vrec(Record(0x17, Start, Lat, Lng, 40, 0, 100000, IndexName("TRIPAAA", 1)),
                   Record(0x17, Start.AddSeconds(3), Lat, Lng, 40, 0, 103000, IndexName("TRIPAAA", 2)));
            // The file stores the chapter-3 event (timestamp 107000, 1000 ms into chapter 3) first
            // and the chapter-1 event at 102900 second.
            c.Prct(Event(Start.AddSeconds(7), Lat, Lng, 107000, IndexName("TRIPAAA", 3)),
                   Event(Start.AddSeconds(2.9), Lat, Lng, 102900, IndexName("TRIPAAA", 1), 0x20, 0x01));
            return c;
        }
    }
}
