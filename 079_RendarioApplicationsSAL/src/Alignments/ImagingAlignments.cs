/*
 * Builds and holds the imaging alignment sub-objects: crossover settings and a TOF alignment. Each
 * is created through SalLogger.Create under the parent object name plus a fixed suffix. Both are
 * made once in the constructor and are only read afterwards.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class ImagingAlignments : IImagingAlignments
    {
        private ISessionInformation sessionInfo;
        private string objectName;
        private ICrossoverSettings crossoverSettings;

        public ImagingAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;

            // create CrossoverSettings complex object
            this.crossoverSettings = SalLogger.Create<global::CrossoverSettings, ICrossoverSettings>(new object[] { sessionInfo, objectName + ".CrossOverSettings" });

            // The name suffixes are used exactly as written. Changing their spelling or case
            // changes which object-model object is addressed.
            this.TofAlignment = SalLogger.Create<global::TofAlignment, ITofAlignment>(new object[] { sessionInfo, objectName + ".TofAlignment" });
        }

        public ICrossoverSettings CrossoverSettings
        {
            get { return crossoverSettings; }
        }

        /// <summary>
        /// The setter is private, so only the constructor assigns this property.
        /// </summary>
        public ITofAlignment TofAlignment
        { get; private set; }
    }
}
