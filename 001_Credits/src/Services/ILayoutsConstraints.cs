/*
 * Exposes four read-only padding values as doubles, one for each edge of the screen layout.
 */
namespace Credits.Services
{
    public interface ILayoutsConstraints
    {
        double TopPadding { get;  }

        double BottomPadding { get; }

        double LeftPadding { get; }

        double RightPadding { get; }
    }
}
