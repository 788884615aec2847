/*
 * Callback taking an on/off flag for the hourglass and returning a bool.
 */
namespace Vallalor.Babel.Dialog
{
    public delegate bool EnableHourglass(bool enable);
}
