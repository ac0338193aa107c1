/*
 * Wraps a FilterModel so the name it reports comes from a constructor argument rather than from
 * the filter; the base class handles everything else.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Edits;
using Luminar.Filters.Models;
using Unity;

namespace Luminar.Instruments.Models
{
    internal class LensCorrectionWrapperFilterModel: FilterModel
    {
        private readonly string _overriddenName;
        
        public LensCorrectionWrapperFilterModel(string overriddenName,FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document, IEffectsFactory effectsFactory,
            IEditsManager editsManager, IMaskManager maskManager) : base(filtersGroup, filter, document, effectsFactory, editsManager, maskManager)
        {
            _overriddenName = overriddenName;
        }

        /// <summary>
        /// Name and NameOriginal both return the same supplied string, so the two can never differ
        /// for this filter.
        /// </summary>
        public override string Name => _overriddenName;
        public override string NameOriginal => _overriddenName;
    }
}
