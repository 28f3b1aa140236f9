/*
 * Represents one named user account for COM clients. The name passed to the constructor fixes the
 * per-user files folder RENDARIO\UserFiles\<name> under the machine-wide common application data
 * folder. The description is read from the registry, under the Accounts data area and keyed by the
 * name, on every access. SetUserName changes Name and the description lookup but leaves the files
 * location computed at construction.
 */
using System;
using Rendario.AccountManagerService.Interface;
using System.Runtime.InteropServices;
using System.ComponentModel;
using InternalServiceStuff;
using System.IO;

namespace Rendario.AccountManagerService
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("12F55A16-BC34-4F3E-887F-81A35F0B5114")]
    [ComVisible(true)]
    public class UserAccount:Interface.IUserAccount
    {
        /// <summary>
        /// Same value as the Guid attribute on the class.
        /// </summary>
        internal const string ClassId = "12F55A16-BC34-4F3E-887F-81A35F0B5114";

        private string _name = "";
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Not cached: every read queries the registry under the current _name, so it follows later
        /// SetUserName calls.
        /// </summary>
        public string AccountDescription
        {
            get
            {
                string result = "";

                // The helper's success flag is ignored, and the returned text is whatever it
                // leaves in the out value.
                RegistryHelper.GetDataFromKeyValue<string>(DataType.Accounts, _name, "description", out result);

                return result;
            }
        }
        private string _userData = "";
        public string UserData
        {
            get
            {
                return _userData;
            }
        }

        private string _userFilesLocation = "";
        public string UserFilesLocation
        {
            get
            {
                return _userFilesLocation;
            }
        }

        /// <summary>
        /// Only the name changes; UserFilesLocation still points at the folder of the name given to
        /// the constructor.
        /// </summary>
        public void SetUserName(string userName)
        {
            _name = userName;
        }

        public UserAccount(string name)
        {
            _name = name;
            // Computed once here. No folder is created; only the path string is built.
            _userFilesLocation = GetCurrentUserFilesLocation();
        }
        private string GetBaseUserFilesDirectory()
        {
            // The machine-wide data folder shared by all Windows users, not a per-user profile
            // folder.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        }
        private string GetCurrentUserFilesLocation()
        {
            // Example: the name "operator" gives <common data>\RENDARIO\UserFiles\operator. An
            // empty name is skipped by Path.Combine and gives the UserFiles folder itself; a null
            // name throws ArgumentNullException.
            return Path.Combine (GetBaseUserFilesDirectory(), "RENDARIO", "UserFiles", Name);
        }

        #region .NET COM Interop
        /* Mit dieser Klasse wird ein .NET Interface für
           COM-Clients angeboten. Aufgrund des Interfaces
           im IDL-File wird normalerweise das .NET Interface
           von einem COM-Client direkt verwendet und auf diesem
           Weg gesucht (QI).
           Nichts desto trotz bietet das Design das Bereitstellen
           eines CoClass Factory Objekts an, welches diese
           Instanz erzeugt.
           Wenn dieser Service als .EXE kompiliert wird, müssen
           die Klassen registriert werden. Dies passiert über
           die folgenden zwei COM friendly-time Funktionen:
           public static void Register(Type t)
           public static void Unregister(Type t)
         */
        #region COM friendly-time Registrierfunktionen
        /// <summary>
        /// com-aufrufbar Funktion, mit welcher eine Klasse an einer Interface registriert wird,
        /// welche von COM angeboten wird. Der Registry-Eintrag ist der folgende:
        /// ProgID/CLSID/Implemented Categories/{.NET Category ID) = Interface-System.Object
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            try
            {
                // Registers under the same fixed Guid and name as the other COM classes of this
                // service.
                COMHelper.RegasmRegisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"), "CyviNia");
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                // Printed to the console, then rethrown so registration fails.
                throw ex;
            }
        }

        /// <summary>
        /// Com-aufrufbar Funktion, welche die CLSID-Registry-Zweige aus der ProgID, welche
        /// den Interface .NET Component Category ID - Zweig löscht (wenn letztere leer ist).
        /// (Umkehroperation zu "Register")
        /// </summary>
        /// <param name="t">.NET Typ der Klasse.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction]
        public static void Unregister(Type t)
        {
            try
            {
                // Must use the same Guid as Register.
                COMHelper.RegasmUnregisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"));
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                throw ex;
            }
        }
        #endregion
        #endregion

    }
}
