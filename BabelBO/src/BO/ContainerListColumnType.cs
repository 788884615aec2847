/*
 * Columns a container list can show, from barcode to fill counter.
 */
namespace Vallalor.Babel.BO
{
    public enum ContainerListColumnType
    {
        Barcode,
        ScannedType,
        ContainerType,
        MaterialNumber,
        MaterialDescr,
        ReturnPlant,
        FillCounter
    }
}
