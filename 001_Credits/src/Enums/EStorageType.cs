/*
 * Two storage kinds, memory or disk; Memory, at 0, is the default.
 */
namespace Credits.Enums
{
	public enum EStorageType
	{
		Memory,
		Disk
	}
}
