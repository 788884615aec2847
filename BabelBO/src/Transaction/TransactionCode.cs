/*
 * Holds a Transactions value together with an Oid, and exposes the same value as an int through
 * TransactionId so it can be read or set numerically.
 */
namespace Vallalor.Babel.Transaction
{
    public class TransactionCode
    {
        Transactions transaction;
        /// <summary>
        /// Stays -1 until a caller assigns Oid.
        /// </summary>
        long oid = -1;

        public TransactionCode()
        {
        }

        public TransactionCode(Transactions transaction)
        {
            this.transaction = transaction;
        }

        public long Oid
        {
            get { return oid; }
            set { oid = value; }
        }

        public Transactions Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        public int TransactionId
        {
            get { return (int)transaction; }
            set { transaction = (Transactions)value; }
        }
    }
}
