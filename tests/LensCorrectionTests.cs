/*
 * Builds a document whose Distortion filter holds a LensCorrection subfilter with Vertical,
 * Horizontal, Aspect and upright effects. It resolves LensCorrectionModel from a Unity container
 * of host engine objects and wraps it in ImageTransformViewModel. Documents are opened by
 * publishing NewDocumentCreated on the application aggregator, which calls subscribers straight
 * away on the test thread. ImageTransformChanged counts and Crop hints tell user edits, which are
 * applied and reported, apart from engine-side changes, which are only shown on the sliders.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common.Core.Events.DocumentEvents;
using Common.Core.Interfaces;
using Common.Core.Models.History;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Logics;
using Host;
using Luminar.Filters.Edits;
using Luminar.Filters.ViewModels;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Instruments.Models;
using Luminar.Instruments.ViewModels.Crop;
using Prism.Events;
using Unity;
using Xunit;

namespace Instruments.Tests
{
    public class LensCorrectionTests
    {
        /// <summary>
        /// Vertical starts at 10 and the others at 0, so opening this document counts as changed.
        /// </summary>
        private readonly EffectDTO _vertical = new EffectDTO("Vertical", 10, 0);
        private readonly EffectDTO _horizontal = new EffectDTO("Horizontal", 0, 0);
        private readonly EffectDTO _aspect = new EffectDTO("Aspect", 0, 0);
        private readonly EffectDTO _upright = new EffectDTO("AutoCameraTransformCorrectionOn", 0, 0);
        private readonly ImageDocument _document;
        private readonly EditsManager _editsManager;
        private readonly HintExecutor _hints = new HintExecutor();
        private readonly LensCorrectionModel _model;
        private readonly ImageTransformViewModel _viewModel;
        private int _transformChanges;

        public LensCorrectionTests()
        {
            // The LensCorrection filter is a child of the Distortion filter, which has no effects
            // of its own.
            var lensCorrection = new FilterDTO(7, FilterType.LensCorrection, new[] { _vertical, _horizontal, _aspect, _upright });
            var distortion = new FilterDTO(6, FilterType.Distortion, new EffectDTO[0], new[] { lensCorrection });
            _document = new ImageDocument(new ImageLayer(1, new FiltersGroupDTO(distortion)));
            _editsManager = new EditsManager(_document, new ComposerStorage());

            var container = new UnityContainer();
            // The model is given the application aggregator, the same one Open publishes on.
            container.RegisterInstance(EventContainer.EventInstance.EventAggregator);
            container.RegisterInstance<IEditsManager>(_editsManager);
            container.RegisterInstance<IEffectsFactory>(new EffectsFactory());
            container.RegisterInstance<INewHistoryService>(new HistoryService());
            container.RegisterInstance<IMaskManager>(new MaskManager());
            _model = container.Resolve<LensCorrectionModel>();
            _model.ImageTransformChanged += () => _transformChanges++;
            _viewModel = new ImageTransformViewModel(_model, _hints);
        }

        /// <summary>
        /// Items alternate sliders and margins: index 0 is Vertical, 2 Horizontal and 4 Aspect, as
        /// the asserts below show.
        /// </summary>
        private SliderViewModel Slider(int index) => (SliderViewModel)_viewModel.Items[index];

        private void Open(IImageDocument document) =>
            EventContainer.EventInstance.EventAggregator.GetEvent<NewDocumentCreated>().Publish(document);

        [Fact]
        public void NewDocumentBuildsTheSlidersOrLeavesThemEmpty()
        {
            Open(_document);

            Assert.Equal(new[] { typeof(SliderViewModel), typeof(MarginItemViewModel), typeof(SliderViewModel), typeof(MarginItemViewModel), typeof(SliderViewModel) },
                _viewModel.Items.Select(x => x.GetType()));
            Assert.Equal(10, Slider(0).Value);
            Assert.NotNull(_model.UprightToggleButtonModel);

            // A layer without filters leaves the model with no slider or upright models.
            Open(new ImageDocument(new ImageLayer(2, new FiltersGroupDTO())));

            Assert.Null(_model.VerticalSliderModel);
            Assert.Null(_model.UprightToggleButtonModel);
            Assert.Equal(0, Slider(0).Value);
            // With no model behind it, moving the slider changes nothing and gives no hint.
            Slider(0).Value = 5;
            Assert.False(_model.IsChanged());
            Assert.Empty(_hints.Hints);

            // The earlier document is neither refreshed from nor reset any more.
            _document.ChangeFiltersGroup(_aspect, 30);
            // Reset after the switch leaves the first document's Vertical at 10.
            _model.Reset();
            Assert.Equal(10, _vertical.Value);
        }

        [Fact]
        public void UserChangeIsAppliedAndReportedButEngineChangesAreOnlyShown()
        {
            Open(_document);
            var shown = new List<string>();
            // Records which properties slider 2 raises.
            Slider(2).PropertyChanged += (sender, args) => shown.Add(args.PropertyName);

            // A user move writes the effect, raises ImageTransformChanged once and gives one Crop
            // hint.
            Slider(0).Value = 25;

            Assert.Equal(25, _vertical.Value);
            Assert.Equal(1, _transformChanges);
            Assert.Equal(FilterType.Crop, Assert.Single(_hints.Hints));

            // A change made through the document shows on the slider and raises only Value.
            _document.SetEffectValue("LensCorrection", "Horizontal", -12);
            Assert.Equal(-12, Slider(2).Value);
            Assert.Equal(new[] { "Value" }, shown);

            // Changing the filters group refreshes the Aspect slider.
            _document.ChangeFiltersGroup(_aspect, 30);
            Assert.Equal(30, Slider(4).Value);

            // Neither engine-side change added a transform change or a hint.
            Assert.Equal(1, _transformChanges);
            Assert.Single(_hints.Hints);
        }

        [Fact]
        public void ResetPutsControlsAndFilterBackToDefaults()
        {
            // An empty document gives no changes; this document, with Vertical at 10, does.
            Open(new ImageDocument(new ImageLayer(3, new FiltersGroupDTO())));
            Assert.False(_model.IsChanged());
            Open(_document);
            Assert.True(_model.IsChanged());

            // Reset writes 0 back to both the effect and the slider.
            _model.Reset();

            Assert.False(_model.IsChanged());
            Assert.Equal(0, _vertical.Value);
            Assert.Equal(0, Slider(0).Value);
        }

        [Fact]
        public void UprightSendsANewValueOnce()
        {
            Open(_document);
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            // Wraps the toggle model that opening _document created.
            var upright = new UprightCheckBoxViewModel(_model.UprightToggleButtonModel, _hints);

            upright.UpdateValueCommand.Execute(1);
            // The repeated value 1 is ignored, so there is one write, one transform change, one
            // hint and one analytics line.
            upright.UpdateValueCommand.Execute(1);
            Trace.Listeners.Remove(listener);

            Assert.Equal(1, _upright.Value);
            Assert.Equal(1, upright.Value);
            Assert.Equal(1, _transformChanges);
            Assert.Equal(FilterType.Crop, Assert.Single(_hints.Hints));
            // Exactly one traced line names the upright event.
            Assert.Single(trace.ToString().Split('\n'), line => line.Contains("ImageTransformAutoStraighten"));
        }
    }
}
