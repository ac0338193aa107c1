// Stand-in for the host editor's engine (the editor hands these in; used by the example and the tests only):
// the edits manager, the composer storage of the current edit's parameters, the auto-horizon finder, the hint
// system and the services that this library only passes on. Each result comes from what was set or applied.
using System.Collections.Generic;
using System.Linq;
using Common.Core.Interfaces;
using Common.Core.Models.History;
using Common.Crop.Models;
using Common.Filters.Interfaces;
using Common.Infrastructure.Enums;
using Common.Infrastructure.ImageProcessing;
using Common.Infrastructure.Images;
using Luminar.Core.Interfaces.Tutorial;
using Luminar.Filters.Edits;

namespace Host
{
    /// <summary>
    /// Applies each parameter to the document; a committed one is stored in the current edit, a preview one is only
    /// kept as the preview.
    /// </summary>
    public class EditsManager : IEditsManager
    {
        private readonly ImageDocument _document;
        private readonly ComposerStorage _composerStorage;

        public EditsManager(ImageDocument document, ComposerStorage composerStorage)
        {
            _document = document;
            _composerStorage = composerStorage;
        }

        public Dictionary<string, float> PreviewValues { get; } = new Dictionary<string, float>();

        public void SetEffectParameter(string filterName, string paramName, float value, bool isPreview)
        {
            if (isPreview)
            {
                PreviewValues[filterName + "/" + paramName] = value;
            }
            else
            {
                _composerStorage.Store(filterName, paramName, value);
            }
            _document.SetEffectValue(filterName, paramName, value);
        }
    }

    public class ComposerStorage : IImageComposerStorage, IImageComposer, IImageComposerLayer
    {
        private readonly Dictionary<string, Dictionary<string, float>> _parameters = new Dictionary<string, Dictionary<string, float>>();

        public IImageComposer CurrentImageComposer => this;

        public IImageComposerLayer CurrentLayer => this;

        public void Store(string filterName, string paramName, float value)
        {
            if (!_parameters.TryGetValue(filterName, out var parameters))
            {
                _parameters[filterName] = parameters = new Dictionary<string, float>();
            }
            parameters[paramName] = value;
        }

        public IDictionary<string, IEnumerable<IEditParameter>> GetParametersForCurrentEdit() =>
            _parameters.ToDictionary(x => x.Key,
                x => (IEnumerable<IEditParameter>)x.Value.Select(p => new EditParameter(p.Key, p.Value)).ToList());

        private class EditParameter : IEditParameter
        {
            private readonly string _name;
            private readonly float _value;

            public EditParameter(string name, float value)
            {
                _name = name;
                _value = value;
            }

            public string GetName() => _name;

            public float GetValue() => _value;
        }
    }

    /// <summary>
    /// The horizon of the current image lies at HorizonTilt degrees; the angle that levels it is the opposite.
    /// </summary>
    public class AutoHorizon : IAutoHorizonProvider
    {
        public double HorizonTilt { get; set; }

        public double GetAutoHorizonAngle() => -HorizonTilt;
    }

    public class HintExecutor : IHintExecutor
    {
        public List<FilterType> Hints { get; } = new List<FilterType>();

        public void InstrumentChanged(FilterType filterType) => Hints.Add(filterType);
    }

    public class ImageControl : IImageControl
    {
        public ImageControl(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class EffectsFactory : IEffectsFactory
    {
    }

    public class HistoryService : INewHistoryService
    {
    }

    public class MaskManager : IMaskManager
    {
    }
}
