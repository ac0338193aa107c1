using System;
using Luminar.Filters.ViewModels.Buttons;

namespace Luminar.Instruments.ViewModels
{
    /// <summary>
    /// Button that runs the supplied action on click. Enablement is left to the base class because
    /// no CanExecute override is given.
    /// </summary>
    public class InstrumentCleanButtonViewModel : ButtonViewModel
    {
        private Action _buttonAction;

        public InstrumentCleanButtonViewModel(string buttonText, Action buttonAction, string automationId = null) 
            : base(buttonText, automationId)
        {
            _buttonAction = buttonAction;
        }

        protected override void ButtonCommandExecute()
        {
            _buttonAction();
        }
    }
}
