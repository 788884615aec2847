using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    public class GasCodeUtil
    {
        /// <summary>
        /// Each gas code is stored under both its forward and reverse id, so one object answers
        /// both argument orders.
        /// </summary>
        private Dictionary<string, GasCode> compatibility = new Dictionary<string, GasCode>();

        /// <summary>
        /// Resets the dictionary.
        /// </summary>
        public void Reset()
        {
            compatibility.Clear();
        }

        /// <summary>
        /// Adds <see cref="GasCode"/> to dictionary.
        /// </summary>
        /// <param name="gasCode"></param>
        public void AddGasCode(GasCode gasCode)
        {
            string id = gasCode.DictionaryId;
            string idrev = gasCode.ReverseDictionaryId;
            //fill dictionary with both ids to avoid asymetric compatibility checks
            if (!compatibility.ContainsKey(id))
            {
                compatibility.Add(id, gasCode);
            }
            if (!compatibility.ContainsKey(idrev))
            {
                compatibility.Add(idrev, gasCode);
            }
        }

        /// <summary>
        /// Searches in dictionary.
        /// </summary>
        /// <param name="gasCode1"></param>
        /// <param name="gasCode2"></param>
        /// <param name="checkType"></param>
        /// <returns>true if compatible in given check type, otherwise false.</returns>
        public bool GasCodesCompatible(string gasCode1, string gasCode2, CompatibilityCheck checkType)
        {
            string id = GasCode.GetDicionaryId(gasCode1, gasCode2);
            // An unknown pair is treated as incompatible.
            if (compatibility.ContainsKey(id))
            {
                if (checkType.Equals(CompatibilityCheck.filling))
                {
                    return compatibility[id].IsCompatibleFilling;
                }
                else if (checkType.Equals(CompatibilityCheck.fullRededication))
                {
                    return compatibility[id].IsCompatibleFullRededication;
                }
                else if (checkType.Equals(CompatibilityCheck.emptyRededication))
                {
                    return compatibility[id].IsCompatibleEmptyRededication;
                }
            }

            // Also reached for a check type none of the branches handles.
            return false;
        }
    }
}
