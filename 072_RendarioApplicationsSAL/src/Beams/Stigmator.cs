/*
 * Wraps stigmator voltage pairs as control items whose two components are named by the caller. The
 * plain stigmator can also reset itself through the object model's memory interface; the MUI
 * variant has no reset.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Beams
{
    internal class Stigmator : Infrastructure.ObjectModelControlItemFloatPair<Rendario.Common.Quantities.Voltage>, IStigmator
    {
        public Stigmator(Infrastructure.ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {
        }

        /// <summary>
        /// This works the same way as the electron stigmator's reset: it needs IMemory on OMObject
        /// and throws NotSupportedException otherwise.
        /// </summary>
        public void Reset()
        {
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

    }

    /// <summary>
    /// Its base is the same float-pair control item as Stigmator, but there is no reset method and
    /// no IMemory check.
    /// </summary>
    internal class MuiStigmator : Infrastructure.ObjectModelControlItemFloatPair<Rendario.Common.Quantities.Voltage>, IMuiStigmator
    {
        public MuiStigmator(Infrastructure.ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {
        }
    }

}
