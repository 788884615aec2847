/*
 * Parameterless callback that INavigator stores through its write-only EnterHandler.
 */
namespace Vallalor.Babel.Navigation
{
	public delegate void EnterActionHandler();
}
