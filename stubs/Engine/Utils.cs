// Stand-in for the report engine (utilities: resources, settings, drawing helpers, units), written from the designer's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FastReport.Utils
{
    /// Resources: no texts are held, so a key stands for itself; all art is a blank placeholder.
    public static class Res
    {
        /// The last part of the key (after the last ',').
        public static string Get(string id)
        {
            if (id == null)
                return "";
            int i = id.LastIndexOf(',');
            return i >= 0 ? id.Substring(i + 1) : id;
        }

        /// <summary>
        /// This stub always gives false, whereas the library's version reports whether its
        /// resources hold a text for the key.
        /// </summary>
        public static bool StringExists(string id)
        {
            return false;
        }

        /// <summary>
        /// Both overloads give a new blank 16 by 16 bitmap, whatever index or name is asked for,
        /// where the library returns the stored image.
        /// </summary>
        public static Bitmap GetImage(int index)
        {
            return new Bitmap(16, 16);
        }

        public static Bitmap GetImage(string name)
        {
            return new Bitmap(16, 16);
        }
    }

    public static class Config
    {
        public static string ApplicationFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static bool RightToLeft { get; set; }
    }

    /// Sizes of units in report pixels (96 per inch).
    public static class Units
    {
        public const float Millimeters = 3.78f;
        public const float Centimeters = 37.8f;
        public const float Inches = 96f;
    }

    public class FRPaintEventArgs
    {
        public FRPaintEventArgs(Graphics g, float scaleX, float scaleY, GraphicCache cache)
        {
            Graphics = g;
            ScaleX = scaleX;
            ScaleY = scaleY;
            Cache = cache;
        }

        public Graphics Graphics { get; private set; }

        public float ScaleX { get; private set; }

        public float ScaleY { get; private set; }

        public GraphicCache Cache { get; private set; }
    }

    public class FloatCollection : IEnumerable<float>
    {
        private readonly List<float> list = new List<float>();

        public int Count
        {
            get { return list.Count; }
        }

        public float this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public void Add(float value)
        {
            list.Add(value);
        }

        public void Insert(int index, float value)
        {
            list.Insert(index, value);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public void Clear()
        {
            list.Clear();
        }

        public IEnumerator<float> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public static class DrawUtils
    {
        private static int screenDpi;

        public static int ScreenDpi
        {
            get
            {
                if (screenDpi == 0)
                {
                    try
                    {
                        using (Bitmap b = new Bitmap(1, 1))
                        using (Graphics g = Graphics.FromImage(b))
                            screenDpi = (int)g.DpiX;
                    }
                    catch
                    {
                    }
                    if (screenDpi <= 0)
                        screenDpi = 96;
                }
                return screenDpi;
            }
        }

        public static DashStyle GetDashStyle(LineStyle style)
        {
            switch (style)
            {
                case LineStyle.Dash:
                    return DashStyle.Dash;
                case LineStyle.Dot:
                    return DashStyle.Dot;
                case LineStyle.DashDot:
                    return DashStyle.DashDot;
                case LineStyle.DashDotDot:
                    return DashStyle.DashDotDot;
                default:
                    return DashStyle.Solid;
            }
        }

        /// A pen for the border's top line; a custom dash pattern is used when given.
        public static Pen CreatePen(Border border, float scale, FloatCollection dashPattern)
        {
            BorderLine line = border.TopLine;
            Pen pen = new Pen(line.Color, Math.Max(1, line.Width * scale));
            pen.DashStyle = GetDashStyle(line.Style);
            if (dashPattern != null && dashPattern.Count > 0 && line.Style != LineStyle.Solid)
            {
                float[] pattern = new float[dashPattern.Count];
                for (int i = 0; i < pattern.Length; i++)
                    pattern[i] = Math.Max(0.1f, dashPattern[i]);
                pen.DashPattern = pattern;
            }
            return pen;
        }
    }

    public static class ImageHelper
    {
        public static Image CloneBitmap(Image source)
        {
            return source == null ? null : new Bitmap(source);
        }

        /// The format the image was read in, or PNG when it is not a known one.
        public static ImageFormat GetImageFormat(this Image image)
        {
            if (image != null)
            {
                Guid raw = image.RawFormat.Guid;
                foreach (ImageFormat f in new ImageFormat[] { ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Bmp,
                    ImageFormat.Png, ImageFormat.Tiff, ImageFormat.Icon, ImageFormat.Emf, ImageFormat.Wmf })
                {
                    if (f.Guid == raw)
                        return f;
                }
            }
            return ImageFormat.Png;
        }
    }

    public static class DesignerCursors
    {
        public static Cursor GetPanCursor()
        {
            return Cursors.Hand;
        }
    }
}
