/*
 * Draws a three-point polygon whose width follows an angle computed from the slider value and a
 * diagonal chosen by kb. Loading, slider changes and right-clicks all redraw through zeichne. The
 * mouse wheel scales the polygon, and left-dragging moves the window.
 */
namespace WpfTest {
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : Window {
        
        /// <summary>
        /// Toggled by right-click; true picks the larger diagonal and the "KB" label, false the
        /// smaller one and "APSC".
        /// </summary>
        public bool kb;
        
        public MainWindow() {
            InitializeComponent();
        }
        
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            DragMove();
        }
        
        private void Polygon_MouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            kb = !kb;
            zeichne(brennweiteSlider.Value);
        }
        
        private void poly1_MouseWheel(object sender, MouseWheelEventArgs e) {
            PointCollection points = new PointCollection();
            // A delta of 120 gives 1.12; a delta of -1000 gives 0, and the early return keeps the
            // polygon from collapsing.
            decimal factor = e.Delta / 1000m + 1m;
            if (factor == 0m) {
                return;
            }
            points.Add(new Point((double)Math.Round((decimal)poly1.Points[0].X * factor), poly1.Points[0].Y));
            points.Add(new Point((double)Math.Round((decimal)poly1.Points[1].X * factor), (double)Math.Round((decimal)poly1.Points[1].Y * factor, 0)));
            points.Add(new Point((double)Math.Round((decimal)poly1.Points[2].X * factor), poly1.Points[2].Y));
            poly1.Points = points;
        }
        
        private void brennweiteSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            zeichne(e.NewValue);
        }
        
        private void zeichne(double pBrennweite) {
            // Gives 43 when kb is set, otherwise 43/1.5 ≈ 28.67, which rounds to 29.
            double diagonale = Math.Round(kb ? 43 : 43 / 1.5, 0);
            // Full angle in radians; for a value of 50 with kb set, 2·atan(0.43) ≈ 0.812 rad ≈
            // 46.5°.
            double winkel = 2 * Math.Atan(diagonale / (2 * pBrennweite));
            if (brennweiteLbl != null) {
                brennweiteLbl.Content = pBrennweite + "mm " + Math.Round(winkel * 180 / Math.PI, 1) + "° " + (kb ? "KB" : "APSC");
            }
            // The height comes from Points[1].Y, so earlier wheel scaling carries into this width;
            // Points[0] is never moved here.
            double breite = 2 * poly1.Points[1].Y * Math.Tan(winkel / 2);
            poly1.Points[2] = new Point(breite, poly1.Points[2].Y);
            poly1.Points[1] = new Point(breite / 2, poly1.Points[1].Y);
        }
        
        private void MainForm_Loaded(object sender, RoutedEventArgs e) {
            zeichne(brennweiteSlider.Value);
        }
    }
}
