namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Type of the compatibility check
    /// </summary>
    public enum CompatibilityCheck
    {
        filling,
        fullRededication,
        emptyRededication
    }
}
