namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// The orientation of the holder, i.e., whether it is vertically or horizontally inserted into
    /// the microscope's stage.
    /// </summary>
    internal enum HolderState
    {
        /// <summary>
        /// The holder has been inserted horizontally, e.g. for tomography specimens.
        /// </summary>
        Horizontal,
        /// <summary>
        /// The holder has been inserted vertically, this is the standard orientation.
        /// </summary>
        Vertical
    }
}
