// Stand-in for Reformat_Layout of the outside Rendario image processing library: how a recoded image is laid out; the callers use several names for keeping the layout.
namespace Rendario.ImageProcessing.Interface.Raw.Enums
{
    public enum Reformat_Layout
    {
        NoChange,
        RL_Default = NoChange,
        Resize,
        eReformat_Bits = Resize
    }
}
