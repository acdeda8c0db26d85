/*
 * A WPF custom control that shows a test result as three lights, each filled with an On or Off
 * brush picked per result. Its template must supply shapes named RedLight, AmberLight and
 * GreenLight, which OnApplyTemplate looks up and stores in the protected fields. Every registered
 * property reports changes to PropertyChangedHandler, which reruns updateDisplay to size all three
 * shapes and choose their fills from TestResult. Changes made before the template is applied are
 * skipped, because the stored shapes are still null. OnApplyTemplate then calls updateDisplay once
 * itself so that those earlier values take effect.
 */
using static Lanrilio.Elemental.Generalized.Reading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    /// <summary>
    /// This is a specialised UI component that mimics a Traffic light.  
    /// </summary>
    public class TrafficLight : System.Windows.Controls.Control
    {
        /// <summary>
        /// The default is NONE, so a new control shows every light in its Off brush.
        /// </summary>
        public static readonly DependencyProperty TestResultProperty = DependencyProperty.Register(
            "TestResult",
            typeof(TestResult),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(TestResult.NONE, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// Bindings, styles and animations write the dependency property directly without calling
        /// this setter, so any reaction to a change belongs in PropertyChangedHandler rather than
        /// here.
        /// </summary>
        public TestResult TestResult
        {
            set
            {
                this.SetValue(TestResultProperty, value);
            }
            get
            {
                return (TestResult)this.GetValue(TestResultProperty);
            }
        }

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            "CornerRadius",
            typeof(CornerRadius),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public CornerRadius CornerRadius
        {
            set
            {
                this.SetValue(CornerRadiusProperty, value);
            }
            get
            {
                return (CornerRadius)this.GetValue(CornerRadiusProperty);
            }
        }

        /// <summary>
        /// updateDisplay gives every light this value as both Width and Height, so with the default
        /// of 0.0 all three shapes are zero-sized until a diameter is set.
        /// </summary>
        public static readonly DependencyProperty LightDiameterProperty = DependencyProperty.Register(
            "LightDiameter",
            typeof(double),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public double LightDiameter
        {
            set
            {
                this.SetValue(LightDiameterProperty, value);
            }
            get
            {
                return (double)this.GetValue(LightDiameterProperty);
            }
        }

        /// <summary>
        /// All six brush properties default to null, and a Shape with a null Fill paints no
        /// interior, so a light whose brush is never set shows nothing in that state.
        /// </summary>
        public static readonly DependencyProperty RedOnProperty = DependencyProperty.Register(
            "RedOn",
            typeof(Brush),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public Brush RedOn
        {
            set
            {
                this.SetValue(RedOnProperty, value);
            }
            get
            {
                return (Brush)this.GetValue(RedOnProperty);
            }
        }

        public static readonly DependencyProperty RedOffProperty = DependencyProperty.Register(
            "RedOff",
            typeof(Brush),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public Brush RedOff
        {
            set
            {
                this.SetValue(RedOffProperty, value);
            }
            get
            {
                return (Brush)this.GetValue(RedOffProperty);
            }
        }

        public static readonly DependencyProperty AmberOnProperty = DependencyProperty.Register(
            "AmberOn",
            typeof(Brush),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public Brush AmberOn
        {
            set
            {
                this.SetValue(AmberOnProperty, value);
            }
            get
            {
                return (Brush)this.GetValue(AmberOnProperty);
            }
        }

        public static readonly DependencyProperty AmberOffProperty = DependencyProperty.Register(
           "AmberOff",
           typeof(Brush),
           typeof(TrafficLight),
           new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public Brush AmberOff
        {
            set
            {
                this.SetValue(AmberOffProperty, value);
            }
            get
            {
                return (Brush)this.GetValue(AmberOffProperty);
            }
        }

        public static readonly DependencyProperty GreenOnProperty = DependencyProperty.Register(
           "GreenOn",
           typeof(Brush),
           typeof(TrafficLight),
           new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public Brush GreenOn
        {
            set
            {
                this.SetValue(GreenOnProperty, value);
            }
            get
            {
                return (Brush)this.GetValue(GreenOnProperty);
            }
        }

        public static readonly DependencyProperty GreenOffProperty = DependencyProperty.Register(
            "GreenOff",
            typeof(Brush),
            typeof(TrafficLight),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public Brush GreenOff
        {
            set
            {
                this.SetValue(GreenOffProperty, value);
            }
            get
            {
                return (Brush)this.GetValue(GreenOffProperty);
            }
        }

        /// <summary>
        /// These fields hold the named template parts and stay null until OnApplyTemplate finds
        /// them. They are protected, so subclasses can reach them as well.
        /// </summary>
        protected Shape lightRed = null;
        protected Shape lightAmber = null;
        protected Shape lightGreen = null;

        /// <summary>
        /// Overriding the default style key makes WPF look up a style keyed by the TrafficLight
        /// type among the theme resources, which is where the template with the three named shapes
        /// must come from.
        /// </summary>
        static TrafficLight()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TrafficLight), new FrameworkPropertyMetadata(typeof(TrafficLight)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as cast yields null both when a name is absent and when the element is not a
            // Shape. In either case updateDisplay returns early on every call.
            lightRed = Template.FindName("RedLight", this) as Shape;
            lightAmber = Template.FindName("AmberLight", this) as Shape;
            lightGreen = Template.FindName("GreenLight", this) as Shape;

            // Property values set before the template existed were ignored by the handler, so this
            // single call applies them all at once.
            this.updateDisplay();
        }

        /// <summary>
        /// Every dependency property of the control registers this handler, so any change, whatever
        /// the property, redraws all three lights. A sender that is not a TrafficLight makes the
        /// call do nothing.
        /// </summary>
        public static void PropertyChangedHandler(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as TrafficLight)?.updateDisplay();
        }

        private void updateDisplay()
        {
            // All three shapes are needed. If even one is missing, none of them is resized or
            // repainted.
            if (null == lightRed || null == lightAmber || null == lightGreen)
                return;

            lightRed.Width = this.LightDiameter;
            lightRed.Height = this.LightDiameter;
            lightAmber.Width = this.LightDiameter;
            lightAmber.Height = this.LightDiameter;
            lightGreen.Width = this.LightDiameter;
            lightGreen.Height = this.LightDiameter;
            // Exactly one light takes its On brush for each recognised result. For example,
            // POSITIVE gives red RedOff, amber AmberOff and green GreenOn.
            switch (TestResult)
            {
                case TestResult.NEGATIVE:
                    lightRed.Fill = this.RedOn;
                    lightAmber.Fill = this.AmberOff;
                    lightGreen.Fill = this.GreenOff;
                    break;
                case TestResult.POSITIVE:
                    lightRed.Fill = this.RedOff;
                    lightAmber.Fill = this.AmberOff;
                    lightGreen.Fill = this.GreenOn;
                    break;
                case TestResult.INCONCLUSIVE:
                    lightRed.Fill = this.RedOff;
                    lightAmber.Fill = this.AmberOn;
                    lightGreen.Fill = this.GreenOff;
                    break;
                // Covers NONE and any other value: all three lights take their Off brushes.
                default:
                    lightRed.Fill = this.RedOff;
                    lightAmber.Fill = this.AmberOff;
                    lightGreen.Fill = this.GreenOff;
                    break;
            }
        }

        /// <summary>
        /// BrushConverter parses a colour string such as "#FF0000" into a brush. The result is cast
        /// straight to SolidColorBrush, and a string the converter cannot parse makes ConvertFrom
        /// throw rather than return null.
        /// </summary>
        private static Brush getBrushFromHex(string hex)
        {
            return ((SolidColorBrush)new BrushConverter().ConvertFrom(hex));
        }

    }
}
