/*
 * Implements IImageListIterator with fixed results: Count and CurrentIndex are always zero, and
 * Current, Previous and Next all return the GeneratedImage constant. Reset does nothing.
 */
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Services
{
	public class GeneratedImagesIterator : IImageListIterator
	{
		public const string GeneratedImage = "GeneratedImage";
		
		public int Count { get { return 0; } }
		public int CurrentIndex { get { return 0; } }
		public string Current { get { return GeneratedImage; } }
		public string Previous() { return GeneratedImage; }
		public string Next() { return GeneratedImage; }
		public void Reset() { }
	}
}
