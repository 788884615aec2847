/*
 * Exception that collects containers whose storage location differs from the required one, and
 * builds one message covering all of them. Containers are dictionary keys, so adding one that is
 * already present replaces its required location instead of adding a second entry.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using System.Text;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class WrongStorageLocationException : Exception
    {
        private Dictionary<IContainer, string> containerDict = new Dictionary<IContainer, string>();
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public WrongStorageLocationException(IContainer container, string requiredStorageLocation)
        {
            // The constructor seeds the dictionary with the first offending container;
            // AddContainer adds the rest.
            containerDict.Add(container, requiredStorageLocation);            
        }

        public override string Message
        {
            get
            {
                // Built afresh on each read. For each container it writes the wrong-location text
                // with barcode and current location, a space, and the requested text with the
                // required location, then two newlines. Two containers therefore give two blocks
                // separated by a blank line.
                StringBuilder stringBuilder = new StringBuilder();
                
                foreach (IContainer container in containerDict.Keys)
                {
                    stringBuilder.Append(string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLoc)
                                        + " " + string.Format(manager.GetString("REQUESTED_IS"), containerDict[container])
                                        ).Append("\n").Append("\n");
                }
                
                return stringBuilder.ToString();
            }
        }

        public void AddContainer(IContainer container, string requiredStorageLocation)
        {
            if (containerDict.ContainsKey(container))
            {
                containerDict[container] = requiredStorageLocation;
            }
            else
            {
                containerDict.Add(container, requiredStorageLocation);
            }
        }
    }
}
