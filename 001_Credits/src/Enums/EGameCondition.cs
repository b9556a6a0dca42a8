/*
 * Three game conditions with fixed numbers 0 to 2; GamesAvaliable, at 0, is the default.
 */
namespace Credits.Enums
{
    public enum EGameCondition
    {
        GamesAvaliable = 0,
        GamesInavaliable = 1,
        Congratulations = 2
    }

}
