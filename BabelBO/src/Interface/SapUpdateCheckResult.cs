using Vallalor.Babel.SAP.Checkers;

namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// Checker results of an update call (posting) in SAP.
	/// </summary>
	public static class SapUpdateCheckResult
	{
		/// <summary>
		/// The checker found the process ended in SAP (check code "X"), but its reply never reached
		/// the device, so nothing was shown.
		/// </summary>
		public const SoapProcessCheckerResult ProcessIsEndedButNotShown = SoapProcessCheckerResult.Ok;
	}
}
