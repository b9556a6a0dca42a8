/*
 * Passes Android touch events on a GestureContentView to its shared TouchesBegan, TouchesMoved,
 * TouchesEnded and TouchesCancelled handlers, giving each the first pointer's position in
 * density-independent units. A true result from a handler keeps the event from the base renderer;
 * a false result, or no element, also sends the event to base.OnTouchEvent.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Credits.Controls;
using Credits.Droid.Renderers;

[assembly: ExportRenderer(typeof(GestureContentView), typeof(GestureContentViewRenderer))]
namespace Credits.Droid.Renderers
{
	public class GestureContentViewRenderer : ViewRenderer
	{
		#region Overrides

		/// <summary>
		/// Only down, move, up and cancel reach the shared view, and the base renderer only when the
		/// shared view leaves them; other actions, such as a second finger going down, go only to the
		/// base renderer.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
            if (e.Action == MotionEventActions.Down) {
                TouchDown(e);
            } else if (e.Action == MotionEventActions.Move) {
                TouchMove(e);
            } else if (e.Action == MotionEventActions.Up) {
                TouchUp(e);
            } else if (e.Action == MotionEventActions.Cancel) {
                TouchCancel(e);
            } else {
                return base.OnTouchEvent(e);
            }
			
            // The four handled actions report the event as consumed even when the shared view
            // declined it, so after a down Android keeps delivering the rest of the gesture to
            // this renderer.
            return true;
		}
        #endregion

        #region Methods
        void TouchDown(MotionEvent e) {
            var view = (GestureContentView)Element;
            // Starts true so that the base renderer still gets the event when no element is
            // attached; the base result is discarded, not returned.
            var useBaseClass = true;

            if (view != null) {
                useBaseClass = !view.TouchesBegan(GetPointsFromTouches(e));
            }

            if (useBaseClass) {
                base.OnTouchEvent(e);
            }
        }

        void TouchMove(MotionEvent e) {
            var view = (GestureContentView)Element;
            var useBaseClass = true;

            if (view != null) {
                useBaseClass = !view.TouchesMoved(GetPointsFromTouches(e));
            }

            if (useBaseClass) {
                base.OnTouchEvent(e);
            }
        }

        void TouchUp(MotionEvent e) {
            var view = (GestureContentView)Element;
            var useBaseClass = true;

            if (view != null) {
                useBaseClass = !view.TouchesEnded(GetPointsFromTouches(e));
            }

            if (useBaseClass) {
                base.OnTouchEvent(e);
            }
        }

        void TouchCancel(MotionEvent e) {
            var view = (GestureContentView)Element;
            var useBaseClass = true;

            if (view != null) {
                useBaseClass = !view.TouchesCancelled(GetPointsFromTouches(e));
            }

            if (useBaseClass) {
                base.OnTouchEvent(e);
            }
        }

        /// <summary>
        /// Only one point is ever returned: GetX and GetY without an index read the first pointer,
        /// and dividing by Density turns pixels into units, so x 300 at density 2.0 gives 150.
        /// </summary>
        IEnumerable<NGraphics.Point> GetPointsFromTouches(MotionEvent e)
        {
            var display = Resources.DisplayMetrics;
            var points = new List<NGraphics.Point>();

            points.Add(new NGraphics.Point(e.GetX() / display.Density,
                e.GetY() / display.Density));

            return points;
        }
        #endregion
	}
}
