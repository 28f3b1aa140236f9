/*
 * Groups the stage alignment and five home-offset settings, one for each of the R, T, X, Y and Z
 * axes. Each is created once in the constructor and afterwards only returned.
 */
namespace Rendario.Applications.SAL.Alignments
{
	internal class PositioningAlignments : IPositioningAlignments
	{
		private IStageAlignments stageAlignments;

		public PositioningAlignments(Infrastructure.ISessionInformation sessionInfo, string objectName)
		{
			// Each child gets objectName with its own suffix, so for objectName "A" the stage is
			// bound to "A.Stage" and the X offset to "A.HomeOffsetX".
			stageAlignments = SalLogger.Create<StageAlignments, IStageAlignments>(new object[2] { sessionInfo, objectName + ".Stage" });
			HomeOffsetR = SalLogger.Create<HomeOffset, Positioning.IHomeOffset>(new object[2] { sessionInfo, objectName + ".HomeOffsetR" });
			HomeOffsetT = SalLogger.Create<HomeOffset, Positioning.IHomeOffset>(new object[2] { sessionInfo, objectName + ".HomeOffsetT" });
			HomeOffsetX = SalLogger.Create<HomeOffset, Positioning.IHomeOffset>(new object[2] { sessionInfo, objectName + ".HomeOffsetX" });
			HomeOffsetY = SalLogger.Create<HomeOffset, Positioning.IHomeOffset>(new object[2] { sessionInfo, objectName + ".HomeOffsetY" });
			HomeOffsetZ = SalLogger.Create<HomeOffset, Positioning.IHomeOffset>(new object[2] { sessionInfo, objectName + ".HomeOffsetZ" });
		}

		public IStageAlignments StageAlignments => stageAlignments;

		public Positioning.IHomeOffset HomeOffsetR { get; }

		public Positioning.IHomeOffset HomeOffsetT { get; }

		public Positioning.IHomeOffset HomeOffsetX { get; }

		public Positioning.IHomeOffset HomeOffsetY { get; }

		public Positioning.IHomeOffset HomeOffsetZ { get; }
	}
}
