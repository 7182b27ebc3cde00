// Stand-in for the Simple IAP System's billing: the store shows the player's saved cash; no
// purchase completes (it answers unpaid).
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace SIS
{
	public class IAPListener : MonoBehaviour
	{
		public static int cash;

		void Awake ()
		{
			cash = ObscuredPrefs.GetInt ("Cash");
		}
	}
}
