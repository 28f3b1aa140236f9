/*
 * Describes one service tool whose settings are string values under a registry key named after the
 * tool, in the ServiceTools data area. Every property rereads the registry through ReadAttribute,
 * which returns "unknown" for a missing value. Most properties slice the stored
 * FullExecutableNameWithParameters around its last ".exe", found case-insensitively: the directory
 * before it, the file name up to it and the parameters after it. When the stored executable is not
 * on disk, the path is retried with its last "\ServiceTools" segment removed. A tool listed under
 * several semicolon-separated categories gets one instance per category, each holding its own
 * category in ExactCategory.
 */
using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.ComponentModel;
using System.IO;

namespace Rendario.AccountManagerService
{
    public class _ServiceTool : Interface.IServiceTool
    {
        private string _name = "";
        /// <summary>
        /// Null for instances built with the one-argument constructor.
        /// </summary>
        private string ExactCategory;
        
        public _ServiceTool(string name)
        {
            _name = name;
        }

        public _ServiceTool(string name, string category) : this(name)
        {
            ExactCategory = category; 
        }


        public string Title
        {
            get
            {
                return ReadAttribute("Title");
            }
        }
        public string Category
        {
            get
            {
                string category = ReadAttribute("Category");
                // Example: stored "Diag;Calib" with ExactCategory "Calib" returns "Calib". Without
                // ExactCategory the raw "Diag;Calib" is returned.
                if (category.Contains(";") && !string.IsNullOrEmpty(ExactCategory))
                {
                    return ExactCategory;
                }
                return category;
            }
        }

        public string ExecutableName
        {
            get
            {
                return GetfileNameParseFullExecutableNameWithParameters();
            }
        }

        public string FullExecutableName
        {
            get
            {
                // Stored value without its parameters. Example: "C:\Tools\ServiceTools\diag.exe
                // -v" gives "C:\Tools\ServiceTools\" + "diag.exe".
                string sourceDir = GetDirParseFullExecutableNameWithParameters() + GetfileNameParseFullExecutableNameWithParameters();
                if (DoesToolPhysicallyExists(sourceDir))
                {
                    return sourceDir;
                }

                //ProductionPilot Side 5.8E toolsdirectory-fix.
                return ParseOutServiceToolsDirectoryFromFullExecutablePath(sourceDir);
            }
        }

        public string ParseOutServiceToolsDirectoryFromFullExecutablePath(string fullExecutableToolPath)
        {
            // Case-sensitive search for the last occurrence only. Example:
            // "C:\Tools\ServiceTools\diag.exe" becomes "C:\Tools\diag.exe"; a path without the
            // segment comes back unchanged.
            int pos = fullExecutableToolPath.LastIndexOf("\\ServiceTools");

            if(pos != -1)
            {
                return fullExecutableToolPath.Remove(pos, "\\ServiceTools".Length);
            }

            return fullExecutableToolPath;
        }
        public bool DoesToolPhysicallyExists(string fullExecutableNameWithParameters)
        {
            // Cuts the text right after the last ".exe" so parameters do not reach File.Exists. If
            // ".exe" is absent, LastIndexOf gives -1 and only the first three characters are
            // checked; input shorter than that throws ArgumentOutOfRangeException.
            string parsedExecutableName = fullExecutableNameWithParameters.Substring(0, 4 + fullExecutableNameWithParameters.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase));

            return File.Exists(parsedExecutableName);
        }

        public string FullExecutableNameWithParameters
        {
            get
            {
                // Same on-disk test and retry as FullExecutableName, but the parameters are kept.
                string sourceDir = ReadAttribute("FullExecutableNameWithParameters");
                if (DoesToolPhysicallyExists(sourceDir))
                {
                    return sourceDir;
                }

                //ProductionPilot Side 5.8E toolsdirectory-fix.
                return ParseOutServiceToolsDirectoryFromFullExecutablePath(sourceDir);

            }
        }

        public int OrderInCategory
        {
            get
            {
                // Index falls back to -1, so tools without a valid Index sort ahead of numbered
                // ones in GetOrderedServiceTools.
                return Index;
            }
        }

        /// <summary>
        /// hax die jeweilige internal index Eigenschaft der _ServiceTool Klasse
        /// </summary>
        private int Index
        {
            get
            {
                int result;
                bool wasOK = Int32.TryParse(ReadAttribute("Index"), out result);
                if (wasOK)
                    return result;

                return -1;
            }
        }

        private string GetfileNameParseFullExecutableNameWithParameters()
        {
            string sourceDir = ReadAttribute("FullExecutableNameWithParameters");
            // With no ".exe" in the value, such as the "unknown" fallback, LastIndexOf gives -1
            // and this Substring throws ArgumentOutOfRangeException.
            string pureSourceDir = sourceDir.Substring(0, sourceDir.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase));

            int pos = pureSourceDir.LastIndexOf("\\");
            if (pos != -1)
            {
                string filename = sourceDir.Substring(pos);

                // filename starts at the backslash. Starting at 1 drops it, and the length reaches
                // the end of ".exe". Example: "\diag.exe -v" has ".exe" at 5, so Substring(1, 8)
                // gives "diag.exe".
                return filename.Substring(1, (filename.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase) + 3));
            }

            // Should not happen!
            return "unknown";
        }

        private string GetfilenameWithParametersParseFullExecutableNameWithParameters()
        {
            string sourceDir = ReadAttribute("FullExecutableNameWithParameters");
            string pureSourceDir = sourceDir.Substring(0, sourceDir.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase));

            int pos = pureSourceDir.LastIndexOf("\\");
            if (pos != -1)
            {
                string filename = sourceDir.Substring(pos);

                return filename.Substring(1);
            }

            // Should not happen!
            return "unknown";
        }

        private string GetDirParseFullExecutableNameWithParameters()
        {
            string sourceDir = ReadAttribute("FullExecutableNameWithParameters");
            string pureSourceDir = sourceDir.Substring(0, sourceDir.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase));

            int pos = pureSourceDir.LastIndexOf("\\");
            if (pos != -1)
            {
                // Keeps the trailing backslash so that FullExecutableName can append the file name
                // directly. This uses the raw registry value, without the on-disk retry.
                return pureSourceDir.Substring(0, pureSourceDir.LastIndexOf("\\") + 1);
            }

            // Should not happen!
            return "unknown";
        }
        public string ProtectionFeature
        {
            get
            {
                return ReadAttribute("ProtectionFeature");
            }
        }

        /// <summary>
        /// Unlike the directory helper above, this starts from FullExecutableNameWithParameters, so
        /// it reflects the retried path when the stored one is missing.
        /// </summary>
        public string Path
        {
            get
            {
                string sourceDir = FullExecutableNameWithParameters;
                string pureSourceDir = sourceDir.Substring(0, sourceDir.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase));

                int pos = pureSourceDir.LastIndexOf("\\");
                if (pos != -1)
                {
                    return pureSourceDir.Substring(0, pureSourceDir.LastIndexOf("\\") + 1);
                }

                // Should not happen!
                return "unknown";
            }
        }
        public bool StayAliveWhenServerStops
        {
            get
            {
                // Only the exact lowercase text "yes" counts as true; a missing value reads as
                // "unknown" and gives false.
                return ReadAttribute("StayAliveWhenServerStops") == "yes";
            }
        }
        public string Parameters
        {
            get
            {
                string sourceDir = FullExecutableNameWithParameters;
                // Everything after ".exe", including a leading space. Example: "diag.exe -v" gives
                // " -v"; with no parameters the result is empty.
                int pos = 4 + sourceDir.LastIndexOf(".exe", StringComparison.InvariantCultureIgnoreCase);
                return sourceDir.Substring(pos, sourceDir.Length - pos);
            }
        }

        private string ReadAttribute(string attribute)
        {
            string result = "";
            // A value that cannot be read becomes "unknown". Callers see it as ordinary text, for
            // instance a Category without ';'.
            if (RegistryHelper.GetDataFromKeyValue<string>(DataType.ServiceTools, _name, attribute, out result))
            {
                return result;
            }
            return "unknown";
        }
    }
}
