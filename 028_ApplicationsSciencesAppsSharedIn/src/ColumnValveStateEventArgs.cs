namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using Rendario.Applications.Common.Omp.Interface;

    /// <summary>
    /// This class contains the valve state for describing whether <see cref="System.EventArgs"/>
    /// The argument holds valveState information which is required by implementation of <see cref="IColumnValvesOperator"/>
    /// </summary>
    public class ColumnValveStateEventArgs : EventArgs
    {
        /// <summary>
        /// Gets and sets the valve state
        /// </summary>
        public ValveState ColumnValveState { get; set; }

        /// <summary>
        /// Initializes ColumnValveStateEventArgs
        /// </summary>
        public ColumnValveStateEventArgs(ValveState state)
        {
            // ColumnValvesOperator only creates these for states other than Unknown, so handlers
            // receiving them from it never see Unknown.
            this.ColumnValveState = state;
        }
    }
}
