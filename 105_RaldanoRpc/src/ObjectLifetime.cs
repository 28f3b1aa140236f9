namespace Raldano.Rpc
{
    /// <summary>
    /// Lifetime of a served object: permanent objects live as long as their service, transient ones
    /// as long as some client uses them.
    /// </summary>
    public enum ObjectLifetime
    {
        Unknown = 0,
        Permanent = 1,
        Transient = 2
    }
}
