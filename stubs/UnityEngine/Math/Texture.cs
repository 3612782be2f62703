// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture (Unity engine, not available here): pixel holders; PNG/JPG through System.Drawing; nothing is rendered.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine.Experimental.Rendering;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R8 = 63, BGRA32 = 14, RGBAFloat = 20, RGBAHalf = 17 }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, DefaultHDR = 9, ARGBFloat = 11, R8 = 16 }

    public enum RenderTextureReadWrite { Default, Linear, sRGB }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    public sealed class Texture2D : Texture
    {
        private Color[] m_Pixels;
        private int m_Width;
        private int m_Height;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : this(width, height, textureFormat, mipChain, false)
        {
        }

        /// <summary>
        /// mipChain and linear are ignored: Unity builds mip levels and treats the data as linear
        /// rather than sRGB, while this stub keeps a single level of Color values.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            Reinitialize(width, height);
        }

        internal Texture2D()
            : this(4, 4)
        {
        }

        public TextureFormat format { get; private set; }
        public override int width { get => m_Width; set => throw new NotSupportedException("Texture2D width is read-only; use Reinitialize."); }
        public override int height { get => m_Height; set => throw new NotSupportedException("Texture2D height is read-only; use Reinitialize."); }

        public bool Reinitialize(int width, int height)
        {
            m_Width = Math.Max(1, width);
            m_Height = Math.Max(1, height);
            m_Pixels = new Color[m_Width * m_Height];
            return true;
        }

        public Color GetPixel(int x, int y) => m_Pixels[Index(x, y)];
        /// <summary>
        /// Every format other than RGBAFloat and RGBAHalf keeps all four channels at 8 bits here;
        /// Unity keeps only alpha for Alpha8 and no alpha for RGB24, and stores RGBAHalf as 16-bit
        /// halves, which stay full floats in this stub.
        /// </summary>
        public void SetPixel(int x, int y, Color color) => m_Pixels[Index(x, y)] = Quantize(color);

        private int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat)
            {
                x = ((x % m_Width) + m_Width) % m_Width;
                y = ((y % m_Height) + m_Height) % m_Height;
            }
            else
            {
                x = Mathf.Clamp(x, 0, m_Width - 1);
                y = Mathf.Clamp(y, 0, m_Height - 1);
            }
            return y * m_Width + x;
        }

        // An 8-bit texture keeps 8 bits per channel.
        private Color Quantize(Color c) => format == TextureFormat.RGBAFloat || format == TextureFormat.RGBAHalf ? c : (Color)(Color32)c;

        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * m_Width - 0.5f, y = v * m_Height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color a = Color.LerpUnclamped(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color b = Color.LerpUnclamped(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.LerpUnclamped(a, b, fy);
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Unity uploads the pixels here and, with makeNoLongerReadable, drops the CPU copy; this
        /// stub does neither, so GetPixel keeps working afterwards.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false)
        {
        }

        // Reads from the active render texture (or the screen); nothing is rendered here, so the pixels read are blank.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            int w = (int)source.width, h = (int)source.height;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    if (destX + x >= 0 && destX + x < m_Width && destY + y >= 0 && destY + y < m_Height)
                        m_Pixels[(destY + y) * m_Width + destX + x] = Color.clear;
        }

        public byte[] EncodeToPNG() => Encode(ImageFormat.Png);

        private byte[] Encode(ImageFormat imageFormat)
        {
            using (var bmp = new Bitmap(m_Width, m_Height, PixelFormat.Format32bppArgb))
            {
                var data = bmp.LockBits(new Rectangle(0, 0, m_Width, m_Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                var row = new byte[m_Width * 4];
                for (int y = 0; y < m_Height; y++)
                {
                    // Unity's row 0 is the bottom of the image.
                    int src = (m_Height - 1 - y) * m_Width;
                    for (int x = 0; x < m_Width; x++)
                    {
                        Color32 c = m_Pixels[src + x];
                        row[x * 4] = c.b;
                        row[x * 4 + 1] = c.g;
                        row[x * 4 + 2] = c.r;
                        row[x * 4 + 3] = c.a;
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
                bmp.UnlockBits(data);
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, imageFormat);
                    return ms.ToArray();
                }
            }
        }

        public bool LoadImage(byte[] data) => LoadImage(data, false);

        /// <summary>
        /// markNonReadable is ignored, and every decoded image becomes RGBA32, where Unity loads
        /// JPG data as RGB24.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            try
            {
                using (var ms = new MemoryStream(data))
                using (var img = new Bitmap(ms))
                using (var bmp = img.Clone(new Rectangle(0, 0, img.Width, img.Height), PixelFormat.Format32bppArgb))
                {
                    Reinitialize(bmp.Width, bmp.Height);
                    var bits = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    var row = new byte[m_Width * 4];
                    for (int y = 0; y < m_Height; y++)
                    {
                        Marshal.Copy(bits.Scan0 + y * bits.Stride, row, 0, row.Length);
                        int dst = (m_Height - 1 - y) * m_Width;
                        for (int x = 0; x < m_Width; x++)
                            m_Pixels[dst + x] = new Color32(row[x * 4 + 2], row[x * 4 + 1], row[x * 4], row[x * 4 + 3]);
                    }
                    bmp.UnlockBits(bits);
                }
                format = TextureFormat.RGBA32;
                return true;
            }
            catch (ArgumentException)
            {
                // Unity shows a "missing image" 8x8 texture when the bytes are not an image.
                Reinitialize(8, 8);
                for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color(1f, 0f, 1f, 1f);
                return false;
            }
        }
    }

    public class RenderTexture : Texture
    {
        private bool m_Created;

        public RenderTexture(int width, int height, int depth)
            : this(width, height, depth, RenderTextureFormat.Default, RenderTextureReadWrite.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
            sRGB = readWrite != RenderTextureReadWrite.Linear;
        }

        public RenderTexture(int width, int height, int depth, DefaultFormat format)
            : this(width, height, depth, format == DefaultFormat.HDR ? RenderTextureFormat.DefaultHDR : RenderTextureFormat.Default)
        {
        }

        internal RenderTexture()
            : this(256, 256, 0)
        {
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool sRGB { get; }
        public bool enableRandomWrite { get; set; }
        public bool useMipMap { get; set; }

        public override int width
        {
            get => base.width;
            set
            {
                if (m_Created) Debug.LogError("Setting the size of a created RenderTexture is not supported.");
                else base.width = value;
            }
        }

        public override int height
        {
            get => base.height;
            set
            {
                if (m_Created) Debug.LogError("Setting the size of a created RenderTexture is not supported.");
                else base.height = value;
            }
        }

        public static RenderTexture active { get; set; }

        public bool Create() => m_Created = true;
        public void Release() => m_Created = false;

        /// <summary>
        /// Unity keeps a pool and may hand back a released texture of matching size; here every
        /// call makes a new one, and ReleaseTemporary only clears its created flag.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default,
            RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default)
        {
            var rt = new RenderTexture(width, height, depthBuffer, format, readWrite) { name = "TempBuffer" };
            rt.Create();
            return rt;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            temp?.Release();
        }
    }
}
