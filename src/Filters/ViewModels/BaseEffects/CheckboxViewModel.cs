/*
 * Shows an effect model's value on a checkbox and writes the checkbox's updates back to that
 * model.
 */
using Luminar.Filters.Models;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A checkbox over an effect model; its command sends the new value to the model.
    /// </summary>
    public class CheckboxViewModel : BaseFilterItem
    {
        private readonly EffectModel _model;
        private DelegateCommand<double?> _updateValueCommand;

        public CheckboxViewModel(EffectModel model)
        {
            _model = model;
            // Any property change on the model, including SetVisualValue when the engine already
            // holds the value, re-raises Value so the checkbox redraws.
            _model.PropertyChanged += (sender, args) => RaisePropertyChanged(nameof(Value));
        }

        public double Value => _model.Value;

        public DelegateCommand<double?> UpdateValueCommand =>
            _updateValueCommand ?? (_updateValueCommand = new DelegateCommand<double?>(UpdateValueCommandExecute));

        protected virtual void UpdateValueCommandExecute(double? update)
        {
            // The command parameter must be non-null; a value that differs from the current one
            // reaches the edits manager through EffectModel as a committed change.
            _model.Value = update.Value;
        }
    }
}
