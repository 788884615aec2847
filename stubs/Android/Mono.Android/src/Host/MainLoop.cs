// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the device's main
// (UI) thread. Android runs every UI callback on one looper thread; here one thread takes actions
// from a queue. Background work the app starts with Task.Factory.StartNew from a UI callback runs
// on the BackgroundScheduler, which counts it, so the shell can wait until the app is idle before it
// prints the next screen.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android.Host
{
	public static class MainLoop
	{
		private static readonly object sync = new object();
		private static readonly Queue<Action> queue = new Queue<Action>();
		private static readonly List<KeyValuePair<DateTime, Action>> delayed = new List<KeyValuePair<DateTime, Action>>();
		private static Thread thread;
		private static bool executing;

		internal static readonly BackgroundScheduler Scheduler = new BackgroundScheduler();

		public static bool IsUiThread => Thread.CurrentThread == thread;

		internal static void Start()
		{
			if (thread != null)
			{
				return;
			}
			ManualResetEventSlim started = new ManualResetEventSlim();
			thread = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
				started.Set();
				Loop();
			});
			thread.Name = "main";
			thread.IsBackground = true;
			thread.Start();
			started.Wait();
		}

		public static void Post(Action action)
		{
			lock (sync)
			{
				queue.Enqueue(action);
				Monitor.PulseAll(sync);
			}
		}

		public static void PostDelayed(Action action, long delayMillis)
		{
			lock (sync)
			{
				delayed.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow.AddMilliseconds(delayMillis), action));
				Monitor.PulseAll(sync);
			}
		}

		// Runs the action on the UI thread and waits for it (inline when already there).
		public static void Run(Action action)
		{
			if (IsUiThread)
			{
				action();
				return;
			}
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				Post(() =>
				{
					try
					{
						action();
					}
					catch (Exception ex)
					{
						error = ex;
					}
					finally
					{
						done.Set();
					}
				});
				done.Wait();
			}
			if (error != null)
			{
				throw new AggregateException(error);
			}
		}

		// Starts background work that the idle wait counts, as the hardware and the framework do.
		public static Task RunInBackground(Action action)
		{
			return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, Scheduler);
		}

		public static Task<T> RunInBackground<T>(Func<T> function)
		{
			return Task.Factory.StartNew(function, CancellationToken.None, TaskCreationOptions.None, Scheduler);
		}

		private static void Loop()
		{
			while (true)
			{
				Action action;
				lock (sync)
				{
					while (true)
					{
						DateTime now = DateTime.UtcNow;
						int due = delayed.FindIndex(d => d.Key <= now);
						if (due >= 0)
						{
							queue.Enqueue(delayed[due].Value);
							delayed.RemoveAt(due);
						}
						if (queue.Count > 0)
						{
							action = queue.Dequeue();
							executing = true;
							break;
						}
						Monitor.Wait(sync, delayed.Count > 0 ? 20 : 200);
					}
				}
				// Each callback runs as a task on the background scheduler, so work it starts with
				// Task.Factory.StartNew lands on that scheduler and is counted.
				Task task = new Task(action);
				task.RunSynchronously(Scheduler);
				if (task.Exception != null)
				{
					Device.ReportCrash(task.Exception.InnerException);
				}
				lock (sync)
				{
					executing = false;
				}
			}
		}

		// True when the UI thread has nothing queued (delayed posts due within the wait count too).
		internal static bool UiIdle(TimeSpan lookAhead)
		{
			lock (sync)
			{
				DateTime limit = DateTime.UtcNow + lookAhead;
				return !executing && queue.Count == 0 && !delayed.Exists(d => d.Key <= limit);
			}
		}

		// Waits until the UI thread and the counted background work are done. Background work that
		// waits while a dialog asks the user counts as done, since it waits for the next command.
		internal static bool WaitIdle(TimeSpan timeout)
		{
			DateTime deadline = DateTime.UtcNow + timeout;
			int stable = 0;
			while (DateTime.UtcNow < deadline)
			{
				bool idle = UiIdle(TimeSpan.FromMilliseconds(500));
				if (idle && Scheduler.Busy > 0)
				{
					idle = Device.WaitsForUser() && Scheduler.AllWaiting();
				}
				stable = idle ? stable + 1 : 0;
				if (stable >= 3)
				{
					return true;
				}
				Thread.Sleep(10);
			}
			return false;
		}

		private sealed class UiSynchronizationContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				MainLoop.Post(() => d(state));
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				Run(() => d(state));
			}

			public override SynchronizationContext CreateCopy()
			{
				return this;
			}
		}
	}

	// Runs each task on its own background thread and counts the running ones.
	internal sealed class BackgroundScheduler : TaskScheduler
	{
		private readonly HashSet<Thread> running = new HashSet<Thread>();
		private int busy;

		public int Busy => Volatile.Read(ref busy);

		protected override void QueueTask(Task task)
		{
			Interlocked.Increment(ref busy);
			Thread worker = new Thread(() =>
			{
				try
				{
					TryExecuteTask(task);
					if (task.IsFaulted)
					{
						Device.ReportBackgroundError(task.Exception.InnerException);
					}
				}
				finally
				{
					lock (running)
					{
						running.Remove(Thread.CurrentThread);
					}
					Interlocked.Decrement(ref busy);
				}
			});
			worker.IsBackground = true;
			worker.Name = "background";
			lock (running)
			{
				running.Add(worker);
			}
			worker.Start();
		}

		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			return TryExecuteTask(task);
		}

		protected override IEnumerable<Task> GetScheduledTasks()
		{
			return new Task[0];
		}

		// True when every counted thread is blocked (waiting on a lock, an event or a sleep).
		public bool AllWaiting()
		{
			lock (running)
			{
				foreach (Thread t in running)
				{
					if ((t.ThreadState & ThreadState.WaitSleepJoin) == 0)
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}
