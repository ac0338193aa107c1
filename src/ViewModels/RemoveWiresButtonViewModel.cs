using System;
using Common.Localizer.Helpers;
using Luminar.Filters.ViewModels.Buttons;

namespace Luminar.Instruments.ViewModels
{
    /// <summary>
    /// Remove-powerlines button with the same three display states as the dust button. Clean shows
    /// the initial label and clears IsCommandExecutedOnce. Clicking runs the action and then shows
    /// a translated "Removing..." label with IsRemoving set to true. OnEraseFinished shows the
    /// "removed" label, sets the flag and clears IsRemoving. Init chooses between the finished and
    /// clean states.
    /// </summary>
    public class RemoveWiresButtonViewModel : ButtonViewModel
    {
        private readonly Action _buttonAction;
        private bool _isRemoving;
        /// <summary>
        /// Both labels are translated once, at construction.
        /// </summary>
        private readonly string _removePowerlines = "Remove Powerlines".Translate();
        private readonly string _powerlinesRemoved = "Powerlines Removed".Translate();

        /// <summary>
        /// Has no change notification of its own; UpdateProperties announces it.
        /// </summary>
        public bool IsCommandExecutedOnce { get; set; }

        public bool IsRemoving
        {
            get => _isRemoving;
            set => SetProperty(ref _isRemoving, value);
        }

        public RemoveWiresButtonViewModel(string buttonText, Action buttonAction, string automationId = null) : base(buttonText, automationId)
        {
            _buttonAction = buttonAction;
        }

        protected override void ButtonCommandExecute()
        {
            // The action runs first, then the progress label is shown.
            _buttonAction();
            StartProgress();
        }

        private void StartProgress()
        {
            IsRemoving = true;
            ButtonText = "Removing...".Translate();
            RaisePropertyChanged(nameof(ButtonText));
        }

        public void OnEraseFinished()
        {
            ButtonText = _powerlinesRemoved;
            IsCommandExecutedOnce = true;
            UpdateProperties();
            // IsRemoving is cleared after the label and flag notifications have been sent.
            IsRemoving = false;
        }

        public void Init(bool isWiresExecuted)
        {
            // A true argument restores the finished look without running the action again.
            if (isWiresExecuted)
            {
                OnEraseFinished();
            }
            else
            {
                Clean();
            }
        }

        public void Clean()
        {
            ButtonText = _removePowerlines;
            // Clean leaves IsRemoving unchanged.
            IsCommandExecutedOnce = false;
            UpdateProperties();
        }

        private void UpdateProperties()
        {
            RaisePropertyChanged(nameof(ButtonText));
            // Both properties are announced together so the view updates label and state at once.
            RaisePropertyChanged(nameof(IsCommandExecutedOnce));
        }
    }
}
