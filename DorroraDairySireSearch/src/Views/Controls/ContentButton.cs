/*
 * Makes any ContentView act as a button. The constructor attaches one TapGestureRecognizer whose
 * command calls OnContentTapped, and that runs Command with CommandParameter only when CanExecute
 * agrees. The property-changed callbacks keep things in step: a new Command moves the
 * CanExecuteChanged subscription from the old command to the new one, and a change to Command or
 * CommandParameter recomputes IsEnabled. NumberOfTaps is copied straight into the recognizer.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// A ContentView that works as a button: after NumberOfTaps taps on its content it runs
    /// Command with CommandParameter. Like a Button, once a Command is set IsEnabled follows the
    /// command's CanExecute.
    /// </summary>
    public class ContentButton : ContentView
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command", typeof(ICommand), typeof(ContentButton), null,
                                    BindingMode.OneWay, null, CommandPropertyChanged);
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create("CommandParameter", typeof(object), typeof(ContentButton), null,
                                    BindingMode.OneWay, null, CommandParameterPropertyChanged);
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// The default of 1 matches the count the constructor gives the recognizer, because the
        /// changed callback does not run for the default value.
        /// </summary>
        public static readonly BindableProperty NumberOfTapsProperty =
            BindableProperty.Create("NumberOfTaps", typeof(int), typeof(ContentButton), 1,
                                    BindingMode.OneWay, null, NumberOfTapsPropertyChanged);
        public int NumberOfTaps
        {
            get { return (int)GetValue(NumberOfTapsProperty); }
            set { SetValue(NumberOfTapsProperty, value); }
        }

        private readonly TapGestureRecognizer contentTapGesture;

        public ContentButton()
        {
            // The recognizer's own command carries no parameter. CommandParameter is read from
            // this view at tap time.
            contentTapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                Command = new Command(OnContentTapped)
            };
            GestureRecognizers.Add(contentTapGesture);
        }

        static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ContentButton button = (ContentButton)bindable;
            // Unsubscribing from the old command stops it from updating this view and from keeping
            // a reference to it through its event.
            if (oldValue is ICommand oldCommand)
            {
                oldCommand.CanExecuteChanged -= button.OnCommandCanExecuteChanged;
            }
            if (newValue is ICommand newCommand)
            {
                newCommand.CanExecuteChanged += button.OnCommandCanExecuteChanged;
            }
            button.UpdateIsEnabled();
        }

        /// <summary>
        /// A new parameter can change what CanExecute returns, so IsEnabled is recomputed.
        /// </summary>
        static void CommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ContentButton)bindable).UpdateIsEnabled();
        }

        static void NumberOfTapsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ContentButton)bindable).contentTapGesture.NumberOfTapsRequired = (int)newValue;
        }

        void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateIsEnabled();
        }

        void UpdateIsEnabled()
        {
            // With no command the view keeps the IsEnabled it was given.
            if (Command != null)
            {
                // For example, a command whose CanExecute returns false for the current parameter
                // leaves the view disabled until CanExecuteChanged fires.
                IsEnabled = Command.CanExecute(CommandParameter);
            }
        }

        void OnContentTapped()
        {
            ICommand command = Command;
            // CanExecute is checked again at tap time, so a tap never runs a command that refuses
            // the current parameter.
            if (command != null && command.CanExecute(CommandParameter))
            {
                command.Execute(CommandParameter);
            }
        }
    }
}
