using System.Globalization;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Gemeinsame Textgriffe der Wirtschaftlichkeitsdialoge (BHKW, Photovoltaik, Parameter) und der
/// Wirtschaftlichkeitsseite: die Anzeigekultur, Ressourcentexte mit Rückfall und das kurze Datum.
/// </summary>
public static class BhwTexte
{
    /// <summary>Die Kultur, in der Zahlen und Daten angezeigt werden.</summary>
    public static CultureInfo Kultur => CultureInfo.CurrentCulture;

    /// <summary>
    /// Der Ressourcentext zum Schlüssel; fehlt er, ist er leer oder scheitert das Nachschlagen,
    /// der Rückfalltext.
    /// </summary>
    public static string T(string schluessel, string rueckfall)
    {
        string? wert = null;
        try
        {
            wert = WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel);
        }
        catch
        {
            wert = null;
        }
        return string.IsNullOrEmpty(wert) ? rueckfall : wert;
    }

    /// <summary>Das Datum kurz in der Anzeigekultur; ohne Datum leer.</summary>
    public static string Kurzdatum(DateOnly? tag) =>
        tag.HasValue ? tag.Value.ToString("d", Kultur) : "";
}
