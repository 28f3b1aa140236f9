/*
 * Holds one editable beam diameter for a preset and area, with a display label. It raises
 * BeamDiameterChanged and a property change only when the stored value really changes.
 */
using Rendario;
using Rendario.SharedObjects;
using Prism.Mvvm;
using System;

namespace Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition
{
    public class BeamDiameterDataModel : BindableBase
    {
        private double? _beamDiameter;
        private bool _isEditable;

        public BeamDiameterDataModel(string presetName, string areaTypeName, double? initialValue)
        {
            PresetName = presetName;
            AreaTypeName = areaTypeName;
            _beamDiameter = initialValue;

            // New models start editable; the controller then restricts Focus, Tracking and
            // Condition.
            _isEditable = true;
        }

        public string PresetName { get; }

        public string AreaTypeName { get; }

        public string Label => AreaTypeName + ":";

        public double? BeamDiameter
        {
            get => _beamDiameter;
            set
            {
                // Negative input is stored as null, so -1 clears the value and raises nothing if
                // it was already null.
                if (value.HasValue && value.Value < 0)
                {
                    value = null;
                }

                // Two nulls, or two values that RangeComparer.Compare treats as equal, count as no
                // change, so no events fire.
                if ((!_beamDiameter.HasValue && !value.HasValue) || (_beamDiameter.HasValue && value.HasValue && RangeComparer.Compare(_beamDiameter.Value, value.Value) == 0))
                {
                    return;
                }

                _beamDiameter = value;
                // The custom event fires before the property notification.
                OnBeamDiameterChanged();
                RaisePropertyChanged();
            }
        }

        public bool IsEditable
        {
            get => _isEditable;
            set => SetProperty(ref _isEditable, value);
        }

        public event EventHandler BeamDiameterChanged;

        protected virtual void OnBeamDiameterChanged()
        {
            BeamDiameterChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
