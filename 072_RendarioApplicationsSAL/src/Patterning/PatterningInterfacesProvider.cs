/*
 * Resolves the platform's patterning interfaces for a view through the session's ViewServer. Each
 * getter turns a view index into a name, looks up that view's "Patterning" data source and reads
 * one member from it. The factory and applications always use the default view, while the engine
 * and pattern list use the caller's index. Lookup failures and member-read failures are each
 * wrapped in a SALPatterningException whose message names what could not be retrieved.
 */
using System;
using XT_Instrument_Gen = Rendario.XT.Instrument.gen;
using XT_ViewServer_Gen = Rendario.XT.ViewServer.gen;
using Rendario.XT.Common.gen;

using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    class PatterningInterfacesProvider
    {
        /// <summary>
        /// Used only to reach the session's ViewServer at call time; nothing is cached here, so
        /// each call repeats the lookup.
        /// </summary>
        private PatterningFunctionGroup patterning;
        private const Int32 maxNumberOfViews = 4;
        /// <summary>
        /// Zero-based; index 1 becomes the view name "View 2".
        /// </summary>
        private const Int32 defaultView = 1;

        public PatterningInterfacesProvider(PatterningFunctionGroup patterning)
        {
            this.patterning = patterning;
        }

        internal XT_ViewServer_Gen.IPatternFactoryEx GetPatternFactory()
        {
            XT_ViewServer_Gen.IPatternFactoryEx patternFactory = null;
            // The data source lookup sits outside this try, so its own SALPatterningException
            // reaches the caller without being wrapped again.
            XT_ViewServer_Gen.IPatternDataSource patternDataSource = GetPatternDataSource(defaultView);
            try
            {
                patternFactory = patternDataSource.PatternFactory;
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot retrieve pattern factory interface", ex);
            }

            return patternFactory;
        }

        internal XT_ViewServer_Gen.IPatternApplications GetPatternApplications()
        {
            XT_ViewServer_Gen.IPatternApplications patternApplications = null;
            XT_ViewServer_Gen.IPatternDataSource patternDataSource = GetPatternDataSource(defaultView);
            try
            {
                patternApplications = patternDataSource.PatternApplications;
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot retrieve PatternApplications interface", ex);
            }

            return patternApplications;
        }

        internal XT_Instrument_Gen.PatternEngine GetPatternEngine(Int32 index)
        {
            XT_Instrument_Gen.PatternEngine patternEngine = null;
            XT_ViewServer_Gen.IPatternDataSource patternDataSource = GetPatternDataSource(index);
            try
            {
                patternEngine = patternDataSource.PatternEngine;
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot retrieve pattern engine interface", ex);
            }

            return patternEngine;
        }

        internal XT_ViewServer_Gen.IPatternListEx GetPatternList(Int32 index)
        {
            
            XT_ViewServer_Gen.IPatternListEx patternList = null;
            XT_ViewServer_Gen.IPatternDataSource patternDataSource = GetPatternDataSource(index);
            try
            {
                patternList = patternDataSource.PatternList;
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot retrieve server pattern list interface", ex);
            }

            return patternList;
        }

        private String GetViewNameByIndex(Int32 index)
        {
            String viewName = null;
            // Indexes 0 to 3 map to "View 1" to "View 4". Any other index leaves the name null,
            // and that null is passed on to the lookup.
            if ((index >= 0) && (index < maxNumberOfViews))
            {
                viewName = String.Format("View {0}", index + 1);    // view indexing start at 1
            }
            return viewName;
        }

        private XT_ViewServer_Gen.IPatternDataSource GetPatternDataSource(Int32 viewIndex)
        {
            XT_ViewServer_Gen.IPatternDataSource patternDataSource;
            String viewName = GetViewNameByIndex(viewIndex);
            try
            {
                // The ViewServer object is cast to IViewServer and the data source to
                // IPatternDataSource. A failed cast, or a missing view or data source, raises an
                // exception that the catch below wraps.
                patternDataSource = (XT_ViewServer_Gen.IPatternDataSource)((XT_ViewServer_Gen.IViewServer)patterning.SessionInfo.ViewServer).Views[viewName].Datasources["Patterning"];
            }
            catch (Exception ex)
            {
                throw new SALPatterningException("Cannot retrieve patterning DataSource from ViewServer ", ex);
            }
            return patternDataSource;
        }
    }
}
