namespace Rendario.SharedObjects
{
    public enum ComplexNumberRepresentation
    {
        LogOfModulus,
        Modulus,
        Real,
        Imaginary,
        Phase,
        /// <summary>
        /// Values are numbered from zero in this order, so reordering changes stored numbers.
        /// </summary>
        None // Used in cases where this property is meaningless
    }
}
