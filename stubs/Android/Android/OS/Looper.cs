// Stand-in for Android.OS.Looper and Handler (Mono.Android): the one UI thread's queue of work.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		static readonly Looper main = new Looper();
		readonly List<(long due, long seq, Action action, object token)> queue = new List<(long, long, Action, object)>();
		readonly Stopwatch clock = Stopwatch.StartNew();
		long seq;
		Thread thread;

		public static Looper MainLooper => main;
		public static Looper MyLooper() => Thread.CurrentThread == main.thread ? main : null;
		public Thread Thread => thread;
		internal bool IsCurrentThread => Thread.CurrentThread == thread;

		// Errors thrown by queued work; the host shows them on the screen.
		public static event Action<System.Exception> UnhandledError;

		internal void Enqueue(Action action, long delayMillis, object token = null)
		{
			lock (queue)
			{
				queue.Add((clock.ElapsedMilliseconds + Math.Max(0, delayMillis), seq++, action, token));
				Monitor.PulseAll(queue);
			}
		}

		internal void Clear()
		{
			lock (queue) queue.Clear();
		}

		internal void Remove(object token)
		{
			lock (queue) queue.RemoveAll(e => e.token == token);
		}

		// Runs the queue on the calling thread, which becomes the UI thread, until stop is set.
		public void Loop(CancellationToken stop)
		{
			thread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext(this));
			while (!stop.IsCancellationRequested)
			{
				Action next = null;
				lock (queue)
				{
					long now = clock.ElapsedMilliseconds;
					int best = -1;
					for (int i = 0; i < queue.Count; i++)
						if (queue[i].due <= now && (best < 0 || queue[i].due < queue[best].due || queue[i].due == queue[best].due && queue[i].seq < queue[best].seq))
							best = i;
					if (best >= 0) { next = queue[best].action; queue.RemoveAt(best); }
					else
					{
						long wait = 50;
						foreach (var e in queue) wait = Math.Min(wait, e.due - now);
						Monitor.Wait(queue, (int)Math.Max(1, wait));
					}
				}
				if (next == null) continue;
				try { next(); }
				catch (System.Exception e) { UnhandledError?.Invoke(e); }
			}
		}

		sealed class UiSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;
			public UiSynchronizationContext(Looper looper) { this.looper = looper; }
			public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0);
			public override void Send(SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) d(state);
				else
				{
					using var done = new ManualResetEventSlim();
					looper.Enqueue(() => { try { d(state); } finally { done.Set(); } }, 0);
					done.Wait();
				}
			}
			public override SynchronizationContext CreateCopy() => this;
		}
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;
		public Handler() : this(Looper.MainLooper) { }
		public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
		public Looper Looper => looper;
		public bool Post(Action action) { looper.Enqueue(action, 0, this); return true; }
		public bool PostDelayed(Action action, long delayMillis) { looper.Enqueue(action, delayMillis, this); return true; }
		/// <summary>
		/// The token is ignored here, so every callback this handler posted is removed; Android
		/// removes only those posted with that token, unless it is null.
		/// </summary>
		public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.Remove(this);
	}
}
