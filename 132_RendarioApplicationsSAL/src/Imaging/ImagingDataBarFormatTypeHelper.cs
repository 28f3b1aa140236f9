/*
 * Maps each databar format value from the configuration library to ItemFormat flags through a
 * single switch, combining flags with bitwise OR for some cases.
 */
using Rendario.Imaging.DisplayClient.DatabarLayer;

namespace Rendario.Applications.SAL.Imaging
{
    public static class ImagingDatabarFormatTypeHelper
    {
        public static ItemFormat ConvertxTDatabarFormatToImagingDatabarFormat(DatabarConfigLib.enDatabarFormatType edf)
        {
            // This zero value of ItemFormat is what comes back for the prefix and suffix cases and
            // for any value without a case.
            ItemFormat ift = default(ItemFormat);
            switch (edf)
            {
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_Both:
                    ift = ItemFormat.BothOptions;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_Description:
                    ift = ItemFormat.CurrentOption;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_Invisible:
                    ift = ItemFormat.Inclusive;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_MachineCapability:                    
                    // The three machine formats add the Only flag to a base option. For example,
                    // MachinePowerOn gives CurrentValue | Only, and MachineTurnONOffBtn gives
                    // BothOptions | Only.
                    ift = ItemFormat.CurrentOption | ItemFormat.Only;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_MachinePowerOn:
                    ift = ItemFormat.CurrentValue | ItemFormat.Only;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_MachineTurnONOffBtn:
                    ift = ItemFormat.BothOptions | ItemFormat.Only;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_TypeDescription:
                    // TypeDescription differs from Description only by the extra
                    // AppendedOptionName flag.
                    ift = ItemFormat.CurrentOption | ItemFormat.AppendedOptionName;
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_Value:
                    ift = ItemFormat.CurrentValue;
                    break;
                // Prefix and suffix fall through with the default value still set.
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_Value_prefix:
                    //unused
                    break;
                case DatabarConfigLib.enDatabarFormatType.enDatabarFormat_Value_suffix:
                    //unused
                    break;
            }
            return ift;
        }
    }
}
