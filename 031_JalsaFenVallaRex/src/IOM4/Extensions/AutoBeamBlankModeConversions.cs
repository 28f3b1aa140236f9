namespace JalsaFen.VallaRex.IOM4.Extensions
{
    /// <summary>
    /// Converts the IOM4 auto beam blank mode to its OMP counterpart, and back; the two enums share
    /// their numeric values.
    /// </summary>
    public static class AutoBeamBlankModeConversions
    {
        public static Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode ToOmpAutoBeamBlankMode(this Iom4AcquisitionRCW.AutoBeamBlankMode mode)
            => (Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode)(int)mode;

        public static Iom4AcquisitionRCW.AutoBeamBlankMode ToIomAutoBeamBlankMode(this Rendario.Applications.Common.Omp.Interface.Types.AutoBeamBlankMode mode)
            => (Iom4AcquisitionRCW.AutoBeamBlankMode)(int)mode;
    }
}
