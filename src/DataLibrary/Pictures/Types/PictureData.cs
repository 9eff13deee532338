/*
 * Reads the recorded data box from an MP4 file. ReadBox scans top-level boxes for the "sdrd" type.
 * The constructor checks the box's 8-byte file-info header, splits the rest into 80-byte frame
 * records and hands them to VideoData. VideoData groups the frames by camera channel, keyed by
 * milliseconds from the first frame, and looks frames up by time before or after a given point.
 * Missing data, a bad header or no usable records raise InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DataLibrary.Db.Types;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 動画ファイルに含まれる記録データ（README「動画の記録データ」参照）
    /// </summary>
    public class PictureData
    {
        /// <summary>
        /// 記録データのボックスの種類
        /// </summary>
        public const string BOX_TYPE = "sdrd";

        /// <summary>
        /// ファイル情報項目のバイト数
        /// </summary>
        public const int FILE_INFO_SIZE = 8;

        /// <summary>
        /// 1フレームの記録のバイト数
        /// </summary>
        public const int RECORD_SIZE = 80;

        /// <summary>
        /// 記録の間隔（ミリ秒）
        /// </summary>
        public const int FRAME_INTERVAL = 100;

        /// <summary> 動画ファイルのパス </summary>
        public string Path { get; }

        /// <summary> 記録の種類 </summary>
        public RecType RecType { get; }

        /// <summary> 記録データのバージョン（メジャー） </summary>
        public int FileVersionMajor { get; }

        /// <summary> 記録データのバージョン（マイナー） </summary>
        public int FileVersionMinor { get; }

        /// <summary> 記録した端末の種類 </summary>
        public TerminalType TerminalType { get; }

        /// <summary> 映像の記録データ </summary>
        public VideoData Video { get; }

        /// <summary> 記録開始日時 </summary>
        public DateTime StartTime { get; }

        /// <summary> 動画の長さ（タイムスタンプの単位：ミリ秒） </summary>
        public int GetFrameTimeSpan { get; }

        /// <summary>
        /// 動画ファイルから記録データを読込む。読込めない場合は例外
        /// </summary>
        /// <param name="path">動画ファイルのパス</param>
        /// <param name="type">記録の種類</param>
        /// <param name="fileInfo">読込む側のファイル情報項目（グループコードを照合する）</param>
        public PictureData(string path, RecType type, byte[] fileInfo)
        {
            Path = path;
            RecType = type;

            byte[] box = ReadBox(path);
            // The box must hold the header plus at least one record, 8 + 80 = 88 bytes.
            if (box == null || box.Length < FILE_INFO_SIZE + RECORD_SIZE)
            {
                throw new InvalidDataException("記録データがありません。path=" + path);
            }

            // The XOR of header bytes 0 to 6 must equal byte 7; for example 0x12 and 0x34 with
            // zeros elsewhere need byte 7 to be 0x26.
            byte check = 0;
            for (int i = 0; i < FILE_INFO_SIZE - 1; i++)
            {
                check ^= box[i];
            }
            // A null fileInfo skips the check of bytes 0 and 1.
            if (check != box[FILE_INFO_SIZE - 1] || (fileInfo != null && (box[0] != fileInfo[0] || box[1] != fileInfo[1])))
            {
                throw new InvalidDataException("ファイル情報が不正です。path=" + path);
            }
            FileVersionMajor = box[2];
            FileVersionMinor = box[3];
            // Every value other than 0x10 is read as A00.
            TerminalType = box[4] == (byte)TerminalType.A10 ? TerminalType.A10 : TerminalType.A00;

            var frames = new List<VideoFrame>();
            // A trailing piece shorter than 80 bytes is ignored: a 268-byte box yields records at
            // offsets 8, 88 and 168.
            for (int offset = FILE_INFO_SIZE; offset + RECORD_SIZE <= box.Length; offset += RECORD_SIZE)
            {
                var record = new byte[RECORD_SIZE];
                Array.Copy(box, offset, record, 0, RECORD_SIZE);
                // Records whose first byte is not 0x17 are skipped.
                if (record[0] == 0x17)
                {
                    frames.Add(new VideoFrame(record));
                }
            }
            if (frames.Count == 0)
            {
                throw new InvalidDataException("フレームの記録がありません。path=" + path);
            }

            // Byte 5 equal to 0x01 sets IsCutVideo.
            Video = new VideoData(frames, box[5] == 0x01);
            StartTime = frames[0].Time;
            // The length is the last key of the lowest channel plus one interval; keys ending at
            // 4900 give 5000.
            GetFrameTimeSpan = Video.GetCameraFrames(0).Keys.Last() + FRAME_INTERVAL;
        }

        /// <summary>
        /// MP4 の最上位にある記録データのボックスの中身を取得する
        /// </summary>
        private static byte[] ReadBox(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                Stream stream = reader.BaseStream;
                // Each box starts with a 4-byte big-endian size and a 4-byte type.
                while (stream.Length - stream.Position >= 8)
                {
                    long start = stream.Position;
                    byte[] head = reader.ReadBytes(8);
                    long size = DataLibrary.Util.DataUtility.toUInt32(head, 0);
                    int headSize = 8;
                    // A size of 1 means a 64-bit size follows the type, and 0 means the box runs
                    // to the end of the file.
                    if (size == 1)
                    {
                        byte[] large = reader.ReadBytes(8);
                        size = ((long)DataLibrary.Util.DataUtility.toUInt32(large, 0) << 32) | DataLibrary.Util.DataUtility.toUInt32(large, 4);
                        headSize = 16;
                    }
                    else if (size == 0)
                    {
                        size = stream.Length - start;
                    }
                    // A size smaller than its header would not move the position forward, so the
                    // scan ends here.
                    if (size < headSize)
                    {
                        return null;
                    }
                    if (Encoding.ASCII.GetString(head, 4, 4) == BOX_TYPE)
                    {
                        return reader.ReadBytes((int)(size - headSize));
                    }
                    // Jumps past the whole box to the next top-level one.
                    stream.Seek(start + size, SeekOrigin.Begin);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 映像のフレームごとの記録データ
    /// </summary>
    public class VideoData
    {
        /// <summary>
        /// カメラ（チャンネル順）ごとの、動画先頭からの時間（ミリ秒）とフレーム
        /// </summary>
        private readonly List<SortedDictionary<int, VideoFrame>> cameras = new List<SortedDictionary<int, VideoFrame>>();

        /// <summary> 切り出した動画か </summary>
        public bool IsCutVideo { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VideoData(List<VideoFrame> frames, bool isCutVideo)
        {
            IsCutVideo = isCutVideo;
            // Keys are measured from the first frame in the list, whatever its channel.
            uint firstTimeStamp = frames[0].TimeStamp;
            // Ordering by channel makes list index 0 the lowest channel present, not necessarily
            // channel 0.
            foreach (var group in frames.GroupBy(f => f.PictureChannel).OrderBy(g => g.Key))
            {
                var camera = new SortedDictionary<int, VideoFrame>();
                foreach (VideoFrame frame in group)
                {
                    // A repeated time in one channel keeps the later frame.
                    camera[(int)(frame.TimeStamp - firstTimeStamp)] = frame;
                }
                cameras.Add(camera);
            }
        }

        /// <summary>
        /// カメラのフレームを時間順で取得する
        /// </summary>
        /// <param name="channel">カメラの番号（0から）</param>
        public SortedDictionary<int, VideoFrame> GetCameraFrames(int channel)
        {
            return cameras[channel];
        }

        /// <summary>
        /// 指定した時間のフレームを取得する
        /// </summary>
        /// <param name="channel">カメラの番号（0から）</param>
        /// <param name="frameTimeSpan">動画先頭からの時間（ミリ秒）</param>
        /// <param name="isBefore">true:その時間以前で最後のフレーム、false:その時間以後で最初のフレーム</param>
        public VideoFrame GetCameraFrames(int channel, int frameTimeSpan, bool isBefore)
        {
            SortedDictionary<int, VideoFrame> camera = cameras[channel];
            if (isBefore)
            {
                // Starting from the first entry means a time before every key returns the first
                // frame; keys 0, 100, 200 with 150 return the frame at 100.
                KeyValuePair<int, VideoFrame> found = camera.First();
                foreach (var pair in camera)
                {
                    if (pair.Key > frameTimeSpan)
                    {
                        break;
                    }
                    found = pair;
                }
                return found.Value;
            }
            // With the same keys, 150 returns the frame at 200, and 250 falls through to the last
            // frame.
            foreach (var pair in camera)
            {
                if (pair.Key >= frameTimeSpan)
                {
                    return pair.Value;
                }
            }
            return camera.Last().Value;
        }
    }
}
