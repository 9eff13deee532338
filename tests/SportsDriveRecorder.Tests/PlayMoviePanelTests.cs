/*
 * Tests the player panel outside the main window, using trips and events from the standard card.
 * It covers seeking by value, playback crossing a chapter end, clamping to an event window, and a
 * movie deleted after loading. Trip 1 of the card has three chapters of 3000 each, so values
 * 0–2999, 3000–5999 and 6000–8999 fall in the first, second and third chapters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class PlayMoviePanelTests
    {
        [Fact]
        public void SeekingFindsTheChapterFrameAndTime()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var trip = card.TripList[1];
            using (var panel = new PlayMoviePanel())
            {
                panel.SetContents(card, trip.ChapterDataList, 0);
                Assert.Equal(CommonConst.PlayStatus.Opened, panel.PlayStatus);
                Assert.True(panel.IsFilter);

                // 4250 falls in the second chapter, 1250 into it. The frame reported there is
                // 1200, and the time string shows 4 seconds past the trip's start.
                panel.Value = 4250;
                Assert.Same(trip.ChapterDataList[1], panel.CurrentChapterData);
                Assert.Equal(1200, panel.CurrentFrame);
                Assert.Equal("2024.05.01 09:00:04", panel.ToString());
            }
        }

        [Fact]
        public void PlayingPastAChapterEndGoesOnWithTheNextOne()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var trip = card.TripList[1];
            using (var panel = new PlayMoviePanel())
            {
                // Starting at 2900 leaves 100 before the first chapter ends, so playback crosses
                // into the second chapter soon after Play.
                panel.SetContents(card, trip.ChapterDataList, 2900);
                int changes = 0;
                panel.ValueChanged += (s, e) => changes++;
                panel.Play();
                var clock = Stopwatch.StartNew();
                // Runs the message loop for up to 10 seconds, until the current chapter changes.
                while (clock.ElapsedMilliseconds < 10000 && panel.CurrentChapterData == trip.ChapterDataList[0])
                {
                    Application.DoEvents();
                }
                Assert.Equal(CommonConst.PlayStatus.Playing, panel.PlayStatus);
                Assert.Same(trip.ChapterDataList[1], panel.CurrentChapterData);
                Assert.True(changes > 0);
                // The value keeps counting across the chapter boundary at 3000.
                Assert.True(panel.Value >= 3000);

                // ClearContents unloads everything, and the filter flag goes off with it.
                panel.ClearContents(false);
                Assert.Equal(CommonConst.PlayStatus.NoData, panel.PlayStatus);
                Assert.False(panel.IsFilter);
            }
        }

        [Fact]
        public void EventFormCoversTheEventWindow()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var info = card.MoveProtectList[0];
            // The card computes the expected chapters, window start and window end for the event,
            // and the panel must match them.
            card.GetEventChapter(info, out List<ChapterData> chapters, out int eventSum, out int start, out int end);
            using (var panel = new PlayMoviePanel())
            {
                panel.SetContents(card, info);
                Assert.Equal(CommonConst.PlayType.Event, panel.PlayType);
                Assert.Same(info, panel.ProtectInfo);
                Assert.Equal(chapters, panel.ChapterDataList);
                Assert.Equal(start, panel.Value);
                // A value past the end of the window is held at the window's end.
                panel.Value = end + 5000;
                Assert.Equal(end, panel.Value);
            }
        }

        [Fact]
        public void AMissingMovieRaisesPlayMoveNotFound()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var trip = card.TripList[1];
            using (var panel = new PlayMoviePanel())
            {
                int notFound = 0;
                panel.PlayMoveNotFound += (s, e) => notFound++;
                panel.SetContents(card, trip.ChapterDataList, 0);
                // The third chapter's movie is deleted after loading, so the panel only finds out
                // when it seeks there; 7000 lies in 6000–8999.
                File.Delete(trip.ChapterDataList[2].PathMove);
                panel.Value = 7000;
                // The event is raised once for the one seek.
                Assert.Equal(1, notFound);
            }
        }
    }
}
