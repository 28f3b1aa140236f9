/*
 * Represents the partial-run feature of one pattern engine, which this platform does not offer: it
 * reports itself as unavailable and each of its operations throws NotImplementedException.
 */
using Rendario.Applications.SAL.InterfaceMethodLogger;
using System;

// reference platform
using common = Rendario.Applications.SAL.PatterningInternal.Common;
using Exp = DCCStatusEXLib;
using Ex = SDBPATTERNEXLIBLib;
using EnExp = DCCEnumsExLib;
using PatterningEngine = xTInstrument.PatternEngine;

using AppsServer = SDBAPPSSERVERLibEx;
using AppsExp = SDBAPPSSERVICESEXLib;
using xTInstrument;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
	class PatterningPartialRun : ObjectModelObject, IPatterningPartialRun
	{
		/// <summary>
		/// The object-model path is one-based: viewIndex 0 gives
		/// "Instrument.Patterning.PatternEngines.PatternEngine1".
		/// </summary>
		public PatterningPartialRun(ISessionInformation sessionInfo, int viewIndex)
			: base(sessionInfo, "Instrument.Patterning.PatternEngines.PatternEngine" + (viewIndex + 1).ToString())
		{
		}

		/// <summary>
		/// Always false, so a caller can check this before reaching any of the methods below.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				return false;
			}
		}

		public void RunLinesAndPause(int lines)
		{
			throw new NotImplementedException("The platform does not support Pattern Engine Partial Run functionality RunLinesAndPause.");
		}

		public void ResetDcmSettings()
		{
			throw new NotImplementedException("The platform does not support Pattern Engine Partial Run functionality.");
		}

		public void StartMultiplePasses(int patternId, int passes)
		{
			throw new NotImplementedException("The platform does not support Pattern Engine Partial Run functionality StartMultiplePasses.");
		}
	}
}
