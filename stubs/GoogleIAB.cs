// Stand-in for the Google Play billing plug-in (namespace Prime31): no store is reached. It answers
// unpaid: a purchase fails and a query finds nothing owned, unless a test has marked the product
// paid with setPaid. Results arrive on the next frame through the player loop, never inside the call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;

		public override string ToString ()
		{
			return productId;
		}
	}

	public class GoogleSkuInfo { }

	public static class GoogleIAB
	{
		static readonly HashSet<string> paid = new HashSet<string>();

		/// <summary>For a test only: the account has paid for this product.</summary>
		public static void setPaid (string productId)
		{
			paid.Add(productId);
		}

		public static void init (string publicKey)
		{
			Debug.Log("GoogleIAB.init");
		}

		public static void queryInventory (string[] skus)
		{
			GoogleIABManager.queried(skus.Where(paid.Contains).Select(s => new GooglePurchase { productId = s }).ToList());
		}

		public static void purchaseProduct (string productId, string developerPayload)
		{
			GoogleIABManager.purchased(productId, paid.Contains(productId));
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void queried (List<GooglePurchase> owned)
		{
			Engine.Later(() => queryInventorySucceededEvent?.Invoke(owned, new List<GoogleSkuInfo>()));
		}

		internal static void purchased (string productId, bool isPaid)
		{
			Engine.Later(() =>
			{
				if (isPaid) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = productId });
				else purchaseFailedEvent?.Invoke("not paid", 1);
			});
		}
	}

	public static class Utils
	{
		public static void logObject (object obj)
		{
			Debug.Log("[" + string.Join(", ", ((IEnumerable)obj).Cast<object>()) + "]");
		}
	}
}
