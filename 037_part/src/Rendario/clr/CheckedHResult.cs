namespace Rendario
{
    namespace clr
    {
        /// <summary>
        /// The native slot that holds a checked HRESULT: one 32-bit code.
        /// </summary>
        internal struct CheckedHResult
        {
            private int hresult;
        }
    }
}
