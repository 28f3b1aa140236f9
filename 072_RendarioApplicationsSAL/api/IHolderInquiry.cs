// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by HolderInquiry.</summary>
    public interface IHolderInquiry
    {
        IHolderInquiryID HolderInquiryID { get; }
    }
}
