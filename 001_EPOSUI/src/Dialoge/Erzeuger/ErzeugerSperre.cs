using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Warum ein Feld einer Erzeugermaske für den Assistenten gesperrt ist: die Felder der Tafel
/// „Alle Daten“ folgen ihrer Tafel; die übrigen brauchen eine gewählte Zeile, es sei denn, die
/// Maske wählt bei genau einer Zeile diese selbst.
/// </summary>
public static class ErzeugerSperre
{
    /// <param name="feld">Der Feldname der KI-Sicht.</param>
    /// <param name="gewaehlt">Eine Projekt- oder Katalogzeile ist gewählt.</param>
    /// <param name="zeilenzahl">Die Zahl der Projektzeilen.</param>
    /// <param name="einzelwahl">Die Maske wählt bei genau einer Zeile diese selbst.</param>
    /// <param name="alleDaten">Die Tafel „Alle Daten“; <c>null</c>, solange sie nicht offen ist.</param>
    /// <returns>Der Grund; <c>null</c>, wenn das Feld offen ist.</returns>
    public static string? Grund(string feld, bool gewaehlt, Func<int> zeilenzahl, bool einzelwahl, AlleDatenTafel? alleDaten)
    {
        if (string.IsNullOrEmpty(feld)) return null;
        if (feld.StartsWith(KiDialoge.KATALOGFELD_VORSILBE, StringComparison.OrdinalIgnoreCase))
            return alleDaten is null ? Resource.KI_DLG_ALLE_DATEN_ZU : alleDaten.Sperrgrund?.Invoke();
        if (gewaehlt || (einzelwahl && zeilenzahl?.Invoke() == 1)) return null;
        return Resource.KI_FELD_KEIN_SATZ;
    }
}
