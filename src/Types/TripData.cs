/*
 * Groups a set of chapter files into one trip belonging to an opened card, each chapter created
 * with the trip as its parent, in the order the files are given. Events are matched to the trip by
 * trip name plus a camera suffix, and to a chapter by file name. Dispose disposes every chapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 番号の連続した動画（チャプター）をまとめた1トリップ
    /// </summary>
    public class TripData : IDisposable
    {
        /// <summary> 開いたカード </summary>
        public CardData Parent { get; }

        /// <summary> チャプター（番号順） </summary>
        public List<ChapterData> ChapterDataList { get; } = new List<ChapterData>();

        /// <summary> トリップ名（カメラの末尾付き） </summary>
        public string TripName { get; }

        /// <summary> 選択中のトリップか </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// 記録した端末の種類（先頭チャプターの記録データから）
        /// </summary>
        public TerminalType TerminalType
        {
            get
            {
                // First throws on a trip with no chapters; missing picture data falls back to A00.
                PictureData pictureData = ChapterDataList.First().GetPictureData(true);
                return pictureData == null ? TerminalType.A00 : pictureData.TerminalType;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TripData(CardData parent, string[] files, string tripName)
        {
            Parent = parent;
            TripName = tripName;
            foreach (string file in files)
            {
                ChapterDataList.Add(new ChapterData(this, file));
            }
        }

        /// <summary>
        /// イベントがこのトリップ名（カメラを含む）のものか
        /// </summary>
        public bool EqualsTripName(MoveProtectInfo info)
        {
            // The sub camera gets the sub suffix, and every other camera type gets the main
            // suffix.
            string suffix = info.CamType == MoveProtectInfo.CameraType.SUB ? CommonConst.TRIP_NAME_END_WITH_SUB : CommonConst.TRIP_NAME_END_WITH_MAIN;
            // The trip name taken from the event's file name plus the suffix must equal TripName
            // exactly, with an ordinal comparison.
            return FileUtil.GetTripName(info.FileName) + suffix == TripName;
        }

        /// <summary>
        /// イベントを記録したチャプターを取得する。無ければnull
        /// </summary>
        public ChapterData GetChapterData(MoveProtectInfo info)
        {
            // Returns the first chapter whose file name matches the event, or null when none does.
            return ChapterDataList.FirstOrDefault(chapter => chapter.EqualsFileName(info));
        }

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            foreach (ChapterData chapter in ChapterDataList)
            {
                chapter.Dispose();
            }
        }
    }
}
