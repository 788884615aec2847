
namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// The wireless network connection of the device.
	/// </summary>
	public interface IWirelessConnection
	{
		/// <summary>
		/// True when the device is connected to a network.
		/// </summary>
		bool HasConnection();
		/// <summary>
		/// Signal quality in percent.
		/// </summary>
		int Percent { get; }
	}
}
