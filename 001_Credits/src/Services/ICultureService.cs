/*
 * Exposes one synchronous method that returns a CultureInfo to callers.
 */
using System.Globalization;

namespace Credits.Services
{
    public interface ICultureService
    {
        CultureInfo GetCulture();
    }
}
