/*
 * Gives the printer code a serial-port style stream over a Bluetooth RFCOMM socket to the bonded
 * device whose name matches BabelConfig.BluetoothPrinter. Open finds that device and connects,
 * WriteLine sends text, Close shuts the socket, and Dispose releases it and clears the field. Port
 * settings and Init have no effect: DtrEnable reads true, and the buffer size and timeout read
 * zero.
 */
using System;
using System.Text;
using Android.Bluetooth;
using Java.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Utility.Logger;
using Boolean = System.Boolean;
using Int32 = System.Int32;

namespace Vallalor.Babel.Droid.Printing
{
	public class AndroidSerialPort : ISerialPort
	{
		private UUID uuid = UUID.FromString("00001101-0000-1000-8000-00805f9b34fb");
		private byte[] newLine = new Java.Lang.String("\n").GetBytes();
		private BluetoothSocket socket = null;
		private static readonly ILogger log = LogManager.GetLogger();

		public AndroidSerialPort() { }

		#region ISerialPort Members

		public bool DtrEnable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool IsOpen
		{
			get
			{
				return (socket != null) && socket.IsConnected;
			}
		}

		public int WriteBufferSize
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int WriteTimeout
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public void Close()
		{
			if(IsOpen)
			{
				socket.Close();
			}
		}

		/// <summary>
		/// Clearing the field makes IsOpen false afterwards and lets a later Open create a new
		/// socket.
		/// </summary>
		public void Dispose()
		{
			if (socket != null)
			{
				socket.Dispose();
				socket = null;
			}
		}


		public void Init(string portName, int baudRate, int parity, int dataBits, int stopBits) { }

		/// <summary>
		/// Throws when there is no adapter, no printer name configured, or no bonded device with
		/// exactly that name, using the first device that matches. Connection errors are logged and
		/// rethrown as a general exception.
		/// </summary>
		public void Open()
		{
			BluetoothAdapter bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
			BluetoothDevice btPrinter = null;
			if (bluetoothAdapter == null)
			{
				throw new Exception("AndroidSerialPort: no Bluetooth Adapter.");
			}

			string printerName = BabelContext.BabelConfig.BluetoothPrinter;
			if (printerName.Equals(string.Empty))
			{
				throw new Exception("AndroidSerialPort: no Bluetooth printer selected.");
			}

			foreach (BluetoothDevice device in bluetoothAdapter.BondedDevices)
			{
				if (device.Name.Equals(printerName))
				{
					btPrinter = device;
					break;
				}
			}
			if (btPrinter == null)
			{
				throw new Exception("AndroidSerialPort: Selected Bluetooth printer not found.");
			}
			try
			{
				socket = btPrinter.CreateRfcommSocketToServiceRecord(uuid);
				socket.Connect();
			}
			catch (System.Exception e)
			{
				log.Debug("AndroidSerialPort: Socket connection failed:", e);
				throw new System.Exception("Socket error");
			}
		}

		/// <summary>
		/// Requires a successful Open, since it writes straight to the socket. Text is encoded with
		/// code page 1252, or with ASCII if that encoding cannot be loaded, and the text is flushed
		/// before the newline byte follows.
		/// </summary>
		public void WriteLine(string text)
		{
			Encoding enc = Encoding.ASCII;
			try
			{
				enc = Encoding.GetEncoding(1252);
			}
			catch (System.Exception e)
			{
				log.Debug("AndroidSerialPort-> WriteLine: Encoding 1252 error:", e);
				enc = Encoding.ASCII;
			}

			byte[] strBytes = enc.GetBytes(text);
			socket.OutputStream.Write(strBytes, 0, strBytes.Length);
			socket.OutputStream.Flush();
			socket.OutputStream.Write(newLine, 0, newLine.Length);
			socket.OutputStream.Flush();
		}
		#endregion
	}
}
