/*
 * Update contract: RunUpdate returns a bool, with exit and clean-up calls beside it.
 */
namespace Vallalor.Babel.Update
{
    public interface IUpdater
    {
        bool RunUpdate();

        void ExitApplication();

        void CleanUp();
    }
}
