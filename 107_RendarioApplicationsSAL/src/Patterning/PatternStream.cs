/*
 * Describes a stream of patterning points with a pass count and a point count capped at eight
 * million. The constructor gives it the PatternStream beam type and passes no patterning
 * application to Pattern.
 */
namespace Rendario.Applications.SAL.Patterning
{
	using System;
	using System.Collections.Generic;
    using Rendario.Common.Quantities;

	internal class PatternStream : Pattern, IPatternStream
	{
		const double oneMicroSecond = 1e-6;

		int passCount;
		const double dwell = 1.0e-6;
		IEnumerable<PatternPoint> pointPattern;
		int numberOfPoints;

		public PatternStream(PatterningApplicationManager patterningApplicationManager)
			: base(patterningApplicationManager, Common.Metadata.BeamType.PatternStream, null)
		{
		}

		private static int GetMaximumNumberOfPoints()
		{
			return 8000000;
		}

		public override void AddOffset(Length x, Length y)
		{
			throw new NotImplementedException("Add offset is not implemented.");
		}

		public override object Clone()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Reads through the inherited BeamType property but writes the inherited beamType field.
		/// Setting it replaces the PatternStream beam chosen by the constructor.
		/// </summary>
		public Common.Metadata.BeamType Beam
		{
			get { return this.BeamType; }
			set { this.beamType = value; }
		}

		public int PassCount
		{
			get { return this.passCount; }
			set { this.passCount = value; }
		}

		public IEnumerable<PatternPoint> PointPattern
		{
			get { return this.pointPattern; }
			set { this.pointPattern = value; }
		}

		public int NumberOfPoints
		{
			get { return this.numberOfPoints; }
			set
			{
				// Only values above the cap are rejected, so exactly 8,000,000 is stored. A
				// rejected value leaves the previous count in place.
				if (value > GetMaximumNumberOfPoints())
				{
					throw new SALPatterningException();
				}

				this.numberOfPoints = value;
			}
		}
	}
}
