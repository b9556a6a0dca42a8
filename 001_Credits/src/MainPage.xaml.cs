/*
 * Drives an animated credits screen. On load it fills a text element from the "text" application
 * resource. Each resize rebuilds a random starfield sized to the background and restarts the Move
 * storyboard, and a left click also restarts Move. After each run, the Blink storyboard is pointed
 * at a random star and started again. This works because stars are named "E0", "E1" and so on up
 * to the star count.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Credits
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            Blink.AutoReverse = true;
            Blink.Completed += new EventHandler(this.Blink_Completed);
            Blink.Begin();
        }

        private void Blink_Completed(object sender, EventArgs e)
        {
            BlinkAgain();
        }

        private void BlinkAgain()
        {
            // Stops the storyboard so the new target is used when it begins again.
            Blink.Stop();
            // Next(count) returns 0 to count-1, matching the names FillStarfield gives: with 100
            // stars, "E0" to "E99".
            string name = "E" + (new Random()).Next(Starfield.Children.Count);
            // Both child animations get the same target, so they animate one star together.
            Blink.Children[0].SetValue(Storyboard.TargetNameProperty, name);
            Blink.Children[1].SetValue(Storyboard.TargetNameProperty, name);
            Blink.Begin();
        }

        private void FillStarfield()
        {
            Starfield.Children.Clear();

            double h = Background.ActualHeight;
            double w = Background.ActualWidth;

            Random rnd = new Random();
            // The star count is half the sum of the sides: an 800x600 background gives 700 stars.
            for (int i = 0; i < (w + h) / 2; i++)
            {
                int n = rnd.Next((int)w);
                int m = rnd.Next((int)h);

                Ellipse item = new Ellipse();


                item.Name = "E" + i;
                Canvas.SetLeft(item, n);
                Canvas.SetTop(item, m);

                // Every tenth star (i = 0, 10, 20 and so on) is drawn larger: 70 of the 700 above.
                if (i % 10 == 0)
                {
                    item.Width = 4;
                    item.Height = 4;
                }
                else
                {
                    item.Width = 2;
                    item.Height = 2;
                }

                item.Fill = First.Fill;

                Starfield.Children.Add(item);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Literal backslash-n pairs in the resource become line breaks; if the lookup or
                // conversion throws, the fallback message is shown instead.
                Text.Text = Application.Current.Resources["text"].ToString().Replace("\\n", "\r\n");
            }
            catch (Exception)
            {
                Text.Text = "No text provided!";
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            FillStarfield();
            Move.Stop();
            Move.Begin();
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Move.Stop();
            Move.Begin();
        }
    }
}
