/*
 * ICommand that runs its action on a thread-pool thread through Task.Run while the view model's
 * busy flag blocks every command of that view model. The actions therefore run off the calling
 * thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Skyline.Forms
{
    public class ViewModelCommandAsync : ICommand
    {
        Action _execute;
        Action<object> _executeWithParameter;

        BaseViewModel _viewModel;
        public ViewModelCommandAsync(BaseViewModel vm, Action<object> executeWithParameter)
        {
            _viewModel = vm;
            _executeWithParameter = executeWithParameter;
        }
		public ViewModelCommandAsync(BaseViewModel vm, Action execute)
		{
            _viewModel = vm;
			_execute = execute;
		}

        public bool CanExecute(object parameter)
        {
            return !this._viewModel.IsExecutingCommand;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Execute returns to the caller at the first await, and the busy flag stays set until the
        /// background action finishes.
        /// </summary>
        public async void Execute(object parameter)
        {
            this._viewModel.IsExecutingCommand = true;
            OnCanExecuteChanged();

            try
            {
                if (_execute != null)
                    await Task.Run(() =>
                    {
                        _execute();
                    });
                else
                    await Task.Run(() =>
                    {
                        _executeWithParameter(parameter);
                    });
            }
            finally
            {
                // After the await this resumes on the captured synchronization context; the flag
                // is cleared and listeners are notified even when the action throws.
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
