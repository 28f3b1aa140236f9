/*
 * Adds Description, Category and Name methods to the scale filter, each filling an out string
 * through the matching Filter* call, and ToIDispatch for a native pointer, with a local alias for
 * the integer size COM type.
 */
using System;
using Rendario.Common;

namespace Rendario
{
    namespace Imaging
    {
        namespace Pipeline
        {
            using Size2DInt = RendarioComTypesLib.ISize2DInt;

            public partial class ScaleFilter
            {
                public void Description(out string description)
                {
                    FilterDescription(out description);
                }

                public void Category(out string category)
                {
                    FilterCategory(out category);
                }

                public void Name(out string name)
                {
                    FilterName(out name);
                }

                /// <summary>
                /// Returns the result of InputFilter.ToIDispatchPointer for this instance.
                /// </summary>
                public System.IntPtr ToIDispatch()
                {
                    return InputFilter.ToIDispatchPointer(this);
                }
            }
        }
    }
}
