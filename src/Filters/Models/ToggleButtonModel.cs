using Common.Core.Interfaces.Filters;
using Common.Core.Models.History;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// An on/off effect, shown as a toggle.
    /// </summary>
    public class ToggleButtonModel : EffectModel
    {
        public ToggleButtonModel(FilterModel filter, IEffectDTO effect, INewHistoryService historyService)
            : base(filter, effect, historyService)
        {
        }
    }
}
