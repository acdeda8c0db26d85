/*
 * Draws a WPF templated control that shows where a nullable float Value sits relative to a
 * Minimum–Maximum range, by recoloring a border from the template and showing or hiding other
 * named template parts. OnApplyTemplate caches those parts. Every dependency property change goes
 * through PropertyChangedHandler into updateIndication, which also runs on Loaded and SizeChanged
 * and does nothing until all seven parts exist. updateIndication picks one case in a fixed
 * priority order: remainder, no value, LOD above the value, below range, above range, in range.
 * Only in the in-range case does it position the in-range marker, by linear interpolation across
 * the border's width. The minimum, maximum and remainder texts are rewritten when their own
 * properties change, on Loaded and when the localization language changes.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    using Lanrilio.Elemental.Cobra.Common;
    using Lanrilio.Localization;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Properties = WindowsFrontend.Properties;

    /// <summary>
    /// Templated control whose style is found through the DefaultStyleKey set in the static
    /// constructor. The template is expected to supply the seven PART_ elements named below; a part
    /// that is absent or of another type leaves its field null, and updateIndication then does
    /// nothing.
    /// </summary>
    public class ValueRangeIndicator : Control
    {
        /// <summary>
        /// Kept so the language-changed handler can be attached in the constructor; the handler
        /// reformats the range texts with the new culture.
        /// </summary>
        protected LocalizedResources localizedResources;

        /// <summary>
        /// Template part names looked up in OnApplyTemplate. Renaming one here requires the same
        /// change in the control template, or the matching field stays null and every indication
        /// update is skipped.
        /// </summary>
        protected const string minimumTextBlockName = "PART_MinimumTextBlock";
        protected const string maximumTextBlockName = "PART_MaximumTextBlock";
        protected const string remainderTextBlockName = "PART_RemainderTextBlock";
        protected const string outOfRangeBelowControlName = "PART_OutOfRangeBelowControl";
        protected const string outOfRangeAboveControlName = "PART_OutOfRangeAboveControl";
        protected const string inRangeControlName = "PART_InRangeControl";
        protected const string rangeIndicatorName = "PART_RangeColorIndicator";

        /// <summary>
        /// References to the template parts, filled by OnApplyTemplate. They remain null before the
        /// template is applied, which is why each text setter and updateIndication check them
        /// first.
        /// </summary>
        protected TextBlock minimumTextBlock;
        protected TextBlock maximumTextBlock;
        protected TextBlock remainderTextBlock;
        protected ContentControl outOfRangeBelowControl;
        protected ContentControl outOfRangeAboveControl;
        protected ContentControl inRangeControl;
        protected Border rangeIndicator;

        /// <summary>
        /// Lower bound of the range, formatted into the minimum text block and used in every range
        /// comparison. It defaults to 0 and is not forced to stay below Maximum.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(float), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0f, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(float), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0f, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// Null is the default and selects the no-value state, where the border gets NoValueFill
        /// and no marker is shown.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(float?), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        /// <summary>
        /// Tolerance added to a Value below Minimum. If Value plus this amount reaches Minimum, the
        /// value counts as just outside rather than far outside. It is only consulted when Value is
        /// below Minimum.
        /// </summary>
        public static readonly DependencyProperty ValueRangeAboveProperty =
            DependencyProperty.Register("ValueRangeAbove", typeof(float?), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// Tolerance subtracted from a Value above Maximum. If Value minus this amount is still at
        /// or below Maximum, the value counts as just outside. It is only consulted when Value is
        /// above Maximum.
        /// </summary>
        public static readonly DependencyProperty ValueRangeBelowProperty =
            DependencyProperty.Register("ValueRangeBelow", typeof(float?), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// When null it is read as 0 in updateIndication. When it is greater than Value, it takes
        /// precedence over the ordinary below, above and in-range checks.
        /// </summary>
        public static readonly DependencyProperty LODProperty =
            DependencyProperty.Register("LOD", typeof(float?), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// When true, it overrides every value-based case and shows only the remainder text on a
        /// NoValueFill background.
        /// </summary>
        public static readonly DependencyProperty IsRemainderProperty =
            DependencyProperty.Register("IsRemainder", typeof(bool), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        /// <summary>
        /// Standard .NET numeric format string applied to Minimum and Maximum with the current
        /// localization culture. For example, with the default "F2" a Minimum of 3.5 is shown as
        /// 3.50 in a culture that uses a period as decimal separator.
        /// </summary>
        public static readonly DependencyProperty NumberFormatProperty =
            DependencyProperty.Register("NumberFormat", typeof(string), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata("F2", FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// The text is copied into the remainder text block by setRemainderText. The default is
        /// "Rest".
        /// </summary>
        public static readonly DependencyProperty RemainderTextProperty =
            DependencyProperty.Register("RemainderText", typeof(string), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata("Rest", FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        /// <summary>
        /// Content, template and template-selector triples for the three marker ContentControls.
        /// This class only toggles the markers' visibility and sets the in-range marker's
        /// Canvas.Left, so these values are presumably consumed by the control template.
        /// </summary>
        public static readonly DependencyProperty OutOfRangeBelowIndicatorProperty = 
            DependencyProperty.Register("OutOfRangeBelowIndicator", typeof(object), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty OutOfRangeBelowIndicatorTemplateProperty =
            DependencyProperty.Register("OutOfRangeBelowIndicatorTemplate", typeof(DataTemplate), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty OutOfRangeBelowIndicatorTemplateSelectorProperty =
            DependencyProperty.Register("OutOfRangeBelowIndicatorTemplateSelector", typeof(DataTemplateSelector), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty OutOfRangeAboveIndicatorProperty = 
            DependencyProperty.Register("OutOfRangeAboveIndicator", typeof(object), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty OutOfRangeAboveIndicatorTemplateProperty =
            DependencyProperty.Register("OutOfRangeAboveIndicatorTemplate", typeof(DataTemplate), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty OutOfRangeAboveIndicatorTemplateSelectorProperty =
            DependencyProperty.Register("OutOfRangeAboveIndicatorTemplateSelector", typeof(DataTemplateSelector), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty InRangeIndicatorProperty =
            DependencyProperty.Register("InRangeIndicator", typeof(object), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty InRangeIndicatorTemplateProperty =
            DependencyProperty.Register("InRangeIndicatorTemplate", typeof(DataTemplate), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
        
        public static readonly DependencyProperty InRangeIndicatorTemplateSelectorProperty =
            DependencyProperty.Register("InRangeIndicatorTemplateSelector", typeof(DataTemplateSelector), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));


        /// <summary>
        /// Chooses how near misses are colored. With THREE_COLOR_INDICATOR a value just outside the
        /// range gets JustOutsideFill; with any other value the same case falls back to InsideFill.
        /// </summary>
        public static readonly DependencyProperty ValueRangeIndicationTypeProperty =
            DependencyProperty.Register("ValueRangeIndicationType", typeof(ValueRangeIndicationTypes), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(ValueRangeIndicationTypes.THREE_COLOR_INDICATOR, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));
                
        /// <summary>
        /// The four fills assigned to the range border's Background: far outside (default red),
        /// just outside (default yellow), inside (default green) and no value or remainder (default
        /// white).
        /// </summary>
        public static readonly DependencyProperty FarOutsideFillProperty =
            DependencyProperty.Register("FarOutsideFill", typeof(Brush), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty JustOutsideFillProperty =
            DependencyProperty.Register("JustOutsideFill", typeof(Brush), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(Brushes.Yellow, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty InsideFillProperty =
            DependencyProperty.Register("InsideFill", typeof(Brush), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(Brushes.Green, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty NoValueFillProperty =
            DependencyProperty.Register("NoValueFill", typeof(Brush), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// Appearance and sizing properties. Changing any of them still runs PropertyChangedHandler
        /// and therefore updateIndication.
        /// </summary>
        public static readonly DependencyProperty BackgroundCornerRadiusProperty =
            DependencyProperty.Register("BackgroundCornerRadius", typeof(CornerRadius), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty IndicatorCornerRadiusProperty =
            DependencyProperty.Register("IndicatorCornerRadius", typeof(CornerRadius), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty IndicatorBorderBrushProperty =
            DependencyProperty.Register("IndicatorBorderBrush", typeof(Brush), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(new SolidColorBrush(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty IndicatorBorderThicknessProperty =
            DependencyProperty.Register("IndicatorBorderThickness", typeof(Thickness), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty IndicatorInsetProperty =
            DependencyProperty.Register("IndicatorInset", typeof(Thickness), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty OutOfRangeIndicatorWidthProperty =
            DependencyProperty.Register("OutOfRangeIndicatorWidth", typeof(double), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty IndicatorBarWidthProperty =
            DependencyProperty.Register("IndicatorBarWidth", typeof(double), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty RangeTextMinWidthProperty =
            DependencyProperty.Register("RangeTextMinWidth", typeof(double), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty RangeTextMaxWidthProperty =
            DependencyProperty.Register("RangeTextMaxWidth", typeof(double), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty RangeTextWidthProperty =
            DependencyProperty.Register("RangeTextWidth", typeof(double), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty RangeTextMarginProperty =
            DependencyProperty.Register("RangeTextMargin", typeof(Thickness), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        public static readonly DependencyProperty IndicatorBarHeightProperty =
            DependencyProperty.Register("IndicatorBarHeight", typeof(double), typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedHandler));

        /// <summary>
        /// Overrides the default style key so WPF looks up this type's theme style and template
        /// rather than the base Control's.
        /// </summary>
        static ValueRangeIndicator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueRangeIndicator), new FrameworkPropertyMetadata(typeof(ValueRangeIndicator)));
        }

        /// <summary>
        /// Hooks Loaded and SizeChanged and subscribes to localization language changes. No
        /// indication work is done here because the template parts do not exist yet.
        /// </summary>
        public ValueRangeIndicator()
        {
            // Loaded is needed because property values set before the template was applied were
            // skipped by updateIndication's null check; the Loaded handler applies them once the
            // parts exist.
            Loaded += valueRangeIndicator_Loaded;
            // The in-range marker's offset scales with the range border's ActualWidth, so every
            // resize recomputes it.
            SizeChanged += valueRangeIndicator_SizeChanged;

            // Add language change handler.
            localizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
            // The localized resources hold the handler through a weak event manager, so the control
            // need not remove it.
            localizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
        }

        /// <summary>
        /// Recomputes the indication after a size change so the marker's Canvas.Left matches the
        /// new width.
        /// </summary>
        private void valueRangeIndicator_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            updateIndication();
        }

        /// <summary>
        /// Called by WPF whenever a template is applied. Each part is looked up with an "as" cast,
        /// so a missing or wrongly typed part becomes null instead of throwing.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            
            // These fields are reassigned on every template application, so after a template swap
            // they point to the new template's parts.
            minimumTextBlock = this.GetTemplateChild(minimumTextBlockName) as TextBlock;
            maximumTextBlock = this.GetTemplateChild(maximumTextBlockName) as TextBlock;
            remainderTextBlock = this.GetTemplateChild(remainderTextBlockName) as TextBlock;
            outOfRangeBelowControl = this.GetTemplateChild(outOfRangeBelowControlName) as ContentControl;
            outOfRangeAboveControl = this.GetTemplateChild(outOfRangeAboveControlName) as ContentControl;
            inRangeControl = this.GetTemplateChild(inRangeControlName) as ContentControl;
            rangeIndicator = this.GetTemplateChild(rangeIndicatorName) as Border;
        }

        /// <summary>
        /// Shared change callback registered for every dependency property of this control. The
        /// "as" cast relies on the callback only being registered for this type.
        /// </summary>
        public static void PropertyChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var valueRangeIndicator = sender as ValueRangeIndicator;

            // Only these three properties rewrite a text block. Any other change, NumberFormat
            // included, only reruns updateIndication, so the texts keep their previous formatting
            // until the next Minimum or Maximum change, Loaded event or language change.
            if (e.Property == MinimumProperty) valueRangeIndicator.setMinimumText();
            else if (e.Property == MaximumProperty) valueRangeIndicator.setMaximumText();
            else if (e.Property == RemainderTextProperty) valueRangeIndicator.setRemainderText();

            // Runs after every property change, including purely visual ones such as fills and
            // widths, so the border color and marker always reflect the current values.
            valueRangeIndicator.updateIndication();
        }
        
        public float Minimum
        {
            get { return (float)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public float Maximum
        {
            get { return (float)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public float? Value
        {
            get { return (float?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public float? ValueRangeAbove
        {
            get { return (float?)GetValue(ValueRangeAboveProperty); }
            set { SetValue(ValueRangeAboveProperty, value); }
        }

        public float? ValueRangeBelow
        {
            get { return (float?)GetValue(ValueRangeBelowProperty); }
            set { SetValue(ValueRangeBelowProperty, value); }
        }

        /// <summary>
        /// Write-only convenience that sets the same tolerance on both sides. Each SetValue call
        /// fires PropertyChangedHandler, so one assignment runs updateIndication twice.
        /// </summary>
        public float? ValueRangeBoth
        {
            set
            {
                SetValue(ValueRangeAboveProperty, value);
                SetValue(ValueRangeBelowProperty, value);
            }
        }

        public bool IsRemainder
        {
            get { return (bool)GetValue(IsRemainderProperty); }
            set { SetValue(IsRemainderProperty, value); }
        }

        public float? LOD
        {
            get { return (float?)GetValue(LODProperty); }
            set { SetValue(LODProperty, value); }
        }
        
        public string NumberFormat
        {
            get { return (string)GetValue(NumberFormatProperty); }
            set { SetValue(NumberFormatProperty, value); }
        }

        public string RemainderText
        {
            get { return (string)GetValue(RemainderTextProperty); }
            set { SetValue(RemainderTextProperty, value); }
        }

        public object OutOfRangeBelowIndicator
        {
            get { return GetValue(OutOfRangeBelowIndicatorProperty); }
            set { SetValue(OutOfRangeBelowIndicatorProperty, value); }
        }

        public DataTemplate OutOfRangeBelowIndicatorTemplate
        {
            get { return (DataTemplate)GetValue(OutOfRangeBelowIndicatorTemplateProperty); }
            set { SetValue(OutOfRangeBelowIndicatorTemplateProperty, value); }
        }

        public DataTemplateSelector OutOfRangeBelowIndicatorTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(OutOfRangeBelowIndicatorTemplateSelectorProperty); }
            set { SetValue(OutOfRangeBelowIndicatorTemplateSelectorProperty, value); }
        }

        public object OutOfRangeAboveIndicator
        {
            get { return GetValue(OutOfRangeAboveIndicatorProperty); }
            set { SetValue(OutOfRangeAboveIndicatorProperty, value); }
        }

        public DataTemplate OutOfRangeAboveIndicatorTemplate
        {
            get { return (DataTemplate)GetValue(OutOfRangeAboveIndicatorTemplateProperty); }
            set { SetValue(OutOfRangeAboveIndicatorTemplateProperty, value); }
        }

        public DataTemplateSelector OutOfRangeAboveIndicatorTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(OutOfRangeAboveIndicatorTemplateSelectorProperty); }
            set { SetValue(OutOfRangeAboveIndicatorTemplateSelectorProperty, value); }
        }

        public object InRangeIndicator
        {
            get { return GetValue(InRangeIndicatorProperty); }
            set { SetValue(InRangeIndicatorProperty, value); }
        }

        public DataTemplate InRangeIndicatorTemplate
        {
            get { return (DataTemplate)GetValue(InRangeIndicatorTemplateProperty); }
            set { SetValue(InRangeIndicatorTemplateProperty, value); }
        }

        public DataTemplateSelector InRangeIndicatorTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(InRangeIndicatorTemplateSelectorProperty); }
            set { SetValue(InRangeIndicatorTemplateSelectorProperty, value); }
        }

        public ValueRangeIndicationTypes ValueRangeIndicationType
        {
            get { return (ValueRangeIndicationTypes)GetValue(ValueRangeIndicationTypeProperty); }
            set { SetValue(ValueRangeIndicationTypeProperty, value); }
        }

        public Brush FarOutsideFill
        {
            get { return (Brush)GetValue(FarOutsideFillProperty); }
            set { SetValue(FarOutsideFillProperty, value); }
        }

        public Brush JustOutsideFill
        {
            get { return (Brush)GetValue(JustOutsideFillProperty); }
            set { SetValue(JustOutsideFillProperty, value); }
        }

        public Brush InsideFill
        {
            get { return (Brush)GetValue(InsideFillProperty); }
            set { SetValue(InsideFillProperty, value); }
        }

        public Brush NoValueFill
        {
            get { return (Brush)GetValue(NoValueFillProperty); }
            set { SetValue(NoValueFillProperty, value); }
        }

        public CornerRadius BackgroundCornerRadius
        {
            get { return (CornerRadius)GetValue(BackgroundCornerRadiusProperty); }
            set { SetValue(BackgroundCornerRadiusProperty, value); }
        }

        public CornerRadius IndicatorCornerRadius
        {
            get { return (CornerRadius)GetValue(IndicatorCornerRadiusProperty); }
            set { SetValue(IndicatorCornerRadiusProperty, value); }
        }

        public Brush IndicatorBorderBrush
        {
            get { return (Brush)GetValue(IndicatorBorderBrushProperty); }
            set { SetValue(IndicatorBorderBrushProperty, value); }
        }

        public Thickness IndicatorBorderThickness
        {
            get { return (Thickness)GetValue(IndicatorBorderThicknessProperty); }
            set { SetValue(IndicatorBorderThicknessProperty, value); }
        }

        public Thickness IndicatorInset
        {
            get { return (Thickness)GetValue(IndicatorInsetProperty); }
            set { SetValue(IndicatorInsetProperty, value); }
        }

        public double OutOfRangeIndicatorWidth
        {
            get { return (double)GetValue(OutOfRangeIndicatorWidthProperty); }
            set { SetValue(OutOfRangeIndicatorWidthProperty, value); }
        }

        public double IndicatorBarWidth
        {
            get { return (double)GetValue(IndicatorBarWidthProperty); }
            set { SetValue(IndicatorBarWidthProperty, value); }
        }

        public double IndicatorBarHeight
        {
            get { return (double)GetValue(IndicatorBarHeightProperty); }
            set { SetValue(IndicatorBarHeightProperty, value); }
        }

        public double RangeTextMinWidth
        {
            get { return (double)GetValue(RangeTextMinWidthProperty); }
            set { SetValue(RangeTextMinWidthProperty, value); }
        }

        public double RangeTextMaxWidth
        {
            get { return (double)GetValue(RangeTextMaxWidthProperty); }
            set { SetValue(RangeTextMaxWidthProperty, value); }
        }

        public double RangeTextWidth
        {
            get { return (double)GetValue(RangeTextWidthProperty); }
            set { SetValue(RangeTextWidthProperty, value); }
        }

        public Thickness RangeTextMargin
        {
            get { return (Thickness)GetValue(RangeTextMarginProperty); }
            set { SetValue(RangeTextMarginProperty, value); }
        }
        
        /// <summary>
        /// Applies texts and indication once the control is loaded, covering values set before
        /// OnApplyTemplate cached the parts.
        /// </summary>
        protected void valueRangeIndicator_Loaded(object sender, EventArgs e)
        {
            setMinimumText();
            setMaximumText();
            setRemainderText();
            updateIndication();
        }

        /// <summary>
        /// Formats Minimum with NumberFormat and the localization helper's current culture. If the
        /// template part is not yet available, the call does nothing.
        /// </summary>
        protected void setMinimumText()
        {
            if (minimumTextBlock != null)
            {
                minimumTextBlock.Text = Minimum.ToString(NumberFormat, LocalizationHelper.CurrentCultureInfo);
            }
        }

        protected void setMaximumText()
        {
            if (maximumTextBlock != null)
            {
                maximumTextBlock.Text = Maximum.ToString(NumberFormat, LocalizationHelper.CurrentCultureInfo);
            }
        }

        /// <summary>
        /// Copies RemainderText into its text block. If the part is missing, the call does nothing.
        /// </summary>
        protected void setRemainderText()
        {
            if (remainderTextBlock != null)
            {
                remainderTextBlock.Text = RemainderText;
            }
        }

        /// <summary>
        /// Chooses exactly one display state in priority order and, for each state, sets the
        /// visibility of the three markers and three texts plus the border's Background. Hidden is
        /// used rather than Collapsed, so hidden parts keep their layout space.
        /// </summary>
        protected void updateIndication()
        {
            // All seven parts must be present, because every branch below writes to several of
            // them.
            if (rangeIndicator == null ||
                outOfRangeBelowControl == null ||
                outOfRangeAboveControl == null ||
                minimumTextBlock == null ||
                maximumTextBlock == null ||
                remainderTextBlock == null ||
                inRangeControl == null)
            {
                return;
            }

            // Remainder mode ignores Value, LOD and the range entirely.
            if (IsRemainder)
            {
                inRangeControl.Visibility = Visibility.Hidden;
                outOfRangeBelowControl.Visibility = Visibility.Hidden;
                outOfRangeAboveControl.Visibility = Visibility.Hidden;
                minimumTextBlock.Visibility = Visibility.Hidden;
                maximumTextBlock.Visibility = Visibility.Hidden;
                remainderTextBlock.Visibility = Visibility.Visible;
                rangeIndicator.Background = NoValueFill;
            }
            else if (!Value.HasValue)
            {
                // No value: the range texts stay visible but no marker is shown and the border
                // gets NoValueFill.
                inRangeControl.Visibility = Visibility.Hidden;
                outOfRangeBelowControl.Visibility = Visibility.Hidden;
                outOfRangeAboveControl.Visibility = Visibility.Hidden;
                minimumTextBlock.Visibility = Visibility.Visible;
                maximumTextBlock.Visibility = Visibility.Visible;
                remainderTextBlock.Visibility = Visibility.Hidden;
                rangeIndicator.Background = NoValueFill;
            }
            else if ((LOD ?? 0f) > Value)
            {
                // Reached only when Value has a value and LOD (0 when null) is greater than it. No
                // marker is shown, and the fill depends on where LOD lies relative to the range
                // rather than on Value.
                inRangeControl.Visibility = Visibility.Hidden;

                // LOD above Maximum: for example Minimum 0, Maximum 10, LOD 12, Value 5 lands
                // here. It is colored as just outside with the three-color type and as inside
                // otherwise.
                if ((LOD ?? 0f) > Maximum)
                {
                    outOfRangeBelowControl.Visibility = Visibility.Hidden;
                    outOfRangeAboveControl.Visibility = Visibility.Hidden;
                    minimumTextBlock.Visibility = Visibility.Visible;
                    maximumTextBlock.Visibility = Visibility.Visible;
                    remainderTextBlock.Visibility = Visibility.Hidden;

                    if (ValueRangeIndicationType == ValueRangeIndicationTypes.THREE_COLOR_INDICATOR)
                    {
                        rangeIndicator.Background = JustOutsideFill;
                    }
                    else
                    {
                        rangeIndicator.Background = InsideFill;
                    }
                }
                else if ((LOD ?? 0f) < Minimum)
                {
                    // LOD below Minimum (and above Value): the below marker is shown and the
                    // border is always FarOutsideFill, regardless of the tolerances.
                    outOfRangeBelowControl.Visibility = Visibility.Visible;
                    outOfRangeAboveControl.Visibility = Visibility.Hidden;
                    minimumTextBlock.Visibility = Visibility.Visible;
                    maximumTextBlock.Visibility = Visibility.Visible;
                    remainderTextBlock.Visibility = Visibility.Hidden;
                    rangeIndicator.Background = FarOutsideFill;
                }
                else
                {
                    // LOD within the range: a positive Minimum gives JustOutsideFill, and a
                    // Minimum of 0 or less gives InsideFill. In both cases
                    // ValueRangeIndicationType is not consulted.
                    if (Minimum > 0)
                    {
                        outOfRangeBelowControl.Visibility = Visibility.Hidden;
                        outOfRangeAboveControl.Visibility = Visibility.Hidden;
                        minimumTextBlock.Visibility = Visibility.Visible;
                        maximumTextBlock.Visibility = Visibility.Visible;
                        remainderTextBlock.Visibility = Visibility.Hidden;
                        rangeIndicator.Background = JustOutsideFill;
                    }
                    else
                    {
                        outOfRangeBelowControl.Visibility = Visibility.Hidden;
                        outOfRangeAboveControl.Visibility = Visibility.Hidden;
                        minimumTextBlock.Visibility = Visibility.Visible;
                        maximumTextBlock.Visibility = Visibility.Visible;
                        remainderTextBlock.Visibility = Visibility.Hidden;
                        rangeIndicator.Background = InsideFill;
                    }
                }
            }
            else if (Value < Minimum)
            {
                // Value is below Minimum and at least LOD. The below marker is shown, and the
                // color depends on whether the upward tolerance reaches the range.
                inRangeControl.Visibility = Visibility.Hidden;
                outOfRangeBelowControl.Visibility = Visibility.Visible;
                outOfRangeAboveControl.Visibility = Visibility.Hidden;
                minimumTextBlock.Visibility = Visibility.Visible;
                maximumTextBlock.Visibility = Visibility.Visible;
                remainderTextBlock.Visibility = Visibility.Hidden;

                // Without a tolerance any value below Minimum is far outside.
                if (ValueRangeAbove.HasValue)
                {
                    // Example: with Minimum 10, Value 8 and ValueRangeAbove 3, 8 + 3 = 11 >= 10,
                    // so it is just outside. With Value 5, 5 + 3 = 8 < 10, so it is far outside.
                    setOutsideIndicator(() => (Value + ValueRangeAbove) >= Minimum);
                }
                else
                {
                    rangeIndicator.Background = FarOutsideFill;
                }
            }
            else if (Value > Maximum)
            {
                // Value is above Maximum. The above marker is shown, and the color depends on
                // whether the downward tolerance brings the value back into range.
                inRangeControl.Visibility = Visibility.Hidden;
                outOfRangeBelowControl.Visibility = Visibility.Hidden;
                outOfRangeAboveControl.Visibility = Visibility.Visible;
                minimumTextBlock.Visibility = Visibility.Visible;
                maximumTextBlock.Visibility = Visibility.Visible;
                remainderTextBlock.Visibility = Visibility.Hidden;

                if (ValueRangeBelow.HasValue)
                {
                    // Example: with Maximum 20, Value 22 and ValueRangeBelow 3, 22 − 3 = 19 <= 20,
                    // so it is just outside. With Value 25, 25 − 3 = 22 > 20, so it is far
                    // outside.
                    setOutsideIndicator(() => (Value - ValueRangeBelow) <= Maximum);
                }
                else
                {
                    rangeIndicator.Background = FarOutsideFill;
                }

            }
            else
            {
                // In range, with Minimum <= Value <= Maximum. This is the only branch that moves
                // the in-range marker; other branches leave its last Canvas.Left untouched while
                // it is hidden. Canvas.Left only takes effect if the template hosts the marker in
                // a Canvas.
                inRangeControl.SetValue(Canvas.LeftProperty, calculateIndicationOffset());
                inRangeControl.Visibility = Visibility.Visible;
                outOfRangeBelowControl.Visibility = Visibility.Hidden;
                outOfRangeAboveControl.Visibility = Visibility.Hidden;
                minimumTextBlock.Visibility = Visibility.Visible;
                maximumTextBlock.Visibility = Visibility.Visible;
                remainderTextBlock.Visibility = Visibility.Hidden;
                rangeIndicator.Background = InsideFill;
            }
        }

        /// <summary>
        /// Colors the border for a value outside the range. The delegate tells whether the value
        /// plus or minus its tolerance reaches the range. A near miss gets JustOutsideFill with
        /// THREE_COLOR_INDICATOR and InsideFill with any other type; otherwise the border gets
        /// FarOutsideFill.
        /// </summary>
        protected void setOutsideIndicator(Func<bool> checkIfInsideWithError)
        {
            // The delegate reads the current Value and tolerances when called here, and both
            // callers guarantee that the needed tolerance has a value.
            if (checkIfInsideWithError())
            {
                if (ValueRangeIndicationType == ValueRangeIndicationTypes.THREE_COLOR_INDICATOR)
                {
                    rangeIndicator.Background = JustOutsideFill;
                }
                else
                {
                    rangeIndicator.Background = InsideFill;
                }
            }
            else
            {
                rangeIndicator.Background = FarOutsideFill;
            }
        }

        protected double calculateIndicationOffset()
        {
            // Check if value is set.
            if (!Value.HasValue)
            {
                return 0;
            }

            // Range width and the value's distance from Minimum, both in float before the final
            // scaling to pixels.
            var rangeSpan = Maximum - Minimum;
            // Value is known to be non-null here, so .Value cannot throw.
            var valuePosition = Value.Value - Minimum;

            // Check if min. and max. value are identical.
            if (rangeSpan == 0)
            {
                return 0;
            }

            // Linear mapping onto the range border's pixel width. For example, Minimum 0, Maximum
            // 10, Value 2.5 and ActualWidth 200 give 200 × 2.5 / 10 = 50. Value equal to Minimum
            // gives 0 and Value equal to Maximum gives the full width.
            return (double)(rangeIndicator.ActualWidth * valuePosition / rangeSpan);
        }

        /// <summary>
        /// Reformats Minimum and Maximum with the new current culture and reapplies the remainder
        /// text. The indication itself does not depend on the language, so it is not recomputed.
        /// </summary>
        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            setMaximumText();
            setMinimumText();
            setRemainderText();
        }
    }
}
