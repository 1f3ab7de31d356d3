// Stand-in for the rest of the LZMA SDK (of which src/SevenZip is part): the range decoder that BitTreeDecoder reads from.
using System.IO;

namespace SevenZip.Compression.RangeCoder
{
	class Decoder
	{
		public uint Range;
		public uint Code;
		public Stream Stream;

		// The coded data opens with 5 bytes: a zero, then the first 32 bits of the code.
		public void Init(Stream stream)
		{
			Stream = stream;
			Code = 0;
			Range = 0xFFFFFFFF;
			for (int i = 0; i < 5; i++)
				Code = (Code << 8) | (byte)Stream.ReadByte();
		}

		// Keeps Range above 2^24 by shifting in the next byte.
		public void Normalize()
		{
			while (Range < (1u << 24))
			{
				Code = (Code << 8) | (byte)Stream.ReadByte();
				Range <<= 8;
			}
		}
	}
}
