using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.Buttons
{
    /// <summary>
    /// A button with a caption; a subclass that changes ButtonText raises its change notification itself.
    /// </summary>
    public abstract class ButtonViewModel : BaseFilterItem
    {
        private DelegateCommand _buttonCommand;

        protected ButtonViewModel(string buttonText, string automationId)
        {
            ButtonText = buttonText;
            AutomationId = automationId;
        }

        public string ButtonText { get; protected set; }

        public string AutomationId { get; }

        public DelegateCommand ButtonCommand =>
            _buttonCommand ?? (_buttonCommand = new DelegateCommand(ButtonCommandExecute, ButtonCommandCanExecute));

        protected abstract void ButtonCommandExecute();

        protected virtual bool ButtonCommandCanExecute() => true;
    }
}
