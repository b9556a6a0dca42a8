using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Credits.Helpers
{
    /// <summary>
    /// Command that ignores further taps while its handler runs. The guard is keyed by the handler
    /// (view model and method), not by the command instance, because view models may build a new
    /// command on every read of the property.
    /// </summary>
    public class SingleExecutionCommand : ICommand
    {
        #region Private fields

        private static readonly HashSet<Delegate> _runningHandlers = new HashSet<Delegate>();

        private readonly Delegate _handler;
        private readonly Func<object, Task> _execute;
        private readonly int _delay;

        #endregion

        #region Constructor

        private SingleExecutionCommand(Delegate handler, Func<object, Task> execute, int delay)
        {
            _handler = handler;
            _execute = execute;
            _delay = delay;
        }

        #endregion

        #region Factory

        /// <summary>
        /// delay: milliseconds the handler stays blocked after it finishes.
        /// </summary>
        public static ICommand FromFunc(Func<Task> func, int delay = 0)
        {
            return new SingleExecutionCommand(func, parameter => func(), delay);
        }

        public static ICommand FromFunc(Func<object, Task> func, int delay = 0)
        {
            return new SingleExecutionCommand(func, func, delay);
        }

        public static ICommand FromFunc<T>(Func<T, Task> func, int delay = 0)
        {
            return new SingleExecutionCommand(func, parameter => func((T)parameter), delay);
        }

        #endregion

        #region ICommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public async void Execute(object parameter)
        {
            lock (_runningHandlers)
            {
                if (!_runningHandlers.Add(_handler))
                {
                    return;
                }
            }

            try
            {
                await _execute(parameter);
            }
            finally
            {
                if (_delay > 0)
                {
                    await Task.Delay(_delay);
                }

                lock (_runningHandlers)
                {
                    _runningHandlers.Remove(_handler);
                }
            }
        }

        #endregion
    }
}
