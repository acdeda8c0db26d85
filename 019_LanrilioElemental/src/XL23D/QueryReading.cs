/*
 * Builds one reading record for an XL23D device from explicit values, a raw byte buffer or a
 * generic reading. Each constructor copies the serial number and device type from its source.
 */
using System;
using Lanrilio.Elemental.Extentions;

namespace Lanrilio.Elemental.XL23D
{
    public class QueryReading : Generalized.IQueryReading
    {
        public string SerialNumber { get; private set; }
        public DeviceType DeviceType { get; private set; }

        public int Id { get; private set; }
        public int Number { get; private set; }
        public Mode Mode { get; private set; }
        public DateTime TimeStamp { get; private set; }

        public QueryReading(short number, DateTime timestamp, Mode mode, Device device)
        {
            SerialNumber = device.SerialNumber;
            DeviceType = device.DeviceType;
            Number = number;
            TimeStamp = timestamp;
            Mode = mode;
            // Id is not passed in; it is derived from the number together with whether the mode
            // counts as a teach mode.
            Id = Converters.NumberToReadingId(number, mode.IsTeachMode());
        }

        public QueryReading(Byte[] bytes, Device device)
        {
            SerialNumber = device.SerialNumber;
            DeviceType = device.DeviceType;
            // Buffer layout: bytes 0–3 hold Id, 4–5 Number, 6–7 Mode, and the timestamp starts at
            // offset 8. A buffer too short for these offsets makes BitConverter throw.
            Id = BitConverter.ToInt32(bytes, 0);
            Number = BitConverter.ToInt16(bytes, 4);
            Mode = (Mode) BitConverter.ToInt16(bytes, 6);
            TimeStamp = Converters.BytesToDateTime(bytes, 8);
        }

        public QueryReading(Generalized.Reading reading)
        {
            SerialNumber = reading.SerialNumber;
            DeviceType = reading.DeviceType;
            // The stored mode is used only when the entry exists and holds a Mode. Otherwise the
            // mode becomes NOT_SPECIFIED, and that value also feeds the Id computed below.
            if(reading.TryGetData(Generalized.Data.DataEntryId.XL23D_READING_MODE, out Generalized.Data.DataEntry d) && d.ValueType == typeof(Mode))
            {
                Mode = (Mode)d.Value;
            }
            else
            {
                Mode= Mode.NOT_SPECIFIED;
            }
            Number = reading.Number;
            TimeStamp = reading.TimeStamp;
            Id = Converters.NumberToReadingId((Int16)Number, Mode.IsTeachMode());

        }

        public override String ToString()
        {
            return $"#{Number} from {TimeStamp}, mode {Mode} from {SerialNumber}";
        }

        public Generalized.QueryReading GetGeneralized()
        {
            // Id and Mode are not carried into the generic form.
            return new Generalized.QueryReading(Number, TimeStamp, DeviceType, SerialNumber);

            
        }
    }
}
