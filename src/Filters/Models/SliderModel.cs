/*
 * Concrete EffectModel for slider controls; all value handling, including sending user changes to
 * the filter, comes from the base class.
 */
using Common.Core.Interfaces.Filters;
using Common.Core.Models.History;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// A slider's effect.
    /// </summary>
    public class SliderModel : EffectModel
    {
        public SliderModel(FilterModel filter, IEffectDTO effect, INewHistoryService historyService)
            : base(filter, effect, historyService)
        {
        }
    }
}
