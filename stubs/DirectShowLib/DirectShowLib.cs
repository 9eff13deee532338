// Stand-in for DirectShow (Windows' media renderer, reached through the DirectShowLib wrapper),
// which does not exist here. It holds only the types and members that PlayMovieFilter calls.
// A FilterGraph opens the real movie file and reads its duration and frame size from the MP4
// header; its position runs on a clock while running (pause and stop hold it, a seek moves it).
// It draws nothing into the owner window, and its current image is a blank frame of that size.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DirectShowLib
{
    /// <summary>Window style flags of the video window.</summary>
    [Flags]
    public enum WindowStyle
    {
        Child = 0x40000000,
        ClipSiblings = 0x04000000,
        ClipChildren = 0x02000000,
    }

    /// <summary>Automation boolean.</summary>
    public enum OABool
    {
        False = 0,
        True = -1,
    }

    /// <summary>Header of a device independent bitmap.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }

    public interface IGraphBuilder
    {
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
    }

    public interface IMediaPosition
    {
        int get_Duration(out double pLength);
        int get_CurrentPosition(out double pllTime);
        int put_CurrentPosition(double llTime);
    }

    public interface IVideoWindow
    {
        int put_Owner(IntPtr Owner);
        int put_WindowStyle(WindowStyle WindowStyle);
        int SetWindowPosition(int Left, int Top, int Width, int Height);
        int put_Visible(OABool Visible);
    }

    public interface IBasicVideo
    {
        int GetCurrentImage(ref int pBufferSize, IntPtr pDIBImage);
    }

    /// <summary>Turns a failed HRESULT into an exception.</summary>
    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
        }
    }

    /// <summary>The filter graph: renders one movie file.</summary>
    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaPosition, IVideoWindow, IBasicVideo
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int VFW_E_NOT_FOUND = unchecked((int)0x80040216);

        private double duration;
        private int width;
        private int height;
        private bool rendered;
        private double heldPosition;
        private readonly Stopwatch clock = new Stopwatch();

        /// <summary>
        /// Real DirectShow RenderFile builds and connects decoding and rendering filters for the
        /// file. This stub only walks the MP4 header boxes and succeeds only when an mvhd box gives
        /// a positive duration.
        /// </summary>
        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            if (!File.Exists(lpcwstrFile))
            {
                return VFW_E_NOT_FOUND;
            }
            using (var reader = new BinaryReader(File.OpenRead(lpcwstrFile)))
            {
                ReadBoxes(reader, reader.BaseStream.Length);
            }
            rendered = duration > 0;
            return rendered ? 0 : E_FAIL;
        }

        /// <summary>Walks the boxes of one level, descending into moov, trak, mdia.</summary>
        private void ReadBoxes(BinaryReader reader, long end)
        {
            Stream stream = reader.BaseStream;
            while (end - stream.Position >= 8)
            {
                long start = stream.Position;
                long size = ReadUInt(reader, 4);
                string type = Encoding.ASCII.GetString(reader.ReadBytes(4));
                if (size == 1)
                {
                    size = ReadUInt(reader, 8);
                }
                else if (size == 0)
                {
                    size = end - start;
                }
                if (size < 8)
                {
                    return;
                }
                if (type == "moov" || type == "trak" || type == "mdia")
                {
                    ReadBoxes(reader, start + size);
                }
                else if (type == "mvhd")
                {
                    int version = reader.ReadByte();
                    reader.ReadBytes(3 + (version == 1 ? 16 : 8));
                    long timescale = ReadUInt(reader, 4);
                    long length = ReadUInt(reader, version == 1 ? 8 : 4);
                    duration = timescale > 0 ? (double)length / timescale : 0;
                }
                else if (type == "tkhd" && width == 0)
                {
                    int version = reader.ReadByte();
                    reader.ReadBytes(3 + (version == 1 ? 32 : 20) + 52);
                    width = (int)(ReadUInt(reader, 4) >> 16);
                    height = (int)(ReadUInt(reader, 4) >> 16);
                }
                stream.Seek(start + size, SeekOrigin.Begin);
            }
        }

        private static long ReadUInt(BinaryReader reader, int count)
        {
            long value = 0;
            foreach (byte b in reader.ReadBytes(count))
            {
                value = (value << 8) | b;
            }
            return value;
        }

        private double CurrentPosition
        {
            get { return Math.Min(heldPosition + clock.Elapsed.TotalSeconds, duration); }
        }

        public int Run()
        {
            if (!rendered)
            {
                return E_FAIL;
            }
            clock.Start();
            return 0;
        }

        public int Pause()
        {
            heldPosition = CurrentPosition;
            clock.Reset();
            return 0;
        }

        public int Stop()
        {
            return Pause();
        }

        public int get_Duration(out double pLength)
        {
            pLength = duration;
            return rendered ? 0 : E_FAIL;
        }

        public int get_CurrentPosition(out double pllTime)
        {
            pllTime = CurrentPosition;
            return rendered ? 0 : E_FAIL;
        }

        public int put_CurrentPosition(double llTime)
        {
            heldPosition = Math.Max(0, Math.Min(llTime, duration));
            if (clock.IsRunning)
            {
                clock.Restart();
            }
            return rendered ? 0 : E_FAIL;
        }

        /// <summary>
        /// In real DirectShow these four IVideoWindow calls set the owner window, set the style,
        /// move the window and show or hide it. This stub ignores every argument and returns S_OK.
        /// </summary>
        public int put_Owner(IntPtr Owner)
        {
            return 0;
        }

        public int put_WindowStyle(WindowStyle WindowStyle)
        {
            return 0;
        }

        public int SetWindowPosition(int Left, int Top, int Width, int Height)
        {
            return 0;
        }

        public int put_Visible(OABool Visible)
        {
            return 0;
        }

        /// <summary>Copies a blank 32-bit DIB of the frame size, or gives the size needed.</summary>
        public int GetCurrentImage(ref int pBufferSize, IntPtr pDIBImage)
        {
            var header = new BitmapInfoHeader { Width = width, Height = height, Planes = 1, BitCount = 32, ImageSize = width * height * 4 };
            header.Size = Marshal.SizeOf(typeof(BitmapInfoHeader));
            int needed = header.Size + header.ImageSize;
            if (!rendered || width == 0)
            {
                return E_FAIL;
            }
            if (pDIBImage == IntPtr.Zero)
            {
                pBufferSize = needed;
                return 0;
            }
            if (pBufferSize < needed)
            {
                return E_FAIL;
            }
            Marshal.StructureToPtr(header, pDIBImage, false);
            Marshal.Copy(new byte[header.ImageSize], 0, pDIBImage + header.Size, header.ImageSize);
            return 0;
        }
    }
}
