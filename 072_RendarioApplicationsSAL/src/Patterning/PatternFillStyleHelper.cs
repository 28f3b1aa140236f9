/*
 * Translates pattern fill styles both ways between the server enum, by its raw values 0 and 1, and
 * the local PatternFillStyle enum: 0 pairs with Fractal and 1 with Linear. Any other value, in
 * either direction, throws SALPatterningException naming that value.
 */
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
	internal static class PatternFillStyleHelper
	{
		public static PatternFillStyle GetFillStyle(enParameterFillStyle serverPatternFillStyle)
		{
			switch (serverPatternFillStyle)
			{
			case (enParameterFillStyle)0:
				return PatternFillStyle.Fractal;
			case (enParameterFillStyle)1:
				return PatternFillStyle.Linear;
			default:
				throw new SALPatterningException(string.Format("Unsupported pattern fill style '{0}'", serverPatternFillStyle.ToString()));
			}
		}

		public static enParameterFillStyle GetFillStyle(PatternFillStyle patternFillStyle)
		{
			switch (patternFillStyle)
			{
			case PatternFillStyle.Linear:
				return (enParameterFillStyle)1;
			case PatternFillStyle.Fractal:
				return (enParameterFillStyle)0;
			default:
				throw new SALPatterningException(string.Format("Unsupported pattern fill style '{0}'", patternFillStyle.ToString()));
			}
		}
	}
}
