using System.Windows.Input;
using Credits.Interfaces;

namespace Credits.Models
{
    /// <summary>
    /// A titled point that MapBehavior turns into a map pin.
    /// </summary>
    public class AddressPin : ILocationViewModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public ICommand Command { get; set; }
    }
}
