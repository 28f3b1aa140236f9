/*
 * Holds an image file path and channel index, both set only by the constructor through private
 * setters.
 */
namespace Maps.Plugin.SEM.API.Types;

public class SemImage : ISemImage
{
    public string FullFilePath { get; private set; }
    public int ChannelIndex { get; private set; }
    
    public SemImage(string fullFilePath, int channelIndex)
    {
        FullFilePath = fullFilePath;
        ChannelIndex = channelIndex;
    }
}
