/*
 * Print font choices. Normal is the zero value, so an unset field reads as Normal.
 */
namespace Vallalor.Babel.Printing.Layout
{
    public enum FontType
    {
        Normal,
        Small,
        Medium,
        Large,
        NormalUnderlined,
        LargeUnderlined,
        NormalUnderlinedCompletely,
        LargeUnderlinedCompletely
    }
}
