/*
 * Builds the list of service tools from the registry and serves it to COM clients, ordered by a
 * category order also stored in the registry. A tool is listed only if its executable exists on
 * disk, and a tool whose category value holds several semicolon-separated names appears once per
 * category. The internal methods used by OperatingModeControl find, and can kill, running
 * processes of tools whose ProtectionFeature is "StartAnyServiceTool". Startability is decided by
 * matching the executable file name case-insensitively and then asking the feature policies about
 * the tool's protection feature. Nothing is cached: each call rereads the registry and checks the
 * file system.
 */
using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.AccountManagerService
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("87F00F49-E2EA-45AE-B497-BAA316C6C6E7")]
    [ComVisible(true)]
    public class _ServiceTools: Interface.IServiceTools
    {
        private Logger logger;
        private FeaturePolices featurePolices;
        public const string ClassId = "87F00F49-E2EA-45AE-B497-BAA316C6C6E7";
      
        /// <summary>
        /// featurePolices must be non-null for IsServiceToolStartable.
        /// </summary>
        internal _ServiceTools(Logger _logger, FeaturePolices _featurePolices )
        {
            logger = _logger;
            featurePolices = _featurePolices;
        }

        /// <summary>
        /// Process.GetProcessesByName takes names without extension, so ".exe" is stripped before
        /// the lookup, but the reported name keeps it. The HashSet collapses tools listed under
        /// several categories. Example: a running diag.exe in two categories yields one entry
        /// "diag.exe". The list is sorted with the default string comparer.
        /// </summary>
        internal List<string> GetListOfAllRunningProtectedServiceToolsNames()
        {
            HashSet<string> serviceToolsNames = new HashSet<string>();

            List<_ServiceTool> allServiceTools = GetListOfServiceTools().FindAll(tool => tool.ProtectionFeature == "StartAnyServiceTool");
            foreach (_ServiceTool service in allServiceTools)
            {
                string executableName = service.ExecutableName;
                int pos = executableName.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase);
                // A name that begins with ".exe" (pos 0) or lacks it is used unchanged.
                if(pos >0)
                {
                    executableName = executableName.Substring(0, pos);
                }
                Process[] processes = Process.GetProcessesByName(executableName);
                if(processes.Length>0)
                {
                    serviceToolsNames.Add(service.ExecutableName);

                }
            }
            List<string> result = new List<string>(serviceToolsNames);
            result.Sort();
            return result;
        }

        /// <summary>
        /// Kills every process of each matching executable. Because a tool with several categories
        /// is visited once per category, a process killed in an earlier pass may already be
        /// exiting. Kill on a process that has exited throws InvalidOperationException, which is
        /// only logged.
        /// </summary>
        internal void StopAllRunningProtectedServiceTools()
        {
            List<_ServiceTool> allServiceTools = GetListOfServiceTools().FindAll(tool => tool.ProtectionFeature == "StartAnyServiceTool");
            HashSet<string> killedServiceToolsNames = new HashSet<string>();
            foreach (_ServiceTool service in allServiceTools)
            {
                string executableName = service.ExecutableName;
                int pos = executableName.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase);
                if (pos > 0)
                {
                    executableName = executableName.Substring(0, pos);
                }
                Process[] processes = Process.GetProcessesByName(executableName);
                foreach(Process process in processes)
                {
                    try
                    {
                        process.Kill();
                        // Names are recorded without extension, unlike the listing method above.
                        killedServiceToolsNames.Add(executableName);
                    }
                    catch(InvalidOperationException ioex)
                    {
                        logger.ReportWarning(executableName + ": InvalidOperationException =>" + ioex.ToString());
                    }
                    catch(Exception ex)
                    {
                        logger.ReportWarning(executableName + ": Exception =>" + ex.ToString());
                    }
                    
                }
            }

            // One summary warning names each killed executable once.
            if(killedServiceToolsNames.Count>0)
            {
                string reportString = "With switching to Productive mode some processes were killed: ";
                foreach(string exeName in killedServiceToolsNames)
                {
                    reportString += exeName + "; ";
                }
                logger.ReportWarning(reportString);
            }
        }

        /// <summary>
        /// Unordered: tools come in registry enumeration order, with one entry per category.
        /// </summary>
        public IServiceTool[] ServiceTools
        {
            get
            {
                return GetListOfServiceTools().ToArray();
            }
        }

        /// <summary>
        /// Registry order with the hidden menu category removed.
        /// </summary>
        public string[] Categories
        {
            get
            {
                return GetCategoriesOrderFromRegistry().ToArray();
            }
        }

        /// <summary>
        /// Returns false with a "not available" message when no listed tool has the same executable
        /// file name. Otherwise the result and errorMessage come from the feature policies for the
        /// tool's ProtectionFeature.
        /// </summary>
        public bool IsServiceToolStartable(string ExecutableNameWithParameters, out string errorMessage)
        {
            IServiceTool tool = GetServiceToolByName(ExecutableNameWithParameters);

            
            if(tool == null)
            {
                errorMessage = "Service tool " + ParseExecutableNameFromFullExecutableNameWithParameter(ExecutableNameWithParameters) + " is not available for this configuration.";
                return false;
            }

            // The cast holds because GetServiceToolByName only returns _ServiceTool instances.
            _ServiceTool realTool = (_ServiceTool)tool;

            

            return featurePolices.IsFeatureAllowed(realTool.ProtectionFeature, out errorMessage);
        }

        /// <summary>
        /// Matches Category exactly and case-sensitively. Since tools with several categories are
        /// split into one instance each, a tool appears in every category it names.
        /// </summary>
        public IServiceTool[] GetOrderedServiceToolsByCategory(string category)
        {
            IEnumerable<_ServiceTool> allOrderedServiceTools = GetOrderedServiceTools();

            return allOrderedServiceTools.Where(st => st.Category == category).ToArray();
        }

        private IEnumerable<_ServiceTool> GetOrderedServiceTools()
        {
            
            List<_ServiceTool> tools = GetListOfServiceTools();
            List<string> catOrder = GetCategoriesOrderFromRegistry();

            // Categories missing from the order list get index -1 and come first. Within a
            // category, tools sort by OrderInCategory. OrderBy is stable, so ties keep registry
            // order. Example: with order "Diag;Calib", all Diag tools precede all Calib tools.
            tools = tools.OrderBy(s => catOrder.IndexOf(s.Category))
                                     .ThenBy(t=> t.OrderInCategory)
                                     .ToList();
                            
            return tools;
        }

        private IFeaturePolices GetFeaturePolices()
        {
            Type featPoliType = Type.GetTypeFromCLSID(new Guid("94E1EBEB-359B-4161-90F5-17A2500AC3AD"));
            object featPoliInstance = System.Activator.CreateInstance(featPoliType);

            return (IFeaturePolices)featPoliInstance;
        }



        private List<string> GetCategoriesOrderFromRegistry()
        {
            string categoriesOrder;
            if (RegistryHelper.GetDataFromKeyValue<string>(DataType.ServiceTools, "", "CategoriesOrder", out categoriesOrder))
            {
                // Empty entries are dropped, so "Diag;;Calib;" gives Diag and Calib. A missing
                // value gives an empty list, and every tool then sorts as category index -1.
                string[] catArray = categoriesOrder.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> catList = catArray.ToList();
                // List.Remove drops only the first occurrence of that name.
                catList.Remove("DoNotShowInServiceToolsMenu");

                return catList;
            }
            return new List<string>();
        }

        private List<_ServiceTool> GetListOfServiceTools()
        {
            List<string> serviceToolNames;
            List<_ServiceTool> tools = new List<_ServiceTool>();
            if(RegistryHelper.GetListOfServiceTools(out serviceToolNames))
            {
                foreach(string servicetool in serviceToolNames)
                {
                    _ServiceTool tool = new _ServiceTool(servicetool);
                    // Existence is tested on FullExecutableName, which already includes the retry
                    // without "\ServiceTools", so tools found only at the shortened path are still
                    // listed.
                    if(tool.DoesToolPhysicallyExists(tool.FullExecutableName))
                    {
                        // Example: "Diag;Calib" yields two instances with ExactCategory "Diag" and
                        // "Calib". "Diag;" yields one instance with "Diag", because empty parts
                        // are dropped.
                        if(tool.Category.Contains(";"))
                        {
                            string[] categories = tool.Category.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                            tools.AddRange(categories.Select(category => new _ServiceTool(servicetool,category)));
                        }
                        else
                        {
                            tools.Add(new _ServiceTool(servicetool));
                        }
                    }
                }
            }

            return tools;
        }

        /// <summary>
        /// Compares only lowercased, trimmed file names, ignoring directory and parameters. The
        /// first match wins, so a tool with several categories is returned as its first category
        /// instance. Null means no listed tool matched.
        /// </summary>
        private IServiceTool GetServiceToolByName(string fullExecutableNameWithParameters)
        {
            string referenceName = ParseExecutableNameFromFullExecutableNameWithParameter(fullExecutableNameWithParameters).ToLower().Trim();

            var allTools = GetListOfServiceTools();

            foreach (_ServiceTool tool in allTools)
            {
                if (referenceName == ParseExecutableNameFromFullExecutableNameWithParameter(tool.FullExecutableNameWithParameters).ToLower().Trim())
                {
                    return tool;
                }
            }
            return null;
        }

        /// <summary>
        /// Cuts from just after the last backslash before ".exe" to the end of ".exe". Example:
        /// "C:\Tools\diag.exe -v" gives "diag.exe". Without a backslash the name starts at index 0.
        /// </summary>
        private string ParseExecutableNameFromFullExecutableNameWithParameter(string fullExecutableNameWithParameters)
        {
            int endPos = fullExecutableNameWithParameters.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase) + 4;
            int startPos = fullExecutableNameWithParameters.Substring(0, endPos).LastIndexOf("\\") + 1;
            
            return fullExecutableNameWithParameters.Substring(startPos, endPos - startPos);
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
