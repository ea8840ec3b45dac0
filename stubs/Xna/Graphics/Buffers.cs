// Stand-in for XNA 4.0's VertexBuffer, IndexBuffer, VertexDeclaration, VertexElement and IVertexType: buffers keep the data set into them; see README.md.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum VertexElementFormat
    {
        Single,
        Vector2,
        Vector3,
        Vector4,
        Color,
        Byte4,
        Short2,
        Short4,
        NormalizedShort2,
        NormalizedShort4,
        HalfVector2,
        HalfVector4
    }

    public enum VertexElementUsage
    {
        Position,
        Color,
        TextureCoordinate,
        Normal,
        Binormal,
        Tangent,
        BlendIndices,
        BlendWeight,
        Depth,
        Fog,
        PointSize,
        Sample,
        TessellateFactor
    }

    public interface IVertexType
    {
        VertexDeclaration VertexDeclaration { get; }
    }

    [Serializable]
    public struct VertexElement
    {
        public VertexElement(int offset, VertexElementFormat elementFormat, VertexElementUsage elementUsage, int usageIndex)
            : this()
        {
            Offset = offset;
            VertexElementFormat = elementFormat;
            VertexElementUsage = elementUsage;
            UsageIndex = usageIndex;
        }

        public int Offset { get; set; }

        public VertexElementFormat VertexElementFormat { get; set; }

        public VertexElementUsage VertexElementUsage { get; set; }

        public int UsageIndex { get; set; }
    }

    public class VertexDeclaration : GraphicsResource
    {
        private readonly VertexElement[] elements;

        public VertexDeclaration(params VertexElement[] elements)
            : this(Stride(elements), elements)
        {
        }

        public VertexDeclaration(int vertexStride, params VertexElement[] elements)
        {
            if (elements == null || elements.Length == 0)
            {
                throw new ArgumentNullException(nameof(elements));
            }
            VertexStride = vertexStride;
            this.elements = (VertexElement[])elements.Clone();
        }

        public int VertexStride { get; private set; }

        public VertexElement[] GetVertexElements()
        {
            return (VertexElement[])elements.Clone();
        }

        private static int Stride(VertexElement[] elements)
        {
            if (elements == null)
            {
                return 0;
            }
            int stride = 0;
            foreach (VertexElement element in elements)
            {
                stride = Math.Max(stride, element.Offset + Size(element.VertexElementFormat));
            }
            return stride;
        }

        private static int Size(VertexElementFormat format)
        {
            switch (format)
            {
                case VertexElementFormat.Vector2:
                case VertexElementFormat.Short4:
                case VertexElementFormat.NormalizedShort4:
                case VertexElementFormat.HalfVector4:
                    return 8;
                case VertexElementFormat.Vector3:
                    return 12;
                case VertexElementFormat.Vector4:
                    return 16;
                default:
                    return 4;
            }
        }
    }

    public class VertexBuffer : GraphicsResource
    {
        private readonly byte[] data;

        public VertexBuffer(GraphicsDevice graphicsDevice, VertexDeclaration vertexDeclaration, int vertexCount, BufferUsage usage)
        {
            if (vertexDeclaration == null)
            {
                throw new ArgumentNullException(nameof(vertexDeclaration));
            }
            // A null graphicsDevice is accepted and stored here; XNA's VertexBuffer constructor
            // throws ArgumentNullException for it.
            GraphicsDevice = graphicsDevice;
            VertexDeclaration = vertexDeclaration;
            VertexCount = vertexCount;
            BufferUsage = usage;
            data = new byte[vertexCount * vertexDeclaration.VertexStride];
        }

        public VertexBuffer(GraphicsDevice graphicsDevice, Type vertexType, int vertexCount, BufferUsage usage)
            : this(graphicsDevice, ((IVertexType)Activator.CreateInstance(vertexType)).VertexDeclaration, vertexCount, usage)
        {
        }

        public VertexDeclaration VertexDeclaration { get; private set; }

        public int VertexCount { get; private set; }

        public BufferUsage BufferUsage { get; private set; }

        public void SetData<T>(T[] data) where T : struct
        {
            SetData(data, 0, data.Length);
        }

        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            BufferData.Write(this.data, 0, data, startIndex, elementCount);
        }

        /// <summary>
        /// This returns whatever SetData stored, even for a buffer made with BufferUsage.WriteOnly,
        /// where XNA throws NotSupportedException on GetData.
        /// </summary>
        public void GetData<T>(T[] data) where T : struct
        {
            BufferData.Read(this.data, 0, data, 0, data.Length);
        }
    }

    public class IndexBuffer : GraphicsResource
    {
        private readonly byte[] data;

        public IndexBuffer(GraphicsDevice graphicsDevice, IndexElementSize indexElementSize, int indexCount, BufferUsage usage)
        {
            // As in VertexBuffer, a null graphicsDevice is stored without a check here, while XNA
            // throws ArgumentNullException.
            GraphicsDevice = graphicsDevice;
            IndexElementSize = indexElementSize;
            IndexCount = indexCount;
            BufferUsage = usage;
            data = new byte[indexCount * (indexElementSize == IndexElementSize.SixteenBits ? 2 : 4)];
        }

        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int indexCount, BufferUsage usage)
            : this(graphicsDevice, SizeOf(indexType), indexCount, usage)
        {
        }

        public IndexElementSize IndexElementSize { get; private set; }

        public int IndexCount { get; private set; }

        public BufferUsage BufferUsage { get; private set; }

        public void SetData<T>(T[] data) where T : struct
        {
            BufferData.Write(this.data, 0, data, 0, data.Length);
        }

        /// <summary>
        /// BufferUsage.WriteOnly is not enforced on this read either, unlike XNA.
        /// </summary>
        public void GetData<T>(T[] data) where T : struct
        {
            BufferData.Read(this.data, 0, data, 0, data.Length);
        }

        private static IndexElementSize SizeOf(Type indexType)
        {
            if (indexType == typeof(short) || indexType == typeof(ushort))
            {
                return IndexElementSize.SixteenBits;
            }
            if (indexType == typeof(int) || indexType == typeof(uint))
            {
                return IndexElementSize.ThirtyTwoBits;
            }
            throw new NotSupportedException("Index type " + indexType + " is not supported.");
        }
    }

    internal static class BufferData
    {
        public static void Write<T>(byte[] target, int targetOffset, T[] data, int startIndex, int elementCount) where T : struct
        {
            Copy(target, targetOffset, data, startIndex, elementCount, true);
        }

        public static void Read<T>(byte[] source, int sourceOffset, T[] data, int startIndex, int elementCount) where T : struct
        {
            Copy(source, sourceOffset, data, startIndex, elementCount, false);
        }

        private static void Copy<T>(byte[] bytes, int offset, T[] data, int startIndex, int elementCount, bool toBytes) where T : struct
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (startIndex < 0 || elementCount < 0 || startIndex + elementCount > data.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(elementCount));
            }
            int elementSize = Marshal.SizeOf(typeof(T));
            int byteCount = elementCount * elementSize;
            if (offset < 0 || offset + byteCount > bytes.Length)
            {
                throw new ArgumentException("The data is larger than the buffer.", nameof(data));
            }
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                IntPtr address = handle.AddrOfPinnedObject() + startIndex * elementSize;
                if (toBytes)
                {
                    Marshal.Copy(address, bytes, offset, byteCount);
                }
                else
                {
                    Marshal.Copy(bytes, offset, address, byteCount);
                }
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
