
/*
 * Contract for a group that is initialized against a given microscope.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public interface IFunctionGroup
    {
        void Initialize(IMicroscope microscope);
    }

}
