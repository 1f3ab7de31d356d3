// Stand-in for the rest of the LZMA SDK (of which src/SevenZip is part): the LZMA decoder, handing on to SharpCompress.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
	public class Decoder
	{
		byte[] properties;

		public void SetDecoderProperties(byte[] properties)
		{
			this.properties = properties;
		}

		// Writes outSize bytes decoded from inStream's current position; that count ends the data,
		// so the compressed size is not needed.
		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			new LzmaStream(properties, inStream, -1, outSize).CopyTo(outStream);
		}
	}
}
