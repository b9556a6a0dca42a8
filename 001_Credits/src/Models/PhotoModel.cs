namespace Credits.Models
{
    public class PhotoModel
    {
        /// <summary>
        /// Path of the framed photo on the host, e.g. "wwwroot/photos/1.png".
        /// </summary>
        public string FileUrlFramed { get; set; }
    }
}
