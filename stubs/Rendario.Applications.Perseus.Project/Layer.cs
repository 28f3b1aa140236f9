// Stands in for the Maps host's base layer: it keeps its property values by name and raises PropertyChanged
// when one of them changes; its transform history holds the stage shifts applied to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;

namespace Rendario.Applications.Perseus.Project
{
    public abstract class Layer : ILayer
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Guid Guid { get; } = Guid.NewGuid();

        /// <summary>The stage shifts applied to the layer since it was placed (for example by registration).</summary>
        public IList<Position> TransformHistory { get => Get<IList<Position>>(Array.Empty<Position>()); set => Set(value); }

        /// <summary>The sum of the transform history's shifts in X, Y and rotation.</summary>
        public Position AggregatedTransform => new Position(
            new Length(TransformHistory.Sum(shift => shift.X?.Value ?? 0.0)), new Length(TransformHistory.Sum(shift => shift.Y?.Value ?? 0.0)),
            new Length(), new Angle(TransformHistory.Sum(shift => shift.R?.Value ?? 0.0)), new Angle());

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Destroyed;

        internal void Destroy() => Destroyed?.Invoke(this, EventArgs.Empty);

        protected T Get<T>(T defaultValue = default, [CallerMemberName] string name = null) =>
            values.TryGetValue(name, out object value) ? (T) value : defaultValue;

        /// <summary>Stores the value and tells whether it changed; a change is raised as PropertyChanged.</summary>
        protected bool Set<T>(T value, [CallerMemberName] string name = null)
        {
            if (values.TryGetValue(name, out object old) && Equals(old, value))
                return false;

            values[name] = value;
            OnPropertyChanged(name);
            return true;
        }

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
