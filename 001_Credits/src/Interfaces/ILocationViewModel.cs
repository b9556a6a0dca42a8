/*
 * Location view model contract with a settable title and coordinates, a read-only description and
 * a command.
 */
using System.Windows.Input;

namespace Credits.Interfaces
{
    public interface ILocationViewModel
    {
        string Title { get; set; }
        string Description { get; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        ICommand Command { get; }
    }
}
