using System.Globalization;
using System.Reflection;
using System.Resources;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Testdatenbank mit dem Basisschema des Programms.</summary>
internal static class Basisschema
{
    /// <summary>Legt das Basisschema in der leeren Testdatenbank an.</summary>
    internal static void Anlegen() => SchemaMigration.BasisschemaAnlegen();

    /// <summary>
    /// Ergänzt Spalten, die das Basisschema (noch) nicht führt oder die erst ein Schemaschritt
    /// anlegt; vorhandene bleiben, wie sie sind.
    /// </summary>
    internal static void Spalten(string tabelle, params string[] definitionen)
    {
        foreach (string d in definitionen)
        {
            string name = d.Split(' ')[0].Trim('"');
            if (!DataRepository.SpalteVorhanden(tabelle, name))
                DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN " + d);
        }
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
