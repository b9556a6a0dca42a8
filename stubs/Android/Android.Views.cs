// Stands in for Android.Views (View, ViewGroup, MotionEvent and the enums the renderers use): views that hold
// their values and draw nothing.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public Color BackgroundColor { get; private set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Always the centre of the view here; Android's pivot also starts at the centre but can be
        /// set.
        /// </summary>
        public float PivotX => Width / 2f;

        public float PivotY => Height / 2f;

        public bool SoundEffectsEnabled { get; set; }

        public Color DrawingCacheBackgroundColor { get; set; }

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        /// <summary>
        /// Padding is dropped, whereas Android's View keeps it and reports it through PaddingLeft
        /// and the other padding properties.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public class MotionEvent : Java.Lang.Object
    {
        private float _x, _y;

        public MotionEventActions Action { get; private set; }

        public float GetX() => _x;

        public float GetY() => _y;
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4
    }

    [System.Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterVertical = 16
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = int.MinValue
    }
}
