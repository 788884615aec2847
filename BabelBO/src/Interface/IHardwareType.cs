
namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// Describes the device the application runs on: kind of terminal, screen, printer and COM port.
	/// </summary>
	public interface IHardwareType
	{
		bool BatteryStatusAvailable { get; set; }
		string ComPort { get; set; }
		bool IsDatalogic { get; }
		bool IsMotorola { get; }
		bool IsPc { get; }
		bool IsPsion { get; }
		bool IsSymbol { get; }
		bool IsUnknown { get; }
		bool IsAndroid { get; }
		bool LargeScreen { get; set; }
		string Manufacturer { get; set; }
		/// <summary>
		/// Name of the printer type (e.g. ZEBRA_RW420, SERIAL_PRINTER).
		/// </summary>
		string Printer { get; set; }
		/// <summary>
		/// Name of the print layout to use; empty when none is set.
		/// </summary>
		string PrintLayout { get; set; }
		bool RfIdAvailable { get; set; }
		int ScreenScaleFactor { get; }
	}
}
