// Stand-in for XNA 4.0's PacketReader and PacketWriter: a BinaryReader/BinaryWriter over an in-memory buffer; see README.md.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    public class PacketWriter : BinaryWriter
    {
        public PacketWriter()
            : base(new MemoryStream())
        {
        }

        internal byte[] TakeData()
        {
            Flush();
            byte[] data = ((MemoryStream)BaseStream).ToArray();
            BaseStream.SetLength(0);
            return data;
        }
    }

    public class PacketReader : BinaryReader
    {
        public PacketReader()
            : base(new MemoryStream())
        {
        }

        internal void SetData(byte[] data)
        {
            BaseStream.SetLength(0);
            BaseStream.Write(data, 0, data.Length);
            BaseStream.Position = 0;
        }
    }
}
