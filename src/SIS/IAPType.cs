using System;

namespace SIS{
	/// <summary>
	/// Define Product Type for SIS.
	/// </summary>
	public enum IAPType{
		consumable,  
		nonConsumable,
		subscription,
		consumableVirtual,
		nonConsumableVirtual
	}
}
