// Stand-in for the host editor's document (the editor hands it in; used by the example and the tests only):
// a current layer with its filters group, the filters' effects, and the two change reports.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Common.Extensions;
using Common.Infrastructure.Enums;

namespace Host
{
    public class EffectDTO : IEffectDTO
    {
        public EffectDTO(string paramName, float value, float defaultValue)
        {
            ParamName = paramName;
            Value = value;
            DefaultValue = defaultValue;
        }

        public string ParamName { get; }

        public float Value { get; set; }

        public float DefaultValue { get; }
    }

    public class FilterDTO : IFilterDTO
    {
        public FilterDTO(uint id, FilterType filterType, IEnumerable<EffectDTO> effects, IEnumerable<FilterDTO> subFilters = null)
        {
            ID = id;
            FilterType = filterType;
            Effects = effects.ToList();
            SubFilters = subFilters?.ToList() ?? new List<FilterDTO>();
        }

        public uint ID { get; }

        public FilterType FilterType { get; }

        public IEnumerable<IFilterDTO> SubFilters { get; }

        public IEnumerable<IEffectDTO> Effects { get; }

        public IEffectDTO GetEffect(string paramName) => Effects.FirstOrDefault(x => x.ParamName == paramName);
    }

    public class FiltersGroupDTO : IFiltersGroupDTO
    {
        public FiltersGroupDTO(params FilterDTO[] filters)
        {
            Filters = filters;
        }

        public IReadOnlyList<IFilterDTO> Filters { get; }

        public IFilterDTO FindFilter(FilterType filterType) => Filters.FirstOrDefault(x => x.FilterType == filterType);
    }

    public class ImageLayer : IImageLayer
    {
        public ImageLayer(uint id, FiltersGroupDTO filtersGroup)
        {
            ID = id;
            FiltersGroup = filtersGroup;
        }

        public uint ID { get; }

        public IFiltersGroupDTO FiltersGroup { get; }
    }

    public class ImageDocument : IImageDocument
    {
        public ImageDocument(ImageLayer currentLayer)
        {
            CurrentLayer = currentLayer;
        }

        public IImageLayer CurrentLayer { get; }

        public event Action<uint, uint, IEffectDTO> EffectUpdated;

        public event Action<uint, IFiltersGroupDTO> FiltersGroupChanged;

        /// <summary>
        /// Sets the value of an effect of a filter of the current layer, or of one of its sub-filters, and reports it.
        /// </summary>
        public void SetEffectValue(string filterName, string paramName, float value)
        {
            var filters = ((FiltersGroupDTO)CurrentLayer.FiltersGroup).Filters;
            var filter = filters.Concat(filters.SelectMany(x => x.SubFilters))
                .FirstOrDefault(x => x.FilterType.GetDescription() == filterName);
            if (filter?.GetEffect(paramName) is EffectDTO effect)
            {
                effect.Value = value;
                EffectUpdated?.Invoke(CurrentLayer.ID, filter.ID, effect);
            }
        }

        /// <summary>
        /// Sets the value of an effect without a report of its own, as a preset or an undo does, and reports the
        /// whole group as changed.
        /// </summary>
        public void ChangeFiltersGroup(EffectDTO effect, float value)
        {
            effect.Value = value;
            FiltersGroupChanged?.Invoke(CurrentLayer.ID, CurrentLayer.FiltersGroup);
        }
    }
}
