/*
 * View model for the main window that offers a section command, backed by a minimal ICommand that
 * wraps an action.
 */
using System;
using System.Windows.Input;

namespace AllegroDescriptionEditor.ViewModels
{
    class Command : ICommand
    {
        private readonly Action action;

        public event EventHandler CanExecuteChanged
        {
            // Handlers are discarded, so the command never signals a change and CanExecute stays
            // true.
            add { }
            remove { }
        }
        public Command(Action action)
        {
            this.action = action;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            this.action();
        }
    }

    public class MainWindowViewModel
    {
        public ICommand NewSectionCommand
        {
            // Each read builds a new Command.
            get => new Command(this.AddSection);
        }

        public void AddSection()
        {
        }

        public MainWindowViewModel()
        {
        }
    }

}
