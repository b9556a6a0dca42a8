// Stands in for NGraphics' Point: a touch position in a view's coordinates.
namespace NGraphics
{
    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
