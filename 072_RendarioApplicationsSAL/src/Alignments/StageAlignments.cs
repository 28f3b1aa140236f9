/*
 * The constructor ignores its arguments, and reading either raw stage position throws
 * NotImplementedException.
 */
namespace Rendario.Applications.SAL.Alignments
{
	internal class StageAlignments : IStageAlignments
	{
		public Position CoarseStageRawPosition => throw new System.NotImplementedException();

		public Position FineStageRawPosition => throw new System.NotImplementedException();

		public StageAlignments(Infrastructure.ISessionInformation sessionInfo, string objectName)
		{
		}
	}
}
