/*
 * Backs the auto-horizon button of the straighten panel. Each execution asks CropImageModel to
 * compute the auto horizon angle, then notifies the hint executor of a Crop instrument change and
 * sends the StraightenAutoHorizon analytics event.
 */
using Common.Crop.Models;
using Common.Infrastructure.Enums;
using Luminar.Core.Interfaces.Tutorial;
using Luminar.Filters.ViewModels.Base;
using JetBrains.Annotations;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Logics.Special;
using Common.Web.Helpers;
using Prism.Commands;

namespace Luminar.Instruments.ViewModels.Crop
{
    public class StraightenButtonsViewModel : BaseFilterItem
    {
        private readonly CropImageModel _cropImageModel;
        private readonly IHintExecutor _hintExecutor;

        private DelegateCommand _horizontalAICommand;

        [NotNull]
        public DelegateCommand HorizontalAICommand => _horizontalAICommand
            ?? (_horizontalAICommand = new DelegateCommand(HorizontalAICommandExecute));

        public StraightenButtonsViewModel([NotNull] CropImageModel cropImageModel, [NotNull] IHintExecutor hintExecutor)
        {
            _cropImageModel = cropImageModel.OrThrowIfNull(nameof(cropImageModel));
            _hintExecutor = hintExecutor;
        }

        public void HorizontalAICommandExecute()
        {
            // The return value is not used here. Any effect of the computed angle happens inside
            // CropImageModel.
            _cropImageModel.GetAutoHorizonAngle();
            _hintExecutor.InstrumentChanged(FilterType.Crop);

            // Analytics is sent on every press, including repeated presses.
            Analytics.Send(AnalyticsEventsEnum.StraightenAutoHorizon);
        }
    }
}
