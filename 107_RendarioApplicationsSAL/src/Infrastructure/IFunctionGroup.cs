namespace Rendario.Applications.SAL.Infrastructure
{
    using Rendario.Applications.SAL;

    /// <summary>Defines minimal interface of a SAL function group.</summary>
    /// <remarks>
    /// Current interface defines just a single method to initialize the specific function group
    /// with the given microscope object. Initialization is supposed to happen exactly once
    /// and the microscope reference is permanently retained by the function group.
    /// In a typical implement an existing microscope object model is extended with actions and
    /// parameters of the specific function group. The extension is appanded to the group within
    /// microscope owned object model.
    /// </remarks>
    public interface IFunctionGroup
    {
        /// <summary>
        /// Call this exactly once per function group; the group keeps the microscope reference it
        /// is given.
        /// </summary>
        void Initialize(IMicroscope microscope);
    }
}
