
namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// A line printer reached over a COM port.
	/// </summary>
	public interface IPrinterConnection
	{
		/// <summary>
		/// Opens the COM port of the printer.
		/// </summary>
		void Init(string comPort);
		/// <summary>
		/// Prints one line (text or printer command).
		/// </summary>
		void WriteLine(string line);
		/// <summary>
		/// Ejects the paper.
		/// </summary>
		void EjectPaper();
		/// <summary>
		/// Closes the COM port.
		/// </summary>
		void CloseComPort();
	}
}
