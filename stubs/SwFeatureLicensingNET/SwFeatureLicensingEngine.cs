// Stand-in for SwFeatureLicensingNET.SwFeatureLicensingEngine, the licensing engine that can't be
// had here. Like a licence server that can't be reached, it always refuses: the back door is never open.
namespace SwFeatureLicensingNET
{
    public class SwFeatureLicensingEngine
    {
        public bool IsBackDoorOpened()
        {
            return false;
        }
    }
}
