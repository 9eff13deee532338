/*
 * Wraps a DirectShow filter graph built by RenderFile for one chapter's movie file and shows its
 * video as a child window of a given control. Playback control, seeking and frame grabbing all go
 * through interfaces cast from the same graph object. Positions are converted between DirectShow's
 * seconds and whole milliseconds, and every failing HRESULT is turned into an exception by
 * DsError. Dispose stops the graph, detaches the window and releases the COM object, and does
 * nothing when called again.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 1チャプターの動画を再生する DirectShow のフィルタグラフ
    /// </summary>
    public class PlayMovieFilter : IDisposable
    {
        /// <summary>
        /// The interfaces below are all casts of this one COM object, so releasing it in Dispose
        /// ends them all.
        /// </summary>
        private IGraphBuilder graph;
        private IMediaControl mediaControl;
        private IMediaPosition mediaPosition;
        private IVideoWindow videoWindow;
        private IBasicVideo basicVideo;

        /// <summary> 再生するチャプター </summary>
        public ChapterData ChapterData { get; }

        /// <summary>
        /// 動画の長さ（ミリ秒）
        /// </summary>
        public int Duration
        {
            get
            {
                double duration;
                DsError.ThrowExceptionForHR(mediaPosition.get_Duration(out duration));
                // Seconds are truncated to whole milliseconds; 12.3456 s becomes 12345.
                return (int)(duration * 1000);
            }
        }

        /// <summary>
        /// 再生位置（ミリ秒）
        /// </summary>
        public int Position
        {
            get
            {
                double position;
                DsError.ThrowExceptionForHR(mediaPosition.get_CurrentPosition(out position));
                return (int)(position * 1000);
            }
            set
            {
                // Milliseconds are converted back to seconds; 2500 becomes 2.5.
                DsError.ThrowExceptionForHR(mediaPosition.put_CurrentPosition(value / 1000.0));
            }
        }

        /// <summary>
        /// チャプターの動画を読込み、owner に表示する
        /// </summary>
        public PlayMovieFilter(ChapterData chapter, Control owner)
        {
            ChapterData = chapter;
            graph = (IGraphBuilder)new FilterGraph();
            // Builds the whole decoding and rendering chain for the file; the constructor throws
            // if the file cannot be rendered.
            DsError.ThrowExceptionForHR(graph.RenderFile(chapter.PathMove, null));
            mediaControl = (IMediaControl)graph;
            mediaPosition = (IMediaPosition)graph;
            videoWindow = (IVideoWindow)graph;
            basicVideo = (IBasicVideo)graph;

            // The video window becomes a clipped child of the owner's handle, so it moves with the
            // owner and is drawn inside it.
            DsError.ThrowExceptionForHR(videoWindow.put_Owner(owner.Handle));
            DsError.ThrowExceptionForHR(videoWindow.put_WindowStyle(WindowStyle.Child | WindowStyle.ClipSiblings | WindowStyle.ClipChildren));
            SetWindowSize(owner.ClientSize);
        }

        /// <summary>
        /// 表示の大きさを合わせる
        /// </summary>
        public void SetWindowSize(Size size)
        {
            DsError.ThrowExceptionForHR(videoWindow.SetWindowPosition(0, 0, size.Width, size.Height));
        }

        /// <summary> 再生 </summary>
        public void Run()
        {
            DsError.ThrowExceptionForHR(mediaControl.Run());
        }

        /// <summary> 一時停止 </summary>
        public void Pause()
        {
            DsError.ThrowExceptionForHR(mediaControl.Pause());
        }

        /// <summary> 停止 </summary>
        public void Stop()
        {
            DsError.ThrowExceptionForHR(mediaControl.Stop());
        }

        /// <summary>
        /// 現在のフレームの画像を取得する
        /// </summary>
        public Bitmap GetCurrentImage()
        {
            int size = 0;
            // The first call passes no buffer and only reports the number of bytes needed.
            DsError.ThrowExceptionForHR(basicVideo.GetCurrentImage(ref size, IntPtr.Zero));
            IntPtr buffer = Marshal.AllocCoTaskMem(size);
            try
            {
                DsError.ThrowExceptionForHR(basicVideo.GetCurrentImage(ref size, buffer));
                // The buffer begins with a bitmap header, and the pixel data follows header.Size
                // bytes after it, with 4 bytes per pixel on each row.
                var header = (BitmapInfoHeader)Marshal.PtrToStructure(buffer, typeof(BitmapInfoHeader));
                int stride = header.Width * 4;
                // 32ビットのDIBは下の行から並ぶ
                using (var dib = new Bitmap(header.Width, header.Height, stride, PixelFormat.Format32bppRgb, buffer + header.Size))
                {
                    // Copies the pixels into a separate bitmap, because the wrapping bitmap points
                    // into the buffer that is freed in finally.
                    var image = new Bitmap(dib);
                    image.RotateFlip(RotateFlipType.RotateNoneFlipY);
                    return image;
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }
        }

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // graph is set to null at the end, so a second call returns here.
            if (graph == null)
            {
                return;
            }
            mediaControl.Stop();
            // The window is hidden and detached from the owner before the graph is released, so no
            // video window stays behind on the owner control.
            videoWindow.put_Visible(OABool.False);
            videoWindow.put_Owner(IntPtr.Zero);
            if (Marshal.IsComObject(graph))
            {
                Marshal.ReleaseComObject(graph);
            }
            graph = null;
        }
    }
}
