/*
 * Exposes a DelimitedTextCrossTabExportSettings object to WPF bindings. Every setter writes
 * straight into that object and, through set, raises PropertyChanged and calls NotifyUpdated.
 * Choosing an export format replaces the formatter and data format with a preset. The three-way
 * text qualifier choice is mapped onto two formatter flags through a PropertyMap. The separator
 * pick list keeps its last entry as a slot that is overwritten with any separator not in the
 * presets.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport
{
  public class DelimitedTextCrossTabExportSettingsViewModel : ViewModelBase
  {
    /// <summary>
    /// This is the caller's object, not a copy, so every edit made through this view model changes
    /// it directly.
    /// </summary>
    protected DelimitedTextCrossTabExportSettings settings;

    /// <summary>
    /// Cached on first read from settings.ExportFormat and replaced by the ExportFormatViewModel
    /// setter.
    /// </summary>
    protected ExportFormatViewModel exportFormatViewModel;

    protected PropertyMap<Inclusion, bool> textQualifierUsage;

    private List<ObjectLocalizingViewModel<DecimalSeparator>> decimalSeparators;

    /// <summary>
    /// Holds one entry per ExportFormat enum value, which is why the lookup in
    /// ExportFormatViewModel finds a match for any defined value.
    /// </summary>
    public List<ExportFormatViewModel> AllExportFormats { get; } = new List<ExportFormatViewModel>(
      ((ExportFormat[])Enum.GetValues(typeof(ExportFormat)))
        .Select(ef => new ExportFormatViewModel(ef)));

    /// <summary>
    /// The strings are converted implicitly to DefaultSeparatorViewModel. Because this is an
    /// instance initializer, each view model owns its own array, so overwriting the last, initially
    /// empty entry affects only this instance.
    /// </summary>
    public DefaultSeparatorViewModel[] DefaultSeparators { get; } = new DefaultSeparatorViewModel[]
    {
      new DefaultSeparatorViewModel("tab", "\t"),
      ";",
      ",",
      "|",
      string.Empty
    };

    public DelimitedTextCrossTabExportSettingsViewModel(DelimitedTextCrossTabExportSettings settings)
    {
      this.settings = settings;
      // Subscribes to language changes so that bindings on LocalizedResources are refreshed.
      LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);
    }

    public LocalizedResources LocalizedResources
    {
      get
      {
        return LocalizationHelper.GetLocalizedResources<Properties.Local>();
      }
    }

    public ExportFormatViewModel ExportFormatViewModel
    {
      get
      {
        // First throws InvalidOperationException if settings.ExportFormat holds a value that is
        // not a defined member of the enum.
        return this.exportFormatViewModel
          ?? (this.exportFormatViewModel = this.AllExportFormats.Where(ef => this.settings.ExportFormat == ef.ExportFormat).First());
      }
      set
      {
        this.exportFormatViewModel = value;
        // The new format is stored before applyExportFormat runs, because that method switches on
        // settings.ExportFormat.
        this.settings.ExportFormat = this.exportFormatViewModel.ExportFormat;
        this.applyExportFormat();
        this.RaisePropertyChanged("ExportFormatViewModel");
        this.RaisePropertyChanged("IsCustomFormatter");
      }
    }

    public DelimitedTextCrossTabFormatter Formatter
    {
      get
      {
        return this.settings.Formatter;
      }
      set
      {
        // IsCustomFormatter is raised as well, so controls that depend on it are re-evaluated.
        this.set(() => this.settings.Formatter = value, nameof(Formatter), nameof(IsCustomFormatter));
      }
    }

    public string DataFormat
    {
      get
      {
        return this.settings.DataFormat;
      }
      set
      {
        this.set(() => this.settings.DataFormat = value, nameof(DataFormat));
      }
    }

    public string TextQualifierStart
    {
      get
      {
        // Reads through whatever Formatter is current, so after applyExportFormat swaps formatters
        // this returns the new object's value.
        return this.settings.Formatter.DelimiterStart;
      }
      set
      {
        this.set(() => this.settings.Formatter.DelimiterStart = value, nameof(TextQualifierStart));
      }
    }

    public string TextQualifierEnd
    {
      get
      {
        return this.settings.Formatter.DelimiterEnd;
      }
      set
      {
        this.set(() => this.settings.Formatter.DelimiterEnd = value, nameof(TextQualifierEnd));
      }
    }

    public string DecimalSeparator
    {
      get
      {
        return this.settings.DecimalSeparator;
      }
      set
      {
        this.set(() => this.settings.DecimalSeparator = value, nameof(DecimalSeparator));
      }
    }

    public List<ObjectLocalizingViewModel<DecimalSeparator>> DecimalSeparators
    {
      get
      {
        // Built lazily with two entries; each DecimalSeparator is converted implicitly to its
        // localizing view model.
        return this.decimalSeparators ?? (this.decimalSeparators = new List<ObjectLocalizingViewModel<DecimalSeparator>>
        {
          new DecimalSeparator("comma", ","),
          new DecimalSeparator("dot", ".")
        });
      }
    }

    public ObjectLocalizingViewModel<DecimalSeparator> DecimalSeparatorsSelectedItem
    {
      get
      {
        // Returns null when the stored separator is neither a comma nor a dot.
        return this.DecimalSeparators.Where(ds => ds.Value.Value == this.DecimalSeparator).FirstOrDefault();
      }
      set
      {
        // Setting null throws NullReferenceException.
        this.DecimalSeparator = value.Value.Value;
      }
    }

    public bool UseTextQualifier
    {
      get
      {
        return this.settings.Formatter.UseDelimiters;
      }
      set
      {
        this.set(() =>
         this.settings.Formatter.UseDelimiters = value
         , nameof(UseTextQualifier));
      }
    }

    public bool AlwaysUseTextQualifier
    {
      get
      {
        return this.settings.Formatter.AlwaysUseDelimiters;
      }
      set
      {
        this.set(() => this.settings.Formatter.AlwaysUseDelimiters = value, nameof(AlwaysUseTextQualifier));
      }
    }

    public PropertyMap<Inclusion, bool> TextQualifierUsage
    {
      get
      {
        return this.textQualifierUsage
          ?? (this.textQualifierUsage = new PropertyMap<Inclusion, bool>(this.getTextQualifierUsage, this.setTextQualifierUsage));
      }
    }

    public string TextSeparator
    {
      get
      {
        // For a preset value the getter returns the preset's name; for example, "\t" returns
        // "tab".
        var defaultSeparator = this.DefaultSeparators
          .FirstOrDefault(ds => ds.Value == this.settings.Formatter.Separator);
        if (null != defaultSeparator)
        {
          return defaultSeparator.Name;
        }
        // For any other separator, such as "#", the last slot takes "#" as both name and value,
        // and ViewModelSeparator is raised so the picker shows it.
        this.DefaultSeparators.Last().Name = this.settings.Formatter.Separator;
        this.DefaultSeparators.Last().Value = this.settings.Formatter.Separator;
        this.RaisePropertyChanged("ViewModelSeparator");
        return this.settings.Formatter.Separator;

      }
      set
      {
        this.settings.Formatter.Separator = this.DefaultSeparators
          .FirstOrDefault(ds => ds.Value == value)?.Value ?? value;
        // When no preset matches, the last slot is overwritten, its Name change is raised, and the
        // settings are marked updated.
        if (null == this.DefaultSeparators.FirstOrDefault(ds => ds.Value == value))
        {
          this.DefaultSeparators.Last().Name = value;
          this.DefaultSeparators.Last().Value = value;
          this.DefaultSeparators[this.DefaultSeparators.Length - 1].RaisePropertyChanged(nameof(DefaultSeparatorViewModel.Name));
          this.settings.NotifyUpdated();
        }
      }
    }

    public DefaultSeparatorViewModel ViewModelSeparator
    {
      get
      {
        var defaultSeparator = this.DefaultSeparators
          .FirstOrDefault(ds => ds.Value == this.settings.Formatter.Separator);

        if (null != defaultSeparator)
        {
          return defaultSeparator;
        }

        // When no preset matches, the raw string is converted implicitly into a new
        // DefaultSeparatorViewModel.
        return this.settings.Formatter.Separator;
      }
      set
      {
        // A null selection keeps the current separator, but TextSeparator is still raised.
        this.set(() => this.settings.Formatter.Separator = value?.Value ?? this.settings.Formatter.Separator, nameof(TextSeparator));
      }
    }

    public bool IsCustomFormatter
    {
      get
      {
        // True only when the selected format is CUSTOM.
        return this.ExportFormatViewModel.ExportFormat == ExportFormat.CUSTOM;
      }
    }

    /// <summary>
    /// Runs the change, raises each named property in order, then calls NotifyUpdated once.
    /// </summary>
    protected void set(Action action, params string[] properties)
    {
      action.Invoke();
      properties.For((property, index) => this.RaisePropertyChanged(property));
      this.settings.NotifyUpdated();
    }

    protected void applyExportFormat()
    {
      // Only the three listed formats have presets; CUSTOM keeps the current formatter and data
      // format. Formatter and DataFormat are assigned through their properties, so each assignment
      // also raises notifications and calls NotifyUpdated.
      switch (this.settings.ExportFormat)
      {
        case ExportFormat.CSV_RFC_4180:
          this.Formatter = new DelimitedTextCrossTabFormatter();
          this.DataFormat = "CSV";
          break;
        case ExportFormat.CSV_EXCEL:
          this.Formatter = new DelimitedTextCrossTabFormatter
          {
            Separator = ";"
          };
          this.DataFormat = "CSV";
          break;
        case ExportFormat.TSV_IANA:
          this.Formatter = new DelimitedTextCrossTabFormatter
          {
            Separator = "\t",
            UseDelimiters = false
          };
          this.DataFormat = "TSV";
          break;
      }
      // The formatter object may have been replaced, so the properties that read through it are
      // raised again.
      this.RaisePropertyChanged(nameof(TextQualifierStart));
      this.RaisePropertyChanged(nameof(TextQualifierEnd));
      this.RaisePropertyChanged(nameof(TextSeparator));
      this.RaisePropertyChanged(nameof(TextQualifierUsage));
    }

    private void setTextQualifierUsage(Inclusion id, bool value)
    {
      // Setting an option to false is ignored; only setting an option to true changes the flags.
      // For example, IncludeExclusive sets both flags to true.
      if (false == value)
      {
        return;
      }
      switch (id)
      {
        case Inclusion.Include:
          this.UseTextQualifier = true;
          this.AlwaysUseTextQualifier = false;
          break;
        case Inclusion.Exclude:
          this.UseTextQualifier = false;
          this.AlwaysUseTextQualifier = false;
          break;
        case Inclusion.IncludeExclusive:
          this.UseTextQualifier = true;
          this.AlwaysUseTextQualifier = true;
          break;
      }
    }

    private bool getTextQualifierUsage(Inclusion id)
    {
      switch (id)
      {
        case Inclusion.Include:
          // At most one option reads true. When UseDelimiters is false and AlwaysUseDelimiters is
          // true, no option reads true.
          return this.UseTextQualifier && !this.AlwaysUseTextQualifier;
        case Inclusion.Exclude:
          return !this.UseTextQualifier && !this.AlwaysUseTextQualifier;
        case Inclusion.IncludeExclusive:
          return this.UseTextQualifier && this.AlwaysUseTextQualifier;
      }
      return false;
    }

    protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
    {
      // Raising this makes bindings fetch the resources again, so localized text updates.
      this.RaisePropertyChanged(nameof(LocalizedResources));
    }
  }
}
