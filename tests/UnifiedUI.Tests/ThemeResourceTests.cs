/*
 * Checks the UnifiedUI theme without starting WPF: it reads compiled resource names from the built
 * assemblies and XAML and C# text from the source tree. The first test gathers every pack URI the
 * code names (palettes, the default style, cursors, their merged dictionaries, Generic.xaml) and
 * requires each one to exist as a compiled resource. The second scans the controls' C# for
 * FindResource calls and default style keys, works out the key each one asks for, and requires it
 * in Style.xaml or in every palette. Both need the assemblies copied next to the tests and
 * Build.sln above the output folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using UnifiedUI.Assets;
using UnifiedUI.Controls;
using UnifiedUI.Theme.Palettes;
using UnifiedUI.Utils;
using Xunit;

namespace UnifiedUI.Tests
{
    /// <summary>
    /// Reads the built assemblies' resource names and the XAML sources of their dictionaries: no WPF runtime is needed.
    /// </summary>
    public class ThemeResourceTests
    {
        /// <summary>
        /// Set once per test class; all source paths are taken under it.
        /// </summary>
        private static readonly string Root = FindRoot();
        /// <summary>
        /// The XAML namespace, needed to read x:Key attributes.
        /// </summary>
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        /// <summary>
        /// Maps an assembly name in a pack URI to its source folder; a URI for any other assembly
        /// makes LoadXaml throw.
        /// </summary>
        private static readonly Dictionary<string, string> SourceFolders = new Dictionary<string, string>
        {
            ["UnifiedUI.Theme"] = "054_UnifiedUIControls/src",
            ["UnifiedUI.Assets"] = "106_UnifiedUIAssets/src",
            ["UnifiedUI"] = "071_UnifiedUI/src",
        };

        /// <summary>
        /// Three URIs per palette, made by replacing every "Palette" in its description: for a
        /// description ending "BluePalette.xaml" the last parts are BluePalette, BlueConstants and
        /// BlueFonts.
        /// </summary>
        private static readonly string[] Palettes = Enum.GetValues(typeof(UnifiedUIPalettes)).Cast<UnifiedUIPalettes>()
            .SelectMany(palette => new[] { "Palette", "Constants", "Fonts" }.Select(kind => palette.GetDescription().Replace("Palette", kind)))
            .ToArray();

        [Fact]
        public void EveryPackUriThatTheCodeNamesStandsInItsBuiltAssembly()
        {
            var uris = new List<string>(Palettes);
            // Reads the private defaultStyle constant of UnifiedUIStyle by reflection; the type is
            // looked up in the assembly that defines the palette enum.
            uris.Add((string)typeof(UnifiedUIPalettes).Assembly.GetType("UnifiedUI.Theme.UnifiedUIStyle")
                .GetField("defaultStyle", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue());
            // Every public constant of UUICursors is taken as a URI.
            uris.AddRange(typeof(UUICursors).GetFields().Where(field => field.IsLiteral).Select(field => (string)field.GetRawConstantValue()));
            // ToList takes a snapshot, since the list grows while this runs; only one level of
            // merged dictionaries is added here.
            uris.AddRange(uris.Where(uri => uri.EndsWith(".xaml")).ToList().SelectMany(uri => MergedSources(LoadXaml(uri))));
            // ThemeInfo sends WPF to the default styles of UnifiedUI's controls (ButtonWithOptions) here.
            uris.Add("/UnifiedUI;component/Themes/Generic.xaml");

            var missing = uris.Distinct().Where(uri =>
            {
                Match match = Regex.Match(uri, @"/([^/;]+);component/(.+)$");
                // Only XAML pages change extension: "Themes/Generic.xaml" becomes
                // "themes/generic.baml", while a cursor file keeps its own, in lower case.
                string part = Regex.Replace(match.Groups[2].Value.ToLowerInvariant(), @"\.xaml$", ".baml");
                // Loads the named assembly from the output folder and reads its resource names for
                // each URI.
                return !ResourceNames(match.Groups[1].Value).Contains(part);
            }).ToList();
            Assert.Empty(missing);
        }

        [Fact]
        public void EveryKeyThatTheControlsFindStandsInTheDictionariesOfTheStyle()
        {
            // What UnifiedUIStyle.LoadStyle merges: Style.xaml with its dictionaries, and a palette's
            // Palette, Constants and Fonts (each palette must hold what Style.xaml does not).
            var style = Keys("/UnifiedUI.Theme;component/Style.xaml");
            // Groups the three URIs of each palette by folder into one key set, so a key counts as
            // present in a palette if any of its three files holds it.
            var palettes = Palettes.GroupBy(uri => uri.Substring(0, uri.LastIndexOf('/')))
                .Select(palette => new HashSet<string>(palette.SelectMany(Keys))).ToList();
            var generic = Keys("/UnifiedUI;component/Themes/Generic.xaml");

            // Every C# file of the two control projects, keyed by full path.
            var sources = new[] { "054_UnifiedUIControls/src", "071_UnifiedUI/src" }
                .SelectMany(folder => Directory.GetFiles(Path.Combine(Root, folder), "*.cs", SearchOption.AllDirectories))
                .ToDictionary(file => file, File.ReadAllText);
            var constants = sources.Values.Concat(new[] { File.ReadAllText(Path.Combine(Root, "106_UnifiedUIAssets/src/UUIImages.cs")) })
                .SelectMany(text => Regex.Matches(text, @"(?:const|static)\s+string\s+(\w+)\s*=\s*""([^""]*)""").Cast<Match>())
                .GroupBy(match => match.Groups[1].Value).ToDictionary(group => group.Key, group => group.Select(match => match.Groups[2].Value).ToList());
            // Only classes declared in these sources count for typeof keys.
            var ownTypes = new HashSet<string>(sources.Values.SelectMany(text => Regex.Matches(text, @"\bclass\s+(\w+)").Cast<Match>()).Select(match => match.Groups[1].Value));
            // A FindResource on a size description must find the key of every size except Auto.
            var sizes = Enum.GetValues(typeof(ButtonSizeEnum)).Cast<ButtonSizeEnum>()
                .Where(size => size != ButtonSizeEnum.Auto).Select(size => size.GetDescription()).ToList(); // Auto names no size

            var missing = new List<string>();
            foreach (var source in sources)
            {
                // Drops whole-line comments so commented-out calls and constants are not checked;
                // comments after code stay.
                string text = Regex.Replace(source.Value, @"^\s*//.*$", "", RegexOptions.Multiline);
                // The argument may hold one level of inner parentheses, enough for "typeof(Foo)"
                // or "size.GetDescription()"; deeper nesting is not matched.
                foreach (Match call in Regex.Matches(text, @"FindResource\(([^()]*(?:\([^()]*\))?[^()]*)\)"))
                {
                    string argument = call.Groups[1].Value.Trim();
                    // Last dotted part, used to look up constants: "Keys.Header" gives "Header".
                    string name = argument.Split('.').Last();
                    IEnumerable<string> keys;
                    // The cases are tried in order: a string literal is the key itself; typeof of
                    // an own class gives "type:" and the class name, any other type nothing; a
                    // GetDescription call gives every size; a known constant gives its value; a
                    // few arguments are skipped; a field set to a literal somewhere gives that
                    // literal; anything else is recorded as unresolved and reported.
                    if (argument.StartsWith("\""))
                        keys = new[] { argument.Trim('"') };
                    else if (argument.StartsWith("typeof("))
                        keys = ownTypes.Contains(argument.Substring(7, argument.Length - 8)) ? new[] { "type:" + argument.Substring(7, argument.Length - 8) } : new string[0];
                    else if (argument.EndsWith(".GetDescription()"))
                        keys = sizes;
                    else if (constants.ContainsKey(name))
                    {
                        // The constant of the calling file, else the one of that name elsewhere.
                        Match local = Regex.Match(text, @"(?:const|static)\s+string\s+" + name + @"\s*=\s*""([^""]*)""");
                        // A constant missing from the calling file makes every value of that name
                        // elsewhere required.
                        keys = local.Success ? new[] { local.Groups[1].Value } : constants[name];
                    }
                    else if (argument == "color" || argument == "field.Name")
                        continue; // ColorButton: the brushes of UnifiedUIBrushes that GetBrushes finds with TryFindResource.
                    else if (argument.EndsWith(".Image"))
                        continue; // StepControl, NodeControl: the image that the step or node names.
                    else if (sources.Values.Select(other => Regex.Match(other, @"\b" + name + @"\s*=\s*""([^""]*)""")).FirstOrDefault(match => match.Success) is Match field)
                        keys = new[] { field.Groups[1].Value }; // a field that a derived control sets (Stepper's tag style)
                    else
                        keys = new[] { "unresolved:" + argument };
                    // A key is missing unless Style.xaml holds it or every palette does; a key
                    // held by only some palettes is reported, with the file that asks for it.
                    missing.AddRange(keys.Where(key => !style.Contains(key) && !palettes.All(palette => palette.Contains(key)))
                        .Select(key => key + " (" + Path.GetFileName(source.Key) + ")"));
                }

                // A control that names its own type as its default style key finds that style by type.
                foreach (Match control in Regex.Matches(text, @"DefaultStyleKeyProperty\.OverrideMetadata\(typeof\((\w+)\)"))
                {
                    // Matches the "type:" form that Keys gives a style without x:Key.
                    string key = "type:" + control.Groups[1].Value;
                    // Controls in 071_ (UnifiedUI) get their default style from Generic.xaml; the
                    // others from the Style.xaml set.
                    if (!(source.Key.Contains("071_") ? generic : style).Contains(key))
                        missing.Add(key + " (" + Path.GetFileName(source.Key) + ")");
                }
            }
            Assert.Empty(missing);
        }

        private static HashSet<string> ResourceNames(string assemblyName)
        {
            // Loaded from the test's output folder by file name, and WPF's compiled resources read
            // from "<name>.g.resources".
            Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName + ".dll"));
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assemblyName + ".g.resources")))
            {
                return new HashSet<string>(reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
            }
        }

        private static XElement LoadXaml(string uri)
        {
            Match match = Regex.Match(uri, @"/([^/;]+);component/(.+)$");
            // The component path is taken relative to the assembly's src folder.
            return XElement.Load(Path.Combine(Root, SourceFolders[match.Groups[1].Value], match.Groups[2].Value));
        }

        private static IEnumerable<string> MergedSources(XElement dictionary)
        {
            // Only direct MergedDictionaries children are read; the pack prefix is stripped so the
            // source fits the short URI form.
            return dictionary.Elements().Where(element => element.Name.LocalName == "ResourceDictionary.MergedDictionaries")
                .Elements().Select(merged => Regex.Replace((string)merged.Attribute("Source"), @"^pack://application:,,,", ""));
        }

        /// <summary>
        /// The keys of a dictionary and of those it merges: x:Key, or "type:" and the type of a style without a key.
        /// </summary>
        private static HashSet<string> Keys(string uri)
        {
            XElement dictionary = LoadXaml(uri);
            // Recurses into merged dictionaries first, so keys of any depth are included.
            var keys = new HashSet<string>(MergedSources(dictionary).SelectMany(Keys));
            // Skips property elements such as ResourceDictionary.MergedDictionaries, whose names
            // contain a dot.
            foreach (XElement resource in dictionary.Elements().Where(element => !element.Name.LocalName.Contains(".")))
            {
                string key = (string)resource.Attribute(X + "Key");
                // A key-less style is named by its TargetType with any prefix removed:
                // "controls:Stepper" gives "type:Stepper".
                keys.Add(key ?? "type:" + ((string)resource.Attribute("TargetType")).Split(':').Last());
            }
            return keys;
        }

        private static string FindRoot()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder until a folder holds Build.sln, taken as the source
            // tree's root.
            while (!File.Exists(Path.Combine(root, "Build.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return root;
        }
    }
}
