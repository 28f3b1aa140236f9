/*
 * Resolves the platform patterning interfaces (pattern factory, pattern applications, pattern
 * engine and server pattern list) from the session's view server. Each getter first finds the
 * "Patterning" data source of a view, then casts the matching property to the platform interface
 * type. A failure in either step comes back as SALPatterningException. The factory and
 * applications always come from the default view, while the engine and list come from the view at
 * the given index.
 */
using System;
using Common = Rendario.Applications.SAL.PatterningInternal.Common;
using Exp = DCCStatusEXLib;
using Ex = SDBPATTERNEXLIBLib;
using EnExp = DCCEnumsExLib;
using AppsServer = SDBAPPSSERVERLibEx;
using AppsExp = SDBAPPSSERVICESEXLib;
using Beams = Rendario.Applications.SAL.Beams;

using InfraServer = AINFRASERVERLib;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Patterning
{
	class PatterningInterfacesProvider
	{
		private readonly PatterningFunctionGroup patterning;
		const int maxNumberOfViews = 4;
		/// <summary>
		/// Index 1 maps to the view named "View 2", because view names are one-based.
		/// </summary>
		const int defaultView = 1;

		public PatterningInterfacesProvider(PatterningFunctionGroup patterning)
		{
			this.patterning = patterning;
		}

		internal Ex.IPatternFactoryEx GetPatternFactory()
		{
			Ex.IPatternFactoryEx platformPatternFactory = null;
			var patterningDataSource = GetPatternDataSource(defaultView);

			try
			{
				platformPatternFactory = (Ex.IPatternFactoryEx)(patterningDataSource.PatternFactory);
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot retrieve pattern factory interface", ex);
			}

			return platformPatternFactory;
		}

		internal Ex.IPatternApplications GetPatternApplications()
		{
			Ex.IPatternApplications platformPatternApplications = null;
			var patterningDataSource = GetPatternDataSource(defaultView);

			try
			{
				platformPatternApplications = (Ex.IPatternApplications)(patterningDataSource.PatternApplications);
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot retrieve PatternApplications interface", ex);
			}

			return platformPatternApplications;
		}

		internal xTInstrument.PatternEngine GetPatternEngine(int index)
		{
			xTInstrument.PatternEngine platformPatterningEngine = null;
			var patterningDataSource = GetPatternDataSource(index);

			try
			{
				// A failed cast raises an exception here, and it is rethrown with a message naming
				// the interface that could not be retrieved.
				platformPatterningEngine = (xTInstrument.PatternEngine)(patterningDataSource.PatternEngine);
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot retrieve pattern engine interface", ex);
			}

			return platformPatterningEngine;
		}

		internal Ex.IPatternListEx GetPatternList(int index)
		{
			Ex.IPatternListEx platformPatternList = null;
			var patterningDataSource = GetPatternDataSource(index);

			try
			{
				platformPatternList = (Ex.IPatternListEx)(patterningDataSource.PatternList);
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot retrieve server pattern list interface", ex);
			}

			return platformPatternList;
		}


		string GetViewNameByIndex(int index)
		{
			string viewName = null;

			// Index 0 gives "View 1" and index 3 gives "View 4"; any index outside 0 to 3 yields
			// null.
			if (index >= 0 && index < maxNumberOfViews)
			{
				viewName = $"View {index + 1}";
			}

			return viewName;
		}

		ViewServerLib.IPatternDataSource GetPatternDataSource(int viewIndex)
		{
			ViewServerLib.IPatternDataSource patterningDataSource;
			var viewName = GetViewNameByIndex(viewIndex);

			try
			{
				// Nothing is cached: the view server, view and data source are looked up on every
				// call, and any exception along the way is rethrown as SALPatterningException.
				var viewServer = (ViewServerLib.IViewServer)patterning.SessionInfo.ViewServer;
				var datasources = viewServer.Views[viewName].Datasources;
				patterningDataSource = (ViewServerLib.IPatternDataSource)datasources["Patterning"];
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot retrieve patterning DataSource from ViewServer ", ex);
			}

			return patterningDataSource;
		}


	}
}
