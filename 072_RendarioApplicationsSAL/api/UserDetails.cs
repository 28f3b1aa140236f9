// User details of the microscope access layer that no part holds: the name and level of the user who logged in.
namespace Rendario.Applications.SAL
{
    public class UserDetails
    {
        public string UserName { get; set; }

        public string UserLevel { get; set; }
    }
}
