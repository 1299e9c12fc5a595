// Stand-in for the game's in-app billing wrapper (the store is not available here): it answers unpaid and restores nothing.
using UnityEngine;

namespace KC
{
	public class AVInAppUnity : MonoBehaviour
	{
		public static AVInAppUnity Instance;

		private bool m_AnswerPaid = false;

		private void Awake()
		{
			Instance = this;
		}

		// Test driver: from now on the store answers every purchase paid.
		public void AnswerPaidForTest()
		{
			m_AnswerPaid = true;
		}

		public void RequestPurchase(AVInAppPurchase purchase)
		{
			if (m_AnswerPaid)
			{
				purchase.Bought();
			}
		}

		public void RestorePurchases()
		{
		}
	}
}
