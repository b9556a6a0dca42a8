/*
 * Places visible children one after another along Orientation and starts a new line when the next
 * child would pass the available length. Measuring and arranging share one pass, Arrange, which
 * positions children only when it is given an origin. Spacing separates both the children within a
 * line and the lines themselves.
 */
using System;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Lays children out in a row (or column) and wraps to a new one when the space runs out.
    /// </summary>
    public class WrapLayoutOld : Layout<View>
    {
        public double Spacing { get; set; }

        public StackOrientation Orientation { get; set; }

        /// <summary>
        /// Measuring runs the same pass without an origin, so the reported size matches the
        /// arrangement.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Arrange(widthConstraint, heightConstraint, null));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            Arrange(width, height, new Point(x, y));
        }

        /// <summary>
        /// Measures the children and, when origin is given, places them. Returns the size used.
        /// </summary>
        private Size Arrange(double width, double height, Point? origin)
        {
            var horizontal = Orientation == StackOrientation.Horizontal;
            var limit = horizontal ? width : height;
            double along = 0, across = 0, line = 0, longest = 0;

            foreach (var child in Children)
            {
                if (!child.IsVisible)
                {
                    continue;
                }

                var request = child.Measure(width, height).Request;
                var childAlong = horizontal ? request.Width : request.Height;
                var childAcross = horizontal ? request.Height : request.Width;

                // A child wraps only if it is not first on its line, so a child longer than the
                // limit gets a line of its own. For example, with width 100, spacing 10 and
                // children 40 wide, two fit at 0 and 50, and the third, starting at 100, wraps.
                if (along > 0 && along + childAlong > limit)
                {
                    across += line + Spacing;
                    along = 0;
                    line = 0;
                }

                if (origin.HasValue)
                {
                    LayoutChildIntoBoundingRegion(child, horizontal
                        ? new Rectangle(origin.Value.X + along, origin.Value.Y + across, childAlong, childAcross)
                        : new Rectangle(origin.Value.X + across, origin.Value.Y + along, childAcross, childAlong));
                }

                longest = Math.Max(longest, along + childAlong);
                along += childAlong + Spacing;
                line = Math.Max(line, childAcross);
            }

            return horizontal ? new Size(longest, across + line) : new Size(across + line, longest);
        }
    }
}
