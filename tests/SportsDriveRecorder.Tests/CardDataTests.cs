/*
 * Checks that CardData reads a card from CardBuilder.Standard correctly: how movies group into
 * trips, how VREC records and PRCT events attach to chapters, how an event's window spans
 * chapters, and how a chapter's embedded records become frames and coordinates. Each expected
 * number follows from the fixed timestamps, the 100 ms record spacing and the speeds that
 * CardBuilder writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataLibrary.MemoryCard;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class CardDataTests
    {
        [Fact]
        public void TripsAreGroupedByNameSplitAtGapsAndSortedByStart()
        {
            // 記録データのない動画（MVREC.VREC にもない）のトリップは最後に並ぶ
            var builder = CardBuilder.Standard();
            // A copy of the bare clip has neither a record box nor a VREC entry, yet it must still
            // become a trip with a thumbnail, sorted last.
            File.Copy(CardBuilder.BaseMovie(), Path.Combine(builder.Dir, CardBuilder.IndexName("TRIPCCC_M", 1)));
            var card = new CardData(builder.Dir, false);

            // Trip B starts 30 minutes before trip A, so it comes first; trip A's oiban 5, after
            // the jump from 3 and a ten-minute gap, is a separate trip.
            Assert.Equal(new[] { "TRIPBBB_M", "TRIPAAA_M", "TRIPAAA_M", "TRIPCCC_M" }, card.TripList.Select(t => t.TripName));
            Assert.Equal(new[] { 1, 3, 1, 1 }, card.TripList.Select(t => t.ChapterDataList.Count));
            Assert.True(File.Exists(card.TripList[3].ChapterDataList[0].GetPathThumbnail(true)));
            Assert.Equal(new[] { 1, 2, 3 }, card.TripList[1].ChapterDataList.Select(c => c.Oiban));
            Assert.Equal(5, card.TripList[2].ChapterDataList[0].Oiban);
            Assert.Equal(DataLibrary.Db.Types.TerminalType.A00, card.TripList[0].TerminalType);
        }

        [Fact]
        public void VrecRecordsAndEventsAreJoinedToTheirChapters()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var trip = card.TripList[1];

            Assert.NotNull(trip.ChapterDataList[0].VrecMoveManagerInfo);
            Assert.NotNull(trip.ChapterDataList[1].VrecMoveManagerInfo);
            // Chapter 3 has no VREC record but still spans 3000 ms, the length of its 30 records
            // at 100 ms.
            Assert.Null(trip.ChapterDataList[2].VrecMoveManagerInfo);
            Assert.Equal(3000, trip.ChapterDataList[0].FrameTimeSpan);
            Assert.Equal(3000, trip.ChapterDataList[2].FrameTimeSpan);

            // Index 1 is the chapter-3 event although the PRCT file stores it first; its timestamp
            // 107000 is 1000 ms past chapter 3's start at 106000.
            var info = card.MoveProtectList[1];
            Assert.Same(trip.ChapterDataList[2], card.GetEventChapterData(info));
            Assert.Equal(1000, card.GetEventFrame(info, trip.ChapterDataList[2]));
        }

        [Fact]
        public void EventWindowReachesOverEveryNeighbouringChapter()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            // eventSum 7000 is 6000 ms for chapters 1 and 2 plus 1000 into chapter 3; the end is
            // held at the trip total of 9000.
            card.GetEventChapter(card.MoveProtectList[1], out List<ChapterData> chapters, out int eventSum, out int start, out int end);
            Assert.Equal(card.TripList[1].ChapterDataList, chapters);
            Assert.Equal(new[] { 7000, 0, 9000 }, new[] { eventSum, start, end });

            card.GetEventChapter(card.MoveProtectList[0], out chapters, out eventSum, out start, out end);
            Assert.Equal(card.TripList[1].ChapterDataList, chapters);
            // For the chapter-1 event at 2900 ms, the end 7900 lies 5000 ms later inside the trip;
            // both windows start at the trip start.
            Assert.Equal(new[] { 2900, 0, 7900 }, new[] { eventSum, start, end });
        }

        [Fact]
        public void MovieDataGivesFramesInOrderAndTheFrameBeforeATime()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var chapters = card.TripList[1].ChapterDataList;
            PictureData data = chapters[0].GetPictureData(true);

            Assert.Equal(CardBuilder.Start, data.StartTime);
            Assert.Equal(3000, data.GetFrameTimeSpan);
            Assert.Equal(Enumerable.Range(0, 30).Select(i => i * 100), data.Video.GetCameraFrames(0).Keys);
            // 150 ms lies between record 1 (speed 41) and record 2 (speed 42): true must give the
            // earlier one and false the later one.
            Assert.Equal(41, data.Video.GetCameraFrames(0, 150, true).Speed);
            Assert.Equal(42, data.Video.GetCameraFrames(0, 150, false).Speed);
            // Record 1 carries direction byte 1, which must map to NE.
            Assert.Equal(WebMapControl.IconId.NE, data.Video.GetCameraFrames(0, 100, true).Ex.Direction);
            // 3500 ms into the trip is 500 ms into chapter 2, i.e. record 5 with speed 40 + 5.
            Assert.Equal(45, PictureDataUtil.GetCameraFrame(chapters, 3500).Speed);
            Assert.Equal(6000, PictureDataUtil.GetSumFrameTimeSpan(chapters, 2, 0));
            Assert.Equal(9000, PictureDataUtil.GetTotalFrameTimeSpan(chapters));
            // 2000 to 4900 ms inclusive gives 30 frames: 10 from chapter 1 and 20 from chapter 2.
            Assert.Equal(30, KmlUtil.getVideoFrames(chapters, 2000, 4900).Length);

            string plain = System.IO.Path.Combine(card.OpenSourcePath, "PLAIN_0001.MP4");
            System.IO.File.Copy(CardBuilder.BaseMovie(), plain);
            // A movie without the appended record box must be rejected with InvalidDataException.
            Assert.Throws<System.IO.InvalidDataException>(() => new PictureData(plain, RecType.SPI_MOVIE, new SettingInfo().FileInfoData));
        }

        [Theory]
        [InlineData(35.681236, 139.767125)]
        [InlineData(-33.868820, -151.209296)]
        public void CoordinateChainKeepsThePosition(double lat, double lng)
        {
            // The second case uses southern and western values to test the 0x800000 sign bit that
            // CardBuilder's Coord sets.
            var rec = CardBuilder.Record(0x17, CardBuilder.Start, lat, lng, 0, 0, 1, CardBuilder.IndexName("TRIPAAA", 1));
            var info = new VrecMoveManagerInfo(rec);
            Location location = MemoryCardUtil.ConvStringCoordJ2W(info.PosWest, info.Longitude / 100, info.PosSouth, info.Latitude / 100);

            // The 0.0005-degree tolerance is wider than the 1/36000-degree step the coordinate was
            // rounded to.
            Assert.InRange(KmlUtil.ConvS2D(location.Latitude, 6), lat - 0.0005, lat + 0.0005);
            Assert.InRange(KmlUtil.ConvS2D(location.Longitude, 6), lng - 0.0005, lng + 0.0005);
        }
    }
}
