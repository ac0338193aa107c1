/*
 * Wraps the upright checkbox so that real value changes also report a Crop instrument change and
 * send the ImageTransformAutoStraighten analytics event.
 */
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Luminar.Core.Interfaces.Tutorial;
using Common.Infrastructure.Enums;
using JetBrains.Annotations;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Logics.Special;
using Common.Web.Helpers;

namespace Luminar.Instruments.ViewModels.Crop
{
    public class UprightCheckBoxViewModel : CheckboxViewModel
    {
        [NotNull] private readonly IHintExecutor _hintExecutor;

        public UprightCheckBoxViewModel([NotNull] EffectModel model, [NotNull] IHintExecutor hintExecutor)
            : base(model)
        {
            _hintExecutor = hintExecutor;
        }

        protected override void UpdateValueCommandExecute(double? update)
        {
            // Expects a non-null update. Values close to the current Value are ignored entirely,
            // so repeated clicks that do not change the state send no hint and no analytics.
            if (update.Value.IsNotCloseTo(Value))
            {
                base.UpdateValueCommandExecute(update);
                _hintExecutor.InstrumentChanged(FilterType.Crop);
                Analytics.Send(AnalyticsEventsEnum.ImageTransformAutoStraighten);
            }
        }
    }
}
