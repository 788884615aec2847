/*
 * Searches for a container of the type currently selected in the session and stores the hits in
 * the session's SearchResults. Callers read the outcome from the session, not from a return value,
 * so they should call Operate before reading SearchResults.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{   
    public class SearchContainerOperation
    {
        /// <summary>
        /// The shared session is the only state used. It supplies the selected container type and
        /// the search call, and it receives the results.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Each container type is searched with its own type code; only cylinders use the
        /// manufacturer number. For any other type SearchResults is left unchanged.
        /// </summary>
        internal void Operate(string containerNumber, string manufCylNumber)
        {
            switch (session.SelectedContainerType)
            {
                case ContainerType.Bundle:
                    // For every non-cylinder branch, manufCylNumber is replaced with an empty
                    // string whatever the caller passed.
                    session.SearchResults = session.SearchContainer(containerNumber, string.Empty, AContainer.ContainerTypeBundle);
                    break;
                case ContainerType.Cylinder:
                    session.SearchResults = session.SearchContainer(containerNumber, manufCylNumber, AContainer.ContainerTypeCylinder);
                    break;
                case ContainerType.Generic:
                    session.SearchResults = session.SearchContainer(containerNumber, string.Empty, AContainer.ContainerTypeGeneric);
                    break;
                case ContainerType.IceBin:
                    session.SearchResults = session.SearchContainer(containerNumber, string.Empty, AContainer.ContainerTypeIceBin);
                    break;
                case ContainerType.Pallet:
                    session.SearchResults = session.SearchContainer(containerNumber, string.Empty, AContainer.ContainerTypePallet);
                    break;
            }
        }
    }
}
