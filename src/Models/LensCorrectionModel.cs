/*
 * Binds the lens-correction sub-filter of the current layer's distortion filter to three slider
 * models and one toggle model. Each NewDocumentCreated event triggers SetDocument. It detaches
 * handlers from the previous group model, finds the filter, builds new value models around a
 * shared wrapper filter model, and raises ModelsUpdated. User edits flow out of the value models
 * as ImageTransformChanged. Effect updates reported by the filters group flow back in and are
 * routed by parameter name to the matching model's visual value. When the document has no such
 * filter, the models are set to null, so listeners must check them after ModelsUpdated.
 */
using System;
using System.Linq;
using Common.Core.Events.DocumentEvents;
using Common.Core.Extensions;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Core.Models.History;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Extensions;
using Luminar.Filters.Edits;
using Luminar.Filters.Models;
using Prism.Events;
using Unity;

namespace Luminar.Instruments.Models
{
    public class LensCorrectionModel
    {
        /// <summary>
        /// These parameter names serve both for the GetEffect lookups in SetDocument and as the
        /// switch labels in GetEffectModelByEffectDTO, so each must match the effect's ParamName
        /// exactly.
        /// </summary>
        private const string _verticalEffectName = "Vertical";
        private const string _horizontalEffectName = "Horizontal";
        private const string _aspectEffectName = "Aspect";
        private const string _uprightEffectName = "AutoCameraTransformCorrectionOn";

        private readonly IEffectsFactory _effectsFactory;
        private readonly IEventAggregator _eventAggregator;
        private IImageDocument _document;

        /// <summary>
        /// The sub-filter found for the current document; OnFilterGroupChanged reads its effects
        /// again later.
        /// </summary>
        private IFilterDTO _lensCorrectionFilter;
        private FilterModel _filterModel;
        private FiltersGroupModel _filtersGroupModel;
        private IEditsManager _editsManager;
        private readonly INewHistoryService _historyService;
        private readonly IMaskManager _maskManager;

        /// <summary>
        /// Raise when ModelsUpdated
        /// </summary>
        public event Action ModelsUpdated;

        /// <summary>
        /// Raise when user change the value of sliders or toggle button
        /// </summary>
        public event Action ImageTransformChanged;

        /// <summary>
        /// Replaced with a new instance on each document change and null while the document has no
        /// lens-correction filter.
        /// </summary>
        public SliderModel VerticalSliderModel { get; private set; }

        public SliderModel HorizontalSliderModel { get; private set; }

        public SliderModel AspectSliderModel { get; private set; }

        public EffectModel UprightToggleButtonModel { get; private set; }

        [InjectionConstructor]
        public LensCorrectionModel(IEffectsFactory effectsFactory, IEventAggregator eventAggregator, IEditsManager editsManager, INewHistoryService historyService, IMaskManager maskManager)
        {
            _effectsFactory = effectsFactory;
            _eventAggregator = eventAggregator;

            this.Init();
            _editsManager = editsManager;
            _historyService = historyService;
            _maskManager = maskManager;
        }

        public bool IsChanged()
        {
            // Null models count as unchanged, so with no lens-correction filter this returns
            // false.
            return (VerticalSliderModel?.IsValueChanged ?? false) ||
                (HorizontalSliderModel?.IsValueChanged ?? false) ||
                (AspectSliderModel?.IsValueChanged ?? false) ||
                (UprightToggleButtonModel?.IsValueChanged ?? false);
        }

        public void Reset()
        {
            // The null-conditional calls make Reset do nothing when no filter was found.
            VerticalSliderModel?.Reset();
            HorizontalSliderModel?.Reset();
            AspectSliderModel?.Reset();
            UprightToggleButtonModel?.Reset();
            _filterModel?.Reset(false);
        }  

        private void Init()
        {
            // With keepSubscriberReferenceAlive set to false, Prism holds the handler weakly, so
            // this subscription does not keep the model alive; the handler runs on the UI thread.
            this._eventAggregator.GetEvent<NewDocumentCreated>().Subscribe(OnDocumentChanged, ThreadOption.UIThread, false);
        }

        private void OnDocumentChanged(IImageDocument document)
        {
            this.SetDocument(document);
        }

        private void SetDocument(IImageDocument document)
        {
            _document = document;
            if (_filtersGroupModel != null)
            {
                // The group model of the earlier document no longer refreshes the controls.
                _filtersGroupModel.EffectUpdated -= OnEffectUpdated;
                _filtersGroupModel.FiltersGroupChanged -= OnFilterGroupChanged;
            }

            // The chain goes layer, filters group, Distortion filter, then the first
            // LensCorrection sub-filter; a null at any step leads to the else branch.
            _lensCorrectionFilter = document?.CurrentLayer?.FiltersGroup?.FindFilter(FilterType.Distortion)?.SubFilters?.FirstOrDefault(x => x.FilterType == FilterType.LensCorrection);
            if (_lensCorrectionFilter != null)
            {
                // Each document gets its own group model, and the wrapper reports a fixed display
                // name in place of the filter's own name.
                _filtersGroupModel = new FiltersGroupModel(_document);
                _filterModel = new LensCorrectionWrapperFilterModel("Crop ᴬᴵ",_filtersGroupModel, _lensCorrectionFilter, _document, this._effectsFactory, _editsManager, _maskManager);

                var verticalEffectDTO = _lensCorrectionFilter.GetEffect(_verticalEffectName);
                var horizontalEffectDTO = _lensCorrectionFilter.GetEffect(_horizontalEffectName);
                var aspectEffectDTO = _lensCorrectionFilter.GetEffect(_aspectEffectName);
                var uprightEffectDTO = _lensCorrectionFilter.GetEffect(_uprightEffectName);

                // All four value models share one filter model and the history service. The toggle
                // is stored through the EffectModel-typed property.
                VerticalSliderModel = new SliderModel(_filterModel, verticalEffectDTO, _historyService);
                HorizontalSliderModel = new SliderModel(_filterModel, horizontalEffectDTO, _historyService);
                AspectSliderModel = new SliderModel(_filterModel, aspectEffectDTO, _historyService);
                UprightToggleButtonModel = new ToggleButtonModel(_filterModel, uprightEffectDTO, _historyService);

                VerticalSliderModel.ValueChanged += OnEffectValueChanged;
                HorizontalSliderModel.ValueChanged += OnEffectValueChanged;
                AspectSliderModel.ValueChanged += OnEffectValueChanged;
                UprightToggleButtonModel.ValueChanged += OnEffectValueChanged;

                _filtersGroupModel.EffectUpdated += OnEffectUpdated;
                _filtersGroupModel.FiltersGroupChanged += OnFilterGroupChanged;
            }
            else
            {
                _filterModel = null;
                VerticalSliderModel = null;
                HorizontalSliderModel = null;
                AspectSliderModel = null;
                UprightToggleButtonModel = null;
            }

            // Raised in both branches so listeners rebind to the new models, or to null when no
            // filter exists.
            ModelsUpdated?.Invoke();
        }

        private void OnEffectValueChanged()
        {
            ImageTransformChanged?.Invoke();
        }

        private void OnEffectUpdated(uint layerId, uint filterId, IEffectDTO effectDTO)
        {
            // Updates to other filters in the group are ignored, and the layer id is unused.
            if (this._filterModel.GetDTO().ID == filterId)
            {
                this.SetEffectVisualValue(effectDTO);
            }
        }

        private void OnFilterGroupChanged(uint layerId, IFiltersGroupDTO filterGroup)
        {
            // The filterGroup argument is not read. The query is lazy, so HasItems and the foreach
            // each evaluate IsEffectChanged over the lens filter's effects.
            var changedEffect = this._lensCorrectionFilter.Effects.Where(x => x.IsEffectChanged());

            if (changedEffect.HasItems())
            {
                foreach (var effectDTO in changedEffect)
                {
                    this.SetEffectVisualValue(effectDTO);
                } 
            }
        }

        private EffectModel GetEffectModelByEffectDTO(IEffectDTO effectDTO)
        {
            EffectModel effectModel;
            // For example, an effect whose ParamName is "Aspect" maps to AspectSliderModel. A name
            // outside the four constants yields null.
            switch (effectDTO.ParamName)
            {
                case _verticalEffectName:
                    effectModel = VerticalSliderModel;
                    break;
                case _horizontalEffectName:
                    effectModel = HorizontalSliderModel;
                    break;
                case _aspectEffectName:
                    effectModel = AspectSliderModel;
                    break;
                case _uprightEffectName:
                    effectModel = UprightToggleButtonModel;
                    break;
                default:
                    effectModel = null;
                    break;
            }

            return effectModel;
        }

        private void SetEffectVisualValue(IEffectDTO effectDTO)
        {
            // A null model from an unknown parameter name is skipped by the null-conditional call,
            // so such updates change nothing.
            this.GetEffectModelByEffectDTO(effectDTO)?.SetVisualValue(effectDTO.Value);
        }
    }
}
