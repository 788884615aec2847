/*
 * Base contract that most views in this namespace extend, for showing, focusing, blocking input
 * and refreshing.
 */
namespace Vallalor.Babel.View
{
    public interface IBabelView
    {
        void Show();
        void SetInputFocus();
        void BlockUserInput();

        void Refresh();
    }
}
