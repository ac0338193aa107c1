using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.Common.Extensions;
using Luminar.Filters.Edits;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// A filter of the current layer, whose effects are set through the edits manager under the filter type's
    /// description.
    /// </summary>
    public class FilterModel
    {
        private readonly IFilterDTO _filter;
        private readonly IEditsManager _editsManager;

        public FilterModel(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory,
            IEditsManager editsManager, IMaskManager maskManager)
        {
            _filter = filter;
            _editsManager = editsManager;
        }

        public virtual string Name => _filter.FilterType.GetDescription();

        public virtual string NameOriginal => _filter.FilterType.GetDescription();

        public IFilterDTO GetDTO() => _filter;

        /// <summary>
        /// Puts every effect of the filter back to its default value.
        /// </summary>
        public void Reset(bool isPreview)
        {
            foreach (var effect in _filter.Effects)
            {
                SetEffectParameter(effect.ParamName, effect.DefaultValue, isPreview);
            }
        }

        internal void SetEffectParameter(string paramName, float value, bool isPreview)
        {
            _editsManager.SetEffectParameter(_filter.FilterType.GetDescription(), paramName, value, isPreview);
        }
    }
}
