using System;
using Common.Core.Interfaces.Filters;
using Common.Core.Models.History;
using Common.Infrastructure.Extensions;
using Prism.Mvvm;

namespace Luminar.Filters.Models
{
    /// <summary>
    /// One effect of a filter as the value of a control. A user's change goes to the edits manager and raises
    /// ValueChanged; SetVisualValue only shows a value that the engine already holds.
    /// </summary>
    public abstract class EffectModel : BindableBase
    {
        private readonly FilterModel _filter;
        private readonly IEffectDTO _effect;
        private double _value;

        protected EffectModel(FilterModel filter, IEffectDTO effect, INewHistoryService historyService)
        {
            _filter = filter;
            _effect = effect;
            _value = effect.Value;
        }

        public event Action ValueChanged;

        public double Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    _filter.SetEffectParameter(_effect.ParamName, (float)value, false);
                    ValueChanged?.Invoke();
                }
            }
        }

        public bool IsValueChanged => _value.IsNotCloseTo(_effect.DefaultValue);

        public void SetVisualValue(double value)
        {
            SetProperty(ref _value, value, nameof(Value));
        }

        /// <summary>
        /// Puts the control back to the default; the filter itself is reset through its filter model.
        /// </summary>
        public void Reset()
        {
            SetVisualValue(_effect.DefaultValue);
        }
    }
}
