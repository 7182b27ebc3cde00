/*
 * Names the four store platforms as enum values, starting at zero.
 */
namespace SIS{
	public enum IAPPlatform
	{
		GooglePlay,
		Amazon,
		iOSAppStore,
		WindowsPhone8
	}
}
