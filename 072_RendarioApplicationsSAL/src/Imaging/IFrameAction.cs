/*
 * Contract for an action run over a collection of image data sources for a given number of frames,
 * which can also be aborted.
 */
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
	interface IFrameAction
	{
		void Execute(System.Collections.Generic.ICollection<IImageDataSource> datasources, int numberOfFrames);

		void Abort();
	}
}
