/*
 * Parameterless callback held by INavigator.EscapeHandler, which, unlike EnterHandler, can be read
 * back.
 */
namespace Vallalor.Babel.Navigation
{
	public delegate void EscapeActionHandler();
}
