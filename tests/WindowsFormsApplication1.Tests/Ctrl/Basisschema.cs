using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1.Tests;

/// <summary>Legt Tabellen einer Testdatenbank aus dem Basisschema an.</summary>
internal static class Basisschema
{
    private static readonly Lazy<Dictionary<string, string>> _tabellen = new(Lesen);

    /// <summary>Führt die CREATE-TABLE-Befehle der genannten Tabellen aus.</summary>
    internal static void Anlegen(params string[] tabellen)
    {
        foreach (string t in tabellen)
            DataRepository.ExecuteNonQuery(_tabellen.Value[t]);
    }

    private static Dictionary<string, string> Lesen()
    {
        string? ordner = AppContext.BaseDirectory;
        while (ordner != null && !File.Exists(Path.Combine(ordner, "WindowsFormsApplication1.csproj")))
            ordner = Path.GetDirectoryName(ordner);
        string text = File.ReadAllText(Path.Combine(ordner!, "002_WindowsFormsApplication1", "src", "Basisschema.sql"));
        var befehle = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (Match m in Regex.Matches(text, "CREATE TABLE (?:IF NOT EXISTS )?\"?([A-Za-z0-9_]+)\"?\\s*\\(.*?\\n\\)[^;]*;", RegexOptions.Singleline))
            befehle[m.Groups[1].Value] = m.Value;
        return befehle;
    }
}

/// <summary>
/// Solange die Texte der Oberfläche nicht in der Baugruppe stehen, liefert der Ressourcenzugriff
/// für die Dauer eines Tests den Schlüssel selbst; mit den Texten bleibt alles, wie es ist.
/// </summary>
internal sealed class Ressourcentexte : IDisposable
{
    private static readonly FieldInfo _feld =
        typeof(Resource).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static)!;
    private readonly object? _vorher;
    private readonly bool _getauscht;

    internal Ressourcentexte()
    {
        try { Resource.ResourceManager.GetString("KM_HERKUNFT_EIGEN", CultureInfo.InvariantCulture); }
        catch (MissingManifestResourceException)
        {
            _vorher = _feld.GetValue(null);
            _feld.SetValue(null, new Schluesselmanager());
            _getauscht = true;
        }
    }

    public void Dispose()
    {
        if (_getauscht) _feld.SetValue(null, _vorher);
    }

    private sealed class Schluesselmanager : ResourceManager
    {
        public override string? GetString(string name, CultureInfo? culture) => name;
        public override string? GetString(string name) => name;
    }
}
