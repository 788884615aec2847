/*
 * Named check that returns one SoapProcessCheckerResult per call. Ok is the zero value, so an
 * unassigned result reads as Ok. IsAvailable is a separate read-only flag.
 */
namespace Vallalor.Babel.SAP.Checkers
{
    public enum SoapProcessCheckerResult
    {
        Ok,
        NotOk,
        DataMissing,
        ProcessStillRun,
        SessionNotFound,
        DummyChecker,
        RetryLimitReached
    }

    public interface ISoapProcessChecker
    {
        string SoapCheckerName { get; }

        SoapProcessCheckerResult Check();

        bool IsAvailable { get; }

        /// <summary>
        /// Setzt den Countdown auf den ursprünglichen Wert zurück.
        /// </summary>
        void ResetCountdownToDefault();
    }
}
