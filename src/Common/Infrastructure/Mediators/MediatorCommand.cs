using System;
using Prism.Commands;

namespace Common.Infrastructure.Mediators
{
    /// <summary>
    /// A command shared between the panels and the editor: the editor sets the action, and a command whose action is
    /// not set can't execute.
    /// </summary>
    public class MediatorCommand
    {
        public Action ActionExecute { get; set; }

        public Func<bool> ActionCanExecute { get; set; }

        public bool CanExecute() => ActionExecute != null && (ActionCanExecute?.Invoke() ?? true);

        public void Execute() => ActionExecute();

        public DelegateCommand ToDelegateCommand() => new DelegateCommand(Execute, CanExecute);
    }
}
