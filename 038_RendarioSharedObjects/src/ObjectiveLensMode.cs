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
        Lm = LM,
        Mag = HM,
        Sa = HM
    }
}
