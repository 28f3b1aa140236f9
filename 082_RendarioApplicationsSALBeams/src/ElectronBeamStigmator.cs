/*
 * Stigmator whose two Voltage components, named by firstName and secondName, are handled by a
 * memory-table float pair base. It also owns an auto rotation offset child, and Reset works only
 * through the object model's IMemory interface.
 */
namespace Rendario.Applications.SAL.Beams
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Common.gen;

    class ElectronBeamStigmator :
        ObjectModelControlItemFloatPairMemoryTable<Voltage>, IElectronBeamStigmator
    {
        private readonly IAutoRotationOffset autoRotationOffset;

        public ElectronBeamStigmator(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {
            // The child name is derived from this one: "Stig" gives "Stig.AutoRotationOffset". It
            // is created once here, and the property always returns this instance.
            this.autoRotationOffset = new AutoRotationOffset(sessionInfo, objectName + ".AutoRotationOffset");
        }

        #region IStigmator Members
        /// <summary>
        /// Resets the stigmator to home positions.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Stigmator reset is not supported!</exception>
        public void Reset()
        {
            // The as cast yields null rather than throwing when OMObject lacks IMemory, which
            // leads to the NotSupportedException branch.
            var memory = this.OMObject as IMemory;
            if (memory != null)
            {
                memory.Reset();
            }
            else
            {
                throw new NotSupportedException("Stigmator reset is not supported!");
            }
        }
        #endregion

        #region IElectronBeamStigmator Members

        public IAutoRotationOffset AutoRotationOffset
        {
            get { return this.autoRotationOffset; }
        }

        #endregion
    }
}
