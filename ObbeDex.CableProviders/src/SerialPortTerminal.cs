/*
 * Works a shutter by opening and closing a serial port. Opening uses 2400 baud, 8 data bits, one
 * stop bit, no parity, RTS on and DTR off, and closing just closes the port. The port name comes
 * from the number, so 7 becomes "COM7". Open errors are logged and rethrown.
 */
using System;
using System.EnterpriseServices;
using System.IO.Ports;
using System.Threading;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.CableProviders
{
	[Synchronization(SynchronizationOption.Required)]
	internal class SerialPortTerminal : ContextBoundObject, IDisposable
	{
		readonly string _com = "";
		readonly SerialPort _comport = new SerialPort();
		public SerialPortTerminal(int port)
		{
			_com = "COM" + port.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public void Dispose()
		{
			Disconnect();
			_comport.Dispose();
		}

		public void Connect() { }

		public void Disconnect() { }

		public void Shutter(bool open)
		{
			if (open)
			{
				// Closes the port first, since SerialPort.Open throws on a port that is already
				// open.
				Shutter(false);
				_comport.BaudRate = 2400;
				_comport.DataBits = 8;
				_comport.StopBits = StopBits.One;
				_comport.Parity = Parity.None;
				_comport.PortName = _com;
				_comport.DtrEnable = false;
				_comport.RtsEnable = true;
				try
				{
					_comport.Open();
					_comport.DtrEnable = false;
					_comport.RtsEnable = true;
				}
				catch (Exception ex)
				{
					Logger.LogError(ex);
					throw;
				}
			}
			else
			{
				if (_comport.IsOpen)
				{
					_comport.Close();
					Thread.Sleep(33);
				}
			}
		}
	}
}
