using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die wählbaren Darstellungen und Filter des Energieflussbilds, wie sie die Knöpfe tragen und
/// gemerkt werden (die Werte der Aufzählungen EnergieflussDarstellung und EnergieflussFilter in
/// Kleinschreibung).
/// </summary>
public static class ErgebnisFlussWahl
{
    public const string KETTE = "kette";
    public const string STUFEN = "stufen";
    public const string ZUORDNUNG = "zuordnung";
    public const string ALLE = "alle";
    public const string STROM = "strom";
    public const string WAERME = "waerme";
    public const string KAELTE = "kaelte";

    /// <summary>Die Darstellungen in der Reihenfolge der Knöpfe; die erste ist die Vorgabe.</summary>
    public static readonly IReadOnlyList<string> DARSTELLUNGEN = [KETTE, STUFEN, ZUORDNUNG];

    /// <summary>Die Filter in der Reihenfolge der Knöpfe; der erste ist die Vorgabe.</summary>
    public static readonly IReadOnlyList<string> FILTER = [ALLE, STROM, WAERME, KAELTE];

    /// <summary>Die Darstellung zum Wert, gleich wie geschrieben; ein unbekannter oder fehlender Wert gibt die Kette.</summary>
    public static string Darstellung(string? wert) => Wahl(DARSTELLUNGEN, wert);

    /// <summary>Der Filter zum Wert, gleich wie geschrieben; ein unbekannter oder fehlender Wert gibt „alle“.</summary>
    public static string Filter(string? wert) => Wahl(FILTER, wert);

    private static string Wahl(IReadOnlyList<string> stellungen, string? wert) =>
        stellungen.FirstOrDefault(s => string.Equals(s, wert?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? stellungen[0];
}

/// <summary>
/// Die Texte des Energieflussbilds im Ergebnisvergleich — vorbelegt aus den Ressourcen
/// (Schlüssel BK_ERG_FLUSS_…, die Knöpfe aus EF_…).
/// </summary>
public sealed class ErgebnisFlussTexte
{
    public string Ansicht { get; set; } = Resource.BK_ERG_ANSICHT_FLUSS;
    public string Version { get; set; } = Resource.BK_ERG_FLUSS_VERSION;
    public string Darstellung { get; set; } = Resource.BK_ERG_FLUSS_DARSTELLUNG;
    public string Filter { get; set; } = Resource.BK_ERG_FLUSS_FILTER;
    public string NichtSimuliert { get; set; } = Resource.BK_ERG_FLUSS_NICHT_SIMULIERT;
    public string NichtSimuliertZusatz { get; set; } = Resource.BK_LBL_NICHT_SIMULIERT;

    /// <summary>Der Name des Bildes; {0} ist die Version.</summary>
    public string Bild { get; set; } = Resource.BK_ERG_FLUSS_BILD;

    public string TextFluesse { get; set; } = Resource.BK_ERG_FLUSS_TEXT_FLUESSE;

    /// <summary>Eine Flusszeile; {0} von, {1} nach, {2} Wert, {3} Anteil, {4} Herkunft.</summary>
    public string Zeile { get; set; } = Resource.BK_ERG_FLUSS_ZEILE;

    public string TextKnoten { get; set; } = Resource.BK_ERG_FLUSS_TEXT_KNOTEN;

    /// <summary>Eine Knotenzeile; {0} Name, {1} Zufluss, {2} Abfluss, {3} Rest.</summary>
    public string Knoten { get; set; } = Resource.BK_ERG_FLUSS_KNOTEN;

    public string Zeiger { get; set; } = Resource.BK_ERG_FLUSS_ZEIGER;

    /// <summary>Die Beschriftung je Darstellung aus <see cref="ErgebnisFlussWahl.DARSTELLUNGEN"/>.</summary>
    public IReadOnlyDictionary<string, string> Darstellungen { get; set; } = new Dictionary<string, string>(StringComparer.Ordinal)
    {
        [ErgebnisFlussWahl.KETTE] = Resource.EF_DARSTELLUNG_KETTE,
        [ErgebnisFlussWahl.STUFEN] = Resource.EF_DARSTELLUNG_STUFEN,
        [ErgebnisFlussWahl.ZUORDNUNG] = Resource.EF_DARSTELLUNG_ZUORDNUNG,
    };

    /// <summary>Die Beschriftung je Filter aus <see cref="ErgebnisFlussWahl.FILTER"/>.</summary>
    public IReadOnlyDictionary<string, string> Filterknoepfe { get; set; } = new Dictionary<string, string>(StringComparer.Ordinal)
    {
        [ErgebnisFlussWahl.ALLE] = Resource.EF_FILTER_ALLE,
        [ErgebnisFlussWahl.STROM] = Resource.EF_LEG_STROM,
        [ErgebnisFlussWahl.WAERME] = Resource.EF_LEG_WAERME,
        [ErgebnisFlussWahl.KAELTE] = Resource.EF_LEG_KAELTE,
    };
}
