// Stand-in for the shop's payment service: answers unpaid unless a test sets it to pay.
using System;
using UnityEngine;

public static class Billing
{
	static bool paid;

	/// <summary>Asks to buy the product; answers at once: false (unpaid) unless SetPaidForTests(true) was called.</summary>
	public static void Buy(string product, Action<bool> onResult)
	{
		Debug.Log("Billing: buy " + product);
		onResult?.Invoke(paid);
	}

	/// <summary>Makes Buy answer paid or not. Only a test's own call may use it; game and example code never call it.</summary>
	public static void SetPaidForTests(bool paid) => Billing.paid = paid;
}
