using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    public class RevealableExpander : Expander
    {
        /// <summary>
        /// Defaults to 0.0 with no coercion or change callback, so any double is stored. This class
        /// never reads it.
        /// </summary>
        public static readonly DependencyProperty RevealFactorProperty = DependencyProperty.Register("RevealFactor", typeof(double), typeof(RevealableExpander), new PropertyMetadata(0.0));

        public double RevealFactor
        {
            get
            {
                return (double)GetValue(RevealFactorProperty);
            }
            set
            {
                SetValue(RevealFactorProperty, value);
            }
        }
    }
}
