
namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// The barcode scanner of the device.
	/// </summary>
	public interface IScanner
	{
		/// <summary>
		/// Switches scanning on or off.
		/// </summary>
		void Enable(bool enable);
		/// <summary>
		/// Sets the handler that gets the next scanned barcodes.
		/// </summary>
		void SetOnScan(OnScan onScan);
		/// <summary>
		/// Sets the handler the scanner calls with each read barcode and the current OnScan handler.
		/// </summary>
		void RegisterBarcodeScannedEvent(BarcodeScanned barcodeScannedEvent);
	}
}
