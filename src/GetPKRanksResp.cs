/*
 * Wraps a list of PKRank rows in one public data field.
 */
using System.Collections.Generic;

public class GetPKRanksResp {
	public List<PKRank> data;
}
