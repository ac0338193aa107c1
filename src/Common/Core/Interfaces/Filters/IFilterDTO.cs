/*
 * Read-only view of a layer's filters: a group finds a filter by type, each filter has an id,
 * effects and nested sub-filters, and each effect has a name, a value and a default.
 */
using System.Collections.Generic;
using Common.Infrastructure.Enums;

namespace Common.Core.Interfaces.Filters
{
    public interface IFiltersGroupDTO
    {
        IFilterDTO FindFilter(FilterType filterType);
    }

    public interface IFilterDTO
    {
        uint ID { get; }

        FilterType FilterType { get; }

        IEnumerable<IFilterDTO> SubFilters { get; }

        IEnumerable<IEffectDTO> Effects { get; }

        IEffectDTO GetEffect(string paramName);
    }

    public interface IEffectDTO
    {
        string ParamName { get; }

        float Value { get; }

        float DefaultValue { get; }
    }
}
