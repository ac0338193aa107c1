using System;
using Luminar.Filters.ViewModels.Buttons;

namespace Luminar.Instruments.ViewModels
{
    /// <summary>
    /// Check button that calls one action to check and another to uncheck.
    /// </summary>
    public class InstrumentToggleButtonViewModel : CheckButtonViewModel
    {
        private Action _checkAction;
        private Action _uncheckAction;

        public InstrumentToggleButtonViewModel(string buttonText, Action checkAction, Action uncheckAction) : base(buttonText)
        {
            _checkAction = checkAction;
            _uncheckAction = uncheckAction;
        }

        protected override void CheckCommandExecute()
        {
            // Acts on IsChecked as it stands when the command runs: false calls the check action
            // and true calls the uncheck action. A null state does nothing.
            if (IsChecked.HasValue)
            {
                if (!IsChecked.Value)
                {
                    _checkAction();
                }
                else
                {
                    // The uncheck action is optional; the check action is invoked without a null
                    // check.
                    _uncheckAction?.Invoke();
                }
            }
        }
    }
}
