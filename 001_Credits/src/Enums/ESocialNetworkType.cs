/*
 * Three social network types, numbered 0 to 2 in the order they are declared.
 */
namespace Credits.Enums
{
	public enum ESocialNetworkType
	{
		Facebook,
		Twitter,
		Instagram
	}
}
