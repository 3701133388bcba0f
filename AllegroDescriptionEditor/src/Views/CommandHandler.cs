/*
 * ICommand that runs a given action, with its can-execute answer fixed at construction.
 */
using System;
using System.Windows.Input;

namespace AllegroDescriptionEditor.Views
{
    public class CommandHandler : ICommand
    {
        private Action _action;
        private bool _canExecute;
        public CommandHandler(Action action, bool canExecute)
        {
            this._action = action;
            this._canExecute = canExecute;
        }

        /// <summary>
        /// Returns the constructor's flag unchanged; the parameter is ignored, as it is in Execute.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this._canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            this._action();
        }
    }
}
