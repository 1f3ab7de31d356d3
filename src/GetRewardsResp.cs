/*
 * Wraps a list of RewardsData entries in one public data field.
 */
using System.Collections.Generic;

public class GetRewardsResp {
	public List<RewardsData> data;
}
