namespace Lanrilio.Elemental.Katana.V15.Socket
{
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Xml.Serialization;

  [GeneratedCode("xsd", "4.6.1055.0")]
  [Serializable]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(TypeName = "Settings", Namespace = "http://xml.instrument-vendor.example/StarlightXML/Socket")]
  public class Settings
  {
    private SettingsSerialNumber serialNumberField;

    private SettingsUniqueID uniqueIDField;

    private SettingsLaserCurrent laserCurrentField;

    private SettingsLaserCurrentConversion laserCurrentConversionField;

    private SettingsTecSetPoint tecSetPointField;

    private SettingsLaserDelay laserDelayField;

    private SettingsActiveNamingStandard activeNamingStandardField;

    private SettingsIntegrationTime integrationTimeField;

    private SettingsNumAverages numAveragesField;

    private SettingsDarkCorrection darkCorrectionField;

    private SettingsUserTag userTagField;

    private SettingsActiveCalFactorGroup activeCalFactorGroupField;

    private SettingsLaserPulseFrequency laserPulseFrequencyField;

    private SettingsDrillDownFrequency drillDownFrequencyField;

    private SettingsLaserPulseDuration laserPulseDurationField;

    private SettingsNoSampleThreshold noSampleThresholdField;

    private bool backgroundCorrectionEnabledField;

    private SettingsRevALTC2487VRef revALTC2487VRefField;

    public SettingsSerialNumber serialNumber
    {
      get
      {
        return this.serialNumberField;
      }
      set
      {
        this.serialNumberField = value;
      }
    }

    public SettingsUniqueID uniqueID
    {
      get
      {
        return this.uniqueIDField;
      }
      set
      {
        this.uniqueIDField = value;
      }
    }

    public SettingsLaserCurrent laserCurrent
    {
      get
      {
        return this.laserCurrentField;
      }
      set
      {
        this.laserCurrentField = value;
      }
    }

    public SettingsLaserCurrentConversion laserCurrentConversion
    {
      get
      {
        return this.laserCurrentConversionField;
      }
      set
      {
        this.laserCurrentConversionField = value;
      }
    }

    public SettingsTecSetPoint tecSetPoint
    {
      get
      {
        return this.tecSetPointField;
      }
      set
      {
        this.tecSetPointField = value;
      }
    }

    public SettingsLaserDelay laserDelay
    {
      get
      {
        return this.laserDelayField;
      }
      set
      {
        this.laserDelayField = value;
      }
    }

    public SettingsActiveNamingStandard activeNamingStandard
    {
      get
      {
        return this.activeNamingStandardField;
      }
      set
      {
        this.activeNamingStandardField = value;
      }
    }

    public SettingsIntegrationTime integrationTime
    {
      get
      {
        return this.integrationTimeField;
      }
      set
      {
        this.integrationTimeField = value;
      }
    }

    public SettingsNumAverages numAverages
    {
      get
      {
        return this.numAveragesField;
      }
      set
      {
        this.numAveragesField = value;
      }
    }

    public SettingsDarkCorrection darkCorrection
    {
      get
      {
        return this.darkCorrectionField;
      }
      set
      {
        this.darkCorrectionField = value;
      }
    }

    public SettingsUserTag userTag
    {
      get
      {
        return this.userTagField;
      }
      set
      {
        this.userTagField = value;
      }
    }

    public SettingsActiveCalFactorGroup activeCalFactorGroup
    {
      get
      {
        return this.activeCalFactorGroupField;
      }
      set
      {
        this.activeCalFactorGroupField = value;
      }
    }

    public SettingsLaserPulseFrequency laserPulseFrequency
    {
      get
      {
        return this.laserPulseFrequencyField;
      }
      set
      {
        this.laserPulseFrequencyField = value;
      }
    }

    public SettingsDrillDownFrequency drillDownFrequency
    {
      get
      {
        return this.drillDownFrequencyField;
      }
      set
      {
        this.drillDownFrequencyField = value;
      }
    }

    public SettingsLaserPulseDuration laserPulseDuration
    {
      get
      {
        return this.laserPulseDurationField;
      }
      set
      {
        this.laserPulseDurationField = value;
      }
    }

    public SettingsNoSampleThreshold noSampleThreshold
    {
      get
      {
        return this.noSampleThresholdField;
      }
      set
      {
        this.noSampleThresholdField = value;
      }
    }

    public bool backgroundCorrectionEnabled
    {
      get
      {
        return this.backgroundCorrectionEnabledField;
      }
      set
      {
        this.backgroundCorrectionEnabledField = value;
      }
    }

    public SettingsRevALTC2487VRef revALTC2487VRef
    {
      get
      {
        return this.revALTC2487VRefField;
      }
      set
      {
        this.revALTC2487VRefField = value;
      }
    }
  }
}
