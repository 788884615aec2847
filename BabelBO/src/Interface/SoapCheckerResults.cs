using Vallalor.Babel.SAP.Checkers;

namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// Checker results with a meaning of their own for the callers of a checked RFC.
	/// </summary>
	public static class SoapCheckerResults
	{
		/// <summary>
		/// The connection broke during the call, but the checker found the process complete in
		/// SAP (check code "X"); the call counts as done, only its reply was lost.
		/// </summary>
		public const SoapProcessCheckerResult NoConnection = SoapProcessCheckerResult.Ok;
	}
}
