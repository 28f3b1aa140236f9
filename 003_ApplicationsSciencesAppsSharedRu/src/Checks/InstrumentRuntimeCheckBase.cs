using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Models;
using Rendario.Applications.Common.Omp.Interface;
using Rendario;

namespace Applications.SciencesAppsShared.RuntimeChecks.BusinessLogic.Checks
{
    /// <summary>
    /// A runtime check on one setting of the instrument that OmpFactory holds: the value it reads
    /// when it is created is the one that must hold; each column mode change re-evaluates it.
    /// </summary>
    public abstract class InstrumentRuntimeCheckBase<T> : IRuntimeCheck
    {
        private readonly IColumn column;
        private bool disabled;

        protected InstrumentRuntimeCheckBase()
        {
            Instrument = OmpFactory.Instrument;
            ExpectedValue = ReadValue();
            column = Instrument.Column;
            column.ColumnModeChanged += OnColumnModeChanged;
        }

        public event EventHandler<RuntimeCheckEvent> Violated;

        public string Id => GetType().Name;

        protected IInstrument Instrument { get; }

        public T ExpectedValue { get; }

        protected abstract T ReadValue();

        public void ForceCheck()
        {
            if (!disabled && !EqualityComparer<T>.Default.Equals(ReadValue(), ExpectedValue))
            {
                Violated?.Invoke(this, new RuntimeCheckEvent());
            }
        }

        public void DisableOnShutdown()
        {
            disabled = true;
            column.ColumnModeChanged -= OnColumnModeChanged;
        }

        private void OnColumnModeChanged(object sender, EventArgs<IColumnMode> e)
        {
            ForceCheck();
        }
    }
}
