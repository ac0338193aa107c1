using System;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// The filters of a document: passes on the changes that the document reports.
    /// </summary>
    public class FiltersGroupModel
    {
        /// <summary>
        /// Layer id, filter id, effect.
        /// </summary>
        public event Action<uint, uint, IEffectDTO> EffectUpdated;

        /// <summary>
        /// Layer id, group.
        /// </summary>
        public event Action<uint, IFiltersGroupDTO> FiltersGroupChanged;

        public FiltersGroupModel(IImageDocument document)
        {
            document.EffectUpdated += (layerId, filterId, effect) => EffectUpdated?.Invoke(layerId, filterId, effect);
            document.FiltersGroupChanged += (layerId, filtersGroup) => FiltersGroupChanged?.Invoke(layerId, filtersGroup);
        }
    }
}
