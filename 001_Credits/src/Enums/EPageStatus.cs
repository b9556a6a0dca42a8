/*
 * Page loading states; IsLoading comes first, so it is the default value.
 */
namespace Credits.Enums
{
    public enum EPageStatus
    {
        IsLoading,
        IsLoaded,
        IsEmpty
    }
}
