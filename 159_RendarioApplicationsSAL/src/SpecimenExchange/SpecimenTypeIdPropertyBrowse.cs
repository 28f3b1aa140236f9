using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Specimen Type
    /// This object model property is used to read the specimen type id as assigned by the alignments. 
    /// This information is commonly used to categorize specimens, and can be used to drive single or 
    /// multiple configuration changes.
    /// </summary>
    public class SpecimenTypeIdPropertyBrowse : ObjectModelParameterString, ISpecimenTypeIdPropertyBrowse
    {
        /// <summary>
        /// The specimen type id is read from this alignment node; the base string parameter does
        /// the reads.
        /// </summary>
        private const string ObjectAddress = "Instrument.Alignments.Exchange.SpecimenTypeIDPropertyBrowse";

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecimenTypeIdPropertyBrowse"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        public SpecimenTypeIdPropertyBrowse(ISessionInformation sessionInfo) :
            base(sessionInfo, ObjectAddress)
        { 
        }
    }
}
