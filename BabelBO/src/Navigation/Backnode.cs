/*
 * Holds a single name that is set once by an internal constructor and exposed read-only, so only
 * code in the same assembly can create instances.
 */
namespace Vallalor.Babel.Navigation
{
    public class Backnode
    {
        #region PrivateMembers
        private string name;
        #endregion// PrivateMembers

        #region ContructionDestruction
        internal Backnode(string name)
        {
            this.name = name;
        }
        #endregion // Construction Destruction

        #region Properties
        public string Name
        {
            get { return name; }
        }
        #endregion // Properties

    }
}
