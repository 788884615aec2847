// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Bluetooth.
// The paired devices are listed in <device>/bluetooth/paired.txt; what the app sends over an RFCOMM
// socket (e.g. to the printer) is appended to <device>/bluetooth/<device name>.txt.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Host;

namespace Android.Bluetooth
{
	public sealed class BluetoothAdapter : Java.Lang.Object
	{
		private static readonly BluetoothAdapter adapter = new BluetoothAdapter();

		private BluetoothAdapter()
		{
		}

		public static BluetoothAdapter DefaultAdapter => adapter;

		public bool IsEnabled => true;

		public ICollection<BluetoothDevice> BondedDevices => Hardware.PairedBluetoothDevices().Select(n => new BluetoothDevice(n)).ToList();
	}

	public sealed class BluetoothDevice : Java.Lang.Object
	{
		internal BluetoothDevice(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid)
		{
			return new BluetoothSocket(this);
		}
	}

	public sealed class BluetoothSocket : Java.Lang.Object
	{
		private readonly BluetoothDevice device;
		private Stream output;

		internal BluetoothSocket(BluetoothDevice device)
		{
			this.device = device;
		}

		public bool IsConnected => output != null;

		public Stream OutputStream => output ?? throw new Java.IO.IOException("socket not connected");

		// Connects when the device is (still) paired.
		public void Connect()
		{
			if (!Hardware.PairedBluetoothDevices().Contains(device.Name))
			{
				throw new Java.IO.IOException("read failed, socket might closed or timeout");
			}
			output = Hardware.OpenBluetoothOutput(device.Name);
		}

		public void Close()
		{
			output?.Dispose();
			output = null;
		}

		protected override void Dispose(bool disposing)
		{
			Close();
		}
	}
}
