/*
 * Callback receiving the entered document number as text.
 */
namespace Vallalor.Babel.View
{ 
    public delegate void DocumentNumberEntered(string documentNumber);
}
