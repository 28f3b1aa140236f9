using System;
using System.Linq;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Reflection;

namespace InternalServiceStuff
{
    /// <summary>
    /// With exactly one argument, "-i" installs and "-u" uninstalls; any other single argument does
    /// nothing. Any other argument count runs the service.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            if(args.Length == 1)
            {
                System.Reflection.Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                string file = thisExe.Location;
                if(string.Compare(args[0], "-i", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Console.WriteLine("=> Registering Assembly as LocalService...");
                    {
                        // Failures of installing or registering are swallowed, so the console
                        // shows only the start message.
                        try
                        {
                            //Install local service in registry
                            ManagedInstallerClass.InstallHelper(new string[] {file});

                            //Register COM server is done only in the installer
                            RegisterComServer();
                        }
                        catch (Exception)
                        {
                        }
                    }//end try-catch
                }//end code to install

                if(string.Compare(args[0], "-u", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Console.WriteLine("=> Unregistering Assembly as LocalService...");
                    {
                        try
                        {
                            //Uninstall local service from registry
                            ManagedInstallerClass.InstallHelper(new string[] { "/u", file });

                            //Unregister COM server is done only in the installer
                            UnregisterComServer();
                        }
                        catch (Exception)
                        {
                        }
                    }//end try-catch
                }//end code to uninstall
            }//end code to install-uninstall
            else
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] 
                { 
                    new COMService()
                };
                ServiceBase.Run(ServicesToRun);
            }
        }//end Main method

        static void RegisterComServer()
        {
            //Register COM object in the registry
            try
            {
                RegistrationServices regAsm = new RegistrationServices();
                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                // False means no COM-visible types were found, not an error from the registry.
                if (regAsm.RegisterAssembly(thisExe, AssemblyRegistrationFlags.SetCodeBase))
                {
                    Console.WriteLine("=> Assembly registration succeeded.");
                }
                else
                {
                    Console.WriteLine("=> Assembly registration failed: no eligible types found.");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("=> Assembly registration failed: {0}", e);
            }
        }//end RegisterComServer() method

        static void UnregisterComServer()
        {
            //Unregister COM object in the registry
            try
            {
                RegistrationServices regAsm = new RegistrationServices();
                if (regAsm.UnregisterAssembly(System.Reflection.Assembly.GetExecutingAssembly()))
                {
                    Console.WriteLine("=> Assembly unregistration succeeded.");
                }
                else
                {
                    Console.WriteLine("=> Assembly unregistration failed: no eligible types found.");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("=> Assembly unregistration failed: {0}", e);
            }
        }//end UnregisterComServer() method
    }//end Program class

}//emd InternalServiceStuff
