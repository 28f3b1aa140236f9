using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// This object reads a vacuum pressure of the microscope.
    /// </summary>
    internal class VacuumPressure : ObjectModelParameterFloat<Pressure>, IPressure
    {
        #region Public Constructors

        /// <summary>
        /// Pressure reading exposed as IPressure. All read behaviour comes from
        /// ObjectModelParameterFloat&lt;Pressure&gt;.
        /// </summary>
        public VacuumPressure(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        #endregion
    }

    /// <summary>
    /// Pressure exposed as a control item rather than a parameter. It implements no public
    /// interface, so it is reachable only inside this assembly.
    /// </summary>
    internal class VacuumPressureControlItem : ObjectModelControlItemFloat<Pressure>
    {
        #region Public Constructors

        public VacuumPressureControlItem(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        #endregion
    }

    /// <summary>
    /// Source pressure parameter exposed through IElectronColumnSourcePressure. Values come from
    /// the base class as Pressure.
    /// </summary>
    internal class VacuumPressureParameter : ObjectModelParameterFloat<Pressure>, IElectronColumnSourcePressure
    {
        /// <summary>
        /// Constructs an instance of the <see cref="VacuumPressureParameter"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public VacuumPressureParameter(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Compartment pressure parameter exposed through IVacuumCompartmentPressure. The named
    /// platform object decides which compartment it reads.
    /// </summary>
    internal class VacuumCompartmentPressure : ObjectModelParameterFloat<Pressure>, IVacuumCompartmentPressure
    {
        /// <summary>
        /// Constructs an instance of the <see cref="VacuumCompartmentPressure"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public VacuumCompartmentPressure(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    #region EColumn/IColumn etc.

    /// <summary>
    /// Column pressure parameter exposed through IEColumnPressure. It has no behaviour of its own
    /// beyond the base.
    /// </summary>
    internal class EColumnPressureParameter : ObjectModelParameterFloat<Pressure>, IEColumnPressure
    {
        /// <summary>
        /// Constructs an instance of the <see cref="EColumnPressureParameter"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public EColumnPressureParameter(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Column pressure parameter exposed through IIColumnPressure. It has no behaviour of its own
    /// beyond the base.
    /// </summary>
    internal class IColumnPressureParameter : ObjectModelParameterFloat<Pressure>, IIColumnPressure
    {
        /// <summary>
        /// Constructs an instance of the <see cref="IColumnPressureParameter"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public IColumnPressureParameter(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
    #endregion

}
