// Stand-in of the store's billing plug-in. No store is reachable, so every purchase is answered
// through the failure callback: unpaid. Only a test's own call may set answerPaid.
using System;
using UnityEngine;

namespace Sdkbox
{
	public struct Product
	{
		public string name;
	}

	public class IAP : MonoBehaviour
	{
		public Action<Product> onSuccess;
		public Action<Product, string> onFailure;
		internal bool answerPaid;

		public void purchase (string name)
		{
			var product = new Product { name = name };
			if (answerPaid) {
				Console.WriteLine ("Store: " + name + " paid");
				onSuccess (product);
			} else {
				Console.WriteLine ("Store: " + name + " not paid");
				onFailure (product, "no payment");
			}
		}
	}
}
