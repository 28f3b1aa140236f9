/*
 * Stigmator built as a pair of Voltage control items named by firstName and secondName under
 * objectName. Its Reset works only when the underlying object-model object supports IMemory.
 */
namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Common.gen;

    class Stigmator : ObjectModelControlItemFloatPair<Voltage>, IStigmator
    {
        public Stigmator(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {
        }

        /// <summary>
        /// Resets the stigmator to home positions.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Stigmator reset is not supported!</exception>
        public void Reset()
        {
            // The as cast gives null rather than throwing when IMemory is not implemented, which
            // selects the NotSupportedException branch.
            var memory = this.OMObject as IMemory;
            if (memory != null)
            {
                memory.Reset();
            }
            else
            {
                throw new System.NotSupportedException("Stigmator reset is not supported!");
            }
        }
    }
}
