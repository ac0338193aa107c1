/*
 * Shows the preset's image and an integer Amount for one filter type, and writes it back through
 * the edits manager under the "Amount" parameter. The starting value is read from the current
 * layer's parameters for the current edit, keyed by the filter type's description.
 * PreviewAmountCommand and AmountCommand send the same value, differing only in the final flag
 * passed to SetEffectParameter. The view model does not write on its own, so a bound view must
 * invoke one of the commands.
 */
using System.Linq;
using Common.Infrastructure.Common.Extensions;
using Common.Infrastructure.Enums;
using Common.Infrastructure.ImageProcessing;
using Common.Infrastructure.Images;
using JetBrains.Annotations;
using Luminar.Filters.Edits;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Instruments.ViewModels
{
    public class PresetAmountViewModel : BaseFilterItem
    {
        private readonly IEditsManager _editsManager;
        private readonly FilterType _filterType;
        private readonly IImageComposerStorage _composerStorage;
        private int _amount;
        private IImageControl _image;
        private DelegateCommand _amountCommand;
        private DelegateCommand _previewAmountCommand;

        private const string ParamName = "Amount";

        public IImageControl Image
        {
            get => _image;
            private set => SetProperty(ref _image, value);
        }

        public int Amount
        {
            get => _amount;
            // The notification name is the ParamName constant, "Amount", which matches this
            // property's own name.
            set => SetProperty(ref _amount, value, ParamName);
        }

        [NotNull]
        public DelegateCommand AmountCommand => _amountCommand ?? (_amountCommand = new DelegateCommand(OnAmountChanged));

        [NotNull]
        public DelegateCommand PreviewAmountCommand => _previewAmountCommand ?? (_previewAmountCommand = new DelegateCommand(OnPreviewAmountChanged));

        public PresetAmountViewModel(IEditsManager editsManager, [NotNull] LazyImageControl image, FilterType filterType, 
            [NotNull] IImageComposerStorage composerStorage)
        {
            _editsManager = editsManager;
            _filterType = filterType;
            _composerStorage = composerStorage;
            // The float is truncated by the cast; for example 37.9 becomes 37, and a missing value
            // becomes 100.
            Amount = (int)GetAmount();
            // Blocks the constructing thread until the image task finishes.
            Image = image.GetAsync().Result;
        }

        private void OnPreviewAmountChanged()
        {
            // Passes true as the last argument, which distinguishes it from OnAmountChanged.
            _editsManager.SetEffectParameter(_filterType.GetDescription(), ParamName, Amount, true);
        }

        /// <summary>
        /// Commits the same value with the flag set to false.
        /// </summary>
        private void OnAmountChanged()
        {
            _editsManager.SetEffectParameter(_filterType.GetDescription(), ParamName, Amount, false);
        }

        private float GetAmount()
        {
            // TryGetValue leaves parameters null when the filter has no entry for the current
            // edit.
            _composerStorage.CurrentImageComposer.CurrentLayer.GetParametersForCurrentEdit().TryGetValue(_filterType.GetDescription(),
                out var parameters);
            // A missing filter entry, or one without "Amount", falls back to 100.
            return parameters?.FirstOrDefault(x => x.GetName() == ParamName)?.GetValue() ?? 100f;
        }
    }
}
