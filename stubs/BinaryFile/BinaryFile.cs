// Stand-in for the outside BinaryFile library, which can't be had here: only what the program
// calls, reading images stored one after another as a 4-byte little-endian length and the bytes
// of an image file.
using System.Drawing;
using System.IO;

namespace BinaryFile
{
    public class BinaryFile
    {
        private BinaryReader reader;

        public BinaryFile(Stream s, bool b)
        {
            reader = new BinaryReader(s);
        }
        /// <summary>
        /// Reads the next image of the stream; past its end this throws EndOfStreamException.
        /// </summary>
        public Bitmap RetrieveImage()
        {
            int length = reader.ReadInt32();
            using (Image image = Image.FromStream(new MemoryStream(reader.ReadBytes(length))))
                return new Bitmap(image);
        }
    }
}
