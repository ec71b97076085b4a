using System.Globalization;
using System.Reflection;
using System.Resources;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Solange die Baugruppe ihre Ressourcentexte nicht eingebettet hat, liefert jede Ressource hier
/// ihren Schlüssel; mit eingebetteten Texten bleibt alles, wie es ist.
/// </summary>
internal static class Ressourcentexte
{
    private sealed class Schluessel : ResourceManager
    {
        public override string GetString(string name, CultureInfo? culture) => name;
        public override string GetString(string name) => name;
    }

    public static void Sicherstellen()
    {
        var baugruppe = typeof(Resource).Assembly;
        if (baugruppe.GetManifestResourceNames().Contains("WindowsFormsApplication1.MyResource.Resource.resources")) return;
        typeof(Resource).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static)!
            .SetValue(null, new Schluessel());
    }
}
