/*
 * Three enum values, none, cached and overwrite, numbered zero to two.
 */
namespace SIS{
	public enum RemoteType{
		
		none,
		cached,
		overwrite
		
	}
}
