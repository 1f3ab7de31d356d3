// Stand-in for the rest of the LZMA SDK (of which src/SevenZip is part): the LZMA encoder, handing on to SharpCompress.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
	public class Encoder
	{
		// SharpCompress writes the compressed data here; Code passes it on.
		MemoryStream buffer = new MemoryStream();
		LzmaStream lzma;

		public Encoder()
		{
			lzma = new LzmaStream(LzmaEncoderProperties.Default, false, buffer);
		}

		// The 5 property bytes: lc/lp/pb in one byte, then the dictionary size.
		public void WriteCoderProperties(Stream outStream)
		{
			outStream.Write(lzma.Properties, 0, 5);
		}

		public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
		{
			inStream.CopyTo(lzma);
			lzma.Dispose();
			buffer.WriteTo(outStream);
		}
	}
}
