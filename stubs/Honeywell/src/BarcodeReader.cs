// Stand-in for the Honeywell barcode SDK (Honeywell.AIDC.CrossPlatform) so BabelDroidHoneywellScanner's scanner driver
// runs on the Android stand-in: a BarcodeReader opens asynchronously, registers with the device's
// hardware (Android.Host.Hardware) and, while open and scanning is enabled (the default after
// opening, switched with EnableAsync), raises BarcodeDataReady on a background thread for each
// trigger pull (the shell's "scan").
using System;
using System.Threading.Tasks;
using Android.Host;

namespace Honeywell.AIDC.CrossPlatform
{
	public class BarcodeDataArgs : EventArgs
	{
		internal BarcodeDataArgs(string data, string symbologyType)
		{
			Data = data;
			SymbologyType = symbologyType;
			TimeStamp = DateTime.Now;
		}

		public string Data { get; }

		public string SymbologyType { get; }

		public DateTime TimeStamp { get; }
	}

	public class BarcodeReader : IHardwareScanner
	{
		private readonly object sync = new object();
		private bool opened;
		private bool scanningEnabled;

		public BarcodeReader()
		{
		}

		public event EventHandler<BarcodeDataArgs> BarcodeDataReady;

		public bool IsReaderOpened => opened;

		public Task<Result> OpenAsync()
		{
			return MainLoop.RunInBackground(() =>
			{
				lock (sync)
				{
					if (opened)
					{
						return new Result(Result.Codes.READER_ALREADY_OPENED, "The reader is already open");
					}
					opened = true;
					scanningEnabled = true;
				}
				Hardware.RegisterScanner(this);
				return new Result(Result.Codes.SUCCESS, string.Empty);
			});
		}

		public Task<Result> CloseAsync()
		{
			return MainLoop.RunInBackground(() =>
			{
				lock (sync)
				{
					if (!opened)
					{
						return new Result(Result.Codes.READER_CLOSED, "The reader is not open");
					}
					opened = false;
					scanningEnabled = false;
				}
				Hardware.UnregisterScanner(this);
				return new Result(Result.Codes.SUCCESS, string.Empty);
			});
		}

		public Task<Result> EnableAsync(bool enable)
		{
			return MainLoop.RunInBackground(() =>
			{
				lock (sync)
				{
					if (!opened)
					{
						return new Result(Result.Codes.READER_CLOSED, "The reader is not open");
					}
					scanningEnabled = enable;
				}
				return new Result(Result.Codes.SUCCESS, string.Empty);
			});
		}

		bool IHardwareScanner.Trigger(string barcode)
		{
			lock (sync)
			{
				if (!opened || !scanningEnabled)
				{
					return false;
				}
			}
			BarcodeDataArgs args = new BarcodeDataArgs(barcode, Hardware.Symbology(barcode));
			MainLoop.RunInBackground(() => BarcodeDataReady?.Invoke(this, args));
			return true;
		}

		public class Result
		{
			internal Result(Codes code, string message)
			{
				Code = code;
				Message = message;
			}

			public Codes Code { get; }

			public string Message { get; }

			public enum Codes
			{
				SUCCESS = 0,
				READER_ALREADY_OPENED = 1,
				READER_CLOSED = 2,
				NO_READER = 3,
				ERROR = 4
			}
		}
	}
}
