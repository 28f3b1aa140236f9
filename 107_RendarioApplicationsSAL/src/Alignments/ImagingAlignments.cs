/*
 * Groups the imaging alignment objects. The constructor builds a CrossoverSettings and a
 * TofAlignment under child names made by appending ".CrossOverSettings" and ".TofAlignment" to the
 * given object name, and the properties return them.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
	internal class ImagingAlignments : IImagingAlignments
	{
		private ISessionInformation sessionInfo;

		private string objectName;

		private ICrossoverSettings crossoverSettings;

		public ICrossoverSettings CrossoverSettings => crossoverSettings;

		public ITofAlignment TofAlignment { get; private set; }

		public ImagingAlignments(ISessionInformation sessionInfo, string objectName)
		{
			this.sessionInfo = sessionInfo;
			this.objectName = objectName;
			crossoverSettings = new CrossoverSettings(sessionInfo, objectName + ".CrossOverSettings");
			TofAlignment = new TofAlignment(sessionInfo, objectName + ".TofAlignment");
		}
	}
}
