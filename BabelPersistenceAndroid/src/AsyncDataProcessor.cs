using System.Threading;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Droid {
  /// <summary>
  /// <para> Performs asynchronous saves in configurable transactions. </para>
  /// </summary>
  /// <remarks>
  /// <para> This class is singleton. Only one instance should be instantiated. The reason for this is that we can't control
  /// several ADO connections to a database to be synchronous.</para>
  ///<para> We only support one save at a time </para>
  /// </remarks>
  internal class AsyncDataProcessor {
    private static readonly ILogger log = LogManager.GetLogger();

    // singleton instance
    static AsyncDataProcessor instance = null;

    // db-reference
    private Database db = null;
    
    private bool active = false;
    private bool speedUp = false;

    /// <summary>
    /// Signalled while the worker has nothing to do. Dequeue resets it when it hands out a
    /// transaction, and Run sets it again once the queue is found empty.
    /// </summary>
    private ManualResetEvent idle;

    /// <summary>
    /// Is the Save component running in high priority (or maximize usage of CPU).
    /// </summary>
    public static bool SpeedUp {
      set {
        if(instance != null) {
          instance.speedUp = value;
        }
      }
    }

    internal static ManualResetEvent Idle {
      get {
        // Start must have run first. Until then instance is null, and TransactionQueue.Dequeue
        // reads this.
        return instance.idle;
      }
    }

    /// <summary>
    /// Must be called in order to allow us to serve async saves.
    /// Creates a classical singleton pattern.
    /// </summary>
    internal static void Start(Database db) {
      // Each call builds a new instance with its own worker thread.
      instance = new AsyncDataProcessor(db);
    }
    /// <summary>
    /// Shuts down the async thread
    /// </summary>
    internal static void Shutdown() {
      // Clearing active ends the main loop, and speedUp makes the remaining transactions run at
      // normal priority. Setting DataInQueue wakes the worker if it is blocked, so it sees active
      // is false.
      if(instance != null && instance.active) {
        instance.active = false;
        instance.speedUp = true;
        TransactionQueue.DataInQueue.Set();
      }
    }

    internal static bool IsActive {
      get {
        // Only reports that Start has run. It stays true after Shutdown, because instance is never
        // cleared.
        return (instance != null);
      }
    }
    private AsyncDataProcessor(Database db) {
      this.db = db;
      active = true;
      speedUp = false;
      // Starts signalled because nothing is queued yet.
      idle = new ManualResetEvent(true);
      Thread t = new Thread(new ThreadStart(Run));
      // Saves run at lowest priority so they compete as little as possible with other threads.
      t.Priority = ThreadPriority.Lowest;
      t.Start();
    }

    /// <summary>
    /// This is where the thread stuff is done.
    /// Input will be completed transactions. An active wait is performed
    /// if no transaction is present. Since there will only be one actual save thread this is
    /// realized without thread-overhead.
    /// </summary>
    protected void Run() {
      AsyncTransaction t;
      while(active) {
        // active wait till data is available...
        TransactionQueue.DataInQueue.WaitOne();
        t = TransactionQueue.Dequeue();
        if(t != null) {
          ProcessTransaction(t);
        }
        else {
          // processed all data
          if(active) {
            idle.Set();
          }
        }
      }

      Thread.CurrentThread.Priority = ThreadPriority.Normal;
      
      // shutdown - process all remaining transactions
      while((t = TransactionQueue.Dequeue()) != null) {
        ProcessTransaction(t);
      }
      idle.Set();
    }

    /// <summary>
    /// <para> Processes the transaction. Note that the thread's priority will be set. </para>
    /// </summary>
    /// <param name="t">The transaction to process.</param>
    private void ProcessTransaction(AsyncTransaction t) {
      log.DebugFormat("AsyncDataProcessor start transaction {0}", t.GetHashCode());
      // Backup requests carry no SQL. Their Items are ignored.
      if(!t.IsBackupRequest) {
        // speed it up when requested (shutdown or demand for fast manual save)
        db.StartDBTransaction();
        // Priority is chosen per transaction, so a change to SpeedUp takes effect from the next
        // transaction.
        if(speedUp) {
          Thread.CurrentThread.Priority = ThreadPriority.Normal;
        }
        else {
          Thread.CurrentThread.Priority = ThreadPriority.Lowest;
        }

        foreach(string sql in t.Items) {
          db.PerformAsyncCommand(sql);
        }

        // Reached only if every command completed. If one throws, no commit is issued.
        db.CommitDBTransaction();
      }
      else {
        // request for backing up database
        db.BackupDB();
      }
      log.DebugFormat("AsyncDataProcessor commit transaction {0}", t.GetHashCode());
    }
  }
}
