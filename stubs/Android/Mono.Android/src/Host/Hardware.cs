// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the device's
// hardware. A shell "scan" is the user pulling the scanner trigger: the barcode goes to the scanner
// hardware that is reading at that moment. Vendor SDK stand-ins (stubs/EMDK, stubs/Honeywell)
// register their scanner objects here; an M3 device's built-in scanner service is part of the
// device and talks to apps by broadcast intents, as on a real M3 terminal.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;

namespace Android.Host
{
	// A scanner engine that can take a trigger pull. Trigger returns false when it is not reading.
	public interface IHardwareScanner
	{
		bool Trigger(string barcode);
	}

	public static class Hardware
	{
		private static readonly List<IHardwareScanner> scanners = new List<IHardwareScanner>();

		public static void RegisterScanner(IHardwareScanner scanner)
		{
			lock (scanners)
			{
				scanners.Remove(scanner);
				scanners.Add(scanner);
			}
		}

		public static void UnregisterScanner(IHardwareScanner scanner)
		{
			lock (scanners)
			{
				scanners.Remove(scanner);
			}
		}

		// The trigger goes to the most recently registered scanner that is reading.
		internal static bool Scan(string barcode)
		{
			List<IHardwareScanner> candidates;
			lock (scanners)
			{
				candidates = scanners.AsEnumerable().Reverse().ToList();
			}
			foreach (IHardwareScanner scanner in candidates)
			{
				if (scanner.Trigger(barcode))
				{
					return true;
				}
			}
			return false;
		}

		// The symbology a decoder would report for the barcode text.
		public static string Symbology(string barcode)
		{
			if (barcode.All(char.IsDigit) && (barcode.Length == 13 || barcode.Length == 8) && EanCheckDigitValid(barcode))
			{
				return barcode.Length == 13 ? "EAN13" : "EAN8";
			}
			if (barcode.All(c => char.IsDigit(c) || char.IsUpper(c) || " -.$/+%".IndexOf(c) >= 0))
			{
				return "CODE39";
			}
			return "CODE128";
		}

		private static bool EanCheckDigitValid(string digits)
		{
			int sum = 0;
			for (int i = digits.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
			{
				sum += (digits[i] - '0') * weight;
			}
			return (10 - sum % 10) % 10 == digits[digits.Length - 1] - '0';
		}

		internal static void DeviceStarted()
		{
			lock (scanners)
			{
				scanners.Clear();
			}
			if (Android.OS.Build.Brand == M3ScannerService.Brand)
			{
				RegisterScanner(new M3ScannerService());
			}
		}

		// Broadcasts that system services of the device listen to.
		internal static void SystemBroadcast(Intent intent)
		{
			List<IHardwareScanner> candidates;
			lock (scanners)
			{
				candidates = scanners.ToList();
			}
			foreach (M3ScannerService service in candidates.OfType<M3ScannerService>())
			{
				service.OnBroadcast(intent);
			}
		}

		#region Bluetooth

		// Paired Bluetooth devices are listed by name, one a line, in <device>/bluetooth/paired.txt.
		internal static IList<string> PairedBluetoothDevices()
		{
			string file = Path.Combine(BluetoothFolder, "paired.txt");
			if (!File.Exists(file))
			{
				return new List<string>();
			}
			return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
		}

		// What the app sends over an RFCOMM socket to a paired device is appended to
		// <device>/bluetooth/<device name>.txt, e.g. the printed delivery note.
		internal static Stream OpenBluetoothOutput(string deviceName)
		{
			Directory.CreateDirectory(BluetoothFolder);
			string safe = string.Concat(deviceName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
			return new FileStream(Path.Combine(BluetoothFolder, safe + ".txt"), FileMode.Append, FileAccess.Write, FileShare.Read);
		}

		private static string BluetoothFolder => Path.Combine(Device.DeviceFolder, "bluetooth");

		#endregion
	}

	// The scanner service of an M3 terminal: switched on and off by the broadcast
	// com.android.server.scannerservice.m3onoff (int extra scanneronoff), it sends each decoded
	// barcode as the broadcast com.android.server.scannerservice.broadcast with the extras
	// m3scannerdata and m3scanner_code_type. It is on after boot.
	internal sealed class M3ScannerService : IHardwareScanner
	{
		public const string Brand = "M3";
		private const string ActionOnOff = "com.android.server.scannerservice.m3onoff";
		private const string ExtraOnOff = "scanneronoff";
		private const string ActionBarcode = "com.android.server.scannerservice.broadcast";
		private const string ExtraData = "m3scannerdata";
		private const string ExtraCodeType = "m3scanner_code_type";

		private volatile bool on = true;

		public void OnBroadcast(Intent intent)
		{
			if (intent.Action == ActionOnOff)
			{
				on = intent.GetIntExtra(ExtraOnOff, 1) == 1;
			}
		}

		public bool Trigger(string barcode)
		{
			if (!on)
			{
				return false;
			}
			Intent intent = new Intent(ActionBarcode);
			intent.PutExtra(ExtraData, barcode);
			intent.PutExtra(ExtraCodeType, Hardware.Symbology(barcode));
			Device.SendBroadcast(intent);
			return true;
		}
	}
}
