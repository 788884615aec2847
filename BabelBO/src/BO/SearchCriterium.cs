/*
 * Holds a container number and a manufacturer cylinder number, set once in the constructor and
 * exposed read-only as search input.
 */
using Vallalor.Babel.Utility;

namespace Vallalor.Babel.BO
{
    /// <summary>
    ///  Search criterium object which can be used to call SalesDocumentService.CylinderSearch.
    /// </summary>
    public class SearchCriterium
    {
        private string containerNumb;
        private string manufCylNumber;

        #region Construct

        /// <summary>
        /// Both values are stored as given; no check for null or empty is made here.
        /// </summary>
        public SearchCriterium(string containerNumb, string manufCylNumber)
        {
            this.containerNumb = containerNumb;
            this.manufCylNumber = manufCylNumber;
        }

        #endregion Construct

        public string ContainerNumb
        {
            get { return this.containerNumb; }
        }

        public string ManufCylNumber
        {
            get { return this.manufCylNumber; }
        }

    }
}
