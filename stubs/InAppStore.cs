// Stand-in for the app store's billing (there is no store here): every purchase answers unpaid, and
// nothing is granted, unless a test's own call has set the answer to paid.
using UnityEngine;

public static class InAppStore
{
	static bool answerPaid;

	/// <summary>For tests only: what the next purchases answer.</summary>
	public static void AnswerPaidForTest(bool paid)
	{
		answerPaid = paid;
	}

	/// <summary>Buys the product; the callback runs only when it was paid.</summary>
	public static void Buy(string product, System.Action onPaid)
	{
		MonoBehaviour.print("billing: " + product + (answerPaid ? " paid" : " not paid"));
		if (answerPaid)
		{
			onPaid();
		}
	}
}
