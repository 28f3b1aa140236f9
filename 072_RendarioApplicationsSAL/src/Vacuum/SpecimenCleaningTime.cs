/*
 * Exposes the plasma-cleaning specimen cleaning time as an integer control item. Every behaviour
 * comes from ObjectModelControlItemInteger; the constructor only passes the session and object
 * name through.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using AppSal = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// The specimen cleaning time of the plasma cleaning.
    /// </summary>
    internal class SpecimenCleaningTime : ObjectModelControlItemInteger, ISpecimenCleaningTime
    {
        #region Public Constructors

        public SpecimenCleaningTime(SessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
