// Stand-in for Xamarin.Forms: the app's single UI thread (a SynchronizationContext the host pumps) and the host hooks (alerts, OpenUri).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

[assembly: InternalsVisibleTo ("host")]
[assembly: InternalsVisibleTo ("App.Tests")]

namespace Xamarin.Forms
{
	// The main loop: Device.BeginInvokeOnMainThread, async continuations of UI code and WebClient callbacks come here.
	// The host (or a test) drives it with Run/RunUntilIdle; it runs until no work is left: nothing queued, no async void
	// method or WebClient call of the loop unfinished, no HTTP request in flight, no thread-pool item waiting.
	// An open alert counts as idle: the app waits for the user.
	public static class MainLoop
	{
		sealed class LoopContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state)
			{
				lock (gate) {
					queue.Enqueue ((d, state));
					Monitor.PulseAll (gate);
				}
			}

			public override void Send (SendOrPostCallback d, object state)
			{
				if (Thread.CurrentThread == loopThread) {
					d (state);
					return;
				}
				using var done = new ManualResetEventSlim ();
				Post (s => { try { d (s); } finally { done.Set (); } }, state);
				done.Wait ();
			}

			public override void OperationStarted () => Interlocked.Increment (ref pendingOperations);
			public override void OperationCompleted () => Interlocked.Decrement (ref pendingOperations);
			public override SynchronizationContext CreateCopy () => this;
		}

		static readonly object gate = new object ();
		static readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)> ();
		static readonly MeterListener httpListener = new MeterListener ();
		static Thread loopThread;
		static int pendingOperations, openAlerts;
		static long activeRequests;

		public static SynchronizationContext Context { get; } = new LoopContext ();

		static MainLoop ()
		{
			// SocketsHttpHandler (under WebClient, HttpWebRequest and the AWS SDK) counts its requests in flight here.
			httpListener.InstrumentPublished = (instrument, listener) => {
				if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
					listener.EnableMeasurementEvents (instrument);
			};
			httpListener.SetMeasurementEventCallback<long> ((instrument, value, tags, state) => Interlocked.Add (ref activeRequests, value));
			httpListener.Start ();
		}

		public static void Post (Action action) => Context.Post (_ => action (), null);

		// Runs action on the loop (this thread), then pumps until idle. False when timeoutMs passed first.
		public static bool Run (Action action, int timeoutMs = 30000)
		{
			Post (action);
			return RunUntilIdle (timeoutMs);
		}

		public static bool RunUntilIdle (int timeoutMs = 30000)
		{
			var previous = SynchronizationContext.Current;
			var previousThread = loopThread;
			SynchronizationContext.SetSynchronizationContext (Context);
			loopThread = Thread.CurrentThread;
			try {
				var clock = Stopwatch.StartNew ();
				int quiet = 0;
				while (true) {
					(SendOrPostCallback callback, object state) item;
					bool any;
					lock (gate)
						any = queue.TryDequeue (out item);
					if (any) {
						quiet = 0;
						try {
							item.callback (item.state);
						} catch (Exception e) {
							Console.Error.WriteLine ("Unhandled exception on the main loop: " + e);
						}
						continue;
					}
					// idle only when it stays so a few short waits in a row (a background step may be between two awaits)
					quiet = IsBusy ? 0 : quiet + 1;
					if (quiet >= 3)
						return true;
					if (clock.ElapsedMilliseconds > timeoutMs)
						return false;
					lock (gate)
						if (queue.Count == 0)
							Monitor.Wait (gate, 10);
				}
			} finally {
				loopThread = previousThread;
				SynchronizationContext.SetSynchronizationContext (previous);
			}
		}

		static bool IsBusy =>
			Interlocked.Read (ref activeRequests) > 0 || ThreadPool.PendingWorkItemCount > 0 ||
			(Volatile.Read (ref pendingOperations) > 0 && Volatile.Read (ref openAlerts) == 0);

		internal static async Task<string> Ask (AlertRequest request)
		{
			var hook = FormsHost.Alert;
			if (hook == null)
				return null;
			Interlocked.Increment (ref openAlerts);
			try {
				return await hook (request);
			} finally {
				Interlocked.Decrement (ref openAlerts);
			}
		}
	}

	// What the app hands to the host: alerts and action sheets (answered by a button's text), and Device.OpenUri.
	public static class FormsHost
	{
		public static Func<AlertRequest, Task<string>> Alert;
		public static Action<Uri> OpenUri;
	}

	// An alert (Buttons = accept?, cancel) or an action sheet (Buttons = destruction?, buttons…, cancel?).
	public sealed class AlertRequest
	{
		internal AlertRequest (string title, string message, params string[] buttons)
		{
			Title = title;
			Message = message;
			Buttons = buttons.Where (b => b != null).ToArray ();
		}

		public string Title { get; }
		public string Message { get; }
		public IReadOnlyList<string> Buttons { get; }

		// The button the answer names (case ignored), or null.
		public string Match (string answer) =>
			answer == null ? null : Buttons.FirstOrDefault (b => string.Equals (b, answer.Trim (), StringComparison.OrdinalIgnoreCase));

		public override string ToString () => "ALERT " + Title + " | " + Message + " | " + string.Join (", ", Buttons);
	}
}
