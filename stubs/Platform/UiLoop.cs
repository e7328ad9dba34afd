// Stands in for Android's main (UI) thread and its looper: one thread runs posted work in order, awaits
// made on it resume on it, and exceptions that would crash the app (async void handlers) are collected.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Lornebex.Platform
{
    public sealed class UiLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Work, object State)> _queue = new();
        int _running, _pendingAsyncVoid;

        public UiLoop()
        {
            Thread = new Thread(Run) { IsBackground = true, Name = "UI" };
            Thread.Start();
        }

        public Thread Thread { get; }

        /// <summary>Exceptions that escaped work on the UI thread, such as from async void handlers.</summary>
        public List<Exception> UnhandledExceptions { get; } = new();

        /// <summary>Runs after work whenever the queue has run dry (the stand-in's renderer pass).</summary>
        public Action AfterWork { get; set; }

        /// <summary>True when no work is queued or running and no async void method on this thread is unfinished.</summary>
        public bool IsIdle => _queue.Count == 0 && _running == 0 && Volatile.Read(ref _pendingAsyncVoid) == 0;

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (var (work, state) in _queue.GetConsumingEnumerable())
            {
                _running = 1;
                Guard(() => work(state));
                if (_queue.Count == 0 && AfterWork != null)
                    Guard(AfterWork);
                _running = 0;
            }
        }

        void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { lock (UnhandledExceptions) UnhandledExceptions.Add(e); }
        }

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread) d(state);
            else InvokeAsync(() => d(state)).GetAwaiter().GetResult();
        }

        public override SynchronizationContext CreateCopy() => this;

        // Async void methods started on this thread report here, which tells when the app's work has settled.
        public override void OperationStarted() => Interlocked.Increment(ref _pendingAsyncVoid);
        public override void OperationCompleted() => Interlocked.Decrement(ref _pendingAsyncVoid);

        public Task<T> InvokeAsync<T>(Func<Task<T>> func)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(async _ =>
            {
                try { done.SetResult(await func()); }
                catch (Exception e) { done.SetException(e); }
            }, null);
            return done.Task;
        }

        public Task InvokeAsync(Func<Task> func) => InvokeAsync(async () => { await func(); return true; });
        public Task<T> InvokeAsync<T>(Func<T> func) => InvokeAsync(() => Task.FromResult(func()));
        public Task InvokeAsync(Action action) => InvokeAsync(() => { action(); return true; });

        /// <summary>Polls the condition on the UI thread until it holds; throws TimeoutException after the timeout.</summary>
        public async Task WaitUntilAsync(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (!await InvokeAsync(condition))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Condition not met in " + timeout + Problems());
                await Task.Delay(20);
            }
        }

        /// <summary>Waits until the UI thread is idle (see IsIdle); throws TimeoutException after the timeout.</summary>
        public async Task WaitIdleAsync(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            // Idle twice in a row, so work that hops through the thread pool between posts is not missed.
            for (var idle = 0; idle < 2; idle = IsIdle ? idle + 1 : 0)
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("UI not idle in " + timeout + Problems());
                await Task.Delay(20);
            }
        }

        string Problems()
        {
            lock (UnhandledExceptions)
                return UnhandledExceptions.Count == 0 ? "" : "; unhandled: " + string.Join(" | ", UnhandledExceptions);
        }
    }
}
