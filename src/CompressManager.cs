/*
 * Compresses and decompresses byte arrays in memory with the LZMA SDK. The compressed layout is
 * the encoder properties, then the uncompressed length as 8 BitConverter bytes, then the LZMA
 * stream. DecompressLZMA reads the same pieces in the same order, so the two methods must change
 * together.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using SevenZip.Compression.LZMA;

public class CompressManager : MonoBehaviour {

	public static byte[] CompressLZMA(byte[] inFile)
	{
		SevenZip.Compression.LZMA.Encoder encoder = new SevenZip.Compression.LZMA.Encoder();
		MemoryStream ms = new MemoryStream(inFile);
		MemoryStream ms_comp = new MemoryStream();
		
		encoder.WriteCoderProperties(ms_comp);
		// The length is written in the machine's byte order, and the reader uses BitConverter too,
		// so both ends must share endianness.
		ms_comp.Write(BitConverter.GetBytes(ms.Length), 0, 8);
		encoder.Code(ms, ms_comp, ms.Length, -1, null);
		
		ms_comp.Flush();
		byte[] ret = ms_comp.ToArray();
		ms_comp.Close();
		ms.Close();
		return ret;
	}
	
	public static byte[] DecompressLZMA(byte[] inFile)
	{
		SevenZip.Compression.LZMA.Decoder coder = new SevenZip.Compression.LZMA.Decoder();
		MemoryStream ms = new MemoryStream(inFile);
		MemoryStream ms_outTest = new MemoryStream();
		
		byte[] properties = new byte[5];
		// Reads the 5 property bytes that WriteCoderProperties put first.
		ms.Read(properties, 0, 5);

		byte[] fileLengthByte = new byte[8];
		ms.Read(fileLengthByte, 0, 8);
		long fileLengthLong = BitConverter.ToInt64(fileLengthByte, 0);
		
		coder.SetDecoderProperties(properties);
		// The stored length is passed as the output size, which tells the decoder where to stop.
		coder.Code(ms, ms_outTest, ms.Length, fileLengthLong, null);
		
		ms_outTest.Flush();
		byte[] ret = ms_outTest.ToArray();
		ms_outTest.Close();
		ms.Close();
		return ret;
	}
}
