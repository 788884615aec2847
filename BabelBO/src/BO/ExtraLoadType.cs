namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Type of the Extra Load hand sign
    /// </summary>
    public enum ExtraLoadType : int
    {
        RedText, 
        BlueMarker
    }
}
