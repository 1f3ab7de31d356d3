/*
 * Wraps a list of RewardsData entries in one public data field.
 */
using System.Collections.Generic;

public class GetPKRewardsResp {
	public List<RewardsData> data;
}
