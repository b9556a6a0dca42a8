namespace Credits.Controls
{
    /// <summary>
    /// One tab of ImageSwitcher; ID is the value ActiveItem takes when the tab is tapped.
    /// </summary>
    public class ImageSwitcherItemModel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string InactiveImageSource { get; set; }
        public string ActiveImageSource { get; set; }
    }
}
