namespace Lanrilio.Elemental.Katana.V15.Socket
{
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Xml.Serialization;

  [XmlInclude(typeof(StdScanData))]
  [XmlInclude(typeof(ResultScanData))]
  [GeneratedCode("xsd", "4.6.1055.0")]
  [Serializable]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://xml.instrument-vendor.example/StarlightXML/Socket")]
  public class ScanData
  {
    private Result.Header headerField;

    private object itemField;

    private string nameField;

    private string idField;

    public Result.Header header
    {
      get
      {
        return this.headerField;
      }
      set
      {
        this.headerField = value;
      }
    }

    [XmlElement("data", typeof(Result.Data))]
    [XmlElement("singleAxisData", typeof(Result.SingleAxisData))]
    public object Item
    {
      get
      {
        return this.itemField;
      }
      set
      {
        this.itemField = value;
      }
    }

    [XmlAttribute]
    public string name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        this.nameField = value;
      }
    }

    [XmlAttribute(DataType = "positiveInteger")]
    public string id
    {
      get
      {
        return this.idField;
      }
      set
      {
        this.idField = value;
      }
    }
  }
}
