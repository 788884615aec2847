namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Type of the Analysis
    /// </summary>
    public enum Analysis
    {
        NoAnalysis,
        IndividualAnalyses,
        FillingStationBatchAnalysis,
        R3BatchAnalysis,
        R3BatchGroupAnalysis
    }
}
