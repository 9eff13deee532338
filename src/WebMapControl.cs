using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MapRenderer;

namespace SportsDriveRecorder
{
    /// <summary>
    /// 地図を表示するコントロール。マーカー、経路、自車、表示位置を保持して地図の描画部に渡す
    /// （位置はすべて緯度、経度の順の度）
    /// </summary>
    public partial class WebMapControl : UserControl
    {
        /// <summary>
        /// マーカー
        /// </summary>
        private class Marker
        {
            public MapMarker Item;
            public MarkerType Type;
            public int Index1;
            public int Index2;
        }

        /// <summary> 自車アイコンの表示文字 </summary>
        private static readonly string[] ICON_TEXT = { "●", "↑", "↗", "→", "↘", "↓", "↙", "←", "↖" };

        /// <summary> 既定の拡大率 </summary>
        private const int DEFAULT_ZOOM = 15;

        /// <summary> マーカー </summary>
        private readonly List<Marker> markers = new List<Marker>();

        /// <summary> 経路の点（経度、緯度） </summary>
        private readonly List<PointF> polyPoints = new List<PointF>();

        /// <summary> 表示の中心 </summary>
        private decimal? centerLat, centerLng;

        /// <summary> 拡大率 </summary>
        private int? zoom;

        /// <summary>
        /// 地図の状態（表示の準備ができるまで Loading）
        /// </summary>
        public MapState CurrentMapState
        {
            get { return mapView.IsReady ? MapState.Completed : MapState.Loading; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WebMapControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// マーカーを追加する（DrawMarker で表示）
        /// </summary>
        /// <param name="index1">チャプターはトリップの番号、イベントは行の番号</param>
        /// <param name="index2">チャプターの番号</param>
        public void AddMarker(string id, double lat, double lng, string title, MarkerType type, int index1, int index2 = -1)
        {
            var item = new MapMarker { Id = id, Lat = lat, Lng = lng, Title = title, Color = type == MarkerType.EVENT ? Color.Red : Color.Green };
            markers.Add(new Marker { Item = item, Type = type, Index1 = index1, Index2 = index2 });
        }

        /// <summary> マーカーを表示する </summary>
        public void DrawMarker()
        {
            mapView.SetMarkers(markers.Select(m => m.Item));
        }

        /// <summary> 種類を指定してマーカーを消す </summary>
        public void RemoveMarker(MarkerType type)
        {
            markers.RemoveAll(m => m.Type == type);
            DrawMarker();
        }

        /// <summary> すべてのマーカーを消す </summary>
        public void RemoveMarkerAll()
        {
            markers.Clear();
            DrawMarker();
        }

        /// <summary> 経路の点を追加する（DrawPolyline で表示） </summary>
        public void AddPolyPoint(double lat, double lng)
        {
            polyPoints.Add(new PointF((float)lng, (float)lat));
        }

        /// <summary> 経路を表示する </summary>
        public void DrawPolyline()
        {
            mapView.SetRoute(polyPoints);
        }

        /// <summary> 経路を消す </summary>
        public void RemovePolyLine()
        {
            polyPoints.Clear();
            DrawPolyline();
        }

        /// <summary> 自車を表示する </summary>
        public void DrawMyCar(double lat, double lng, IconId icon, bool isGps)
        {
            mapView.SetCar(new PointF((float)lng, (float)lat), ICON_TEXT[(int)icon], isGps);
        }

        /// <summary> 自車を消す </summary>
        public void RemoveMyCar()
        {
            mapView.SetCar(null, null, false);
        }

        /// <summary> 表示の中心を設定する </summary>
        public void SetCenter(decimal lat, decimal lng)
        {
            centerLat = lat;
            centerLng = lng;
            SetView();
        }

        /// <summary> 拡大率を設定する（空、数値でない場合は今の拡大率のまま） </summary>
        public void SetZoom(string zoomText)
        {
            int value;
            if (int.TryParse(zoomText, out value))
            {
                zoom = value;
                SetView();
            }
        }

        /// <summary> 表示の中心の緯度 </summary>
        public decimal? GetCenterLat()
        {
            return centerLat;
        }

        /// <summary> 表示の中心の経度 </summary>
        public decimal? GetCenterLng()
        {
            return centerLng;
        }

        /// <summary> 拡大率 </summary>
        public int? GetZoom()
        {
            return zoom;
        }

        /// <summary> 表示の中心と拡大率を未設定に戻す </summary>
        public void ClearZoomAndCenter()
        {
            centerLat = null;
            centerLng = null;
            zoom = null;
            SetView();
        }

        /// <summary> 地図を読込み直し、保持している内容を渡し直す </summary>
        public void Reload()
        {
            if (!mapView.IsHandleCreated)
            {
                // ハンドルを作ると描画部の準備ができる
                IntPtr handle = mapView.Handle;
            }
            SetView();
            DrawMarker();
            DrawPolyline();
        }

        /// <summary> 表示位置を描画部に渡す </summary>
        private void SetView()
        {
            mapView.SetView((double)(centerLat ?? 0), (double)(centerLng ?? 0), zoom ?? DEFAULT_ZOOM);
        }
        /// <summary>
        /// 自車アイコンの種類
        /// </summary>
        public enum IconId
        {
            /// <summary> 方向なし </summary>
            BLACK,
            /// <summary> 北 </summary>
            N,
            /// <summary> 北東 </summary>
            NE,
            /// <summary> 東 </summary>
            E,
            /// <summary> 南東 </summary>
            SE,
            /// <summary> 南 </summary>
            S,
            /// <summary> 南西 </summary>
            SW,
            /// <summary> 西 </summary>
            W,
            /// <summary> 北西 </summary>
            NW,
        }

        /// <summary>
        /// 地図の状態
        /// </summary>
        public enum MapState
        {
            /// <summary> 読込中 </summary>
            Loading,
            /// <summary> 表示済み </summary>
            Completed,
        }

        /// <summary>
        /// マーカーの種類
        /// </summary>
        public enum MarkerType
        {
            /// <summary> チャプター </summary>
            CHAPTER,
            /// <summary> イベント </summary>
            EVENT,
        }
    }
}
