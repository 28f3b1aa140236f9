namespace Rendario.SharedObjects
{
    /// <summary>
    /// Lists the shutters, in beam order from before the specimen on.
    /// </summary>
    public enum Shutter
    {
        PreSpecimen,
        PostSpecimen,
        Camera,
        Filter,

        // Spellings that the grid atlas service's settings conversions use.
        Prespecimen = PreSpecimen,
        Postspecimen = PostSpecimen,
    }
}
