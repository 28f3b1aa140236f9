/*
 * Checks that the module's shape-template dictionary can be found at the pack URI the module
 * loads: the assembly of Module must have the named assembly name and hold the compiled page, and
 * the XAML source must define the LayerStyle key.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace Rendario.XTUI.IFastModule.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void ShapeTemplatesStandAtThePathOfTheModulesPackUriAndHoldTheLayerStyle()
        {
            // As Module.InitView names it.
            const string uri = "pack://application:,,,/Rendario.Application.xTUINetCAB.ManualMatchInvisiblePageControlModule;component/Views/ShapeTemplates.xaml";
            // Group 1 is the assembly name and group 2 the path without extension; here they give
            // the module assembly's name and "Views/ShapeTemplates".
            Match part = Regex.Match(uri, @"/\s*([^/;]+);component/(.+)\.xaml$");
            Assembly assembly = typeof(Module).Assembly;
            Assert.Equal(part.Groups[1].Value, assembly.GetName().Name);
            // WPF compiles XAML pages into the "<assembly>.g.resources" resource as lower-case
            // .baml entries.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                // For this URI the entry looked for is "views/shapetemplates.baml".
                Assert.Contains(part.Groups[2].Value.ToLowerInvariant() + ".baml", reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
            }

            // ManualMatchLayer looks up its style with FindResource in the dictionary that the module merges.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder until a folder holds Build.sln, taken as the source
            // tree's root.
            while (!File.Exists(Path.Combine(root, "Build.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // Reads the source behind the same component path under the module's src folder.
            string xaml = File.ReadAllText(Path.Combine(root, "160_RendarioXTUIIFastModule", "src", part.Groups[2].Value + ".xaml"));
            Assert.Contains("x:Key=\"LayerStyle\"", xaml);
        }
    }
}
