/*
 * Holds the reading count and acquisition time that a START_MEASUREMENT command carries; the
 * single-argument constructor sets the count to 1.
 */
namespace Lanrilio.Elemental.Downloader.XL23D
{
  public struct BatchSettings
  {
    public BatchSettings(ushort acquisitionTime) : this((ushort)1, acquisitionTime)
    {
    }

    public BatchSettings(ushort numberOfReadings, ushort acquisitionTime)
    {
      this = default(BatchSettings);
      NumberOfReadings = numberOfReadings;
      AcquisitionTime = acquisitionTime;
    }

    public ushort NumberOfReadings { get; set; }

    public ushort AcquisitionTime { get; set; }
  }

}
