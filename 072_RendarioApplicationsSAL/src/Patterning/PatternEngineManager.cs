/*
 * Builds and caches up to four patterning engine wrappers, one per view index, creating each only
 * when it is first asked for. A caller asks for an engine by index, or for the default one at
 * index 1. On the first request for an index, the manager fetches three things through the
 * interfaces provider: that view's server engine, that view's server pattern list, and the default
 * view's pattern factory. It wraps them with the session, microscope, configuration and SAL
 * pattern factory via SalLogger.Create, and stores the result, so later requests for the same
 * index return the same object.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    class PatternEngineManager
    {
        private PatterningInterfacesProvider patterningInterfacesProvider;
        private readonly ISALConfiguration configuration;
        private IMicroscope microscopeParent;
        private IPatternFactory patternFactory;
        private ISessionInformation sessionInfo;

        /// <summary>
        /// Index 1 is the second slot; the interfaces provider turns it into the view name "View
        /// 2".
        /// </summary>
        private const Int32 defaultPatternEngineIndex = 1;
        private const Int32 maxNumberOfPatterningEngines = 4; // PatternEngine0, PatternEngine1, PatternEngine2, PatternEngine3

        /// <summary>
        /// One slot per index, null until first requested. The array is also the lock object, so
        /// its reference must not be replaced.
        /// </summary>
        private IPatterningEngine[] patterningEngines = new IPatterningEngine[maxNumberOfPatterningEngines];

        public PatternEngineManager(ISessionInformation sessionInfo, PatterningInterfacesProvider patterningInterfacesProvider, IMicroscope microscope, ISALConfiguration configuration, IPatternFactory patternFactory)
        {
            this.patterningInterfacesProvider = patterningInterfacesProvider;
            this.microscopeParent = microscope;
            this.configuration = configuration;
            this.patternFactory = patternFactory;
            this.sessionInfo = sessionInfo;
        }

        /*!
         * \brief Retrieves the default patterning engine.
         * 
         * The method calls GetPatterningEngineByIndex with the value of
         * defaultPatternEngineIndex
         * 
         * \return The default patterning engine.
         */
        public IPatterningEngine GetDefaultPatternEngine()
        {
            return GetPatterningEngineByIndex(defaultPatternEngineIndex);
        }

        /*!
         * \brief Retrieves the specified patterning engine.
         * 
         * The engine is created on first use and cached for later calls.
         * 
         * \return The patterning engine at the given index.
         */
        public IPatterningEngine GetPatterningEngineByIndex(Int32 index)
        {
            lock (patterningEngines)
            {
                // An index outside 0 to 3 fails here with IndexOutOfRangeException, before any
                // server call is made.
                IPatterningEngine patteringEngine = patterningEngines[index];
                if (patteringEngine == null)
                {
                    XT.Instrument.gen.PatternEngine serverPatterningEngine;
                    serverPatterningEngine = patterningInterfacesProvider.GetPatternEngine(index);
                    XT.ViewServer.gen.IPatternListEx serverPatternList;
                    serverPatternList = patterningInterfacesProvider.GetPatternList(index);
                    XT.ViewServer.gen.IPatternFactoryEx serverPatternFactory;
                    // The factory always comes from the default view, while the engine and pattern
                    // list come from the requested index's view.
                    serverPatternFactory = patterningInterfacesProvider.GetPatternFactory();

                    patteringEngine = SalLogger.Create<PatterningEngine, IPatterningEngine>(
                    sessionInfo,
                    serverPatterningEngine,
                    serverPatternFactory,
                    serverPatternList,
                    microscopeParent,
                    configuration,
                    patternFactory,
                    index);

                    // Stored only after every provider call has succeeded; if one throws, the slot
                    // stays null and the next call tries again.
                    patterningEngines[index] = patteringEngine;
                }

                return patteringEngine;
            }
            
        }

    }
}
