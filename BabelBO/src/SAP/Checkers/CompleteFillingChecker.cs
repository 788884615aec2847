using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.SAP.Checkers
{
	/// <summary>
	/// This SOAPCHeck was introduced for cylinder-only products
    /// After the filling order was completed in Oracle and SAP, the cylinder key-numbers are linked
    /// to the corresponding batch numbers beforehand.
    /// This SOAP Check is used to identify missing cylinder-key-Numbers from the batch.
    /// If any of these cylinder-key-numbers are completely missing, the related Filling order is incomplete.
	/// </summary>
	public class CompleteFillingChecker : ASoapProcessChecker
	{
        #region Data-members
		private string containerId = string.Empty;
		private string materialNumber = string.Empty;
        #endregion

		/// <summary>
		/// Timeout and retry go to the base checker; container ID and material number are stored as
		/// given, even if null.
		/// </summary>
		public CompleteFillingChecker(RfcService sapwas, string sessionId, string containerId, string materialNumber, int defaultTimeout, int defaultRetry) : base(sapwas, sessionId, defaultTimeout, defaultRetry)
		{
			this.containerId				= containerId;
			this.materialNumber				= materialNumber;
		}

        #region Properties
        public string ContainerId
		{
			get { return this.containerId; }
		}
		public string MaterialNumber
		{
			get { return this.materialNumber; }
		}

		/// <summary>
		///     Name of the corresponding SOAP check in Repository
		/// </summary>
		public override string SoapCheckerName
		{
			get { return SOAP_COMPLETE_FILLING_CHECKER; }
		}

		/// <summary>
		///     Enhanced log-output with persisted data.
		/// </summary>
		protected override string LogInfo
		{
			// The log line names the check and both parameters so a failed run can be traced to
			// its inputs.
			get { return string.Format("{0}: (Parameters ContainerId:{1}, MaterialNumber:{2}).", this.SoapCheckerName, this.ContainerId, this.MaterialNumber); }
		}

        #endregion
        #region Methods

		/// <returns>Error or StatusResult</returns>
		protected override string RunSoapCheck()
		{
			// Sends container ID, material number and session ID in that order and returns the raw
			// result string without interpreting it.
			return this.sapwas.Z_MCT_SOAP_CHECK_FILL_PROCESS(this.ContainerId, this.MaterialNumber, this.SessionId);

		}
		#endregion
		
	}
}
