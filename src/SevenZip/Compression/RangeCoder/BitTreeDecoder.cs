/*
 * Decodes fixed-width symbols bit by bit from a range decoder, using a binary tree of adaptive bit
 * models indexed from 1, where node m has children 2m and 2m+1. Decode reads the highest bit
 * first, and ReverseDecode reads the lowest bit first. The static ReverseDecode walks a tree
 * stored inside a shared model array from startIndex.
 */
using System;

namespace SevenZip.Compression.RangeCoder
{
	struct BitTreeDecoder
	{
		BitDecoder[] Models;
		int NumBitLevels;

		public BitTreeDecoder(int numBitLevels) {
			NumBitLevels = numBitLevels;
			Models = new BitDecoder[1 << numBitLevels];
		}
	
		public void Init() {
			// Index 0 is never used as a node, so initialisation starts at 1.
			for (uint i = 1; i < (1 << NumBitLevels); i++)
				Models[i].Init();
		}

		public uint Decode(Decoder rangeDecoder) {
			uint m = 1;
			for (int bitIndex = NumBitLevels; bitIndex > 0; bitIndex--)
				m = (m << 1) + Models[m].Decode(rangeDecoder);
			// Removes the leading 1 marker; for example, with 3 levels, reading 1,0,1 makes m =
			// 1101b = 13, and 13 - 8 = 5.
			return m - ((uint)1 << NumBitLevels);
		}

		public uint ReverseDecode(Decoder rangeDecoder) {
			uint m = 1;
			uint symbol = 0;
			for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
			{
				uint bit = Models[m].Decode(rangeDecoder);
				m <<= 1;
				m += bit;
				// The k-th bit read goes to bit k; for example, reading 1,1,0 gives 011b = 3.
				symbol |= (bit << bitIndex);
			}
			return symbol;
		}

		public static uint ReverseDecode(BitDecoder[] Models, UInt32 startIndex,
			Decoder rangeDecoder, int NumBitLevels)
		{
			uint m = 1;
			uint symbol = 0;
			for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
			{
				uint bit = Models[startIndex + m].Decode(rangeDecoder);
				m <<= 1;
				m += bit;
				symbol |= (bit << bitIndex);
			}
			return symbol;
		}
	}
}
