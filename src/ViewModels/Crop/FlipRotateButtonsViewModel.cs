/*
 * Exposes flip-horizontal, flip-vertical and rotate commands as thin wrappers over the shared
 * ImageCommandManager taken from the command mediator container. Each wrapper runs the shared
 * command only when its CanExecute allows it, and reports a Crop instrument change to the hint
 * executor only after a command has actually run. A reset wrapper is also offered for callers, and
 * it runs the shared ResetFlipRotate command without any hint notification.
 */
using Common.Infrastructure.Enums;
using Common.Infrastructure.Mediators;
using Common.Infrastructure.Mediators.CommandManagers;
using Luminar.Core.Interfaces.Tutorial;
using Luminar.Filters.ViewModels.Base;
using JetBrains.Annotations;
using Prism.Commands;

namespace Luminar.Instruments.ViewModels.Crop
{
    public class FlipRotateButtonsViewModel : BaseFilterItem
    {
        [NotNull] private readonly ImageCommandManager _commonImageCommands;

        [NotNull]
        private readonly IHintExecutor _hintExecutor;

        private DelegateCommand _flipHorizontalCommand;
        private DelegateCommand _flipVerticalCommand;
        private DelegateCommand _rotateCommand;

        [NotNull]
        private readonly DelegateCommand _resetCommand;

        [NotNull]
        public DelegateCommand FlipHorizontalCommand => _flipHorizontalCommand
                                                        ?? (_flipHorizontalCommand = new DelegateCommand(FlipHorizontalCommandExecute));

        [NotNull]
        public DelegateCommand FlipVerticalCommand => _flipVerticalCommand
                                                      ?? (_flipVerticalCommand = new DelegateCommand(FlipVerticalCommandExecute));

        [NotNull]
        public DelegateCommand RotateCommand => _rotateCommand
                                                ?? (_rotateCommand = new DelegateCommand(RotateCommandExecute));

        public FlipRotateButtonsViewModel([NotNull] IHintExecutor hintExecutor)
        {
            var commonCommands = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
            _commonImageCommands = commonCommands.ImageCommands;
            // The reset command is converted once at construction and kept, unlike the lazily
            // created flip and rotate commands.
            _resetCommand = _commonImageCommands.ResetFlipRotate.ToDelegateCommand();
            _hintExecutor = hintExecutor;
        }

        public void RaiseResetFlipRotate()
        {
            // Reset is skipped when the shared command is disabled, so calling this is harmless at
            // any time.
            if (_resetCommand.CanExecute())
            {
                _resetCommand.Execute();
            }
        }

        public void FlipHorizontalCommandExecute()
        {
            if (_commonImageCommands.FlipHorizontal.CanExecute())
            {
                _commonImageCommands.FlipHorizontal.Execute();
                // The hint fires only after a successful flip, never when CanExecute refused.
                RaiseInstrumentChanged();
            }
        }

        public void FlipVerticalCommandExecute()
        {
            if (_commonImageCommands.FlipVertical.CanExecute())
            {
                _commonImageCommands.FlipVertical.Execute();
                RaiseInstrumentChanged();
            }
        }

        public void RotateCommandExecute()
        {
            // The rotate button maps to RotateLeft; there is no right-rotation path here.
            if (_commonImageCommands.RotateLeft.CanExecute())
            {
                _commonImageCommands.RotateLeft.Execute();
                RaiseInstrumentChanged();
            }
        }

        private void RaiseInstrumentChanged()
        {
            _hintExecutor.InstrumentChanged(FilterType.Crop);
        }
    }
}
