/*
 * Refreshes the main form's display from the state of playMoviePanel and cardData: speed meters,
 * charts, the GPS icon, the car on the map, top buttons, the date label, the title, the trip,
 * chapter and event lists, map markers and route lines. Switching rows (ChangeRecSelectRow,
 * ChangeEventSelectRow) pauses and clears the panel, detaches CreatedPictureData handlers, loads
 * the new trip or event, rebuilds route, charts and labels, then reattaches handlers for the new
 * chapters only. isSelectRowChanging guards against re-entry during a switch, and
 * isMapZoomAndCenter, shared by UpdateGraphs and CreateMapChapterPoint, lets the map zoom be set
 * only once. Raw coordinates always go through ConvStringCoordJ2W with values divided by 100 and
 * then KmlUtil.ConvS2D before reaching webMapControl. SavePictureCapture burns outlined subtitle
 * text into the current frame and saves it as JPEG.
 */
using DirectShowLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DataLibrary.MemoryCard;
using DataLibrary.Pictures;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using System.Data;
using System.Drawing.Drawing2D;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Brings meters, charts, the GPS icon and the map car in line with the playback position.
        /// The car position comes from the nearest enabled camera frame at or before CurrentFrame;
        /// if that has no position, it falls back to the first positioned chapter found walking
        /// back from the current one, then to the first positioned chapter of the whole list.
        /// isSpeedMeterAnimation only matters when IsSettingRatePlay is set.
        /// </summary>
        private void UpdateGraphs(bool isSpeedMeterAnimation)
        {
            // With no picture data loaded, charts and meters are emptied and the GPS icon turned
            // off; the map is not touched.
            if (playMoviePanel.CurrentPictureData == null)
            {
                lineChart.SetContents(null);
                circleChart.SetContents(null);
                sMeterAnalog.ClearContents();
                sMeterDigital.ClearContents();
                pctGps.Image = Properties.Resources.parts_gps_off;
                return;
            }
            // cameraFrame is looked up by the panel's summed time value and drives the meters and
            // GPS icon; vf below is looked up by frame index and drives only the map.
            VideoFrame cameraFrame = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.Value);

            VideoFrame vf = null;
            try
            {
                // Keeps keys of camera frames at or before the current frame whose
                // Ex.IsFrameEnable is set, and the largest key is the nearest usable frame.
                // Example: keys 0, 10, 20, 30, current frame 25, frame 20 disabled gives [0, 10],
                // so vf is frame 10. An exception here is swallowed and leaves vf null, which
                // sends control to the fallbacks.
                List<int> list = playMoviePanel.CurrentPictureData.Video.GetCameraFrames(0).Where((info => (info.Key <= playMoviePanel.CurrentFrame && info.Value.Ex.IsFrameEnable))).Select(info => info.Key).ToList();
                if (list.Count > 0)
                {
                    vf = playMoviePanel.CurrentPictureData.Video.GetCameraFrames(0)[list.Max()];
                }
            }
            catch (Exception)
            {
            }
            // A location of 0,0 means no position throughout this method; direction and GPS flag
            // are only taken from vf, so the fallbacks draw the car with the black icon and GPS
            // off.
            Location location = new Location(0, 0);
            WebMapControl.IconId iconId = WebMapControl.IconId.BLACK;
            bool isGps = false;
            bool isFound = false;

            if (vf != null)
            {
                // Both raw coordinates zero counts as no fix, so a frame without one falls through
                // to the earlier chapters.
                if (vf.Longitude != 0 || vf.Latitude != 0)
                {
                    location = MemoryCardUtil.ConvStringCoordJ2W(vf.PosWest, vf.Longitude / 100, vf.PosSouth, vf.Latitude / 100);
                    iconId = vf.Ex.Direction;
                    isGps = vf.GPS;
                    isFound = true;
                }
            }

            if (!isFound)
            {
                // Walks backward through earlier chapters, asking each chapter's picture data for
                // a camera frame at its GetFrameTimeSpan value; chapters without picture data are
                // skipped and the first nonzero position found ends the walk. CurrentChapterData
                // is read without a null check.
                for (ChapterData prevChapterData = playMoviePanel.CurrentChapterData.PrevChapterData; prevChapterData != null; prevChapterData = prevChapterData.PrevChapterData)
                {
                    PictureData pictureData = prevChapterData.GetPictureData(false);
                    if (pictureData != null)
                    {
                        VideoFrame prevCameraFrame = pictureData.Video.GetCameraFrames(0, pictureData.GetFrameTimeSpan, true);
                        if (prevCameraFrame.Longitude != 0 || prevCameraFrame.Latitude != 0)
                        {
                            location = MemoryCardUtil.ConvStringCoordJ2W(prevCameraFrame.PosWest, prevCameraFrame.Longitude / 100, prevCameraFrame.PosSouth, prevCameraFrame.Latitude / 100);
                            break;
                        }
                    }
                }
                // When no earlier chapter gave a position, every chapter of the list is scanned
                // from the start and the first with a nonzero position wins.
                if (location.Longitude == 0 && location.Latitude == 0)
                {
                    foreach (ChapterData chapterData in playMoviePanel.ChapterDataList)
                    {
                        int longitude = 0;
                        int latitude = 0;
                        ushort posWest = 0;
                        ushort posSouth = 0;
                        VrecMoveManagerInfo vrecMoveManagerInfo = chapterData.VrecMoveManagerInfo;
                        // Without VrecMoveManagerInfo the position is read from the first camera
                        // frame of GetPictureData(true); otherwise the info's own fields are used.
                        if (vrecMoveManagerInfo == null)
                        {
                            VideoFrame firstCameraFrame = chapterData.GetPictureData(true).Video.GetCameraFrames(0, 0, false);
                            posWest = firstCameraFrame.PosWest;
                            longitude = firstCameraFrame.Longitude;
                            posSouth = firstCameraFrame.PosSouth;
                            latitude = firstCameraFrame.Latitude;
                        }
                        else
                        {
                            posWest = vrecMoveManagerInfo.PosWest;
                            longitude = vrecMoveManagerInfo.Longitude;
                            posSouth = vrecMoveManagerInfo.PosSouth;
                            latitude = vrecMoveManagerInfo.Latitude;
                        }
                        if (longitude != 0 || latitude != 0)
                        {
                            // longitude and latitude are ints here, so dividing by 100 truncates:
                            // 13512345 becomes 135123 before conversion.
                            location = MemoryCardUtil.ConvStringCoordJ2W(posWest, longitude / 100, posSouth, latitude / 100);
                            break;
                        }
                    }
                }
            }
            // The car is drawn only when some position was found. Zoom is applied once, guarded by
            // isMapZoomAndCenter, which CreateMapChapterPoint also sets; later calls only move the
            // car.
            if (location.Longitude != 0 || location.Latitude != 0)
            {
                double lat = KmlUtil.ConvS2D(location.Latitude, 6);
                double lng = KmlUtil.ConvS2D(location.Longitude, 6);
                webMapControl.DrawMyCar(lat, lng, iconId, isGps);
                if (!isMapZoomAndCenter)
                {
                    webMapControl.SetZoom(Properties.Settings.Default.iniMapZoom);
                    isMapZoomAndCenter = true;
                }
            }
            // Animation flag is passed through only during rate-setting play; otherwise the meters
            // are set without animation.
            if (playMoviePanel.IsSettingRatePlay)
            {
                sMeterAnalog.SetContents(cameraFrame, isSpeedMeterAnimation);
                sMeterDigital.SetContents(cameraFrame, isSpeedMeterAnimation);
            }
            else
            {
                sMeterAnalog.SetContents(cameraFrame, false);
                sMeterDigital.SetContents(cameraFrame, false);
            }
            lineChart.Value = playMoviePanel.Value;
            circleChart.SetMarkerValue(playMoviePanel.Value, playMoviePanel.PlayStatus);
            // The GPS icon follows cameraFrame.GPS, the frame found by time value, not isGps,
            // which only affects the map icon.
            if (cameraFrame.GPS)
            {
                pctGps.Image = Properties.Resources.parts_gps_on;
                return;
            }
            pctGps.Image = Properties.Resources.parts_gps_off;
        }

        /// <summary>
        /// With IsFilter false, only Setting and OpenFile are enabled. With a filter, Opened,
        /// Playing and Paused enable everything except that Cut and SnapShot are off while Zoom is
        /// checked and Zoom is off while Cut is checked; NoData matches the unfiltered case. Any
        /// other status leaves Enabled states as they were.
        /// </summary>
        private void UpdateTopButtons()
        {
            if (playMoviePanel.IsFilter)
            {
                switch (playMoviePanel.PlayStatus)
                {
                    case CommonConst.PlayStatus.Opened:
                    case CommonConst.PlayStatus.Playing:
                    case CommonConst.PlayStatus.Paused:
                        btnSetting.Enabled = true;
                        btnOpenFile.Enabled = true;
                        if (btnZoom.Checked)
                        {
                            btnCut.Enabled = false;
                            btnSnapShot.Enabled = false;
                        }
                        else
                        {
                            btnCut.Enabled = true;
                            btnSnapShot.Enabled = true;
                        }
                        // Reads btnCut.Checked before the sync at the end of this method, so it
                        // sees the check state from before this call.
                        btnZoom.Enabled = !btnCut.Checked;
                        btnStopWatch.Enabled = true;
                        btnGoogleEarth.Enabled = true;
                        btnFullScreen.Enabled = true;
                        break;
                    case CommonConst.PlayStatus.NoData:
                        btnSetting.Enabled = true;
                        btnCut.Enabled = false;
                        btnSnapShot.Enabled = false;
                        btnOpenFile.Enabled = true;
                        btnZoom.Enabled = false;
                        btnStopWatch.Enabled = false;
                        btnGoogleEarth.Enabled = false;
                        btnFullScreen.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                btnSetting.Enabled = true;
                btnCut.Enabled = false;
                btnSnapShot.Enabled = false;
                btnOpenFile.Enabled = true;
                btnZoom.Enabled = false;
                btnStopWatch.Enabled = false;
                btnGoogleEarth.Enabled = false;
                btnFullScreen.Enabled = false;
            }
            // Cut's check mark always mirrors the panel's frame selection, whatever the branch
            // above.
            btnCut.Checked = playMoviePanel.SelectFrame;
        }

        /// <summary>
        /// Shows a placeholder with no data; with a frame selection, the selection start time as
        /// yyyy.MM.dd HH:mm:ss, a wave dash separator, then the panel's own text; otherwise only
        /// the panel's text.
        /// </summary>
        private void UpdateDateTimeLabel()
        {
            if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.NoData)
            {
                lblDateTime.Text = CommonConst.DATETIME_LABEL_NODATA;
                return;
            }
            if (playMoviePanel.SelectFrame)
            {
                // The selection start is resolved to a camera frame through the summed time value
                // SelectStartSumFrameTS across the chapter list.
                string text = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.SelectStartSumFrameTS).Time.ToString("yyyy.MM.dd HH:mm:ss");
                text += " ～ ";
                text += playMoviePanel.ToString();
                lblDateTime.Text = text;
                return;
            }
            lblDateTime.Text = playMoviePanel.ToString();
        }

        /// <summary>
        /// Movie play type uses the movie title format, every other play type the event format;
        /// both are filled with the current chapter's PathMp4.
        /// </summary>
        private void UpdateFormTitle()
        {
            if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.NoData)
            {
                Text = CommonConst.FMT_FORM_TITLE_DEFAULT;
                return;
            }
            string format;
            if (playMoviePanel.PlayType == CommonConst.PlayType.Movie)
            {
                format = CommonConst.FMT_FORM_TITLE_MOVIE;
            }
            else
            {
                format = CommonConst.FMT_FORM_TITLE_EVENT;
            }
            Text = string.Format(format, playMoviePanel.CurrentChapterData.PathMp4);
        }

        /// <summary>
        /// Adds a map point for every enabled frame with a nonzero position, chapter by chapter in
        /// trip order, then draws the line once. The first chapter without picture data ends the
        /// loop, so no later chapter contributes points; chapters whose frame array is null are
        /// skipped.
        /// </summary>
        private void DrawPolyline(TripData trip)
        {
            foreach (ChapterData chapterData in trip.ChapterDataList)
            {
                PictureData pictureData = chapterData.GetPictureData(false);
                if (pictureData == null)
                {
                    break;
                }
                VideoFrame[] videoFrames = KmlUtil.getVideoFrames(pictureData);
                if (videoFrames == null)
                {
                    continue;
                }
                foreach (VideoFrame videoFrame in videoFrames)
                {
                    if (videoFrame.Ex.IsFrameEnable)
                    {
                        if (videoFrame.Longitude != 0 || videoFrame.Latitude != 0)
                        {
                            Location location = MemoryCardUtil.ConvStringCoordJ2W(videoFrame.PosWest, videoFrame.Longitude / 100, videoFrame.PosSouth, videoFrame.Latitude / 100);
                            double lat = KmlUtil.ConvS2D(location.Latitude, 6);
                            double lng = KmlUtil.ConvS2D(location.Longitude, 6);
                            webMapControl.AddPolyPoint(lat, lng);
                        }
                    }
                }
            }
            // Drawn even when no point was added.
            webMapControl.DrawPolyline();
        }

        /// <summary>
        /// Collects frames between the summed time values startSTS and endSTS across chpList;
        /// unlike DrawPolyline, frames are not filtered by IsFrameEnable.
        /// </summary>
        private void DrawPolylineEvent(List<ChapterData> chpList, int startSTS, int endSTS)
        {
            VideoFrame[] videoFrames = KmlUtil.getVideoFrames(chpList, startSTS, endSTS);
            if (videoFrames != null)
            {
                foreach (VideoFrame videoFrame in videoFrames)
                {
                    if (videoFrame.Longitude != 0 || videoFrame.Latitude != 0)
                    {
                        Location location = MemoryCardUtil.ConvStringCoordJ2W(videoFrame.PosWest, videoFrame.Longitude / 100, videoFrame.PosSouth, videoFrame.Latitude / 100);
                        double lat = KmlUtil.ConvS2D(location.Latitude, 6);
                        double lng = KmlUtil.ConvS2D(location.Longitude, 6);
                        webMapControl.AddPolyPoint(lat, lng);
                    }
                }
            }
            // Called even when getVideoFrames returned null.
            webMapControl.DrawPolyline();
        }

        /// <summary>
        /// Rebuilds the trip table: one row per trip, dated by its first chapter's StartTime, so a
        /// trip with no chapters makes First throw. The thumbnail handler is hooked on that first
        /// chapter, and when a thumbnail path already exists the handler is called directly so the
        /// row gets its image at once.
        /// </summary>
        private void UpdateRecList(List<TripData> tripList)
        {
            tblRec.Rows.Clear();
            if (tripList != null)
            {
                foreach (TripData trip in tripList)
                {
                    ChapterData chapterData = trip.ChapterDataList.First();
                    DateTime startTime = chapterData.StartTime;
                    DataRow dataRow = tblRec.NewRow();
                    dataRow[colRecDateString] = startTime.ToString(TAB_DATE_FORMAT);
                    tblRec.Rows.Add(dataRow);
                    chapterData.CreatedThumbnail += Chapter_CreatedRecThumbnail;
                    if (!string.IsNullOrEmpty(chapterData.GetPathThumbnail(false)))
                    {
                        Chapter_CreatedRecThumbnail(chapterData, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Appends one row per chapter, keeping the ChapterData object in a column for later
        /// lookup; it does not clear tblChapter, which ChangeRecSelectRow does first. Then selects
        /// row selectIndex if not already selected, so selectIndex must be a valid row index of
        /// dgvChapter.
        /// </summary>
        private void UpdateChapterList(TripData trip, int selectIndex)
        {
            if (trip != null)
            {
                foreach (ChapterData chapterData in trip.ChapterDataList)
                {
                    DateTime startTime = chapterData.StartTime;
                    DataRow dataRow = tblChapter.NewRow();
                    dataRow[colChapterDateString] = startTime.ToString(TAB_DATE_FORMAT);
                    dataRow[colChapterChapterData] = chapterData;
                    tblChapter.Rows.Add(dataRow);
                    chapterData.CreatedThumbnail += Chapter_CreatedChapterThumbnail;
                    if (!string.IsNullOrEmpty(chapterData.GetPathThumbnail(false)))
                    {
                        Chapter_CreatedChapterThumbnail(chapterData, new EventArgs());
                    }
                }
                if (!dgvChapter.Rows[selectIndex].Selected)
                {
                    dgvChapter.CurrentCell = dgvChapter.Rows[selectIndex].Cells[0];
                    dgvChapter.Rows[selectIndex].Selected = true;
                    dgvChapter.Invalidate();
                }
            }
        }

        /// <summary>
        /// Removes old event markers and rows, adds a row for each MoveProtectInfo that resolves to
        /// an event chapter, and skips the rest.
        /// </summary>
        private void UpdateEventList(List<MoveProtectInfo> mpiList)
        {
            webMapControl.RemoveMarker(WebMapControl.MarkerType.EVENT);
            tblEvent.Rows.Clear();
            if (mpiList != null)
            {
                foreach (MoveProtectInfo mpi in mpiList)
                {
                    if (cardData.GetEventChapterData(mpi) == null)
                    {
                        continue;
                    }
                    DateTime dateTime = mpi.DateTime;
                    DataRow dataRow = tblEvent.NewRow();
                    dataRow[colEventDateString] = dateTime.ToString(TAB_DATE_FORMAT);
                    dataRow[colEventMoveProtectInfo] = mpi;
                    tblEvent.Rows.Add(dataRow);
                    // This subscribes to the card-level thumbnail event, as opposed to a
                    // per-chapter event, once however many events there are. Existing thumbnails
                    // are applied at once, as in the trip list.
                    cardData.CreatedProtectThumbnail -= cardData_CreatedProtectThumbnail;
                    cardData.CreatedProtectThumbnail += cardData_CreatedProtectThumbnail;
                    if (!string.IsNullOrEmpty(mpi.PathThumbnail))
                    {
                        cardData_CreatedProtectThumbnail(mpi, new EventArgs());
                    }
                }
            }
            // Markers are built from dgvEvent's rows, not mpiList, so skipped entries get no
            // marker and marker indexes follow grid rows.
            CreateMapEventPoint();
        }

        /// <summary>
        /// Places a chapter marker for every chapter of every trip that has a position, with IDs
        /// C0, C1, and so on counted over placed markers only, and passes trip index i and chapter
        /// index j with each. The first placed point becomes the map center if zoom and center were
        /// not set yet.
        /// </summary>
        private void CreateMapChapterPoint()
        {
            DateTime? dateTime = null;
            double centerLat = 0.0;
            double centerLng = 0.0;
            int latitude = 0;
            int longitude = 0;
            ushort posWest = 0;
            ushort posSouth = 0;
            int markerCount = 0;
            for (int i = 0; i < cardData.TripList.Count; i++)
            {
                TripData tripData = cardData.TripList[i];
                for (int j = 0; j < tripData.ChapterDataList.Count; j++)
                {
                    ChapterData chapterData = tripData.ChapterDataList[j];
                    VrecMoveManagerInfo vrecMoveManagerInfo = chapterData.VrecMoveManagerInfo;
                    if (vrecMoveManagerInfo == null)
                    {
                        PictureData pictureData = chapterData.GetPictureData(true);
                        // 画像情報が作れないチャプターには印を置かない
                        if (pictureData == null)
                        {
                            continue;
                        }
                        VideoFrame cameraFrame = pictureData.Video.GetCameraFrames(0, 0, false);
                        dateTime = pictureData.StartTime;
                        posWest = cameraFrame.PosWest;
                        latitude = cameraFrame.Latitude;
                        posSouth = cameraFrame.PosSouth;
                        longitude = cameraFrame.Longitude;
                    }
                    else
                    {
                        dateTime = vrecMoveManagerInfo.DateTime;
                        posWest = vrecMoveManagerInfo.PosWest;
                        latitude = vrecMoveManagerInfo.Latitude;
                        posSouth = vrecMoveManagerInfo.PosSouth;
                        longitude = vrecMoveManagerInfo.Longitude;
                    }
                    // Each iteration that reaches here has set all the fields above, so values
                    // never carry over from a previous chapter.
                    Location location = MemoryCardUtil.ConvStringCoordJ2W(posWest, longitude / 100, posSouth, latitude / 100);
                    double lat = KmlUtil.ConvS2D(location.Latitude, 6);
                    double lng = KmlUtil.ConvS2D(location.Longitude, 6);
                    // The zero test is made after conversion, unlike the other methods here, which
                    // test raw values.
                    if (lat != 0.0 || lng != 0.0)
                    {
                        string title = dateTime.Value.ToString("yyyy.MM.dd HH:mm:ss");
                        string markerId = $"C{markerCount}";
                        webMapControl.AddMarker(markerId, lat, lng, title, WebMapControl.MarkerType.CHAPTER, i, j);
                        markerCount++;
                        // Records only the first placed point, because centerLat and centerLng stay
                        // nonzero after that.
                        if (centerLat == 0.0)
                        {
                            if (centerLng == 0.0)
                            {
                                centerLat = lat;
                                centerLng = lng;
                            }
                        }
                    }
                }
            }
            // Markers added above are drawn in one call.
            webMapControl.DrawMarker();
            if (!isMapZoomAndCenter)
            {
                if (centerLat != 0.0 || centerLng != 0.0)
                {
                    // The double is passed as decimal by formatting and parsing it with the same
                    // current culture. Center and zoom are set once and isMapZoomAndCenter then
                    // stops later calls, including UpdateGraphs, from resetting the zoom.
                    webMapControl.SetCenter(decimal.Parse(centerLat.ToString()), decimal.Parse(centerLng.ToString()));
                    webMapControl.SetZoom(Properties.Settings.Default.iniMapZoom);
                    isMapZoomAndCenter = true;
                }
            }
        }

        /// <summary>
        /// Adds an event marker for each event row with a position, ID E plus the row index, so IDs
        /// can have gaps. Old event markers are not removed here; UpdateEventList removes them
        /// before calling this.
        /// </summary>
        private void CreateMapEventPoint()
        {
            for (int i = 0; i < dgvEvent.Rows.Count; i++)
            {
                // The MoveProtectInfo stored in the hidden column is read back through the row's
                // DataRowView.
                MoveProtectInfo moveProtectInfo = (MoveProtectInfo) ((DataRowView) dgvEvent.Rows[i].DataBoundItem).Row[colEventMoveProtectInfo];
                Location location = MemoryCardUtil.ConvStringCoordJ2W(moveProtectInfo.PosWest, moveProtectInfo.Longitude / 100, moveProtectInfo.PosSouth, moveProtectInfo.Latitude / 100);
                double lat = KmlUtil.ConvS2D(location.Latitude, 6);
                double lng = KmlUtil.ConvS2D(location.Longitude, 6);
                if ((lat != 0.0) || (lng != 0.0))
                {
                    string title = moveProtectInfo.DateTime.ToString("yyyy.MM.dd HH:mm:ss");
                    string markerId = $"E{i}";
                    webMapControl.AddMarker(markerId, lat, lng, title, WebMapControl.MarkerType.EVENT, i);
                }
            }
            webMapControl.DrawMarker();
        }

        /// <summary>
        /// Switches playback to trip recIndex starting at chapter chpIndex. A call while a switch
        /// is running and the row is already selected returns true at once, which stops selection
        /// events from re-entering. Returns false when the lap reset is declined, a chapter file is
        /// missing or the version check fails, and true once the trip is fully loaded.
        /// </summary>
        private bool ChangeRecSelectRow(int recIndex, int chpIndex)
        {
            if (dgvRec.Rows[recIndex].Selected)
            {
                if (isSelectRowChanging)
                {
                    return true;
                }
            }
            isSelectRowChanging = true;
            try
            {
                playMoviePanel.Pause();
                // If the lap reset is declined, the grid goes back to its previous row with
                // isLoading forced on, then isLoading is restored to its saved value rather than
                // cleared.
                if (!LapResetAndMessage())
                {
                    bool saveIsLoading = isLoading;
                    isLoading = true;
                    dgvRec.SelectBeforeRow();
                    isLoading = saveIsLoading;
                    return false;
                }
                if (!dgvRec.Rows[recIndex].Selected)
                {
                    dgvRec.CurrentCell = dgvRec.Rows[recIndex].Cells[0];
                    dgvRec.Rows[recIndex].Selected = true;
                    dgvRec.Invalidate();
                }
                // Detaching from every chapter of every trip stops Chapter_CreatedPictureData for
                // the old selection; only the new trip's chapters are reattached at the end.
                foreach (TripData tripData in cardData.TripList)
                {
                    foreach (ChapterData chapterData in tripData.ChapterDataList)
                    {
                        chapterData.CreatedPictureData -= Chapter_CreatedPictureData;
                    }
                }
                // Resets the view before loading: cut mode off, panel cleared, graphs and label
                // redrawn, car and route removed, chapter rows cleared.
                btnCut.Checked = false;
                playMoviePanel.ClearContents();
                UpdateGraphs(false);
                UpdateDateTimeLabel();
                webMapControl.RemoveMyCar();
                webMapControl.RemovePolyLine();
                tblChapter.Rows.Clear();
                GC.Collect();
                TripData trip = cardData.TripList[recIndex];
                // Every chapter file of the trip must exist before anything loads; a missing one
                // is reported through the not-found handler and the view stays cleared.
                foreach (ChapterData chapterData in trip.ChapterDataList)
                {
                    if (!File.Exists(chapterData.PathMp4))
                    {
                        playMoviePanel_PlayMoveNotFound(this, EventArgs.Empty);
                        return false;
                    }
                }
                // If the requested chapter fails the version check and a chapter follows it, the
                // next chapter is checked instead; the switch continues if that one passes.
                if (!CheckFileVersion(trip.ChapterDataList[chpIndex]))
                {
                    if (chpIndex + 1 >= trip.ChapterDataList.Count || !CheckFileVersion(trip.ChapterDataList[chpIndex + 1]))
                    {
                        playMoviePanel.ClearContents(false);
                        MessageBox.Show("ファイルを読み込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
                // The start position is the summed time value of chapter chpIndex at offset 0, the
                // same value notifyTabInfo later assigns to the panel.
                cardData.SetActiveType(CardData.ActiveType.MovieRec, trip);
                int startSumFrameTS = PictureDataUtil.GetSumFrameTimeSpan(trip.ChapterDataList, chpIndex, 0);
                playMoviePanel.SetContents(cardData, trip.ChapterDataList, startSumFrameTS);
                // The existence check is repeated after loading; a file gone by now returns false
                // with the panel loaded but chapter list, route and charts not built.
                foreach (ChapterData chapterData in trip.ChapterDataList)
                {
                    if (!File.Exists(chapterData.PathMp4))
                    {
                        return false;
                    }
                }
                UpdateChapterList(trip, chpIndex);
                DrawPolyline(trip);
                // Previous and next trip buttons follow row position: the first row has no
                // previous trip, the last no next.
                if (recIndex > 0)
                {
                    playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    playMoviePanel.IsPrevTrip = false;
                }
                if (recIndex < dgvRec.Rows.Count - 1)
                {
                    playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    playMoviePanel.IsNextTrip = false;
                }
                stopWatchDialog.SetContents(trip.ChapterDataList);
                lineChart.SetContents(trip.ChapterDataList);
                circleChart.SetContents(trip.ChapterDataList);
                UpdateGraphs(false);
                UpdateDateTimeLabel();
                foreach (ChapterData chapterData in trip.ChapterDataList)
                {
                    chapterData.CreatedPictureData += Chapter_CreatedPictureData;
                }
                // Moves the panel to the start of the chosen chapter.
                notifyTabInfo("C", chpIndex);
                return true;
            }
            finally
            {
                // Runs on every exit, including exceptions, so the re-entry guard never stays set.
                isSelectRowChanging = false;
            }
        }

        /// <summary>
        /// Switches playback to event row index. Same sequence as ChangeRecSelectRow, but a
        /// re-entrant call on a selected row returns false, btnCut and the chapter table are left
        /// alone, and no chapter jump follows loading.
        /// </summary>
        private bool ChangeEventSelectRow(int index)
        {
            if (dgvEvent.Rows[index].Selected)
            {
                if (isSelectRowChanging)
                {
                    return false;
                }
            }
            isSelectRowChanging = true;
            try
            {
                playMoviePanel.Pause();
                if (!LapResetAndMessage())
                {
                    bool saveIsLoading = isLoading;
                    isLoading = true;
                    dgvEvent.SelectBeforeRow();
                    isLoading = saveIsLoading;
                    return false;
                }
                if (!dgvEvent.Rows[index].Selected)
                {
                    dgvEvent.CurrentCell = dgvEvent.Rows[index].Cells[0];
                    dgvEvent.Rows[index].Selected = true;
                    dgvEvent.Invalidate();
                }
                foreach (TripData tripData in cardData.TripList)
                {
                    foreach (ChapterData chapterData in tripData.ChapterDataList)
                    {
                        chapterData.CreatedPictureData -= Chapter_CreatedPictureData;
                    }
                }
                playMoviePanel.ClearContents();
                UpdateGraphs(false);
                UpdateDateTimeLabel();
                webMapControl.RemoveMyCar();
                webMapControl.RemovePolyLine();
                GC.Collect();
                MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)dgvEvent.Rows[index].DataBoundItem).Row[colEventMoveProtectInfo];
                List<ChapterData> eventChapterList;
                int startSumFrame;
                int endSumFrame;
                int startFileIndex;
                // Gives the event's chapters and the summed time values bounding the event, which
                // later limit the route drawn.
                cardData.GetEventChapter(moveProtectInfo, out eventChapterList, out startFileIndex, out startSumFrame, out endSumFrame);
                foreach (ChapterData chapterData in eventChapterList)
                {
                    if (!File.Exists(chapterData.PathMp4))
                    {
                        playMoviePanel_PlayMoveNotFound(this, EventArgs.Empty);
                        return false;
                    }
                }
                // An empty chapter list or a failed version check shows the warning and returns
                // false with the panel cleared.
                if (eventChapterList == null || eventChapterList.Count == 0 || !CheckFileVersion(eventChapterList))
                {
                    playMoviePanel.ClearContents(false);
                    MessageBox.Show("ファイルを読み込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
                // Event mode is set without a trip, since the panel gets the MoveProtectInfo
                // instead of a chapter list.
                cardData.SetActiveType(CardData.ActiveType.EventRec, null);
                playMoviePanel.SetContents(cardData, moveProtectInfo);
                foreach (ChapterData chapterData in eventChapterList)
                {
                    if (!File.Exists(chapterData.PathMp4))
                    {
                        return false;
                    }
                }
                // Only the part of the route between the event's start and end values is drawn.
                DrawPolylineEvent(eventChapterList, startSumFrame, endSumFrame);
                if (index > 0)
                {
                    playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    playMoviePanel.IsPrevTrip = false;
                }
                // Previous and next availability is judged against event rows, reusing the panel's
                // trip flags.
                if (index < dgvEvent.Rows.Count - 1)
                {
                    playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    playMoviePanel.IsNextTrip = false;
                }
                stopWatchDialog.SetContents(cardData, moveProtectInfo);
                lineChart.SetContents(cardData, moveProtectInfo);
                circleChart.SetContents(cardData, moveProtectInfo);
                UpdateGraphs(false);
                UpdateDateTimeLabel();
                foreach (ChapterData chapterData in eventChapterList)
                {
                    chapterData.CreatedPictureData += Chapter_CreatedPictureData;
                }
                return true;
            }
            finally
            {
                isSelectRowChanging = false;
            }
        }

        /// <summary>
        /// Only tab ID C acts, moving the panel to the start of chapter index; any other ID does
        /// nothing.
        /// </summary>
        private void notifyTabInfo(string tabId, int index)
        {
            if (tabId == "C")
            {
                int value = PictureDataUtil.GetSumFrameTimeSpan(playMoviePanel.ChapterDataList, index, 0);
                playMoviePanel.Value = value;
            }
        }

        /// <summary>
        /// Saves the current frame as a JPEG with optional subtitle text built from the checked
        /// items. The original image goes to a randomly named BMP under DIR_PATH_TMP, is reloaded
        /// as a new Bitmap, gets the text drawn at its bottom left, and is written to fileName.
        /// </summary>
        private void SavePictureCapture(string fileName, bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            Font subtitlesFont = new Font(Font.FontFamily, 18f, FontStyle.Bold);
            Color subtitlesForeColor = Color.White;
            Color subtitlesBackColor = Color.Black;
            VideoFrame cameraFrame = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.Value);
            string subtitlesText = GetSubtitlesText(cameraFrame, chkDatetime, chkSpeed, chkAcceleration, chkPoint);
            if (!string.IsNullOrEmpty(subtitlesText))
            {
                // Removes the first two-space run found in the subtitle text.
                subtitlesText = subtitlesText.Remove(subtitlesText.IndexOf("  ", 0), "  ".Length);
                // For trips whose name ends with TRIP_NAME_END_WITH_SUB, a 17.5 point font is used
                // and the text is split into two lines: with all four items the break replaces the
                // separator before the acceleration label; with exactly three items including the
                // point, the break goes before the latitude label.
                if (playMoviePanel.ChapterDataList[0].Parent.TripName.EndsWith(CommonConst.TRIP_NAME_END_WITH_SUB))
                {
                    // The old font is disposed before being replaced; the Dispose at the end frees
                    // whichever font is current.
                    subtitlesFont.Dispose();
                    subtitlesFont = new Font(base.Font.FontFamily, 17.5f, FontStyle.Bold);
                    if (((chkDatetime && chkSpeed) && chkAcceleration) && chkPoint)
                    {
                        subtitlesText = subtitlesText.Replace("  加速度：", Environment.NewLine + "加速度：");
                    }
                    else if (((chkDatetime && chkSpeed) && chkPoint) || ((chkDatetime && chkAcceleration) && chkPoint) || ((chkSpeed && chkAcceleration) && chkPoint))
                    {
                        subtitlesText = subtitlesText.Replace("  緯度：", Environment.NewLine + "緯度：");
                    }
                }
            }
            string tmpFileName = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
            // The panel's bitmap is disposed once written; drawing is done on a new Bitmap loaded
            // from the temp file.
            using (Bitmap bitmap = playMoviePanel.GetCurrentOrgImage())
            {
                bitmap.Save(tmpFileName, ImageFormat.Bmp);
            }
            using (Bitmap captureBitmap = new Bitmap(tmpFileName))
            {
                using (Graphics graphics = Graphics.FromImage(captureBitmap))
                {
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    if (!string.IsNullOrEmpty(subtitlesText))
                    {
                        // Measuring with the bitmap width as limit wraps long text; the height
                        // places the block 10 pixels above the bottom edge, so a 720 pixel image
                        // with 30 pixel text starts it at y 680.
                        SizeF sizeF = graphics.MeasureString(subtitlesText, subtitlesFont, captureBitmap.Width, StringFormat.GenericDefault);
                        using (SolidBrush brushFront = new SolidBrush(subtitlesForeColor))
                        {
                            using (SolidBrush brushBack = new SolidBrush(subtitlesBackColor))
                            {
                                PointF location = new PointF(0f, captureBitmap.Height - sizeF.Height - 10f);
                                // Drawing the text in black shifted one pixel left, right, up and
                                // down, then in white on top, gives an outline that stays readable
                                // on any background.
                                graphics.DrawString(subtitlesText, subtitlesFont, brushBack, new RectangleF(location.X - 1f, location.Y, sizeF.Width, sizeF.Height), StringFormat.GenericDefault);
                                graphics.DrawString(subtitlesText, subtitlesFont, brushBack, new RectangleF(location.X + 1f, location.Y, sizeF.Width, sizeF.Height), StringFormat.GenericDefault);
                                graphics.DrawString(subtitlesText, subtitlesFont, brushBack, new RectangleF(location.X, location.Y - 1f, sizeF.Width, sizeF.Height), StringFormat.GenericDefault);
                                graphics.DrawString(subtitlesText, subtitlesFont, brushBack, new RectangleF(location.X, location.Y + 1f, sizeF.Width, sizeF.Height), StringFormat.GenericDefault);
                                graphics.DrawString(subtitlesText, subtitlesFont, brushFront, new RectangleF(location, sizeF), StringFormat.GenericDefault);
                            }
                        }
                    }
                }
                // Saved as JPEG whatever extension fileName carries.
                captureBitmap.Save(fileName, ImageFormat.Jpeg);
            }
            subtitlesFont.Dispose();
        }
    }
}
