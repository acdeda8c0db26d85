using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.View
{
    /// <summary>
    /// Interaction logic for OverlayInputControl.xaml
    /// </summary>
    public partial class OverlayInputControl : UserControl
    {
        /// <summary>
        /// Changes run through onBoxWidthPropertyChanged, which currently does nothing.
        /// </summary>
        public static readonly DependencyProperty BoxWidthProperty = DependencyProperty.Register("BoxWidth", typeof(int), typeof(OverlayInputControl), new FrameworkPropertyMetadata(onBoxWidthPropertyChanged));
        public int BoxWidth
        {
            get { return (int)GetValue(BoxWidthProperty); }
            set { SetValue(BoxWidthProperty, value); }
        }

        public OverlayInputControl()
        {
            // Set before InitializeComponent, so a BoxWidth given in XAML overrides the 300
            // default.
            BoxWidth = 300; // set default value here
            InitializeComponent();
        }

        // always implement a property changed callback with a static method
        private static void onBoxWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
    }
}
