/*
 * Callback receiving a claim number and a reason as strings.
 */
namespace Vallalor.Babel.View
{
    public delegate void ClaimDataOkClicked(string number, string reason);
}
