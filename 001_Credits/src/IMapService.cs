/*
 * Contract for getting a route between two positions as a list of map positions wrapped in
 * AOResult; the mode defaults to CarMode.
 */
using System.Threading.Tasks;
using Xamarin.Forms.Maps;
using System.Collections.Generic;
using Credits.Enums;

namespace Credits
{
    public interface IMapService
    {
        Task<AOResult<List<Position>>> GetRouteAsync(Position startPosition, Position endPosition, NavigationModeEnum mode = NavigationModeEnum.CarMode);
    }
}
