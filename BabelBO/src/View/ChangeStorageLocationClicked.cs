/*
 * Callback receiving the source and target storage locations as strings.
 */
namespace Vallalor.Babel.View
{
    public delegate void ChangeStorageLocationClicked(string storageLocationFrom, string storageLocationTo);
}
