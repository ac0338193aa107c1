using System;
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.Base;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A slider over an effect model, which is null when the document has no such effect. The user's changes go to
    /// the model and to the hooked action; the model's own changes only refresh Value.
    /// </summary>
    public class SliderViewModel : BaseFilterItem
    {
        private readonly EffectModel _model;
        private Action _userChange;

        public SliderViewModel(EffectModel model)
        {
            _model = model;
            if (_model != null)
            {
                _model.PropertyChanged += (sender, args) => RaisePropertyChanged(nameof(Value));
            }
        }

        public double Value
        {
            get => _model?.Value ?? 0;
            set
            {
                if (_model == null)
                {
                    return;
                }
                _model.Value = value;
                _userChange?.Invoke();
            }
        }

        public void HookUserChange(Action userChange)
        {
            _userChange = userChange;
        }
    }
}
