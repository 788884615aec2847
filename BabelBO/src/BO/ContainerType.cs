/*
 * Kinds of containers, with None for no kind and Generic.
 */
namespace Vallalor.Babel.BO
{
    public enum ContainerType
    {
        Cylinder,
        Bundle,
        IceBin,
        Pallet,
        Generic,
        Offline,
        None
    }
}
