/*
 * Wraps a list of PKPlayerData entries in one public field, data.
 */
using System.Collections.Generic;

public class UpdatePKDataResp {
	public List<PKPlayerData> data;
}
