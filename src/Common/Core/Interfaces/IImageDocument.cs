using System;
using Common.Core.Interfaces.Filters;

namespace Common.Core.Interfaces
{
    /// <summary>
    /// An open image in the editor, which reports the edits made to its layers.
    /// </summary>
    public interface IImageDocument
    {
        IImageLayer CurrentLayer { get; }

        /// <summary>
        /// An effect of a filter changed: layer id, filter id, effect.
        /// </summary>
        event Action<uint, uint, IEffectDTO> EffectUpdated;

        /// <summary>
        /// The filters group of a layer changed: layer id, group.
        /// </summary>
        event Action<uint, IFiltersGroupDTO> FiltersGroupChanged;
    }

    public interface IImageLayer
    {
        uint ID { get; }

        IFiltersGroupDTO FiltersGroup { get; }
    }
}
