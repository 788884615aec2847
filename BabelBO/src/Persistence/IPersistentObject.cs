/*
 * Gives a stored object an identifier typed as object.
 */
namespace Vallalor.Babel.Persistence
{
    public interface IPersistentObject
    {
        object GetIdentifier();
    }
}
