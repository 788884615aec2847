/*
 * Describes a checkable container list entry: seven read-only display strings and IsChecked, the
 * only member callers can write.
 */
namespace Vallalor.Babel.BO
{
    public interface IContainerItem
    {
        string DisplayedBarcode { get; }
        string DisplayedScannedType { get; }
        string DisplayedContainerType { get; }
        string DisplayedMaterialNumber { get; }
        string DisplayedMaterialDescr { get; }
        string DisplayedReturnPlant { get; }
        string DisplayedFillCounter { get; }
        bool IsChecked { get; set; }
    }
}
