// Stand-in for the web map renderer (an online map page shown in a browser control), which
// cannot be had here. It keeps only what WebMapControl hands it and paints, on a blank
// background, the route as a line, the markers as labelled dots and the car as a mark, at
// their Web-Mercator positions around the current center at the current zoom.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MapRenderer
{
    /// <summary>A labelled point on the map.</summary>
    public class MapMarker
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>The map view.</summary>
    public class MapView : Control
    {
        private double centerLat, centerLng;
        private int zoom = 15;
        private List<PointF> route = new List<PointF>();
        private List<MapMarker> markers = new List<MapMarker>();
        private PointF? car;
        private string carText;
        private bool carIsGps;

        public bool IsReady { get; private set; }

        /// <summary>Route points as (longitude, latitude).</summary>
        public IList<PointF> Route { get { return route.AsReadOnly(); } }
        public IList<MapMarker> Markers { get { return markers.AsReadOnly(); } }

        /// <summary>Car position as (longitude, latitude), null when not shown.</summary>
        public PointF? Car { get { return car; } }

        public MapView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public void SetView(double lat, double lng, int zoomLevel)
        {
            centerLat = lat;
            centerLng = lng;
            zoom = zoomLevel;
            Invalidate();
        }

        public void SetRoute(IEnumerable<PointF> points)
        {
            route = new List<PointF>(points);
            Invalidate();
        }

        public void SetMarkers(IEnumerable<MapMarker> items)
        {
            markers = new List<MapMarker>(items);
            Invalidate();
        }

        public void SetCar(PointF? position, string text, bool isGps)
        {
            car = position;
            carText = text;
            carIsGps = isGps;
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            IsReady = true;
        }

        /// <summary>Web-Mercator pixel position relative to the control's center.</summary>
        private PointF ToScreen(double lat, double lng)
        {
            double scale = 256 * Math.Pow(2, zoom);
            Func<double, double> y = la => (1 - Math.Log(Math.Tan(Math.PI / 4 + la * Math.PI / 360)) / Math.PI) / 2 * scale;
            return new PointF((float)((lng - centerLng) / 360 * scale + Width / 2.0), (float)(y(lat) - y(centerLat) + Height / 2.0));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (route.Count > 1)
            {
                var points = route.ConvertAll(p => ToScreen(p.Y, p.X)).ToArray();
                using (var pen = new Pen(Color.Blue, 3))
                {
                    e.Graphics.DrawLines(pen, points);
                }
            }
            foreach (MapMarker marker in markers)
            {
                PointF p = ToScreen(marker.Lat, marker.Lng);
                using (var brush = new SolidBrush(marker.Color))
                {
                    e.Graphics.FillEllipse(brush, p.X - 5, p.Y - 5, 10, 10);
                }
                e.Graphics.DrawString(marker.Title, Font, Brushes.Black, p.X + 6, p.Y - 6);
            }
            if (car.HasValue)
            {
                PointF p = ToScreen(car.Value.Y, car.Value.X);
                e.Graphics.FillRectangle(carIsGps ? Brushes.Black : Brushes.Gray, p.X - 6, p.Y - 6, 12, 12);
                e.Graphics.DrawString(carText, Font, Brushes.White, p.X - 5, p.Y - 6);
            }
        }
    }
}
