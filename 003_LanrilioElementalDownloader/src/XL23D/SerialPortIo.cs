/*
 * Opens a System.IO.Ports serial port from a SerialPortConfig with 5-second timeouts and passes
 * reads, writes and buffer discards through to it. Shutdown, from Dispose or from a failed setup
 * in the constructor, goes through safeDisconnect. That method first stops the event-loop thread
 * inside the framework's private serial stream by reflection, then closes the stream and the port,
 * ignoring errors. SerialPortFixer.Execute runs on the port name before the port is created.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Lanrilio.Elemental.Downloader.XL23D
{
  public class SerialPortIo : IDisposable
  {

    private SerialPort port;
    private Stream internalSerialStream;

    public SerialPortIo(SerialPortConfig portConfig)
    {
      if (portConfig == null)
      {
        throw new ArgumentNullException(nameof(portConfig));
      }
      SerialPortFixer.Execute(portConfig.Name);

      // open port
      SerialPort port = new SerialPort
      {
        ReadTimeout = 5000,
        WriteTimeout = 5000,
        PortName = portConfig.Name,
        BaudRate = portConfig.BaudRate,
        Parity = portConfig.Parity,
        DataBits = portConfig.DataBits,
        StopBits = portConfig.StopBits,
        RtsEnable = portConfig.RtsEnable,
        DtrEnable = portConfig.DtrEnable
      };
      port.Open();

      try
      {
        internalSerialStream = port.BaseStream;
        this.port = port;

        // Clearing both buffers drops any bytes already queued in either direction.
        this.port.DiscardInBuffer();
        this.port.DiscardOutBuffer();
      }
      catch
      {
        // If setup failed before the field was assigned, the stream is read from SerialPort's
        // private internalSerialStream field. When that field cannot be found, the exception is
        // rethrown without cleanup.
        Stream internalSerialStream = this.internalSerialStream;
        if (internalSerialStream == null)
        {
          FieldInfo field = typeof(SerialPort).GetField("internalSerialStream", BindingFlags.Instance | BindingFlags.NonPublic);
          if (field == null)
          {
            throw;
          }
          internalSerialStream = (Stream)field.GetValue(port);
        }
        safeDisconnect(port, internalSerialStream);
        throw;
      }
    }

    public string PortName
    {
      get
      {
        return port.PortName;
      }
    }

    public int Read(byte[] buffer, int offset, int count
    )
    {
      return port.Read(buffer, offset, count);
    }

    public void Write(byte[] buffer, int offset, int count
    )
    {
      port.Write(buffer, offset, count);
    }

    internal void discardOutBuffer()
    {
      port.DiscardOutBuffer();
    }

    internal void discardInBuffer()
    {
      port.DiscardInBuffer();
    }

    public int BytesToRead
    {
      get
      {
        return port.BytesToRead;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    protected void Dispose(bool disposing
    )
    {
      safeDisconnect(port, internalSerialStream);
      if (disposing)
      {
        GC.SuppressFinalize(this);
      }
    }

    private static void safeDisconnect(SerialPort port, Stream internalSerialStream
    )
    {
      // Suppressing the finalizers of port and stream keeps them from running their own cleanup
      // later, after this manual shutdown.
      GC.SuppressFinalize(port);
      GC.SuppressFinalize(internalSerialStream);

      // The event loop is stopped before the stream is closed. Each close has its own try so that
      // one failure does not skip the other.
      shutdownEventLoopHandler(internalSerialStream);
      // close stream
      try
      {
        internalSerialStream.Close();
      }
      catch
      {
      }

      try
      {
        port.Close();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Reaches eventRunner inside the stream and sets its endEventLoop flag. It then sets
    /// waitCommEventWaitHandle to wake the loop and waits up to 2 seconds for eventLoopEndedSignal,
    /// repeating until the signal comes. If any of these private fields is missing nothing is done,
    /// and any exception is ignored.
    /// </summary>
    private static void shutdownEventLoopHandler(Stream internalSerialStream)
    {
      try
      {
        FieldInfo field = internalSerialStream.GetType().GetField("eventRunner", BindingFlags.Instance | BindingFlags.NonPublic);
        if (!(field == null))
        {
          object value = field.GetValue(internalSerialStream);
          Type type = value.GetType();
          FieldInfo endEventLoopField = type.GetField("endEventLoop", BindingFlags.Instance | BindingFlags.NonPublic);
          FieldInfo eventLoopEndedSignalField = type.GetField("eventLoopEndedSignal", BindingFlags.Instance | BindingFlags.NonPublic);
          FieldInfo waitCommEventWaitHandleField = type.GetField("waitCommEventWaitHandle", BindingFlags.Instance | BindingFlags.NonPublic);
          if (!(endEventLoopField == null) && !(eventLoopEndedSignalField == null) && !(waitCommEventWaitHandleField == null))
          {
            WaitHandle waitHandle = (WaitHandle)eventLoopEndedSignalField.GetValue(value);
            ManualResetEvent waitCommEventWaitHandle = (ManualResetEvent)waitCommEventWaitHandleField.GetValue(value);
            endEventLoopField.SetValue(value, true);
            do
            {
              waitCommEventWaitHandle.Set();
            }
            while (!waitHandle.WaitOne(2000));
          }
        }
      }
      catch
      {
      }
    }
  }
}
