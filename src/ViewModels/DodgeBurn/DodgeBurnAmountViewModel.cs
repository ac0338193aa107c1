using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.Base;
using Luminar.Filters.ViewModels.BaseEffects;

namespace Luminar.Instruments.ViewModels.DodgeBurn
{
    /// <summary>
    /// Holds the single amount slider for its panel. UpdateSlider swaps in a fresh SliderViewModel
    /// built on the given OpacityModel, and the setter notifies the view.
    /// </summary>
    public class DodgeBurnAmountViewModel : BaseFilterItem
    {
        private SliderViewModel _amountSlider;

        public SliderViewModel AmountSlider
        {
            get => _amountSlider;
            set => SetProperty(ref _amountSlider, value);
        }

        public void UpdateSlider(OpacityModel model)
        {
            AmountSlider = new SliderViewModel(model);
        }
    }
}
