using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace Lanrilio.Elemental.Katana.V152.Socket
{
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(StdScanData))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ResultScanData))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class ScanData
	{

		private Result.Header headerField;

		private object itemField;

		private string nameField;

		private string idField;

		public Result.Header header
		{
			get => headerField;
			set => headerField = value;
		}

		[System.Xml.Serialization.XmlElementAttribute("data", typeof(Result.Data))]
		[System.Xml.Serialization.XmlElementAttribute("singleAxisData", typeof(Result.SingleAxisData))]
		public object Item
		{
			get => itemField;
			set => itemField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get => nameField;
			set => nameField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
		public string id
		{
			get => idField;
			set => idField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = "WavelengthCalibration", Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class WavelengthCalibration
	{

		private Types.WavelengthShift[] wavelengthField;

		private float minTemperatureField;

		private float maxTemperatureField;

		private string spectrometerField;

		[System.Xml.Serialization.XmlElementAttribute("wavelength")]
		public Types.WavelengthShift[] wavelength
		{
			get => wavelengthField;
			set => wavelengthField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float minTemperature
		{
			get => minTemperatureField;
			set => minTemperatureField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float maxTemperature
		{
			get => maxTemperatureField;
			set => maxTemperatureField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string spectrometer
		{
			get => spectrometerField;
			set => spectrometerField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class FilesytemInfo
	{

		private string totalBytesField;

		private string availableBytesField;

		private float percentFullField;

		private string pathField;

		private bool warningField;

		public FilesytemInfo()
		{
			warningField = false;
		}

		[System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
		public string totalBytes
		{
			get => totalBytesField;
			set => totalBytesField = value;
		}

		[System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
		public string availableBytes
		{
			get => availableBytesField;
			set => availableBytesField = value;
		}

		public float percentFull
		{
			get => percentFullField;
			set => percentFullField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string path
		{
			get => pathField;
			set => pathField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool warning
		{
			get => warningField;
			set => warningField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class Status
	{

		private object itemField;

		private ItemChoiceType1 itemElementNameField;

		[System.Xml.Serialization.XmlElementAttribute("batteryStatus", typeof(BatteryStatus))]
		[System.Xml.Serialization.XmlElementAttribute("colorStatus", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("dateTime", typeof(DateTime))]
		[System.Xml.Serialization.XmlElementAttribute("endRemoteCalStatus", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("filesystemInfo", typeof(FilesytemsInfo))]
		[System.Xml.Serialization.XmlElementAttribute("remoteCalScanStatus", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("remoteCalStdStatus", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("remoteCalTriggerStatus", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("shutdownStatus", typeof(ShutdownStatus))]
		[System.Xml.Serialization.XmlElementAttribute("tecStatus", typeof(TECStatus))]
		[System.Xml.Serialization.XmlElementAttribute("wifiStatus", typeof(WifiStatus))]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
		public object Item
		{
			get => itemField;
			set => itemField = value;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ItemChoiceType1 ItemElementName
		{
			get => itemElementNameField;
			set => itemElementNameField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class BatteryStatus
	{

		private decimal batteryLifeField;

		private bool isChargingField;

		private bool batteryPresentField;

		private bool acPresentField;

		public BatteryStatus()
		{
			batteryPresentField = true;
			acPresentField = false;
		}

		public decimal batteryLife
		{
			get => batteryLifeField;
			set => batteryLifeField = value;
		}

		public bool isCharging
		{
			get => isChargingField;
			set => isChargingField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(true)]
		public bool batteryPresent
		{
			get => batteryPresentField;
			set => batteryPresentField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool acPresent
		{
			get => acPresentField;
			set => acPresentField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class TECStatus
	{

		private float setPointField;

		private float temperatureField;

		private bool isOvertempField;

		private bool isReadyField;

		public TECStatus()
		{
			isOvertempField = false;
			isReadyField = false;
		}

		public float setPoint
		{
			get => setPointField;
			set => setPointField = value;
		}

		public float temperature
		{
			get => temperatureField;
			set => temperatureField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool isOvertemp
		{
			get => isOvertempField;
			set => isOvertempField = value;
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool isReady
		{
			get => isReadyField;
			set => isReadyField = value;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.instrument-maker.example/StarlightXML/Socket")]
	public class WifiStatus
	{

		private string ipAddressField;

		private string ssidField;

		private string supplicantPortStatusField;

		private string wpaStateField;

		private string connectionStatusField;

		private string macAddressField;

		private string devMacAddressField;

		private string hostMacAddressField;

		public string ipAddress
		{
			get => ipAddressField;
			set => ipAddressField = value;
		}

		public string ssid
		{
			get => ssidField;
			set => ssidField = value;
		}

		public string supplicantPortStatus
		{
			get => supplicantPortStatusField;
			set => supplicantPortStatusField = value;
		}

		public string wpaState
		{
			get => wpaStateField;
			set => wpaStateField = value;
		}

		public string connectionStatus
		{
			get => connectionStatusField;
			set => connectionStatusField = value;
		}

		public string macAddress
		{
			get => macAddressField;
			set => macAddressField = value;
		}

		public string devMacAddress
		{
			get => devMacAddressField;
			set => devMacAddressField = value;
		}

		public string hostMacAddress
		{
			get => hostMacAddressField;
			set => hostMacAddressField = value;
		}
	}
}
