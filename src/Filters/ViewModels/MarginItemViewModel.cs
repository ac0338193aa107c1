using Common.Infrastructure.Enums;
using Luminar.Filters.ViewModels.Base;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// A gap between two items of a panel.
    /// </summary>
    public class MarginItemViewModel : BaseFilterItem
    {
        public MarginItemViewModel(MarginItemsEnum margin)
        {
            Margin = margin;
        }

        public MarginItemsEnum Margin { get; }
    }
}
