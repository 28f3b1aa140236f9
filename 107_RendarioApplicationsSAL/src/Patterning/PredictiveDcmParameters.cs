/*
 * Holds one flag, RedoRescan, as a plain settable property.
 */
namespace Rendario.Applications.SAL.Patterning
{
    class PredictiveDcmParameters
    {
        public bool RedoRescan { get; set; }
    }
}
