/*
 * Four enum values, none, onStart, onPurchase and both, numbered from zero.
 */
namespace SIS{
	public enum VerificationType{
		none,
		onStart,
		onPurchase,
		both
	}
}
