/*
 * Names three card view states; Loading comes first, so it is the default value.
 */
namespace Credits.Enums
{
    public enum ECardViewState
    {
        Loading,
        ContentUploaded,
        GameOver
    }

}
