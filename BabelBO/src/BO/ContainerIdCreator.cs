using System;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Generate own QueueIds like 89999999\d, e.g. 8999999999 for first QueueId
    /// 
    /// OfflineTicketNumber has to be unique! We add more and more digits here . .
    /// </summary>
    public class ContainerIdCreator : APersistentObject, IUndoObject
    {
        private string offlineTicketNumber;
        private string undoLastId;

        private object hashCodeObject = new Object();

        /// <summary>
        /// The first id handed out is 9000000000; any id above this value counts as created here.
        /// </summary>
        private const Int64 firstContainerId = 8999999999;
        private string lastContainerId = firstContainerId.ToString();

        private object undoIdentifier = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerIdCreator"/> class.
        /// </summary>
        public ContainerIdCreator() : base()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerIdCreator"/> class.
        /// </summary>
        /// <param name="offlineTicketNumber">The offline ticket number.</param>
        public ContainerIdCreator(string offlineTicketNumber)
        {
            this.offlineTicketNumber = offlineTicketNumber;
        }

        /// <summary>
        /// Gets or sets the offline ticket number.
        /// </summary>
        /// <value>The offline ticket number.</value>
        public string OfflineTicketNumber
        {
            get { return this.offlineTicketNumber; }
            set { this.offlineTicketNumber = value; }
        }

        /// <summary>
        /// Gets or sets the last created container id.
        /// </summary>
        /// <value>The last created container id.</value>
        public string LastCreatedContainerId
        {
            get { return lastContainerId; }
            set { lastContainerId = value; }
        } 

        /// <summary>
        /// Runs to next id.
        /// </summary>
        /// <returns></returns>        
        public string Run2NextId()
        {
            
            // Registered before the increment, so an undo snapshot holds the previous value.
            this.Add2UndoTransaction();

            // Throws if lastContainerId is not numeric, for instance null after PerformUndo
            // without a snapshot.
            Int64 id = Int64.Parse(this.lastContainerId);
            id++;
            
            this.LastCreatedContainerId = id.ToString();

            return this.lastContainerId;
        }



        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <returns></returns>
        public override object GetIdentifier()
        {
            // Based on a private object, so the identifier is unique per instance and not derived
            // from any data.
            return this.hashCodeObject.GetHashCode();
        }

        
            /// <summary>
        /// Determines whether [is created container ID] [the specified container id].
        /// </summary>
        /// <param name="containerId">The container id.</param>
        /// <returns>
        /// 	<c>true</c> if [is created container ID] [the specified container id]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCreatedContainerID(string containerId)
        {
            // Throws FormatException on non-numeric input and OverflowException when the value
            // exceeds Int64.
            Int64 id = Int64.Parse(containerId);

            return id > firstContainerId;
        }

                
        #region IUndoObject members

        /// <summary>
        /// Adds to undo transaction.
        /// </summary>
        public void Add2UndoTransaction()
        {
            // Registered only while an undo transaction is running; otherwise the change cannot be
            // undone.
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, offlineTicketNumber);
            }
        }
        
        /// <summary>
        /// Clones the undo data.
        /// </summary>
        public void CloneUndoData()
        {
            this.undoLastId = this.lastContainerId;
        }

        /// <summary>
        /// Deletes the undo data.
        /// </summary>
        public void DeleteUndoData()
        {
            this.undoLastId = null;
        }

        /// <summary>
        /// Performs the undo.
        /// </summary>
        public void PerformUndo()
        {
            this.lastContainerId = undoLastId;
        }

        /// <summary>
        /// Gets the undo identifier.
        /// </summary>
        /// <value>The undo identifier.</value>
        public int UndoIdentifier
        {
            get { return undoIdentifier.GetHashCode(); }
        }  
        #endregion
    }

}
