/*
 * Outcome of a login attempt: success, invalid credentials or any other error.
 */
namespace Credits.Enums
{
	public enum ELoginResult
	{
		Success,
		InvalidCredentials,
		Error
	}
}
