namespace Lanrilio.Elemental.Exporting.SpectrumExport.Properties
{
    /// <summary>
    /// Names this plug-in's string resources (Local.resx beside it) for LocalizationHelper.
    /// </summary>
    public class Local
    {
    }
}
