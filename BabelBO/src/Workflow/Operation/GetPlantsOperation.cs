/*
 * Fetches plants from the session, passing an empty string and false, stores the list on the
 * session and sorts it there in place.
 */
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class GetPlantsOperation
    {
        #region PrivateMemebers

        private BabelSession session = BabelSession.Instance;

        #endregion // PrivateMemebers

        #region Methods

        public void Operate()
        {
            session.PlantList = session.GetPlants(string.Empty, false);
			session.PlantList.Sort();        
        }

        #endregion // Methods
    }
}
