/*
 * Button layouts for a message box. The zero value is OK.
 */
namespace Vallalor.Babel.Dialog
{
    public enum BabelMessageBoxButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,
        AddDeleteCancel,
        ContainerProduct,
        YesNoExit
    }
}
