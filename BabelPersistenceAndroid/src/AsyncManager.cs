using System;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;


namespace Vallalor.Babel.Droid {
  /// <summary>
  /// <para> This is a helper class for the AsyncDataProcessor. It wraps async transactions in a easy-to-handle interface
  /// and pushes the completed transaction on the TransactionQueue. </para>
  /// <see cref="AsyncDataProcessor"/>
  /// </summary>
  internal class AsyncManager {
    private static readonly ILogger log = LogManager.GetLogger();
    /// <summary>
    /// The transaction being built by the caller. It is null when none is open.
    /// </summary>
    private AsyncTransaction transaction = null;

    /// <summary>
    /// <para> This is called to initialize the asynchronous saver. All it does is to start the AsyncDataProcessor giving
    /// it a reference to the database object. </para>
    /// </summary>
    /// <param name="db"></param>
    public AsyncManager(Database db) {
      // Every AsyncManager built starts a new processor instance.
      AsyncDataProcessor.Start(db);
    }

    /// <summary>
    /// <para> Will be true if a transaction is running. This can be usefull when we in for an example deadlock occations
    /// must know if we are in a transaction or not. Normally the aggregate should be responsible for handling needed transactions.
    /// </para>
    /// </summary>
    public bool TransactionIsRunning {
      get {return (transaction != null);}
    }

    public void StartTransaction() {
      // Any transaction already open is dropped without being queued.
      transaction = new AsyncTransaction();
      log.PersistenceFormat("Async: StartTransaction {0}", transaction.GetHashCode());
    }

    public void CommitTransaction() {
      // Throws NullReferenceException if no transaction is open, before anything is queued.
      log.PersistenceFormat("Async: CommitTransaction {0}", transaction.GetHashCode());
      TransactionQueue.Enqueue(transaction);
      // Once queued, the transaction can no longer be reached through this object, so later adds
      // cannot change it.
      transaction = null;
    }

    public void RollbackTransaction() {
      log.PersistenceFormat("Async: RollbackTransaction {0}", transaction.GetHashCode());
      // Nothing has reached the database yet, because SQL runs only when the worker dequeues it.
      // Dropping the list is enough.
      transaction = null;
    }

    public void Add2Transaction(string sql) {
      if(transaction == null) {
        throw new Exception("save objects only possible while running a transaction");
      }
      transaction.AddItem(sql);
    }

    public void AddBackupRequest() {
      bool wasRunning = false;

      // Open work is queued first so its statements are written before the backup. A later
      // rollback cannot undo them.
      if(transaction != null) {
        CommitTransaction();
        wasRunning = true;
      }
      log.Persistence("Async: Backup Database");
      StartTransaction();
      transaction.IsBackupRequest = true;
      CommitTransaction();
      // The caller gets a fresh, empty transaction, not the one it had before.
      if(wasRunning) {
        // start what we were doing..
        StartTransaction();
      }
    }

  }
}
