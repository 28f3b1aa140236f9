/*
 * Lazily creates and caches one patterning engine wrapper per index, building each from the
 * platform engine, server pattern list and platform pattern factory that the interfaces provider
 * resolves for that index. The cache array is shared by all callers and guarded by a lock. A slot
 * is filled only once, but if building throws it stays null and a later call tries again.
 */
using Rendario.Applications.SAL.InterfaceMethodLogger;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
	class PatternEngineManager
	{
		PatterningInterfacesProvider patterningInterfacesProvider;
		readonly ISALConfiguration configuration;
		IMicroscope microscopeParent;
		IPatternFactory patternFactory;
		ISessionInformation sessionInfo;
		const int defaultPatternEngineIndex = 1;
		const int maxNumberOfPatterningEngines = 4;
		/// <summary>
		/// Slots 0 to 3; an index outside that range throws IndexOutOfRangeException from the array
		/// access.
		/// </summary>
		IPatterningEngine[] patterningEngines = new IPatterningEngine[maxNumberOfPatterningEngines];

		public PatternEngineManager(
			ISessionInformation sessionInfo,
			PatterningInterfacesProvider patterningInterfacesProvider,
			IMicroscope microscope, ISALConfiguration configuration,
			IPatternFactory patternFactory)
		{
			this.patterningInterfacesProvider = patterningInterfacesProvider;
			microscopeParent = microscope;
			this.configuration = configuration;
			this.patternFactory = patternFactory;
			this.sessionInfo = sessionInfo;
		}

		public IPatterningEngine GetDefaultPatternEngine()
		{
			return GetPatterningEngineByIndex(defaultPatternEngineIndex);
		}

		public IPatterningEngine GetPatterningEngineByIndex(int index)
		{
			IPatterningEngine patterningEngine;
			lock (patterningEngines)
			{
				patterningEngine = patterningEngines[index];
				if (patterningEngine == null)
				{
					var platformPE = patterningInterfacesProvider.GetPatternEngine(index);
					var patternList = patterningInterfacesProvider.GetPatternList(index);
					var patternFactory = patterningInterfacesProvider.GetPatternFactory();

					// Passes both factories: the platform one from the local variable, which hides
					// the field of the same name, and the client-side one held in
					// this.patternFactory.
					patterningEngine = SalLogger.Create<PatterningEngine, IPatterningEngine>(
						  sessionInfo, platformPE, patternFactory, patternList, microscopeParent, configuration, this.patternFactory, index);

					patterningEngines[index] = patterningEngine;
				}
			}

			return patterningEngine;
		}
	}
}
