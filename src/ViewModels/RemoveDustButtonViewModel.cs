using Common.Localizer.Helpers;
using Luminar.Filters.ViewModels.Buttons;
using System;

namespace Luminar.Instruments.ViewModels
{
    /// <summary>
    /// Remove-dust button with three display states. Clean shows the initial label and clears
    /// IsCommandExecutedOnce. Clicking runs the action and then shows a translated "Removing..."
    /// label with IsRemoving set to true. OnEraseFinished shows the "removed" label, sets
    /// IsCommandExecutedOnce and clears IsRemoving. Init picks the finished or clean state when the
    /// view is restored.
    /// </summary>
    public class RemoveDustButtonViewModel : ButtonViewModel
    {
        private readonly Action _buttonAction;
        private bool _isRemoving;
        /// <summary>
        /// Both labels are translated once, when the instance is created.
        /// </summary>
        private readonly string _dustspotsRemoved = "Dust Spots Removed".Translate();
        private readonly string _removeDustspots = "Remove Dust Spots".Translate();

        /// <summary>
        /// A plain auto-property with no change notification; UpdateProperties announces it.
        /// </summary>
        public bool IsCommandExecutedOnce { get; set; }

        public bool IsRemoving
        {
            get => _isRemoving;
            set => SetProperty(ref _isRemoving, value);
        }

        public RemoveDustButtonViewModel(string buttonText, Action buttonAction, string automationId = null) : base(buttonText, automationId)
        {
            _buttonAction = buttonAction;
        }

        protected override void ButtonCommandExecute()
        {
            // The action runs before the progress state is shown, so anything it does
            // synchronously still sees IsRemoving as false.
            _buttonAction();
            StartProgress();
        }

        public void Init(bool isDustExecuted)
        {
            if (isDustExecuted)
            {
                OnEraseFinished();
            }
            else
            {
                // Clean does not touch IsRemoving, so it stays true if it was set.
                Clean();
            }
        }

        public void Clean()
        {
            ButtonText = _removeDustspots;
            IsCommandExecutedOnce = false;
            UpdateProperties();
        }

        private void StartProgress()
        {
            IsRemoving = true;
            ButtonText = "Removing...".Translate();
            RaisePropertyChanged(nameof(ButtonText));
        }

        public void OnEraseFinished()
        {
            ButtonText = _dustspotsRemoved;
            IsCommandExecutedOnce = true;
            UpdateProperties();
            // IsRemoving is cleared last, after the new label and flag have already been
            // announced.
            IsRemoving = false;
        }

        private void UpdateProperties()
        {
            RaisePropertyChanged(nameof(ButtonText));
            RaisePropertyChanged(nameof(IsCommandExecutedOnce));
        }
    }
}
