using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.AccountManagerService.Interface;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Class for getting service tools information from PLC.
    /// </summary>
    public class ServiceToolsControl
    {
        /// <summary>
        /// Gets all the service tools from the service tools list that are sorted.
        /// </summary>
        public static ServiceTool[] ServiceTools
        {
            get
            {
                // Every use of ConnectionToServiceTools.ServiceTools reads a fresh list: one for the
                // count and seven per tool in the loop.
                int serviceToolsCount = ConnectionToServiceTools.ServiceTools.Count();
                ServiceTool[] tools = new ServiceTool[serviceToolsCount];
                for (int toolIndex = 0; toolIndex < serviceToolsCount; toolIndex++)
                {
                    ServiceTool tool = new ServiceTool();
                    tool.Title = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).Title;
                    tool.Category = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).Category;
                    tool.ExecutableName = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).ExecutableName;
                    tool.FullExecutableName = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).FullExecutableName;
                    tool.FullExecutableNameWithParameters = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).FullExecutableNameWithParameters;
                    tool.DirecotryPath = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).Path;
                    tool.OrderInCategory = ConnectionToServiceTools.ServiceTools.ElementAt(toolIndex).OrderInCategory;
                    tools[toolIndex] = tool;
                }
                return tools;
            }
        }

        /// <summary>
        /// Gets all the defined categories or an empty list, if there are no service tools at all.
        /// </summary>
        public static string[] Categories { get { return (string[])ConnectionToServiceTools.Categories; } }

        /// <summary>
        /// Tests if a Service Tool is startable with the default openner.
        /// </summary>
        /// <param name="fullExecutableNameWithParameters">Complete path (including its file name and parameters).</param>
        /// <param name="errorMessage">If the Service Tool is not startable, an error message will be given here. Otherwise the string is empty.</param>
        /// <returns>True, if startable, else false.</returns>
        public static bool IsServiceToolStartable(string fullExecutableNameWithParameters, out string errorMessage)
        {
            return ConnectionToServiceTools.IsServiceToolStartable(fullExecutableNameWithParameters, out errorMessage);
        }

        /// <summary>
        /// Connection to COM Server.
        /// </summary>
        private static IServiceTools ConnectionToServiceTools
        {
            get
            {
                InternalServiceStuff.COMService.CreateClassObjectsOnFirstUse();
                var features = InternalServiceStuff.COMService.serviceToolsInstance;
                return (IServiceTools)features;
            }
        }

        /// <summary>
        /// Select service tools by category, and order them by 
        /// </summary>
        /// <param name="category">Category name on the Service Tools</param>
        /// <returns>Ordered service tool array, Or empty array if there is no service tool in this category</returns>
        public static ServiceTool[] GetOrderedServiceToolsByCategory(string category)
        {
            List<ServiceTool> rtnTools = new List<ServiceTool>();
            var tools = ConnectionToServiceTools.GetOrderedServiceToolsByCategory(category);
            // Each element is cast to IServiceTool; the returned array keeps the order given by
            // the server.
            foreach (IServiceTool t in tools)
            {
                ServiceTool tool = new ServiceTool();
                tool.Title = t.Title;
                tool.Category = t.Category;
                tool.ExecutableName = t.ExecutableName;
                tool.FullExecutableName = t.FullExecutableName;
                tool.FullExecutableNameWithParameters = t.FullExecutableNameWithParameters;
                tool.DirecotryPath = t.Path;
                tool.OrderInCategory = t.OrderInCategory;
                rtnTools.Add(tool);
            }
            return rtnTools.ToArray();
        }
    }
}
