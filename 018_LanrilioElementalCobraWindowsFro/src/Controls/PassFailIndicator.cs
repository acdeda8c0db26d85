/*
 * Shows a pass mark, a fail mark or neither, using two shapes that the control template must name
 * PassIndicator and FailIndicator. Every one of the five dependency properties triggers a
 * re-render and the same callback. That callback re-evaluates which shape is visible. The brushes,
 * corner radius and symbol size are only stored here for the template to bind to. Changes made
 * before the template is applied find no shapes and are skipped, and OnApplyTemplate catches up
 * once the shapes exist.
 */
using static Lanrilio.Elemental.Generalized.Reading;
using Lanrilio.Elemental.Materials;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    public class PassFailIndicator : Control
    {
        /// <summary>
        /// Defaults to NONE, so a fresh indicator shows neither shape.
        /// </summary>
        public static readonly DependencyProperty TestResultProperty =
            DependencyProperty.Register("TestResult", typeof(TestResult), typeof(PassFailIndicator),
                new FrameworkPropertyMetadata(TestResult.NONE, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(PropertyChangedHandler)));
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(PassFailIndicator), 
                new FrameworkPropertyMetadata(new CornerRadius(0), FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(PropertyChangedHandler)));
        /// <summary>
        /// Only stored here; its meaning, with a default of 1.0, depends on how the template binds
        /// it.
        /// </summary>
        public static readonly DependencyProperty SymbolSizeProperty =
            DependencyProperty.Register("SymbolSize", typeof(double), typeof(PassFailIndicator), 
                new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(PropertyChangedHandler)));
        public static readonly DependencyProperty FailBrushProperty =
            DependencyProperty.Register("FailBrush", typeof(Brush), typeof(PassFailIndicator), 
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(PropertyChangedHandler)));
        public static readonly DependencyProperty PassBrushProperty =
            DependencyProperty.Register("PassBrush", typeof(Brush), typeof(PassFailIndicator),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(PropertyChangedHandler)));

        /// <summary>
        /// Null until the template is applied, and also afterwards if the template has no element
        /// of that name or it is not a Shape.
        /// </summary>
        protected Shape pass;
        protected Shape fail;

        /// <summary>
        /// Points default style lookup at this type, so a theme style targeting PassFailIndicator
        /// supplies the template with the named parts.
        /// </summary>
        static PassFailIndicator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PassFailIndicator),
                new FrameworkPropertyMetadata(typeof(PassFailIndicator)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as cast yields null for a missing or non-Shape part, and UpdateDisplay then
            // returns without doing anything.
            pass = Template.FindName("PassIndicator", this) as Shape;
            fail = Template.FindName("FailIndicator", this) as Shape;

            // Applies the current TestResult, because any earlier change happened while the shapes
            // were still null.
            UpdateDisplay();
        }


        /// <summary>
        /// Dependency property changed handler.
        /// </summary>
        public static void PropertyChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as PassFailIndicator)?.UpdateDisplay();
        }

        public TestResult TestResult
        {
            get { return (TestResult)GetValue(TestResultProperty); }
            set { SetValue(TestResultProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public double SymbolSize
        {
            get { return (double)GetValue(SymbolSizeProperty); }
            set { SetValue(SymbolSizeProperty, value); }
        }

        public Brush FailBrush
        {
            get { return (Brush)GetValue(FailBrushProperty); }
            set { SetValue(FailBrushProperty, value); }
        }

        public Brush PassBrush
        {
            get { return (Brush)GetValue(PassBrushProperty); }
            set { SetValue(PassBrushProperty, value); }
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps both shapes in layout, so the control's size does not
        /// change between results.
        /// </summary>
        internal void UpdateDisplay()
        {
            if (pass == null || fail == null)
            {
                return;
            }

            switch (TestResult)
            {
                case TestResult.NEGATIVE:
                    pass.Visibility = Visibility.Hidden;
                    fail.Visibility = Visibility.Visible;
                    break;
                case TestResult.POSITIVE:
                    pass.Visibility = Visibility.Visible;
                    fail.Visibility = Visibility.Hidden;
                    break;
                case TestResult.INCONCLUSIVE:
                // NONE, the default value, shows nothing, as does INCONCLUSIVE.
                case TestResult.NONE:
                default:
                    pass.Visibility = Visibility.Hidden;
                    fail.Visibility = Visibility.Hidden;
                    break;
            }
        }
    }
}
