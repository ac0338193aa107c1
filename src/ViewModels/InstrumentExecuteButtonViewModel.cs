using System;
using Luminar.Filters.ViewModels.Buttons;

namespace Luminar.Instruments.ViewModels
{
    /// <summary>
    /// Button that runs a supplied action, optionally gated by a can-execute predicate.
    /// </summary>
    public class InstrumentExecuteButtonViewModel : ButtonViewModel
    {
        private readonly Action _buttonAction;
        private readonly Func<bool> _buttonActionCanExecute;

        /// <summary>
        /// This convenience overload passes a null predicate, which leaves the button always
        /// enabled.
        /// </summary>
        public InstrumentExecuteButtonViewModel(string buttonText, Action buttonAction, string automationId) 
            : this(buttonText, buttonAction, null, automationId)
        {
        }

        public InstrumentExecuteButtonViewModel(string buttonText, Action buttonAction,
            Func<bool> buttonActionCanExecute = null, string automationId = null) 
            : base(buttonText, automationId)
        {
            _buttonAction = buttonAction;
            _buttonActionCanExecute = buttonActionCanExecute;
        }

        protected override void ButtonCommandExecute() => _buttonAction();

        /// <summary>
        /// A null predicate yields true, so the button stays enabled.
        /// </summary>
        protected override bool ButtonCommandCanExecute() => _buttonActionCanExecute?.Invoke() ?? true;
    }
}
