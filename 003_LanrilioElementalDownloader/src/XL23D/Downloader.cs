/*
 * Runs a request/response protocol with an instrument on top of abstract transport hooks that
 * subclasses supply for opening, sending and reading. Each public query sends a command, reads the
 * framed reply with readResponse, and repeats that pair up to MAX_NUMBER_OF_TRIES times until one
 * succeeds. It then decodes the payload into Device, SoftwareVersions, a count, QueryReading or
 * Reading objects. Frames start with the command byte and a 32-bit total length and end with a
 * 16-bit checksum and the END byte. makeCommand and finalizeCommand build outgoing frames and
 * readResponse validates incoming ones.
 */
using Lanrilio.Elemental.Extentions;
using Lanrilio.Elemental.XL23D;
using NLog;
using System;
using System.Runtime.CompilerServices;

namespace Lanrilio.Elemental.Downloader.XL23D
{
  public abstract class Downloader
  {
    private static Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Command byte values. A request frame starts with one, and a reply must echo it in its first
    /// byte.
    /// </summary>
    protected enum Commands : byte
    {
      TEST_CONNECTITITY = 160, //0xA0,
      DEVICE_INFO = 183, //0xB7,
      SOFTWARE_VERSIONS = 204, //0xCC,
      COUNT_READINGS = 187, //0xBB,
      QUERY_READINGS = 186, //0xBA,
      DOWNLOAD_READING = 148, //0x94,
      START_MEASUREMENT = 178, //0xB2,
      STOP_MEASUREMENT = 166, //0xA6,
      SET_MODE = 193, //0xC1,
      PING_STATUS = 199, //0xC7,
      SEND_INPUT = 179, //0xB3,
    }

    /// <summary>
    /// Value of byte 6 of a reply header; readResponse treats anything other than SUCCESS as
    /// failure.
    /// </summary>
    protected enum Status : byte
    {
      FAIL = 143, //0x8F,
      SUCCESS = 144, //0x90,
    }

    /// <summary>
    /// Terminates every frame and is also the starting value of the checksum, both when sending and
    /// when checking replies.
    /// </summary>
    protected const byte END = 146; //0x92;

    protected const int RECEIVEBUFFERSIZE = 50000;

    /// <summary>
    /// Number of send/read attempts each exchange makes before giving up.
    /// </summary>
    protected const int MAX_NUMBER_OF_TRIES = 5;

    public abstract bool OpenConnection();

    public abstract bool CloseConnection();

    /// <summary>
    /// extra carries the command's argument, or null for commands that take none (see the
    /// parameterless overload).
    /// </summary>
    protected abstract bool sendCommand(Commands command, object extra);

    /// <summary>
    /// readResponse calls this with length 7 and then indexes bytes 0 to 6, so a true return must
    /// supply at least that many bytes.
    /// </summary>
    protected abstract bool readResponseBegin(int length, out byte[] bytes, int extraWaitTimeMs);

    /// <summary>
    /// readResponse passes a buffer size of 4096, the header length 7 as start position and the
    /// preallocated frame array, then checks the array's last byte and checksum, so a true return
    /// must mean the array is filled to its end.
    /// </summary>
    protected abstract bool readResponseRemaining(int bufferSize, int totalBytes, int startReadPosition, ref byte[] full);

    /// <summary>
    /// Succeeds as soon as one attempt both sends and gets a valid reply; the payload is ignored.
    /// Returns false after five failed attempts.
    /// </summary>
    public bool TestConnection()
    {
      byte[] response = null;
      bool retVal = false;
      for (int i = 0; i < MAX_NUMBER_OF_TRIES; ++i)
      {
        // send
        retVal = sendCommand(Commands.TEST_CONNECTITITY);

        // receive
        if (retVal)
        {
          // readResponse returns null for transport failures and false for a bad frame. Both count
          // as a failed attempt and lead to a resend.
          bool? read = readResponse(Commands.TEST_CONNECTITITY, out response);
          retVal = read.HasValue && read == true;
        }

        if (retVal)
        {
          break;
        }
      }

      // not connected?
      return retVal;
    }

    /// <summary>
    /// Retries like TestConnection. The payload starts with a 32-bit length value, and only the
    /// bytes after those four are handed to Device.
    /// </summary>
    public bool GetDevice(out Device device)
    {
      byte[] response = null;
      bool retVal = false;
      device = null;
      for (int i = 0; i < MAX_NUMBER_OF_TRIES; ++i)
      {
        // send
        retVal = sendCommand(Commands.DEVICE_INFO);

        // receive
        if (retVal)
        {
          bool? read = readResponse(Commands.DEVICE_INFO, out response);
          retVal = read.HasValue && read == true;
        }

        if (retVal)
        {
          break;
        }
      }

      // A payload shorter than 4 bytes cannot hold the length prefix and would give a negative
      // array size below.
      if (!retVal || response.Length < 4)
      {
        return false;
      }

      int totalLength = BitConverter.ToInt32(response, 0);
      byte[] deviceinfoFile = new byte[response.Length - 4];
      Array.Copy(response, 4, deviceinfoFile, 0, deviceinfoFile.Length);

      device = new Device(deviceinfoFile);

      return true;
    }

    /// <summary>
    /// Any exception from the SoftwareVersions constructor becomes a false return, with
    /// softwareVersions left null.
    /// </summary>
    public bool GetSoftwareVersions(out SoftwareVersions softwareVersions)
    {
      byte[] response = null;
      bool retVal = false;
      softwareVersions = null;
      for (int i = 0; i < MAX_NUMBER_OF_TRIES; ++i)
      {
        // send
        retVal = sendCommand(Commands.SOFTWARE_VERSIONS);

        // receive
        if (retVal)
        {
          bool? read = readResponse(Commands.SOFTWARE_VERSIONS, out response);
          retVal = read.HasValue && read == true;
        }

        if (retVal)
        {
          break;
        }
      }

      if (!retVal)
      {
        return false;
      }

      try
      {
        softwareVersions = new SoftwareVersions(response);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Reads the count as a 16-bit integer from the first two payload bytes; numberOfReadings stays
    /// 0 on failure.
    /// </summary>
    public bool CountReadings(out short numberOfReadings)
    {
      byte[] response = null;
      bool retVal = false;
      numberOfReadings = 0;
      for (int i = 0; i < MAX_NUMBER_OF_TRIES; ++i)
      {
        // send
        retVal = sendCommand(Commands.COUNT_READINGS);

        // receive
        if (retVal)
        {
          bool? read = readResponse(Commands.COUNT_READINGS, out response);
          retVal = read.HasValue && read == true;
        }

        if (retVal)
        {
          break;
        }
      }

      if (!retVal || response.Length < 2)
      {
        return false;
      }

      numberOfReadings = BitConverter.ToInt16(response, 0);

      return true;
    }

    /// <summary>
    /// Fetches 16-byte index entries for readings startReadingNumber to endReadingNumber inclusive
    /// and returns the device block that follows the entries. Each reply starts with a 16-bit entry
    /// count, holds the entries from offset 5 and then Device.DEVICE_INFO_SIZE bytes of device
    /// info. A failed chunk returns false at once, leaving queries partly filled.
    /// </summary>
    public bool QueryReadings(short startReadingNumber, short endReadingNumber, out QueryReading[] queries, out Device deviceQuery, Device device)
    {
      byte[] response = null;
      bool retVal = false;
      short numberOfRetrievedReadingsInQuery = 0;
      short startReadingInQuery = 0;
      short endReadingInQuery = 0;
      short cycles = 0;

      short totalNumberOfReadings = (short)(endReadingNumber - startReadingNumber + 1);

      // Extra reply wait of 1.5 ms per reading over the whole range, e.g. 2500 readings give 3750
      // ms. The same value is passed for every chunk.
      int extraWaitTime = (int)(totalNumberOfReadings*1.5);

      queries = new QueryReading[totalNumberOfReadings];
      // Rounds total/1000 up: 2500 readings give 3 chunks, 1000 give 1.
      cycles = (short)((totalNumberOfReadings + 999) / 1000);

      deviceQuery = null;

      // query all readings in pieces of 1000
      for (int i = 0; i < cycles; ++i)
      {
        QueryReading[] tmpQueries = null;

        // where to start and where to end
        startReadingInQuery = (short)(i * 1000 + startReadingNumber);
        // For start 1 and end 2500 the chunks are 1–1000, 1001–2000 and 2001–3000, the last
        // clipped to 2500.
        endReadingInQuery = (short)((i + 1) * 1000 + startReadingNumber - 1);
        if (endReadingInQuery > endReadingNumber)
        {
          endReadingInQuery = endReadingNumber;
        }

        for (int j = 0; j < MAX_NUMBER_OF_TRIES; ++j)
        {
          // send
          retVal = sendCommand(Commands.QUERY_READINGS, new short[] { startReadingInQuery, endReadingInQuery });

          // receive
          if (retVal)
          {
            bool? read = readResponse(Commands.QUERY_READINGS, out response, extraWaitTime);
            retVal = read.HasValue && read == true;
          }

          if (retVal)
          {
            break;
          }
        }

        if (!retVal || response.Length < 2)
        {
          return false;
        }

        numberOfRetrievedReadingsInQuery = BitConverter.ToInt16(response, 0);
        // The device must return exactly the number of entries requested for the chunk; any other
        // count fails the whole query.
        if (numberOfRetrievedReadingsInQuery != (endReadingInQuery - startReadingInQuery + 1))
        {
          return false;
        }

        // Checks that the payload holds all entries before copying; e.g. 1000 entries need at
        // least 5 + 16000 bytes.
        if (numberOfRetrievedReadingsInQuery < 0 || response.Length < 5 + numberOfRetrievedReadingsInQuery * 16)
        {
          return false;
        }

        tmpQueries = new QueryReading[numberOfRetrievedReadingsInQuery];

        for (int j = 0; j < numberOfRetrievedReadingsInQuery; ++j)
        {
          byte[] readingIdQueryArray = new byte[16];
          Array.Copy(response, 5 + j * 16, readingIdQueryArray, 0, 16);

          // Each entry is decoded with the caller's device argument, not with the device block
          // from the reply.
          tmpQueries[j] = new QueryReading(readingIdQueryArray, device);
        }

        // Places the chunk at its offset from startReadingNumber, so the second chunk of a range
        // starting at 1 lands at index 1000.
        Array.Copy(tmpQueries, 0, queries, startReadingInQuery - startReadingNumber, endReadingInQuery - startReadingInQuery + 1);
      }

      // Uses the reply and entry count of the last chunk, since the device block sits right after
      // that chunk's entries. response is null only when no chunk ran, as when end is one less
      // than start.
      if (response == null || response.Length < 5 + numberOfRetrievedReadingsInQuery * 16 + Device.DEVICE_INFO_SIZE)
      {
        return false;
      }

      byte[] deviceQueryArray = new byte[Device.DEVICE_INFO_SIZE];
      Array.Copy(response, 5 + numberOfRetrievedReadingsInQuery * 16, deviceQueryArray, 0, Device.DEVICE_INFO_SIZE);
      deviceQuery = new Device(deviceQueryArray);

      return true;
    }

    /// <summary>
    /// Queries readings 1 to numberOfReadings, so numbering starts at 1 here.
    /// </summary>
    public bool QueryReadings(short numberOfReadings, out QueryReading[] queries, out Device deviceInfoInQuery, Device device)
    {
      return QueryReadings((short) 1, numberOfReadings, out queries, out deviceInfoInQuery, device);
    }

    /// <summary>
    /// Converts a reading number plus teach-mode flag to the device's reading id and downloads by
    /// that id.
    /// </summary>
    public bool DownloadReading(short number, bool isTeachMode, out Reading reading)
    {
      return DownloadReading(Converters.NumberToReadingId(number, isTeachMode), out reading);
    }

    /// <summary>
    /// Downloads by the query's id and also requires the returned reading number to match the
    /// query's; on a mismatch reading is set to null.
    /// </summary>
    public bool DownloadReading(QueryReading query, out Reading reading)
    {
      if (DownloadReading(query.Id, out reading))
      {
        if (reading.Number == query.Number)
        {
          return true;
        }
      }

      reading = null;
      return false;
    }

    /// <summary>
    /// Retries the send/read pair like the other exchanges, then parses the whole payload as a
    /// Reading. The reading's own number and mode are turned back into an id and compared with
    /// readingId, so a reply for a different reading is rejected with null and false rather than
    /// retried.
    /// </summary>
    public bool DownloadReading(int readingId, out Reading reading)
    {
      byte[] response = null;
      bool retVal = false;
      reading = null;
      for (int i = 0; i < MAX_NUMBER_OF_TRIES; ++i)
      {
        // send
        retVal = sendCommand(Commands.DOWNLOAD_READING, readingId);

        // receive
        if (retVal)
        {
          bool? read = readResponse(Commands.DOWNLOAD_READING, out response);
          retVal = read.HasValue && read == true;
        }

        if (retVal)
        {
          break;
        }
      }

      if (!retVal)
      {
        return false;
      }

      reading = new Reading(response);

      if (Converters.NumberToReadingId(reading.Number, reading.Mode.IsTeachMode()) != readingId)
      {
        reading = null;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Shorthand for commands that carry no argument.
    /// </summary>
    protected bool sendCommand(Commands command)
    {
      return sendCommand(command, null);
    }

    /// <summary>
    /// Builds the body for one command: byte 0 is the command, bytes 1 to 4 the 32-bit total frame
    /// length, byte 5 stays zero, and arguments follow from byte 6. The length equals body size
    /// plus 3 for the checksum and END byte that finalizeCommand appends, e.g. a 6-byte body gives
    /// 9. Commands without a case throw NotImplementedException.
    /// </summary>
    protected byte[] makeCommand(Commands command, object extra)
    {
      byte[] body;

      switch (command)
      {
        case Commands.TEST_CONNECTITITY:
        case Commands.DEVICE_INFO:
        case Commands.PING_STATUS:
        case Commands.SOFTWARE_VERSIONS:
          int length = 9;
          body = new byte[6];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          break;
        case Commands.COUNT_READINGS:
          length = 10;
          body = new byte[7];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          break;
        case Commands.QUERY_READINGS:
          // QUERY_READINGS needs a two-element short array {start, end}, written as 16-bit values
          // at bytes 6 and 8. Other forms throw before a frame is built.
          if (extra == null)
          {
            logger.Error("Extra must not be null for query readings.");
            throw new System.ArgumentNullException("Extra must not be null for query readings.");
          }
          if (extra.GetType() != typeof(short[]))
          {
            logger.Error("Extra must be a short array for query readings.");
            throw new System.ArgumentException("Extra must be a short array for query readings.");
          }
          if (((short[])extra).Length != 2)
          {
            logger.Error("Extra must have a length of 2.");
            throw new System.ArgumentException("Extra must have a length of 2.");
          }
          length = 13;
          body = new byte[10];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);

          short[] extrashorts = (short[])extra;
          for (int i = 0; i < extrashorts.Length; ++i)
          {
            Array.Copy(BitConverter.GetBytes(extrashorts[i]), 0, body, 6 + i * 2, 2);
          }
          break;
        case Commands.DOWNLOAD_READING:
          if (extra == null)
          {
            logger.Error("No valid id supplied to download command.");
            throw new Exception("No valid id supplied to download command.");
          }

          // Unboxing requires extra to be a boxed int; any other boxed type throws
          // InvalidCastException.
          var id = ((int)extra);

          length = 13;
          body = new byte[10];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          Array.Copy(BitConverter.GetBytes(id), 0, body, 6, 4);
          break;
        case Commands.START_MEASUREMENT:
          length = 34;
          body = new byte[31];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          // Without a BatchSettings argument the count and acquisition-time fields stay zero. With
          // one, they go to bytes 7–8 and 9–10.
          if (extra is BatchSettings)
          {
            BatchSettings batchSettings = (BatchSettings)extra;
            Array.Copy(BitConverter.GetBytes(batchSettings.NumberOfReadings), 0, body, 7, 2);
            Array.Copy(BitConverter.GetBytes(batchSettings.AcquisitionTime), 0, body, 9, 2);
          }
          break;
        case Commands.STOP_MEASUREMENT:
          length = 10;
          body = new byte[7];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          break;
        case Commands.SET_MODE:
          length = 11;
          body = new byte[8];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          body[6] = 0;
          // extra must be a boxed Mode, which is sent as a single byte at position 7.
          body[7] = (byte)((Mode)extra);
          break;
        case Commands.SEND_INPUT:
          length = 75;
          body = new byte[72];
          body[0] = (byte)command;
          Array.Copy(BitConverter.GetBytes(length), 0, body, 1, 4);
          // Two 16-bit values go to bytes 12 and 14 only when extra is a Tuple<ushort, ushort>.
          // Byte 20 is set to END in either case.
          if (extra is Tuple<ushort, ushort>)
          {
            Tuple<ushort, ushort> tuple = (Tuple<ushort, ushort>)extra;
            Array.Copy(BitConverter.GetBytes(tuple.Item1), 0, body, 12, 2);
            Array.Copy(BitConverter.GetBytes(tuple.Item2), 0, body, 14, 2);
          }
          body[20] = END;
          break;
        default:
          logger.Error("Command " + command.ToString() + " is not implemented.");
          throw new NotImplementedException();
      }

      return finalizeCommand(body);
    }

    /// <summary>
    /// The checksum is END plus every body byte, summed in 16 bits so it wraps past 65535, and
    /// written with BitConverter in the platform byte order. For the body A0 09 00 00 00 00 the sum
    /// is 146 + 160 + 9 = 315 (0x013B), giving 3B 01 on little-endian hardware, followed by 92.
    /// </summary>
    protected byte[] finalizeCommand(byte[] command)
    {
      UInt16 sum = END;
      foreach (var item in command)
      {
        sum += item;
      }
      var checksum = BitConverter.GetBytes(sum);
      var retVal = new byte[command.Length + checksum.Length + 1];
      Array.Copy(command, retVal, command.Length);
      Array.Copy(checksum, 0, retVal, command.Length, checksum.Length);
      retVal[retVal.Length - 1] = END;
      return retVal;
    }

    /// <summary>
    /// Overload that discards the payload.
    /// </summary>
    protected bool? readResponse(Commands command)
    {
      byte[] ext;
      return readResponse(command, out ext);
    }

    protected bool? readResponse(Commands command, out byte[] data)
    {
      return readResponse(command, out data, 0);
    }

    /// <summary>
    /// Reads and checks one reply frame. Returns null when the transport delivers no header or no
    /// remainder. Returns false for a wrong command echo, status byte, length, end mark or
    /// checksum. Returns true with data set to the bytes between the 7-byte header and the
    /// checksum.
    /// </summary>
    protected bool? readResponse(Commands command, out byte[] data, int extraWaitTimeMs)
    {
      logger.Trace("Starting to read the response to command " + command.ToString() + ".");
      int bufferSize = 4096; // 4KB
      short endMark = END;

      data = null;

      int totalLength = 0;
      short checksumRes = 0;
      int checksumLength = 2;

      byte[] read;

      bool gotBegin = readResponseBegin(7, out read, extraWaitTimeMs);

      logger.Trace("Got the response begin.");

      if (!gotBegin)
      {
        logger.Error("Got no data in response to command " + command.ToString() + ".");
        return null;
      }

      // Byte 0 must echo the command sent, so a reply that belongs to another command is rejected.
      if (read[0] != (byte)command)
      {
        logger.Error("First byte is not the command byte.");
        return false;
      }

      if (read[6] != (byte)Status.SUCCESS)
      {
        logger.Error("Status byte indicated FAIL.");
        return false;
      }

      totalLength = BitConverter.ToInt32(read, 1);

      logger.Trace("Total bytes of the response shlould be " + totalLength.ToString() + ".");

      // The smallest valid frame is 7 header bytes + 2 checksum bytes + END = 10. Anything shorter
      // would give a negative payload size below.
      if (totalLength < read.Length + checksumLength + 1)
      {
        logger.Error("Invalid total length in response to command " + command.ToString() + ".");
        return false;
      }

      // The whole frame, header included, is held in one array sized from the announced length,
      // and the remainder is read into it after the header.
      byte[] full = new byte[totalLength];
      Array.Copy(read, full, read.Length);

      if (!readResponseRemaining(bufferSize, totalLength, 7, ref full))
      {
        logger.Error("Got no data after the begin in response to command " + command.ToString() + ".");
        return null;
      }

      if (full[full.Length - 1] != endMark)
      {
        logger.Error("Incorrect end mark in response to " + command.ToString() + ".");
        return false;
      }

      // Sums every byte except the two checksum bytes and the end mark, then adds END, mirroring
      // finalizeCommand. The short sum wraps like the sender's UInt16, and ToInt16 reads the
      // stored bytes with the same bit pattern.
      for (int i = 0; i < full.Length - 3; ++i)
      {
        checksumRes += full[i];
      }

      checksumRes += endMark;

      short checksum = BitConverter.ToInt16(full, full.Length - checksumLength - 1);

      if(checksumRes != checksum)
      {
        logger.Error("Incorrect checksum of response to command " + command.ToString() + ".");
        return false;
      }

      // Payload length is totalLength - 10; e.g. a 13-byte frame yields 3 payload bytes from
      // offset 7.
      data = new byte[full.Length - checksumLength - 7 - 1];
      Array.Copy(full, 7, data, 0, data.Length);
      logger.Trace("Successfully read the response to command " + command.ToString() + ".");
      return true;
    }
  }
}
