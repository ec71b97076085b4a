using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Arten der Importmeldungen: ihre Bezeichnung (Schlüssel GIMP_MLD_ART_ und Kennung) und der
/// Sammeltext, der gleichartige Meldungen in einer Zeile zusammenfasst.
/// </summary>
public static class GebaeudeMeldungsart
{
    /// <summary>Die Vorsilbe der Bezeichnungen der Meldungsarten in den Ressourcen.</summary>
    public const string VORSILBE = "GIMP_MLD_ART_";

    /// <summary>Was im Sammeltext an der Stelle der aufgezählten Fundstellen steht.</summary>
    public const string AUSLASSUNG = "…";

    /// <summary>Die Bezeichnung einer Meldungsart; leer, wenn die Ressourcen keine haben.</summary>
    public static string Bezeichnung(string kennung) =>
        string.IsNullOrEmpty(kennung) ? "" : Resource.ResourceManager.GetString(VORSILBE + kennung, Resource.Culture) ?? "";

    /// <summary>
    /// Eine Bezeichnung aus dem Text einer Meldung: was vor dem ersten Doppelpunkt steht, sonst der
    /// ganze Text, ohne Leerraum am Rand.
    /// </summary>
    public static string Ableiten(string text)
    {
        var t = (text ?? "").Trim();
        var doppelpunkt = t.IndexOf(':');
        return doppelpunkt > 0 ? t[..doppelpunkt].TrimEnd() : t;
    }

    /// <summary>
    /// Der Meldungstext der Art mit den Werten, an der Stelle <paramref name="auslassung"/> statt
    /// des Werts die <see cref="AUSLASSUNG"/>; <c>null</c>, wenn die Art keine Vorlage hat oder die
    /// Vorlage nicht zu den Werten passt.
    /// </summary>
    public static string? Sammeltext(string kennung, IReadOnlyList<string> werte, int auslassung)
    {
        if (string.IsNullOrEmpty(kennung)) return null;
        var vorlage = Resource.ResourceManager.GetString(kennung, Resource.Culture);
        if (string.IsNullOrEmpty(vorlage)) return null;
        var argumente = werte.Select((w, i) => (object)(i == auslassung ? AUSLASSUNG : w)).ToArray();
        try
        {
            return string.Format(CultureInfo.CurrentCulture, vorlage, argumente);
        }
        catch (FormatException)
        {
            return null;
        }
    }
}
