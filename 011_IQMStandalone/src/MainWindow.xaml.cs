using System;
using System.Collections.Generic;
using System.Windows;
using UnifiedUI.Controls;
using IQMContracts;
using PluginManager;

namespace IQM_Standalone
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : UUIWindow
    {
        /// <summary>
        /// One loader serves the whole window and is created before the constructor body runs.
        /// </summary>
        private readonly PluginLoader _pluginLoader = new PluginLoader();
        
        /// <summary>
        /// MainWindow constructor
        /// </summary>
        public MainWindow()
        {
            // Build the XAML tree first; MainStackPanel is null until this runs, so plugin
            // controls could not be added.
            InitializeComponent();

            // Load all plugins that have the interface 'IIQMFeatureGUI'.
            List<IIQMFeatureGUI> guiPluginList = new List<IIQMFeatureGUI>(_pluginLoader.LoadAllOfType<IIQMFeatureGUI>(GetBasePluginPath()));

            // Add all the Controls of the plugins that inherit from IIQMFeatureGUI to the MainStackPanel.
            guiPluginList.ForEach(guiElemPlugin => MainStackPanel.Children.Add(guiElemPlugin.IQMControl));
        }

        private string GetBasePluginPath()
        {
            // BaseDirectory usually ends with a separator, so plain concatenation gives the
            // Plugins subfolder beside the program.
            return AppDomain.CurrentDomain.BaseDirectory + @"Plugins\";
        }

    }
}
