/*
 * Navigation modes are numbered from 1, so the default value 0 matches no mode.
 */
namespace Credits.Enums
{
    public enum NavigationModeEnum {

        CarMode = 1,
        BusMode,
        CycleMode,
        OnFootMode
    }
}
