/*
 * Parameterless callback type used by the analysis views for their settable button properties.
 */
namespace Vallalor.Babel.View
{
	public delegate void ButtonClicked();
}
