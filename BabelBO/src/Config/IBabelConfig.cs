
/*
 * Application settings, exposed mostly as read-only strings: addresses, update settings, log
 * limits, mode names and Bluetooth device names. Version is the only settable property; other
 * changes go through InitConfiguration, or through UpdatePreference with a name and an untyped
 * value. LogFileSize and LogFileCount are strings that need parsing.
 */
namespace Vallalor.Babel.Config 
{	
	public interface IBabelConfig
	{
		string Version { get; set; }
		string AddressBase { get; }
        string SoapAdressBase { get; }
		string UpdateUrl { get; }
		string UpdateComponent { get; }
		string UpdateDirectory { get; }
		string UpdateProcessName { get; }
		string UpdateFlag { get; }
		string UpToDateFlag { get; }
		string ConnectionType { get; }
		string LogFile { get; }
		string Mode { get; }
		string LogFileSize { get; }
		string LogFileCount { get; }
        string MapSetting2ConnectionType(string setting);

		void InitConfiguration();
        
        bool WirelessNeeded { get; }
		bool IsBabelPc { get; }

        string Productive { get; }
		string Testing { get; }
		string Develop { get; }

		void UpdatePreference(string preferenceName, object newSetting);

        string BluetoothScanner { get; }
        string BluetoothPrinter { get; }

        bool IsESignAvailable { get; }
    }
}
