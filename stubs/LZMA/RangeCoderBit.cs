// Stand-in for the rest of the LZMA SDK (of which src/SevenZip is part): one adaptive bit probability of the range decoder.
namespace SevenZip.Compression.RangeCoder
{
	struct BitDecoder
	{
		// Prob is the chance of a 0 bit, out of 2^11; each decoded bit moves it 1/32 of the way.
		const int kNumBitModelTotalBits = 11;
		const uint kBitModelTotal = 1 << kNumBitModelTotalBits;
		const int kNumMoveBits = 5;
		uint Prob;

		public void Init() { Prob = kBitModelTotal >> 1; }

		public uint Decode(Decoder rangeDecoder)
		{
			uint bound = (rangeDecoder.Range >> kNumBitModelTotalBits) * Prob;
			uint bit;
			if (rangeDecoder.Code < bound)
			{
				rangeDecoder.Range = bound;
				Prob += (kBitModelTotal - Prob) >> kNumMoveBits;
				bit = 0;
			}
			else
			{
				rangeDecoder.Range -= bound;
				rangeDecoder.Code -= bound;
				Prob -= Prob >> kNumMoveBits;
				bit = 1;
			}
			rangeDecoder.Normalize();
			return bit;
		}
	}
}
