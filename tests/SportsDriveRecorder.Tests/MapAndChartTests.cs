/*
 * Tests the map control and the two charts on their own, outside the main window. The map test
 * reads the renderer's view through Ui.Get after each call, showing that markers wait until
 * DrawMarker and that removal works by marker type. The chart test loads the three-chapter trip of
 * the standard card, then an event window, then nothing.
 */
using System.Collections.Generic;
using System.Linq;
using DataLibrary.Pictures.Types;
using MapRenderer;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class MapAndChartTests
    {
        [Fact]
        public void MapHandsMarkersRouteAndCarToTheRendererAndRemovesByType()
        {
            using (var map = new WebMapControl())
            {
                var view = Ui.Get<MapView>(map, "mapView");
                map.AddMarker("C0", 35.5, 139.5, "c", WebMapControl.MarkerType.CHAPTER, 0, 0);
                map.AddMarker("E0", 35.6, 139.6, "e", WebMapControl.MarkerType.EVENT, 0);
                // Added markers are held back; the view stays empty until DrawMarker hands them
                // over.
                Assert.Empty(view.Markers);
                map.DrawMarker();
                Assert.Equal(new[] { "C0", "E0" }, view.Markers.Select(m => m.Id));
                Assert.Equal(35.6, view.Markers[1].Lat);

                map.RemoveMarker(WebMapControl.MarkerType.EVENT);
                Assert.Equal(new[] { "C0" }, view.Markers.Select(m => m.Id));
                map.RemoveMarkerAll();
                Assert.Empty(view.Markers);

                map.AddPolyPoint(35.1, 139.1);
                map.AddPolyPoint(35.2, 139.2);
                map.DrawPolyline();
                Assert.Equal(2, view.Route.Count);
                // Route points hold longitude as X, stored and compared as float.
                Assert.Equal(139.2f, view.Route[1].X);
                map.RemovePolyLine();
                Assert.Empty(view.Route);

                map.DrawMyCar(35.3, 139.3, WebMapControl.IconId.E, true);
                // The car's Y is its latitude.
                Assert.Equal(35.3f, view.Car.Value.Y);
                map.RemoveMyCar();
                Assert.Null(view.Car);
            }
        }

        [Fact]
        public void ChartsFollowTheTripTheEventWindowAndTheCursor()
        {
            var card = new CardData(CardBuilder.Standard().Dir, false);
            var chapters = card.TripList[1].ChapterDataList;
            using (var line = new LineChart())
            using (var circle = new CircleChart())
            {
                line.SetContents(chapters);
                var points = Ui.Get<List<KeyValuePair<int, VideoFrame>>>(line, "points");
                Assert.Equal(90, points.Count);
                // There is one point per 100 of frame time: point 31 is at 3100, and three
                // chapters of 3000 each give 90 points.
                Assert.Equal(3100, points[31].Key);

                line.SetContents(card, card.MoveProtectList[1]);
                Assert.Equal(0, points.First().Key);
                // For an event, the keys start at 0 and run to 8900, again 90 points.
                Assert.Equal(8900, points.Last().Key);

                line.SetContents(null);
                Assert.Empty(points);

                circle.SetContents(chapters);
                circle.SetMarkerValue(3150, CommonConst.PlayStatus.Playing);
                // While playing, 3150 maps to point 31, the point at 3100; with NoData there is no
                // marker, shown as −1.
                Assert.Equal(31, Ui.Get<int>(circle, "markerIndex"));
                circle.SetMarkerValue(3150, CommonConst.PlayStatus.NoData);
                Assert.Equal(-1, Ui.Get<int>(circle, "markerIndex"));
            }
        }
    }
}
