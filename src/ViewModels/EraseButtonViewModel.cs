using System;
using Common.Localizer.Helpers;
using JetBrains.Annotations;
using Luminar.Filters.ViewModels.Buttons;

namespace Luminar.Instruments.ViewModels
{
    /// <summary>
    /// Button that runs an erase action and shows a translated "Erasing..." label while the erase
    /// is in progress. The caller must call OnEraseFinished to restore the original label and clear
    /// IsRemoving.
    /// </summary>
    public class EraseButtonViewModel : ButtonViewModel
    {
		private readonly Action _buttonAction;
		private readonly Func<bool> _buttonActionCanExecute;
        private bool _isRemoving;
		/// <summary>
		/// The original label is kept so OnEraseFinished can restore it.
		/// </summary>
		private readonly string _buttonText;

        public bool IsRemoving
        {
            get => _isRemoving;
            set => SetProperty(ref _isRemoving, value);
        }

        public EraseButtonViewModel(string buttonText, Action buttonAction, Func<bool> buttonActionCanExecute = null, string automationId = null)
            : base(buttonText, automationId)
        {
            _buttonText = buttonText;
            ButtonText = _buttonText;
            _buttonAction = buttonAction;
            _buttonActionCanExecute = buttonActionCanExecute;
        }

		protected override void ButtonCommandExecute()
		{
            // Progress state is set before the action runs, so a synchronous action already sees
            // IsRemoving as true.
            StartProgress();
			_buttonAction();
		}

		protected override bool ButtonCommandCanExecute()
		{
			// With no predicate supplied, the button is always enabled.
			return _buttonActionCanExecute?.Invoke() ?? true;
		}

        private void StartProgress()
        {
            IsRemoving = true;
            ButtonText = "Erasing...".Translate();
            // ButtonText changes are announced explicitly so bound views refresh.
            RaisePropertyChanged(nameof(ButtonText));
        }

        public void OnEraseFinished()
        {
            IsRemoving = false;
            ButtonText = _buttonText;
            RaisePropertyChanged(nameof(ButtonText));
        }
	}
}
