/*
 * Base for toggle buttons: a click runs the subclass's action and then flips a nullable checked
 * state, raising change notification for bindings.
 */
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.Buttons
{
    /// <summary>
    /// A toggle button: its command runs CheckCommandExecute on the state before the click, then flips IsChecked.
    /// </summary>
    public abstract class CheckButtonViewModel : BaseFilterItem
    {
        /// <summary>
        /// Starts unchecked; the nullable type also lets a binding set null.
        /// </summary>
        private bool? _isChecked = false;
        private DelegateCommand _checkCommand;

        protected CheckButtonViewModel(string buttonText)
        {
            ButtonText = buttonText;
        }

        public string ButtonText { get; }

        public bool? IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public DelegateCommand CheckCommand => _checkCommand ?? (_checkCommand = new DelegateCommand(OnCheckCommand));

        protected abstract void CheckCommandExecute();

        private void OnCheckCommand()
        {
            CheckCommandExecute();
            // The flip comes after the action, so CheckCommandExecute sees the old state: from
            // false, two clicks go to true and then back to false. A null state stays null,
            // because !null is null.
            IsChecked = !IsChecked;
        }
    }
}
