namespace Vallalor.Babel.Utility.Logger
{
	/// <summary>
	/// The available log modes.
	/// </summary>
	public enum LogMode { Persistence, Debug, Info, Warn, Error }
}
