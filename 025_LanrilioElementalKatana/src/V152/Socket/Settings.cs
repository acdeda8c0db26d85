using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;


namespace Lanrilio.Elemental.Katana.V152.Socket
{
	/// <remarks/>
	[Serializable]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Settings", Namespace="http://www.zaltavio.com/StarlightXML/Socket")]
	[GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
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
		private SettingsBaselineRemovalMethod baselineRemovalMethodField;
		
		/// <remarks/>
		public SettingsSerialNumber serialNumber {
			get => this.serialNumberField;
			set => this.serialNumberField = value;
		}
		
		/// <remarks/>
		public SettingsUniqueID uniqueID {
			get => this.uniqueIDField;
			set => this.uniqueIDField = value;
		}
		
		/// <remarks/>
		public SettingsLaserCurrent laserCurrent {
			get => this.laserCurrentField;
			set => this.laserCurrentField = value;
		}
		
		/// <remarks/>
		public SettingsLaserCurrentConversion laserCurrentConversion {
			get => this.laserCurrentConversionField;
			set => this.laserCurrentConversionField = value;
		}
		
		/// <remarks/>
		public SettingsTecSetPoint tecSetPoint {
			get => this.tecSetPointField;
			set => this.tecSetPointField = value;
		}
		
		/// <remarks/>
		public SettingsLaserDelay laserDelay {
			get => this.laserDelayField;
			set => this.laserDelayField = value;
		}
		
		/// <remarks/>
		public SettingsActiveNamingStandard activeNamingStandard {
			get => this.activeNamingStandardField;
			set => this.activeNamingStandardField = value;
		}
		
		/// <remarks/>
		public SettingsIntegrationTime integrationTime {
			get => this.integrationTimeField;
			set => this.integrationTimeField = value;
		}
		
		/// <remarks/>
		public SettingsNumAverages numAverages {
			get => this.numAveragesField;
			set => this.numAveragesField = value;
		}
		
		/// <remarks/>
		public SettingsDarkCorrection darkCorrection {
			get => this.darkCorrectionField;
			set => this.darkCorrectionField = value;
		}
		
		/// <remarks/>
		public SettingsUserTag userTag {
			get => this.userTagField;
			set => this.userTagField = value;
		}
		
		/// <remarks/>
		public SettingsActiveCalFactorGroup activeCalFactorGroup {
			get => this.activeCalFactorGroupField;
			set => this.activeCalFactorGroupField = value;
		}
		
		/// <remarks/>
		public SettingsLaserPulseFrequency laserPulseFrequency {
			get => this.laserPulseFrequencyField;
			set => this.laserPulseFrequencyField = value;
		}
		
		/// <remarks/>
		public SettingsDrillDownFrequency drillDownFrequency {
			get => this.drillDownFrequencyField;
			set => this.drillDownFrequencyField = value;
		}
		
		/// <remarks/>
		public SettingsLaserPulseDuration laserPulseDuration {
			get => this.laserPulseDurationField;
			set => this.laserPulseDurationField = value;
		}
		
		/// <remarks/>
		public SettingsNoSampleThreshold noSampleThreshold {
			get => this.noSampleThresholdField;
			set => this.noSampleThresholdField = value;
		}
		
		/// <remarks/>
		public bool backgroundCorrectionEnabled {
			get => this.backgroundCorrectionEnabledField;
			set => this.backgroundCorrectionEnabledField = value;
		}
		
		/// <remarks/>
		public SettingsRevALTC2487VRef revALTC2487VRef {
			get => this.revALTC2487VRefField;
			set => this.revALTC2487VRefField = value;
		}
		
		/// <remarks/>
		public SettingsBaselineRemovalMethod baselineRemovalMethod {
			get => this.baselineRemovalMethodField;
			set => this.baselineRemovalMethodField = value;
		}
	}
}
