// Stand-in for XNA 4.0's Texture, Texture2D and RenderTarget2D: keep their size and the data set into them, and save it as a real PNG/JPEG via System.Drawing; see README.md.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    public abstract class Texture : GraphicsResource
    {
        public SurfaceFormat Format { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private readonly byte[] pixels;
        private readonly int bytesPerPixel;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
            : this(graphicsDevice, width, height, false, SurfaceFormat.Color)
        {
        }

        /// <summary>
        /// The mipMap flag is ignored and only a single level of pixels is held, whereas XNA
        /// allocates a full chain of mip levels when it is true.
        /// </summary>
        public Texture2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat format)
        {
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentOutOfRangeException(width <= 0 ? nameof(width) : nameof(height));
            }
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
            Format = format;
            bytesPerPixel = BytesPerPixel(format);
            pixels = new byte[width * height * bytesPerPixel];
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public Rectangle Bounds
        {
            get { return new Rectangle(0, 0, Width, Height); }
        }

        public void SetData<T>(T[] data) where T : struct
        {
            SetData(0, null, data, 0, data.Length);
        }

        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            SetData(0, null, data, startIndex, elementCount);
        }

        public void SetData<T>(int level, Rectangle? rect, T[] data, int startIndex, int elementCount) where T : struct
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // Data for any level but 0 is dropped without error in this stub, whereas XNA writes
            // it into that mip level of the texture.
            if (level != 0)
            {
                return;
            }
            Copy(rect, data, startIndex, elementCount, true);
        }

        public void GetData<T>(T[] data) where T : struct
        {
            GetData(0, null, data, 0, data.Length);
        }

        public void GetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            GetData(0, null, data, startIndex, elementCount);
        }

        public void GetData<T>(int level, Rectangle? rect, T[] data, int startIndex, int elementCount) where T : struct
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // Reads of any level but 0 give zeros here instead of that mip level's pixels.
            if (level != 0)
            {
                Array.Clear(data, startIndex, elementCount);
                return;
            }
            Copy(rect, data, startIndex, elementCount, false);
        }

        public void SaveAsPng(Stream stream, int width, int height)
        {
            Save(stream, width, height, ImageFormat.Png);
        }

        public void SaveAsJpeg(Stream stream, int width, int height)
        {
            Save(stream, width, height, ImageFormat.Jpeg);
        }

        private static int BytesPerPixel(SurfaceFormat format)
        {
            switch (format)
            {
                case SurfaceFormat.Alpha8:
                    return 1;
                case SurfaceFormat.Bgr565:
                case SurfaceFormat.Bgra5551:
                case SurfaceFormat.Bgra4444:
                case SurfaceFormat.NormalizedByte2:
                case SurfaceFormat.HalfSingle:
                    return 2;
                case SurfaceFormat.Rg32:
                case SurfaceFormat.Rgba64:
                case SurfaceFormat.Vector2:
                case SurfaceFormat.HalfVector4:
                case SurfaceFormat.HdrBlendable:
                    return 8;
                case SurfaceFormat.Vector4:
                    return 16;
                default:
                    return 4;
            }
        }

        private void Copy<T>(Rectangle? rect, T[] data, int startIndex, int elementCount, bool toTexture) where T : struct
        {
            Rectangle area = rect ?? Bounds;
            if (area.X < 0 || area.Y < 0 || area.Right > Width || area.Bottom > Height)
            {
                throw new ArgumentException("The rectangle is outside the texture.", nameof(rect));
            }
            int elementSize = Marshal.SizeOf(typeof(T));
            int byteCount = elementCount * elementSize;
            if (startIndex < 0 || elementCount < 0 || startIndex + elementCount > data.Length || byteCount > area.Width * area.Height * bytesPerPixel)
            {
                throw new ArgumentException("The data does not fit the texture area.", nameof(data));
            }
            byte[] bytes = new byte[byteCount];
            if (toTexture)
            {
                BufferData.Write(bytes, 0, data, startIndex, elementCount);
            }
            int rowBytes = area.Width * bytesPerPixel;
            for (int offset = 0, row = 0; offset < byteCount; offset += rowBytes, row++)
            {
                int length = Math.Min(rowBytes, byteCount - offset);
                int target = ((area.Y + row) * Width + area.X) * bytesPerPixel;
                if (toTexture)
                {
                    Buffer.BlockCopy(bytes, offset, pixels, target, length);
                }
                else
                {
                    Buffer.BlockCopy(pixels, target, bytes, offset, length);
                }
            }
            if (!toTexture)
            {
                BufferData.Read(bytes, 0, data, startIndex, elementCount);
            }
        }

        private void Save(Stream stream, int width, int height, ImageFormat format)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            using (Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                if (Format == SurfaceFormat.Color)
                {
                    for (int y = 0; y < height; y++)
                    {
                        int sourceY = y * Height / height;
                        for (int x = 0; x < width; x++)
                        {
                            int source = (sourceY * Width + x * Width / width) * 4;
                            bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(pixels[source + 3], pixels[source], pixels[source + 1], pixels[source + 2]));
                        }
                    }
                }
                bitmap.Save(stream, format);
            }
        }
    }

    public class RenderTarget2D : Texture2D
    {
        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height)
            : this(graphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.DiscardContents)
        {
        }

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat)
            : this(graphicsDevice, width, height, mipMap, preferredFormat, preferredDepthFormat, 0, RenderTargetUsage.DiscardContents)
        {
        }

        /// <summary>
        /// The depth format, multisample count and usage are ignored, so the target is just a plain
        /// Texture2D; XNA creates a depth buffer of that format and applies the multisample count
        /// and usage.
        /// </summary>
        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat, int preferredMultiSampleCount, RenderTargetUsage usage)
            : base(graphicsDevice, width, height, mipMap, preferredFormat)
        {
        }
    }
}
