/*
 * Draws an optional rounded border around an ExtendedBorderEditor on Android. OnElementChanged
 * caches the element, clears the native background, and sets the padding, the hint and the hint
 * and text colours. Draw then reads the cached element's HasBorder and BorderColor on each pass
 * and strokes a rounded-rectangle outline over the base drawing.
 */
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Credits.Helpers;

[assembly: ExportRenderer(typeof(Credits.Controls.ExtendedBorderEditor), typeof(Credits.Droid.Renderers.ExtendedBorderEditorRenderer))]

namespace Credits.Droid.Renderers
{
    public class ExtendedBorderEditorRenderer : EditorRenderer
    {
        /// <summary>
        /// One Paint is reused across Draw calls; its colour, width and style are set again on each
        /// pass.
        /// </summary>
        private Paint paint = new Paint();

        private Credits.Controls.ExtendedBorderEditor element;

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                element = e.NewElement as Credits.Controls.ExtendedBorderEditor;
            }

            Control.SetBackgroundColor(Android.Graphics.Color.Transparent);

            if (Control != null)
            {
                Control.SetPadding(16, 20, 0, 25);
                Control.Hint = element.Placeholder;
                Control.SetHintTextColor(StyleManager.GetAppResource<Xamarin.Forms.Color>("placeHolderColor").ToAndroid());
                Control.SetTextColor(StyleManager.GetAppResource<Xamarin.Forms.Color>("cardTextColor").ToAndroid());
            }
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            // Without a cached element, or with HasBorder false, only the plain editor is drawn.
            if (element == null || !element.HasBorder)
                return;

            float height = Height;
            float width = Width;

            // When the pivot sits at the view's centre, this gives the view's own bounds: width
            // 200 and height 80 give the rectangle 0,0 to 200,80.
            var left = PivotX - width / 2;
            var top = PivotY - height / 2;
            var right = left + Width;
            var bottom = top + height;

            // This is 10 dp in pixels, so a density of 2 gives a corner radius of 20 px.
            var cornerRadius = Xamarin.Forms.Platform.Android.ContextExtensions.ToPixels(Xamarin.Forms.Forms.Context, 10);

            Path drawingArea = new Path();
            // Each straight edge stops cornerRadius short of a corner. QuadTo then uses the real
            // corner as its control point to round it off.
            drawingArea.MoveTo(left + cornerRadius, top);
            drawingArea.LineTo(right - cornerRadius, top);
            drawingArea.QuadTo(right, top, right, top + cornerRadius);
            drawingArea.LineTo(right, bottom - cornerRadius);
            drawingArea.QuadTo(right, bottom, right - cornerRadius, bottom);
            drawingArea.LineTo(left + cornerRadius, bottom);
            drawingArea.QuadTo(left, bottom, left, bottom - cornerRadius);
            drawingArea.LineTo(left, top + cornerRadius);
            drawingArea.QuadTo(left, top, left + cornerRadius, top);
            drawingArea.Close();

            var color = element.BorderColor.ToAndroid();
            paint.SetARGB(color.A, color.R, color.G, color.B);
            // The stroke is centred on the path, so 2 px of it falls on each side of the outline.
            paint.StrokeWidth = 4;
            paint.SetStyle(Paint.Style.Stroke);

            canvas.DrawPath(drawingArea, paint);
        }
    }
}
