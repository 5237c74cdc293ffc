// Stands in for the phone's main (UI) thread: one thread that runs posted work in order, and the
// SynchronizationContext that async/await code started on it returns to.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace AppHost
{
    public sealed class Dispatcher : SynchronizationContext
    {
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        readonly Thread _thread;
        int _pending;
        long _lastWork = Environment.TickCount64;

        public Dispatcher()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        /// <summary>Raised on the main thread after each piece of work (the host updates what is shown).</summary>
        public event Action AfterWork;

        /// <summary>An exception that escaped the work, as a phone would report an unhandled one.</summary>
        public event Action<Exception> Error;

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
                d(state);
            else
                Run(() => d(state)).GetAwaiter().GetResult();
        }

        public void Enqueue(Action action)
        {
            Interlocked.Increment(ref _pending);
            _queue.Add(action);
        }

        /// <summary>Runs the action itself on the main thread, so what it sets there (the culture) stays, as on a phone.</summary>
        public Task Run(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        public Task Run(Func<Task> work) => Run(async () => { await work(); return true; });

        /// <summary>Runs the work on the main thread; the task ends when the work (and its awaits) end.</summary>
        public Task<T> Run<T>(Func<Task<T>> work)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(async () =>
            {
                try
                {
                    done.SetResult(await work());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        /// <summary>
        /// Waits until the main thread has had no work for the quiet time (work on other threads
        /// comes back to it when it ends); false when the timeout passes first.
        /// </summary>
        public bool WaitUntilIdle(TimeSpan quiet, TimeSpan timeout)
        {
            long end = Environment.TickCount64 + (long)timeout.TotalMilliseconds;
            while (Environment.TickCount64 < end)
            {
                Thread.Sleep(20);
                if (Volatile.Read(ref _pending) == 0 && Environment.TickCount64 - Interlocked.Read(ref _lastWork) >= quiet.TotalMilliseconds)
                    return true;
            }
            return false;
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                foreach (var step in new[] { action, AfterWork ?? (() => { }) })
                {
                    try
                    {
                        step();
                    }
                    catch (Exception e)
                    {
                        Error?.Invoke(e);
                    }
                }
                Interlocked.Exchange(ref _lastWork, Environment.TickCount64);
                Interlocked.Decrement(ref _pending);
            }
        }
    }
}
