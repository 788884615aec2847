// Stand-in for the Zebra EMDK binding (Symbol.XamarinEMDK) so BabelDroidEMDK30's scanner driver runs on the
// Android stand-in: EMDKManager opens asynchronously (OnOpened on the main thread) and hands out the
// BarcodeManager; its default Scanner registers with the device's hardware (Android.Host.Hardware)
// when enabled. A trigger pull (the shell's "scan") is decoded only while the scanner is enabled and
// a Read is pending, and only with an enabled decoder; the data then arrives as the Scanner.Data
// event on a background thread, and the read is complete.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;

namespace Symbol.XamarinEMDK
{
	public sealed class EMDKResults : Java.Lang.Object
	{
		internal EMDKResults(STATUS_CODE statusCode)
		{
			StatusCode = statusCode;
		}

		public STATUS_CODE StatusCode { get; }

		public sealed class STATUS_CODE : Java.Lang.Object
		{
			public static readonly STATUS_CODE Success = new STATUS_CODE("SUCCESS");
			public static readonly STATUS_CODE Failure = new STATUS_CODE("FAILURE");

			private readonly string name;

			private STATUS_CODE(string name)
			{
				this.name = name;
			}

			public override string ToString() => name;
		}
	}

	public sealed class EMDKManager : Java.Lang.Object
	{
		private Barcode.BarcodeManager barcodeManager;

		private EMDKManager()
		{
		}

		public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
		{
			if (context == null || listener == null)
			{
				return new EMDKResults(EMDKResults.STATUS_CODE.Failure);
			}
			EMDKManager manager = new EMDKManager();
			MainLoop.Post(() => listener.OnOpened(manager));
			return new EMDKResults(EMDKResults.STATUS_CODE.Success);
		}

		public Java.Lang.Object GetInstance(FEATURE_TYPE featureType)
		{
			if (featureType == FEATURE_TYPE.Barcode)
			{
				return barcodeManager ?? (barcodeManager = new Barcode.BarcodeManager());
			}
			return null;
		}

		// Frees the features: the scanners handed out are released.
		public void Release()
		{
			barcodeManager?.ReleaseAll();
			barcodeManager = null;
		}

		public sealed class FEATURE_TYPE : Java.Lang.Object
		{
			public static readonly FEATURE_TYPE Barcode = new FEATURE_TYPE();

			private FEATURE_TYPE()
			{
			}
		}

		public interface IEMDKListener
		{
			void OnOpened(EMDKManager emdkManager);
			void OnClosed();
		}
	}
}

namespace Symbol.XamarinEMDK.Barcode
{
	public class ScannerException : Exception
	{
		public ScannerException(string message) : base(message)
		{
		}
	}

	public sealed class ScannerInfo : Java.Lang.Object
	{
		internal ScannerInfo(string friendlyName, bool isDefault)
		{
			FriendlyName = friendlyName;
			IsDefaultScanner = isDefault;
		}

		public string FriendlyName { get; }

		public bool IsDefaultScanner { get; }
	}

	public sealed class BarcodeManager : Java.Lang.Object
	{
		private readonly ScannerInfo imager = new ScannerInfo("2D Barcode Imager", true);
		private readonly List<Scanner> devices = new List<Scanner>();

		internal BarcodeManager()
		{
		}

		/// <summary>
		/// The list always holds the same single imager, whatever the device. The real manager
		/// lists the scanners the device actually has.
		/// </summary>
		public IList<ScannerInfo> SupportedDevicesInfo => new List<ScannerInfo> { imager };

		public Scanner GetDevice(ScannerInfo scannerInfo)
		{
			if (scannerInfo != imager)
			{
				return null;
			}
			Scanner scanner = new Scanner();
			devices.Add(scanner);
			return scanner;
		}

		internal void ReleaseAll()
		{
			foreach (Scanner scanner in devices)
			{
				scanner.Release();
			}
			devices.Clear();
		}
	}

	public sealed class ScannerResults : Java.Lang.Object
	{
		public static readonly ScannerResults Success = new ScannerResults("SUCCESS");
		public static readonly ScannerResults Failure = new ScannerResults("FAILURE");

		private readonly string name;

		private ScannerResults(string name)
		{
			this.name = name;
		}

		public override string ToString() => name;
	}

	public sealed class ScanDataCollection : Java.Lang.Object
	{
		private readonly IList<ScanData> data;

		internal ScanDataCollection(ScannerResults result, IList<ScanData> data)
		{
			Result = result;
			this.data = data;
		}

		public ScannerResults Result { get; }

		public IList<ScanData> GetScanData()
		{
			return data;
		}

		public sealed class ScanData : Java.Lang.Object
		{
			internal ScanData(string data, string labelType)
			{
				Data = data;
				LabelType = labelType;
			}

			public string Data { get; }

			public string LabelType { get; }
		}
	}

	public sealed class ScannerConfig : Java.Lang.Object
	{
		internal ScannerConfig()
		{
		}

		public DecoderParameters DecoderParams { get; } = new DecoderParameters();

		public ReaderParameters ReaderParams { get; } = new ReaderParameters();

		internal ScannerConfig Copy()
		{
			ScannerConfig copy = new ScannerConfig();
			copy.DecoderParams.Code128.Enabled = DecoderParams.Code128.Enabled;
			copy.DecoderParams.Code39.Enabled = DecoderParams.Code39.Enabled;
			copy.DecoderParams.Ean13.Enabled = DecoderParams.Ean13.Enabled;
			copy.DecoderParams.Ean8.Enabled = DecoderParams.Ean8.Enabled;
			copy.ReaderParams.ReaderSpecific.ImagerSpecific.PickList = ReaderParams.ReaderSpecific.ImagerSpecific.PickList;
			return copy;
		}

		public sealed class Decoder : Java.Lang.Object
		{
			public bool Enabled { get; set; } = true;
		}

		public sealed class DecoderParameters : Java.Lang.Object
		{
			public Decoder Code128 { get; } = new Decoder();

			public Decoder Code39 { get; } = new Decoder();

			public Decoder Ean13 { get; } = new Decoder();

			public Decoder Ean8 { get; } = new Decoder();
		}

		public sealed class ReaderParameters : Java.Lang.Object
		{
			public ReaderSpecificParameters ReaderSpecific { get; } = new ReaderSpecificParameters();
		}

		public sealed class ReaderSpecificParameters : Java.Lang.Object
		{
			public ImagerSpecificParameters ImagerSpecific { get; } = new ImagerSpecificParameters();
		}

		public sealed class ImagerSpecificParameters : Java.Lang.Object
		{
			public PickList PickList { get; set; } = PickList.Disabled;
		}

		public sealed class PickList : Java.Lang.Object
		{
			public static readonly PickList Disabled = new PickList();
			public static readonly PickList Enabled = new PickList();

			private PickList()
			{
			}
		}
	}

	public sealed class Scanner : Java.Lang.Object, IHardwareScanner
	{
		private readonly object sync = new object();
		private ScannerConfig config = new ScannerConfig();
		private bool enabled;
		private bool readPending;
		private bool released;

		internal Scanner()
		{
		}

		public event EventHandler<DataEventArgs> Data;

		/// <summary>
		/// TriggerType is stored but never read here. A soft trigger therefore does not start a
		/// scan when Read is called, as it does with the real scanner; only the shell's trigger
		/// pull delivers data.
		/// </summary>
		public TriggerTypes TriggerType { get; set; } = TriggerTypes.Hard;

		public bool IsEnabled => enabled;

		public bool IsReadPending => readPending;

		public void Enable()
		{
			CheckReleased();
			enabled = true;
			Hardware.RegisterScanner(this);
		}

		public void Disable()
		{
			CheckReleased();
			lock (sync)
			{
				readPending = false;
				enabled = false;
			}
		}

		public void Read()
		{
			CheckReleased();
			lock (sync)
			{
				if (!enabled)
				{
					throw new ScannerException("The scanner is not enabled");
				}
				if (readPending)
				{
					throw new ScannerException("A read is already pending");
				}
				readPending = true;
			}
		}

		public void CancelRead()
		{
			CheckReleased();
			lock (sync)
			{
				readPending = false;
			}
		}

		public ScannerConfig GetConfig()
		{
			CheckReleased();
			return config.Copy();
		}

		public void SetConfig(ScannerConfig config)
		{
			CheckReleased();
			if (readPending)
			{
				throw new ScannerException("The configuration cannot be set while a read is pending");
			}
			this.config = config.Copy();
		}

		public void Release()
		{
			lock (sync)
			{
				released = true;
				enabled = false;
				readPending = false;
			}
			Hardware.UnregisterScanner(this);
		}

		private void CheckReleased()
		{
			if (released)
			{
				throw new ScannerException("The scanner has been released");
			}
		}

		// The trigger: decoded only during a pending read, with a decoder that is switched on.
		bool IHardwareScanner.Trigger(string barcode)
		{
			string labelType;
			lock (sync)
			{
				if (!enabled || !readPending)
				{
					return false;
				}
				labelType = LabelType(barcode);
				if (labelType == null)
				{
					return false;
				}
				readPending = false;
			}
			ScanDataCollection collection = new ScanDataCollection(ScannerResults.Success, new List<ScanDataCollection.ScanData> { new ScanDataCollection.ScanData(barcode, labelType) });
			MainLoop.RunInBackground(() => Data?.Invoke(this, new DataEventArgs(collection)));
			return true;
		}

		private string LabelType(string barcode)
		{
			string symbology = Hardware.Symbology(barcode);
			ScannerConfig.DecoderParameters decoders = config.DecoderParams;
			if (symbology == "EAN13" && decoders.Ean13.Enabled)
			{
				return "EAN13";
			}
			if (symbology == "EAN8" && decoders.Ean8.Enabled)
			{
				return "EAN8";
			}
			if (symbology == "CODE39" && decoders.Code39.Enabled)
			{
				return "CODE39";
			}
			return decoders.Code128.Enabled ? "CODE128" : null;
		}

		public sealed class DataEventArgs : EventArgs
		{
			internal DataEventArgs(ScanDataCollection p0)
			{
				P0 = p0;
			}

			public ScanDataCollection P0 { get; }
		}

		public sealed class TriggerTypes : Java.Lang.Object
		{
			public static readonly TriggerTypes Hard = new TriggerTypes();
			public static readonly TriggerTypes Soft = new TriggerTypes();

			private TriggerTypes()
			{
			}
		}
	}
}
