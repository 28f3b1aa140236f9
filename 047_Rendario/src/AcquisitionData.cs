namespace Rendario
{
    namespace Imaging
    {
        namespace PipelineAcquisitionData
        {
            static partial class AcquisitionData
            {
                /// <summary>
                /// Query for the serial number of an instrument.
                /// </summary>
                /// <returns>The serial number.</returns>
                public static string GetSerialNumber()
                {
                    string result;
                    // Calls the out-parameter overload of the same name and turns its result into
                    // a return value.
                    GetSerialNumber(out result);
                    return result;
                }

            }
        }
    }
}
