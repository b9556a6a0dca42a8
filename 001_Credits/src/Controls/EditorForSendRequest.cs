namespace Credits.Controls
{
    /// <summary>
    /// Message editor of the contact form.
    /// </summary>
    public class EditorForSendRequest : ExtendedBorderEditor
    {
        public string PlaceHolder
        {
            get { return Placeholder; }
            set { Placeholder = value; }
        }

        public double FontSizeForEntryPlaceHolder { get; set; }
    }
}
