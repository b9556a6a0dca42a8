/*
 * Registers the Android image-saving service with the Xamarin.Forms dependency service.
 */
using System.Threading.Tasks;
using Credits.Services.SaveImage;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.SaveImage.SaveImageService))]

namespace Credits.Droid.Services.SaveImage
{
	public class SaveImageService : ISaveImageService
	{
		public async Task<string> SaveImageAsync(string imageUrl)
		{
			return string.Empty;
		}
	}
}
