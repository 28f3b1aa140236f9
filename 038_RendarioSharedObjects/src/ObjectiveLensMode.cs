namespace Rendario.SharedObjects
{
    /// <summary>
    /// Selects the objective lens mode.
    /// </summary>
    public enum ObjectiveLensMode
    {
        LM,
        HM,
        Lorentz,

        // Other spellings that callers use: the objective lens is low in LM, on in HM and off in Lorentz mode.
        Low = LM,
        On = HM,
        Off = Lorentz,

        // Names that the offline instrument uses.
        Lm = LM,
        Mag = HM,
        Sa = HM,

        // Spellings that the grid atlas service's settings conversions use.
        Hm = HM,
    }
}
