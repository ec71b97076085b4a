/*
 * Immutable records for start page data. One holds climate data provenance and formats it into a
 * display line from caller-supplied format strings. Another sums up building cooling and derives
 * its tile state from the cooled count. Two more describe a chiller entry and a heat pump entry.
 */
using System.Globalization;

namespace EPOS.UI.Seiten.Start;

public sealed record KlimaHerkunftGaben(string? Quelle, string? Bezeichner, string? Standort, string? Importdatum)
{
    /// <summary>Klimazeile in Kurz- oder Langfassung. Die Langform wird nur verwendet,
    /// wenn Quelle und Importdatum vorliegen. Leerstring bei fehlender Herkunft
    /// oder wenn Bezeichner und Standort beide fehlen.</summary>
    public static string Zeile(KlimaHerkunftGaben? herkunft, string langText, string kurzText)
    {
        if (herkunft is null)
        {
            return "";
        }
        var bezeichner = herkunft.Bezeichner ?? "";
        var standort = herkunft.Standort ?? "";
        if (bezeichner.Length == 0 && standort.Length == 0)
        {
            return "";
        }
        // The long format receives source, identifier, location and import date as placeholders
        // {0} to {3}, and the short format receives identifier {0} and location {1}; a source of
        // "X" with a null import date falls to the short form.
        return (herkunft.Quelle ?? "").Length > 0 && (herkunft.Importdatum ?? "").Length > 0
            ? string.Format(CultureInfo.CurrentCulture, langText, herkunft.Quelle ?? "", bezeichner, standort, herkunft.Importdatum ?? "")
            : string.Format(CultureInfo.CurrentCulture, kurzText, bezeichner, standort);
    }
}

public sealed record GebaeudekuehlungDaten(bool Kuehlbetrieb, int Gekuehlt, int Gebaeude)
{
    /// <summary>
    /// Only the count decides the state: Kuehlbetrieb true with Gekuehlt 0 still yields Aus.
    /// </summary>
    public EPOS.UI.Bausteine.Kachelstand Zustand => Gekuehlt > 0
        ? EPOS.UI.Bausteine.Kachelstand.An
        : EPOS.UI.Bausteine.Kachelstand.Aus;
}

public sealed record KuehlKaeltemaschine(string Name, int Anzahl);

public sealed record KuehlWaermepumpe(int IdWp, string Name, bool Kuehlbetrieb, string Sperrgrund);
