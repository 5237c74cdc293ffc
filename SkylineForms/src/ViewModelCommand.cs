/*
 * Synchronous ICommand that runs one action while the view model's busy flag is set, so no command
 * of that view model can run at the same time. CanExecuteChanged is raised when the flag is set
 * and again when it is cleared.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Skyline.Forms
{
    public class ViewModelCommand : ICommand
    {
        Action _execute;
        Action<object> _executeWithParameter;

        BaseViewModel _viewModel;
        public ViewModelCommand(BaseViewModel vm, Action<object> executeWithParameter)
        {
            _viewModel = vm;
            _executeWithParameter = executeWithParameter;
        }
		public ViewModelCommand(BaseViewModel vm, Action execute)
		{
            _viewModel = vm;
			_execute = execute;
		}

        /// <summary>
        /// The parameter is ignored; the answer depends only on the view model's shared flag.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !this._viewModel.IsExecutingCommand;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Raising the event here lets bound controls disable themselves before the action
            // runs.
            this._viewModel.IsExecutingCommand = true;
            OnCanExecuteChanged();

            try
            {
                // The parameterless action is used when present; otherwise the parameter action
                // receives the command parameter.
                if (_execute != null)
                    _execute();
                else
                    _executeWithParameter(parameter);
            }
            finally
            {
                // Runs even if the action throws, so the view model does not stay blocked.
                this._viewModel.IsExecutingCommand = false;
                OnCanExecuteChanged();
            }
		}

        protected virtual void OnCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }
    }
}
