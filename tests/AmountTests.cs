/*
 * Checks two amount view models against the host engine classes. The preset amount view model
 * reads its starting Amount from the composer storage and writes through the edits manager, which
 * puts preview values in PreviewValues and committed ones in storage, so a freshly built view
 * model shows what was last committed. The dodge-and-burn view model gets a new slider per model
 * and moves that model and its effect. xUnit builds a new test class per test, so each test starts
 * with an empty storage.
 */
using System.Threading.Tasks;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Images;
using Host;
using Luminar.Filters.Models;
using Luminar.Instruments.ViewModels;
using Luminar.Instruments.ViewModels.DodgeBurn;
using Xunit;

namespace Instruments.Tests
{
    public class AmountTests
    {
        private readonly ComposerStorage _storage = new ComposerStorage();
        private readonly ImageDocument _document;
        private readonly EditsManager _editsManager;

        public AmountTests()
        {
            // One layer with one Distortion filter holding an Opacity effect; the second test
            // finds this filter by type.
            _document = new ImageDocument(new ImageLayer(1, new FiltersGroupDTO(
                new FilterDTO(3, FilterType.Distortion, new[] { new EffectDTO("Opacity", 1, 1) }))));
            // Sharing _storage means committed values land where PresetAmount later reads them.
            _editsManager = new EditsManager(_document, _storage);
        }

        /// <summary>
        /// The image task is already completed and returns the given control, so Image can be
        /// compared with Assert.Same.
        /// </summary>
        private PresetAmountViewModel PresetAmount(FilterType filterType, ImageControl image) =>
            new PresetAmountViewModel(_editsManager, new LazyImageControl(() => Task.FromResult<IImageControl>(image)), filterType, _storage);

        [Fact]
        public void PresetAmountStartsFromTheStoredAmountAndSendsPreviewThenCommitted()
        {
            var image = new ImageControl("preset");
            // Nothing is stored yet, and the expected amount is 100.
            Assert.Equal(100, PresetAmount(FilterType.Distortion, image).Amount);
            _storage.Store("Distortion", "Opacity", 1);
            // A different parameter of the same filter does not count; only "Amount" sets the
            // starting value.
            Assert.Equal(100, PresetAmount(FilterType.Distortion, image).Amount);
            _storage.Store("Distortion", "Amount", 40);

            var viewModel = PresetAmount(FilterType.Distortion, image);
            Assert.Equal(40, viewModel.Amount);
            Assert.Same(image, viewModel.Image);

            viewModel.Amount = 70;
            // The value appears under "Distortion/Amount" in PreviewValues, which only the preview
            // branch of SetEffectParameter writes, so storage still holds 40.
            viewModel.PreviewAmountCommand.Execute();
            Assert.Equal(70, _editsManager.PreviewValues["Distortion/Amount"]);
            Assert.Equal(40, PresetAmount(FilterType.Distortion, image).Amount);

            // The committed value is stored, so a new view model now starts at 70.
            viewModel.AmountCommand.Execute();
            Assert.Equal(70, PresetAmount(FilterType.Distortion, image).Amount);
        }

        [Fact]
        public void DodgeBurnSliderIsReplacedAndMovesTheNewModel()
        {
            // The FilterModel wraps the Distortion filter from the test document.
            var filter = new FilterModel(null, _document.CurrentLayer.FiltersGroup.FindFilter(FilterType.Distortion), _document, new EffectsFactory(), _editsManager, new MaskManager());
            IEffectDTO opacity = filter.GetDTO().GetEffect("Opacity");
            var viewModel = new DodgeBurnAmountViewModel();
            var notified = 0;
            // Counts only notifications for AmountSlider.
            viewModel.PropertyChanged += (sender, args) => notified += args.PropertyName == nameof(viewModel.AmountSlider) ? 1 : 0;

            viewModel.UpdateSlider(new OpacityModel(filter, opacity, new HistoryService()));
            var first = viewModel.AmountSlider;
            var model = new OpacityModel(filter, opacity, new HistoryService());
            // A second model replaces the slider again, giving the second notification.
            viewModel.UpdateSlider(model);
            // The slider is moved after the second update, so the asserts show it drives the
            // latest model and its Opacity effect.
            viewModel.AmountSlider.Value = 0.5;

            Assert.NotSame(first, viewModel.AmountSlider);
            Assert.Equal(2, notified);
            Assert.Equal(0.5, model.Value);
            Assert.Equal(0.5f, opacity.Value);
        }
    }
}
