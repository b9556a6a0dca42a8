using System.Threading.Tasks;
using Credits.Services.SaveImage;

namespace Credits.Droid.Services.SaveImage
{
	public class SaveImageService : ISaveImageService
	{
		/// <summary>
		/// Always completes with an empty string; no file path is produced.
		/// </summary>
		public async Task<string> SaveImageAsync(string imageUrl)
		{
			return string.Empty;
		}
	}
}
