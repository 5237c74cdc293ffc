/*
 * Base for bindable view models, raising PropertyChanged by name or from a property lambda and
 * holding the busy flag that the command classes read.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Skyline.Forms
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting with an empty delegate keeps the event non-null with no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate {  };

        public BaseViewModel()
        {
            this.IsExecutingCommand = false;
        }

        public void OnPropertyChanged([CallerMemberName]string name = null) => PropertyChanged?.Invoke(
            this, new PropertyChangedEventArgs(name)
        );
		/// <summary>
		/// Takes the property name from a lambda such as () =&gt; Title; a body that is not a
		/// member access throws on the cast.
		/// </summary>
		public void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
		{
			LambdaExpression lambda = (LambdaExpression)property;

			MemberExpression memberExpression;
			// A conversion wraps the member access, for example when a bool property is passed
			// where TProperty is object.
			if (lambda.Body is UnaryExpression)
			{
				UnaryExpression unaryExpression = (UnaryExpression)lambda.Body;
				memberExpression = (MemberExpression)unaryExpression.Operand;
			}
			else
			{
				memberExpression = (MemberExpression)((LambdaExpression)property).Body;
			}

			if (PropertyChanged != null)
			    PropertyChanged(this, new PropertyChangedEventArgs(memberExpression.Member.Name)); 
		}

        /// <summary>
        /// Shared by every command bound to this view model, so one running command disables them
        /// all.
        /// </summary>
        public bool IsExecutingCommand { get; set; }

        public bool CanExecute()
        {
            return !this.IsExecutingCommand;
        }
    }
}
