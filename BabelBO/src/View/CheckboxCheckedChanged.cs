/*
 * Callback receiving the new checked state as a bool.
 */
namespace Vallalor.Babel.View
{
    public delegate void CheckboxCheckedChanged(bool active);
}
