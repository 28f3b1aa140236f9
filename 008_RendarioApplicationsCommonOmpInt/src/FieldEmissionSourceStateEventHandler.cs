namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Handles a change of the field emission source state.
    /// </summary>
    public delegate void FieldEmissionSourceStateEventHandler(object sender, FieldEmissionSourceState state);
}
