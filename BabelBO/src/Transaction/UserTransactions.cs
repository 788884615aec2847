using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Transaction
{
    /// <summary>
    /// The transactions a user is authorised for. They come from the SAP authorisation table at
    /// logon, or from the offline ticket as stored transaction codes.
    /// </summary>
    public class UserTransactions
    {
        private string userId = string.Empty;
        private List<TransactionCode> transactionCodes = new List<TransactionCode>();

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public IEnumerable<TransactionCode> TransactionCodes
        {
            get { return transactionCodes; }
        }

        public void RemoveAll()
        {
            transactionCodes.Clear();
        }

        /// <summary>
        /// A transaction is held once, however often it is added.
        /// </summary>
        public void Add(TransactionCode transactionCode)
        {
            if (!IsValidTransaction(transactionCode.Transaction))
            {
                transactionCodes.Add(transactionCode);
            }
        }

        /// <summary>
        /// Each row names one transaction by its member name in Transactions, either the Babel name
        /// (e.g. "Analysis") or the lower-case SAP authorisation key of a menu application (e.g.
        /// "analyse"), which is the same transaction. Names that Babel does not know are skipped.
        /// </summary>
        public void Add(ZMCT_S_SOAP_USER_AUTH[] authorisation)
        {
            foreach (ZMCT_S_SOAP_USER_AUTH auth in authorisation)
            {
                if (Enum.IsDefined(typeof(Transactions), auth.TRANSACTION))
                {
                    Add(new TransactionCode((Transactions)Enum.Parse(typeof(Transactions), auth.TRANSACTION)));
                }
            }
        }

        public bool IsValidTransaction(Transactions transaction)
        {
            foreach (TransactionCode transactionCode in transactionCodes)
            {
                if (transactionCode.Transaction == transaction)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
