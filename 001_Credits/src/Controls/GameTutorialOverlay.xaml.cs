using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;

namespace Credits.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GameTutorialOverlay : ContentView
	{
		/// <summary>
		/// Once the accumulated horizontal drag exceeds this many units, the overlay fades out and
		/// runs the command of its first tap recognizer.
		/// </summary>
		private int _targetCardDistance = 50;
		private uint _animationTime = 1000;
		private float _cardDistance;
		/// <summary>
		/// iOS only: holds the last translation so the next gesture continues from where the
		/// overlay stopped, since TotalX restarts at zero for each pan.
		/// </summary>
		private float _panOffsetX;
		private float _startX;
		private float _lastDiffX;
		private PanGestureRecognizer _panGesture;

		public GameTutorialOverlay()
		{
			InitializeComponent();

			_panGesture = new PanGestureRecognizer();
			_panGesture.PanUpdated += OnPanUpdated;

			GestureRecognizers.Add(_panGesture);
		}

		private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
		{
			switch (e.StatusType) 
			{
				case GestureStatus.Started:
					HandleTouchStart((float)e.TotalX);
					break;
				case GestureStatus.Running:
					if (_panOffsetX != 0) 
					{
						// Both branches pass TotalX plus the offset; on iOS, a second pan of 20
						// after ending at 30 moves the overlay to 50.
						HandleTouch((float)(e.TotalX) + _panOffsetX);
					}
					else 
					{
						HandleTouch((float)(e.TotalX));
					}
					break;
				case GestureStatus.Completed:
					if (Device.RuntimePlatform == Device.iOS) 
					{
						_panOffsetX = _lastDiffX;
					}
					break;
			}
		}

		public void HandleTouchStart(float x)
		{
			this._cardDistance = 0;
			this._startX = x;
		}

		public async void HandleTouch(float diffX)
		{
			if (Device.RuntimePlatform == Device.iOS) 
			{
				_lastDiffX = diffX;

				TranslationX = _lastDiffX;
				_cardDistance = diffX;
			}
			else 
			{
				// Android path: diffX is relative to the pan start, so subtracting _startX adds
				// the step since start onto TranslationX.
				float additionalDiffX = diffX - _startX;
				TranslationX = TranslationX + additionalDiffX;
				_cardDistance += additionalDiffX;
			}

			// The int cast truncates, so 50.9 does not pass; the drag must reach 51.
			if (Math.Abs((int)_cardDistance) > this._targetCardDistance)
			{
				// Unsubscribing before the await stops later pan updates from starting the fade
				// and command again during the animation.
				_panGesture.PanUpdated -= OnPanUpdated;
				await this.FadeTo(0, _animationTime);
				((TapGestureRecognizer)this.stack.GestureRecognizers.FirstOrDefault()).Command.Execute(null);
			}
		}
	}
}
