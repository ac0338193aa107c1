using Common.Core.Interfaces.Filters;
using Common.Core.Models.History;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// The opacity of a brush's effect, on a slider.
    /// </summary>
    public class OpacityModel : SliderModel
    {
        public OpacityModel(FilterModel filter, IEffectDTO effect, INewHistoryService historyService)
            : base(filter, effect, historyService)
        {
        }
    }
}
