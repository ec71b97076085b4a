using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Eine nicht-monetäre Wirkung des Projekts (Bewertung nach DIN EN 17463): Kategorie,
/// Beschreibung, Dauer und die Stärke der Wirkung auf Organisation, Mitarbeiter und Umwelt.
/// Die Stufen sind die Schlüssel aus <see cref="NichtMonetaereWirkungen.Dauerstufen"/> und
/// <see cref="NichtMonetaereWirkungen.Wirkungsgrade"/>; <c>null</c> heißt „nicht angegeben“.
/// </summary>
public sealed class ProjektWirkung
{
    /// <summary>Die Kategorie aus <see cref="NichtMonetaereWirkungen.KATEGORIEN"/>.</summary>
    public string Kategorie { get; set; } = "";

    public string Beschreibung { get; set; } = "";

    public int? Dauer { get; set; }

    public int? WirkungOrganisation { get; set; }

    public int? WirkungMitarbeiter { get; set; }

    public int? WirkungUmwelt { get; set; }

    /// <summary>Eine unabhängige Kopie der Zeile.</summary>
    public ProjektWirkung Kopie() => (ProjektWirkung)MemberwiseClone();
}

/// <summary>
/// Die Regeln der nicht-monetären Wirkungen: die wählbaren Kategorien und Stufen und ob eine Liste
/// Wirkungen nennt und beurteilt.
/// </summary>
public static class NichtMonetaereWirkungen
{
    /// <summary>Die Kategorien in der Reihenfolge der Auswahl.</summary>
    public static readonly IReadOnlyList<string> KATEGORIEN = ["ENERGIEFLUSS", "FINANZIELL", "SONSTIG"];

    /// <summary>Die Dauerstufen (1 kurz bis 3 lang).</summary>
    public static readonly IReadOnlyList<int> DAUERSTUFEN = [1, 2, 3];

    /// <summary>Die Wirkungsgrade (0 keine bis 3 stark).</summary>
    public static readonly IReadOnlyList<int> WIRKUNGSGRADE = [0, 1, 2, 3];

    /// <summary>Die Kategorien als Auswahl: Stelle in <see cref="KATEGORIEN"/> und Text.</summary>
    public static IReadOnlyList<KeyValuePair<int, string>> Kategorien() =>
        KATEGORIEN.Select((k, i) => new KeyValuePair<int, string>(i, Text("WIRT_NM_KAT_" + k))).ToList();

    /// <summary>Die Dauerstufen als Auswahl: Stufe und Text.</summary>
    public static IReadOnlyList<KeyValuePair<int, string>> Dauerstufen() =>
        DAUERSTUFEN.Select(d => new KeyValuePair<int, string>(d, Text("WIRT_NM_DAUER_" + d))).ToList();

    /// <summary>Die Wirkungsgrade als Auswahl: Grad und Text.</summary>
    public static IReadOnlyList<KeyValuePair<int, string>> Wirkungsgrade() =>
        WIRKUNGSGRADE.Select(w => new KeyValuePair<int, string>(w, Text("WIRT_NM_WIRKUNG_" + w))).ToList();

    /// <summary>Ob eine Zeile nichts angibt: keine Beschreibung, keine Dauer und keine Wirkung.</summary>
    public static bool IstLeer(ProjektWirkung z) =>
        z is null || (string.IsNullOrWhiteSpace(z.Beschreibung) && z.Dauer is null
            && z.WirkungOrganisation is null && z.WirkungMitarbeiter is null && z.WirkungUmwelt is null);

    /// <summary>Ob eine Zeile beurteilt ist: Dauer und alle drei Wirkungen angegeben.</summary>
    public static bool IstBeurteilt(ProjektWirkung z) =>
        z is not null && z.Dauer is not null
            && z.WirkungOrganisation is not null && z.WirkungMitarbeiter is not null && z.WirkungUmwelt is not null;

    /// <summary>Ob die Liste wenigstens eine Wirkung mit Beschreibung nennt.</summary>
    public static bool Benannt(IEnumerable<ProjektWirkung>? wirkungen) =>
        Genannte(wirkungen).Any();

    /// <summary>Ob die Liste Wirkungen nennt und jede genannte beurteilt ist.</summary>
    public static bool Beurteilt(IEnumerable<ProjektWirkung>? wirkungen)
    {
        var genannt = Genannte(wirkungen).ToList();
        return genannt.Count > 0 && genannt.All(IstBeurteilt);
    }

    /// <summary>
    /// Die Beurteilung einer Zeile: die stärkste ihrer drei Wirkungen mit der Dauer; ohne volle
    /// Angabe <paramref name="nichtBeurteilt"/> (ohne diesen der Text „nicht beurteilt“).
    /// </summary>
    public static string BeurteilungText(ProjektWirkung z, string? nichtBeurteilt)
    {
        if (!IstBeurteilt(z)) return nichtBeurteilt ?? Resource.WIRT_NM_NICHT_BEURTEILT;
        int staerkste = Math.Max(z.WirkungOrganisation!.Value, Math.Max(z.WirkungMitarbeiter!.Value, z.WirkungUmwelt!.Value));
        return string.Format(CultureInfo.CurrentCulture, Resource.WIRT_NM_BEURTEILUNG_WERT,
            Text("WIRT_NM_WIRKUNG_" + staerkste), Text("WIRT_NM_DAUER_" + z.Dauer!.Value));
    }

    /// <summary>Die genannten Wirkungen in einer Zeile, getrennt durch „; “; leer, wenn keine genannt ist.</summary>
    public static string Kurztext(IEnumerable<ProjektWirkung>? wirkungen) =>
        string.Join("; ", Genannte(wirkungen).Select(z => string.Format(CultureInfo.CurrentCulture,
            Resource.WIRT_NM_ZEILE, Kategorietext(z.Kategorie), z.Beschreibung.Trim(), BeurteilungText(z, null))));

    private static IEnumerable<ProjektWirkung> Genannte(IEnumerable<ProjektWirkung>? wirkungen) =>
        (wirkungen ?? Enumerable.Empty<ProjektWirkung>()).Where(z => z is not null && !string.IsNullOrWhiteSpace(z.Beschreibung));

    private static string Kategorietext(string kategorie) =>
        KATEGORIEN.Contains(kategorie) ? Text("WIRT_NM_KAT_" + kategorie) : kategorie ?? "";

    private static string Text(string schluessel) =>
        Resource.ResourceManager.GetString(schluessel, CultureInfo.CurrentUICulture) ?? schluessel;
}
