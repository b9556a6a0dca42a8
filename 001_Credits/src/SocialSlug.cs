/*
 * Short string codes for three social networks, as read-only fields.
 */
namespace Credits
{
	public static class SocialSlug
    {
		public static readonly string Facebook = "fb";
		public static readonly string Twitter = "tw";
		public static readonly string Instagram = "inst";
    }
}
