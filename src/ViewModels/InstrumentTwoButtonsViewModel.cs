using System;
using JetBrains.Annotations;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Instruments.ViewModels
{
	/// <summary>
	/// Holds a pair of buttons side by side. Each button has its own text, automation id and
	/// action, and the commands are created lazily on first access.
	/// </summary>
	public class InstrumentTwoButtonsViewModel : BaseFilterItem
	{
		private readonly Action _firstButtonAction;
        private readonly Action _secondButtonAction;

        private DelegateCommand _firstButtonCommand;
	    private DelegateCommand _secondButtonCommand;

	    /// <summary>
	    /// Automation ids have no null contract, unlike the texts, which are marked NotNull.
	    /// </summary>
	    public string FirstButtonAutomationId { get; }

	    public string SecondButtonAutomationId { get; }

	    [NotNull] 
		public string FirstButtonText { get; }

        [NotNull] 
        public string SecondButtonText { get; }
        
		[NotNull]
		public DelegateCommand FirstButtonCommand =>
			_firstButtonCommand ?? (_firstButtonCommand = new DelegateCommand(FirstButtonCommandExecute));

        [NotNull]
        public DelegateCommand SecondButtonCommand =>
            _secondButtonCommand ?? (_secondButtonCommand = new DelegateCommand(SecondButtonCommandExecute));

        public InstrumentTwoButtonsViewModel(string firstButtonText, Action firstButtonAction,
			string firstButtonAutomationId, string secondButtonText, Action secondButtonAction,
			string secondButtonAutomationId)
		{
			FirstButtonText = firstButtonText;
		    FirstButtonAutomationId = firstButtonAutomationId;
			_firstButtonAction = firstButtonAction;
            SecondButtonText = secondButtonText;
		    SecondButtonAutomationId = secondButtonAutomationId;
            _secondButtonAction = secondButtonAction;
        }

        private void FirstButtonCommandExecute()
		{
			// A null action makes the button do nothing instead of throwing.
			_firstButtonAction?.Invoke();
		}

        private void SecondButtonCommandExecute()
        {
            // Same null-tolerant behaviour as the first button.
            _secondButtonAction?.Invoke();
        }
    }
}
