using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Eine gelesene Betriebszeile — bewusst von Teilleistung und Messreihe getrennt, damit die
/// Tabelle keinen gemischten Datentyp braucht.
/// </summary>
public sealed record KaeltemaschineAuskunftZeile(string Name,
    double AussenC,
    double RueckkuehlC,
    double KaelteKw,
    double LastgradMaschine,
    double LeistungsaufnahmeKw,
    double Eer,
    bool Takt,
    bool Randwert);

/// <summary>
/// Leses Ergebnis — neben den Zeilen auch die Meldung, warum nichts gelesen wurde (etwa ein
/// Schutzfehler der Liste).
/// </summary>
public sealed record KaeltemaschineAuskunftErgebnis(IReadOnlyList<KaeltemaschineAuskunftZeile> Zeilen,
    string Meldung);

/// <summary>
/// Eine Zeile des Kaältemittel-Katalogs: Platz, Kürzel, Name und GWP-Vorgabe. Der GWP ist
/// optional — ein Kältemittel ohne GWP-Nennung wird gewählt, aber vom GWP-Wächter nicht
/// bewertet, und sagt genau das dazu.
/// </summary>
public sealed record KaeltemittelListeneintrag(int Id,
    string Code,
    string Text,
    double? Gwp,
    string Lesewerte);

/// <summary>
/// Die Auflösung eines Kältemittel-Freitextes gegen den Katalog — getrennt von Blazor, damit
/// sie ohne Komponenten-Harness prüfbar ist.
/// </summary>
public static class KaeltemittelLesung
{
    /// <summary>
    /// Der Platz im Katalog zum Freitext: das Kürzel wird gesucht. Leeres ergibt keinen Platz,
    /// Unbekanntes -1 — also alle nicht auflösbaren Fälle in einem.
    /// </summary>
    public static int? Platz(IReadOnlyList<KaeltemittelListeneintrag> liste, string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return null;

        string gesucht = text.Trim();

        for (int i = 0; i < liste.Count; i++)
        {
            // Codes are compared trimmed and case-insensitively, so "r32 " matches "R32"; a null
            // code never matches. The first match wins, so duplicate codes resolve to the earlier
            // place.
            if (string.Equals(liste[i].Code?.Trim(), gesucht, StringComparison.OrdinalIgnoreCase))
                return i;
        }

        return -1;
    }

    /// <summary>Der Katalogeintrag zum Freitext, oder <see langword="null"/>.</summary>
    public static KaeltemittelListeneintrag? Eintrag(IReadOnlyList<KaeltemittelListeneintrag> liste,
        string text)
    {
        int? platz = Platz(liste, text);
        // Platz gives null for empty text and -1 for an unknown code, and both must yield null
        // here; only a non-negative index reaches the list access.
        return platz is >= 0 && platz is int p ? liste[p] : null;
    }

    /// <summary>
    /// Die Auswahlliste: der Freitext-Wert zuerst, falls er nicht im Katalog steht, dann jeder
    /// Eintrag mit seinem Klartext.
    /// </summary>
    public static IReadOnlyList<(int Value, string Text)> Eintraege(
        IReadOnlyList<KaeltemittelListeneintrag> liste,
        string text,
        KaeltemaschineKatalogTexte t)
    {
        List<(int Value, string Text)> zeilen = [];

        // Only an unknown code gets the extra row with value -1; empty text gives null and adds
        // nothing, so the list then holds the catalogue entries alone.
        if (Platz(liste, text) == -1)
        {
            zeilen.Add((-1, string.Format(CultureInfo.CurrentCulture, t.KaeltemittelNichtZugeordnet,
                text.Trim())));
        }

        // The value is the list index, not the entry's Id, so the caller must read the selection
        // back against the same list.
        for (int i = 0; i < liste.Count; i++)
            zeilen.Add((i, liste[i].Text));

        return zeilen;
    }

    /// <summary>Der Klartext zum Freitext — leer bei leerem Freitext, ein Hinweis bei Unbekanntem.</summary>
    public static string Anzeige(IReadOnlyList<KaeltemittelListeneintrag> liste, string text,
        KaeltemaschineKatalogTexte t)
    {
        if (string.IsNullOrWhiteSpace(text))
            return "";

        KaeltemittelListeneintrag? e = Eintrag(liste, text);
        return e is null
            ? string.Format(CultureInfo.CurrentCulture, t.KaeltemittelNichtZugeordnet, text.Trim())
            : e.Text;
    }

    /// <summary>
    /// Die Zeilen unter dem Kältemittel: die GWP-Herkunft und — nur wenn beide Seiten eine Zahl
    /// haben und abweichen, wortwörtlich <see cref="WindowsFormsApplication1.KaeltemittelZulaessigkeitszeile.GwpWeichtAb"/>
    /// — der Abweichungshinweis. Dann der Lesewertehinweis.
    /// </summary>
    public static IReadOnlyList<string> Zeilen(IReadOnlyList<KaeltemittelListeneintrag> liste,
        string text,
        double? geraeteGwp,
        KaeltemaschineKatalogTexte t)
    {
        List<string> zeilen = [];
        KaeltemittelListeneintrag? e = Eintrag(liste, text);

        // The table GWP takes precedence over the device GWP, so at most one origin line is
        // written.
        if (e?.Gwp is double g)
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.GwpAusTabelle, Gwp(g)));
        else if (geraeteGwp is double gg)
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.GwpAusGeraet, Gwp(gg)));

        if (e is not null && WeichtAb(e, geraeteGwp))
        {
            // The null-forgiving reads hold because WeichtAb only reports a deviation when both
            // sides carry a number, so both values are present here.
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.GwpAbweichung,
                Gwp(geraeteGwp!.Value), Gwp(e.Gwp!.Value)));
        }

        if (e is not null && !string.IsNullOrWhiteSpace(e.Lesewerte))
            zeilen.Add(e.Lesewerte);

        // The no-match hint only makes sense when a catalogue was loaded; with an empty list every
        // code is unknown and the hint is left out.
        if (e is null && !string.IsNullOrWhiteSpace(text) && liste.Count > 0)
            zeilen.Add(t.KaeltemittelOhneZuordnung);

        return zeilen;
    }

    /// <summary>
    /// Ob die GWP-Abweichungs-Zeile steht — eine Voraussage, kein zweites Urteil: sie ruft den
    /// Leitungssatz auf, unter dem der GWP-Wächter bewertet, und die Zeile erscheint genau dann,
    /// wenn er eine Zeile ausgibt. Null auf einer Seite schweigt in beiden.
    /// </summary>
    public static bool WeichtAb(KaeltemittelListeneintrag e, double? geraeteGwp)
        => e is not null && WindowsFormsApplication1.KaeltemittelZulaessigkeitszeile.GwpWeichtAb(e.Gwp, geraeteGwp);

    /// <summary>
    /// Ob in der gefüllten Durchsicht gerade ein anderes Kältemittel übernommen wird als das
    /// geschriebene — genau die zweite Treffer-Zeile, an der die Schnellwahl steht. Die
    /// Komponente zieht diesen Wert hoch und schaltet die Schaltfläche damit.
    /// </summary>
    public static bool SchnellwahlAktiv(IReadOnlyList<KaeltemittelListeneintrag> liste,
        string text,
        double? geraeteGwp)
    {
        KaeltemittelListeneintrag? e = Eintrag(liste, text);
        // Active only when the catalogue entry has its own GWP: with no device GWP there is
        // nothing to keep, otherwise only when the GWP guard would report a deviation.
        return e is not null && e.Gwp is not null && (geraeteGwp is null || WeichtAb(e, geraeteGwp));
    }

    /// <summary>
    /// At most three decimals, no trailing zeros, grouped per current culture: 2088 shows as
    /// "2,088" in en-US and "2.088" in de-DE.
    /// </summary>
    private static string Gwp(double wert) => wert.ToString("#,0.###", CultureInfo.CurrentCulture);
}
