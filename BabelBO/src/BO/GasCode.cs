/*
 * Wraps one ZMCT_GASCODE record for a pair of gas codes. It builds "#"-joined string keys for that
 * pair in both orders, and reports which operations are compatible from the record's FILLING,
 * FULL_REDEDICATION and EMPTY_REDEDICATION fields. The static key builders let callers form the
 * same keys from raw codes without having a record.
 */
using System;
using System.Text;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    public class GasCode
    {
        private ZMCT_GASCODE gasCode;

        public GasCode(ZMCT_GASCODE gasCode)
        {
            this.gasCode = gasCode;
        }

        /// <summary>
        /// Joins the codes in the given order, so "A" and "B" give "A#B"; GetReverseDictionaryId
        /// gives "B#A", so a lookup can find the pair from either direction.
        /// </summary>
        public static string GetDicionaryId(string gasCode1, string gasCode2)
        {
            return new StringBuilder(gasCode1).Append("#").Append(gasCode2).ToString();
        }

        public static string GetReverseDictionaryId(string gasCode1, string gasCode2)
        {
            return new StringBuilder(gasCode2).Append("#").Append(gasCode1).ToString();
        }

        public string DictionaryId
        {
            get 
            {
                return GetDicionaryId(this.gasCode.GASCODE1, this.gasCode.GASCODE2);
            }
        }

        public string ReverseDictionaryId
        {
            get 
            {
                return GetReverseDictionaryId(this.gasCode.GASCODE1, this.gasCode.GASCODE2);
            }
        }

        /// <summary>
        /// Any non-empty FILLING value counts as compatible, and the two rededication flags below
        /// follow the same rule.
        /// </summary>
        public bool IsCompatibleFilling
        {
            get
            {
                return !this.gasCode.FILLING.Equals(string.Empty);
            }
        }

        public bool IsCompatibleFullRededication
        {
            get
            {
                return !this.gasCode.FULL_REDEDICATION.Equals(string.Empty);
            }
        }

        public bool IsCompatibleEmptyRededication
        {
            get
            {
                return !this.gasCode.EMPTY_REDEDICATION.Equals(string.Empty);
            }
        }


    }
}
