using System.Collections;
using System.Threading;

namespace Vallalor.Babel.Droid {
  /// <summary>
  /// A simple message queue. This is how communications with the async thread should be performed.
  /// </summary>
  internal class TransactionQueue {
    private TransactionQueue() {
      // DataInQueue is of type manual. This because we don´t want the signal to be auto reset by the Dequeue.
      // In Dequeue we call the Reset method of this class.
      dataInQueue = new ManualResetEvent(false);
    }

    private static TransactionQueue instance = new TransactionQueue();

    static public ManualResetEvent DataInQueue {
      get {return instance.dataInQueue;}
    }

    /// <summary>
    /// Equeue a transaction.
    /// </summary>
    /// <param name="t"></param>
    static public void Enqueue(AsyncTransaction t) {
      // Enqueue and signal happen under the same lock as Dequeue's reset, so a reset can never
      // follow a set and leave an item unsignalled.
      lock(instance.queue.SyncRoot) {
        instance.queue.Enqueue(t);
        DataInQueue.Set();
      }
    }

    /// <summary>
    /// Dequeue transaction
    /// </summary>
    static public AsyncTransaction Dequeue() {
      lock(instance.queue.SyncRoot) {
        if(instance.queue.Count > 0) {
          AsyncTransaction t = instance.queue.Dequeue() as AsyncTransaction;
          // Handing out a transaction marks the processor busy. Start must have been called, or
          // this throws.
          AsyncDataProcessor.Idle.Reset();
          return t;
        }
        else {
          // Reset only when the queue is empty, so the worker's next WaitOne blocks until Enqueue
          // signals again.
          DataInQueue.Reset();
        }
      }
      return null;
    }

    /// <summary>
    /// Use queue interface instead of arraylist so that we get a synchronized queue.
    /// </summary>
    private Queue queue = new Queue();

    private ManualResetEvent dataInQueue;
  }
}
