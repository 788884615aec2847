using System;

namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// Access to the clock of the device.
	/// </summary>
	public interface IBabelTimer
	{
		/// <summary>
		/// Sets the clock of the device (to the time of the SAP server).
		/// </summary>
		void SetDeviceTime(DateTime dateTime);
	}
}
