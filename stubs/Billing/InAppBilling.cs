// Stand-in for the app-store billing service (in-app coin purchases): connects, and answers every purchase unpaid unless a test's own call says paid.
using System;

namespace Billing
{
	public static class InAppBilling
	{
		static bool connected;
		static bool payNext;

		/// <summary>Test hook: the next purchase (only that one) answers paid. Nothing in the game or the player calls it.</summary>
		public static void PayNextPurchase() { payNext = true; }

		/// <summary>Opens the service; answers on the next frame with (ok, error).</summary>
		public static void Connect(Action<bool, string> onConnected)
		{
			UnityEngine.Engine.After(0, () => { connected = true; onConnected(true, null); });
		}

		/// <summary>Buys a product; answers on the next frame with (paid, error). Unpaid unless PayNextPurchase was called.</summary>
		public static void Purchase(string productId, Action<bool, string> onResult)
		{
			UnityEngine.Engine.After(0, () =>
			{
				if (!connected) { onResult(false, "billing service not connected"); return; }
				bool paid = payNext;
				payNext = false;
				onResult(paid, paid ? null : "payment for " + productId + " was not completed");
			});
		}
	}
}
