/*
 * Checks that a coin pack's pay request is answered a few frames later, unpaid by default and paid
 * once Host.payPaid is set.
 */
using UnityEngine;
using Xunit;

public class PayTests {

	[Fact]
	public void CoinPackIsAnsweredUnpaidUnlessTheTestPays () {
		Game.Boot();
		bool? paid = null;
		RaldabexPayObserver.instance.Pay(RaldabexPayObserver.PAY_IDS.CHARGE_10K_COIN, (id, result) => paid = result);
		Assert.Null(paid);
		Host.Run(2);
		Assert.False(paid);

		Host.payPaid = true;
		paid = null;
		RaldabexPayObserver.instance.Pay(RaldabexPayObserver.PAY_IDS.CHARGE_10K_COIN, (id, result) => paid = result);
		Host.Run(2);
		Assert.True(paid);
	}
}
