/*
 * Groups imaging alignments. The constructor builds a crossover settings object and a TOF
 * alignment object once, via SalLogger.Create, at the object name plus ".CrossOverSettings" and
 * ".TofAlignment". The properties return those same instances.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL;


namespace Rendario.Applications.SAL.Alignments
{
    internal class ImagingAlignments : IImagingAlignments
    {
        public ImagingAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;

            crossoverSettings = SalLogger.Create<CrossoverSettings, ICrossoverSettings>(sessionInfo,objectName + ".CrossOverSettings");
            TofAlignment = SalLogger.Create<TofAlignment, ITofAlignment>(sessionInfo, objectName + ".TofAlignment");
        }

        Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo;
        string objectName;
        private ICrossoverSettings crossoverSettings;

        #region IImagingAlignments Members

        public ICrossoverSettings CrossoverSettings
        {
            get { return crossoverSettings; }
        }

        /// <summary>
        /// Assigned only in the constructor; the private setter stops outside code from replacing
        /// it.
        /// </summary>
        public ITofAlignment TofAlignment { get; private set; }

        #endregion
    }
}
