/*
 * Checks that a game save survives the round trip used for storage: GameData goes to XML, UTF-8,
 * LZMA and Base64, then back again. Between the two halves, the raw LZMA bytes are decoded
 * directly with SharpCompress's LzmaStream. That proves the compressed layout is a standard LZMA
 * header and not only readable by CompressManager. The loaded object must match the fields that
 * were set, including nested lists and enum values.
 */
using System;
using System.IO;
using System.Text;
using SharpCompress.Compressors.LZMA;
using Xunit;

public class SaveFormatTests {

	[Fact]
	public void SaveComesBackEqual () {
		GameData gameData = new GameData ();
		gameData.key = "device-1";
		gameData.playerData.coinSingle = 12345;
		gameData.playerData.gemSingle = 67;
		gameData.playerData.guideStep = 18;
		gameData.playerData.weapons.Add (new Equipment { type = (int)EquipmentType.Sniper, index = 20, level = 4, isGot = true });
		// maps holds arrays of Map, so the check below reads it as maps [0][0].
		gameData.playerData.maps.Add (new Map[] { new Map { index = 3 } });
		gameData.playerData.mainPanelSales.Add (SaleType.HanBingShaShou);
		gameData.timeLine.line = 1;

		// As DataManager.Save: XML, UTF-8, LZMA, Base64.
		ArchiveXml ax = new ArchiveXml ();
		byte[] utf8 = Encoding.UTF8.GetBytes (ax.SerializeObject (gameData, typeof(GameData)));
		byte[] lzma = CompressManager.CompressLZMA (utf8);
		string saved = Convert.ToBase64String (lzma);

		// Layout: 5 property bytes, the 8-byte source length, then the LZMA data.
		Assert.Equal (utf8.Length, BitConverter.ToInt64 (lzma, 5));
		byte[] properties = lzma [0..5];
		// The LZMA data starts at offset 13, the 5 property bytes plus the 8 length bytes.
		Stream data = new MemoryStream (lzma, 13, lzma.Length - 13);
		MemoryStream decoded = new MemoryStream ();
		// The compressed size is passed as -1 and the output size as the UTF-8 length, so decoding
		// stops after exactly that many bytes.
		new LzmaStream (properties, data, -1, utf8.Length).CopyTo (decoded);
		Assert.Equal (utf8, decoded.ToArray ());

		// As DataManager.Load.
		string xml = Encoding.UTF8.GetString (CompressManager.DecompressLZMA (Convert.FromBase64String (saved)));
		GameData loaded = (GameData)ax.DeserializeObject (xml, typeof(GameData));
		Assert.Equal ("device-1", loaded.key);
		Assert.Equal (12345, loaded.playerData.coinSingle);
		Assert.Equal (67, loaded.playerData.gemSingle);
		Assert.Equal (18, loaded.playerData.guideStep);
		Assert.Equal (20, loaded.playerData.weapons [0].index);
		Assert.Equal (4, loaded.playerData.weapons [0].level);
		Assert.True (loaded.playerData.weapons [0].isGot);
		Assert.Equal (3, loaded.playerData.maps [0][0].index);
		Assert.Equal (SaleType.HanBingShaShou, loaded.playerData.mainPanelSales [0]);
		Assert.Equal (1, loaded.timeLine.line);
	}
}
