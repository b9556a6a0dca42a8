/*
 * Two photo-sharing states; ReadySharing comes first, so it is the default value.
 */
namespace Credits.Enums
{
    public enum EPhotoShareState
    {
        ReadySharing,
        DoneSharing
    }

}
