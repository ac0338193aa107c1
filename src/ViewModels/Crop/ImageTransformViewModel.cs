/*
 * Builds the list of transform sliders shown under the crop tool from LensCorrectionModel. The
 * list starts empty and is rebuilt in full each time the model raises ModelsUpdated. The vertical,
 * horizontal and aspect sliders are separated by Margin8 spacer items, and user changes on any of
 * them report a Crop instrument change to the hint executor.
 */
using System.Collections.ObjectModel;
using Common.Infrastructure.Extensions;
using Luminar.Filters.Interfaces;
using Luminar.Filters.ViewModels.Base;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Instruments.Models;
using Luminar.Core.Interfaces.Tutorial;
using Common.Infrastructure.Enums;
using JetBrains.Annotations;
using Luminar.Filters.ViewModels;

namespace Luminar.Instruments.ViewModels.Crop
{
    public class ImageTransformViewModel : BaseFilterItem
    {
        private readonly LensCorrectionModel _lensCorrectionModel;
        [NotNull]
        private readonly IHintExecutor _hintExecutor;

        private ObservableCollection<IFilterItem> _items;

        public ObservableCollection<IFilterItem> Items
        {
            get => _items;
            // The private setter raises change notification, so replacing the whole collection
            // refreshes the view without per-item updates.
            private set => SetProperty(ref _items, value);
        }

        public ImageTransformViewModel(LensCorrectionModel lensCorrectionModel, [NotNull] IHintExecutor hintExecutor)
        {
            _lensCorrectionModel = lensCorrectionModel.OrThrowIfNull(nameof(lensCorrectionModel));
            _lensCorrectionModel.ModelsUpdated += OnModelsUpdated;
            _hintExecutor = hintExecutor;
            // Starts empty, so nothing is shown until the first ModelsUpdated.
            Items = new ObservableCollection<IFilterItem>();
        }

        private void OnModelsUpdated()
        {
            // New slider view models are created on every update, wrapping the model's current
            // slider models.
            var verticalSlider = new SliderViewModel(_lensCorrectionModel.VerticalSliderModel);
            // HookUserChange routes user edits to OnValueChangedByUser.
            verticalSlider.HookUserChange(OnValueChangedByUser);
            var horizontalSlider = new SliderViewModel(_lensCorrectionModel.HorizontalSliderModel);
            horizontalSlider.HookUserChange(OnValueChangedByUser);

            var aspectSlider = new SliderViewModel(_lensCorrectionModel.AspectSliderModel);
            aspectSlider.HookUserChange(OnValueChangedByUser);

            Items = new ObservableCollection<IFilterItem>()
            {
                verticalSlider,
                new MarginItemViewModel(MarginItemsEnum.Margin8),
                horizontalSlider,
                new MarginItemViewModel(MarginItemsEnum.Margin8),
                aspectSlider,
            };
        }

        private void OnValueChangedByUser()
        {
            // Reports the change under FilterType.Crop because these sliders belong to the crop
            // instrument.
            _hintExecutor?.InstrumentChanged(FilterType.Crop);
        }
    }
}
