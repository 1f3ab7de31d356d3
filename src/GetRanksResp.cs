/*
 * Wraps a list of Rank rows in one public data field.
 */
using System.Collections.Generic;

public class GetRanksResp {
	public List<Rank> data;
}
