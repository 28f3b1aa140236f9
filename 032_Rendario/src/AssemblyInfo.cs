using System.Resources;
using System.Runtime.CompilerServices;

[assembly: NeutralResourcesLanguage("en-US")]
