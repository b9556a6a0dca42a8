/*
 * Right and Left choices, numbered 0 and 1, so Right is the default.
 */
namespace Credits.Enums
{
    public enum EPreferences
    {
        Right = 0,
        Left = 1
    }
}
