/*
 * One acquired image file, identified by its path and channel index.
 */
namespace Maps.Plugin.SEM.API.Types;

public interface ISemImage
{
    string FullFilePath { get; }
    int ChannelIndex { get; }
}
