/*
 * Base for service view elements: holds a name fixed at construction, which Model's lookups
 * compare without regard to case.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    public class ServiceViewElement : IServiceViewElement
    {
        string name = string.Empty;
        public ServiceViewElement(string name)
        {
            this.name = name;
        }
        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
