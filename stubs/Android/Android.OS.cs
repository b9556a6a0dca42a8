// Stands in for Android.OS: the main looper (the one UI thread and its message queue), Handler, Bundle and IParcelable.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class Bundle : Java.Lang.Object
    {
    }

    /// <summary>
    /// The message loop of a thread. The main looper runs the process's UI thread: every UI callback,
    /// lifecycle call and posted action runs there, one after the other.
    /// </summary>
    public sealed class Looper
    {
        private static readonly Lazy<Looper> _main = new Lazy<Looper>(() => new Looper("main"));
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public static Looper MainLooper => _main.Value;

        /// <summary>
        /// Exceptions that escaped a UI callback (on a phone each of them would have ended the app).
        /// </summary>
        public IList<Exception> Crashes { get; } = new List<Exception>();

        public Thread Thread { get; }

        private Looper(string name)
        {
            Thread = new Thread(Loop) { IsBackground = true, Name = name };
            Thread.Start();
        }

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        internal void Post(Action action)
        {
            _queue.Add(action);
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    lock (Crashes) Crashes.Add(ex);
                    Console.Error.WriteLine("FATAL EXCEPTION: " + Thread.Name + Environment.NewLine + ex);
                }
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_looper.IsCurrentThread)
                    d(state);
                else
                    Handler.RunSync(_looper, () => d(state));
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>
    /// Posts work to a looper's thread.
    /// </summary>
    public class Handler
    {
        private readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }

        /// <summary>
        /// Runs the function on the looper's thread and waits for it; its exception is rethrown here.
        /// </summary>
        internal static T RunSync<T>(Looper looper, Func<T> func)
        {
            if (looper.IsCurrentThread)
                return func();
            T result = default;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                looper.Post(() =>
                {
                    try { result = func(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        internal static void RunSync(Looper looper, Action action) => RunSync<object>(looper, () => { action(); return null; });
    }
}
