
namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// Receives a scanned barcode; the action that waits for a scan registers it with IScanner.SetOnScan.
	/// </summary>
	public delegate void OnScan(string barcode);

	/// <summary>
	/// Delivers a barcode read by the scanner together with the OnScan handler that was registered at that time.
	/// </summary>
	public delegate void BarcodeScanned(string barcode, OnScan onScan);
}
