/*
 * Holds one route step's plain-text instruction, distance and duration text.
 */
namespace Credits
{
    public class RouteStepModel
    {
        public string Instructions {get;set;}
        public string Distance { get; set; }
        public string Duration { get; set; }
    }
}
