using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Stammdaten eines Projekts für Bericht und Versionsvergleich: die Anlagenzeilen
/// (<c>Tab_Energieanlagen</c>), die Komponenten je Gewerk, die Zonen der Gebäude, die
/// Sommerklimaregion und die Sonneneintragsanteile. Die Zeilen bleiben so, wie die Datenbank sie
/// liefert; <see cref="D"/>, <see cref="B"/> und <see cref="S"/> lesen eine Spalte daraus.
/// </summary>
public sealed class ProjektDetails
{
    /// <summary>
    /// Die Gewerke des Vergleichs in der Reihenfolge der Anzeige, je mit der Tabelle ihrer
    /// Komponenten.
    /// </summary>
    public static readonly IReadOnlyList<KeyValuePair<string, string>> GewerkTabellen =
    [
        new("Wärmepumpe", "Tab_WP"),
        new("Kältemaschine", "Tab_Kaeltemaschine"),
        new("Spitzenkessel", "Tab_Heizkessel"),
        new("BHKW", "Tab_BHKW"),
        new("Pufferspeicher", "Tab_Pufferspeicher"),
        new("Stromspeicher", "Tab_Stromspeicher"),
        new("Photovoltaik", "Tab_PV"),
        new("Solarthermie", "Tab_Solarkollektoren"),
    ];

    /// <summary>Die Anlagenzeilen des Projekts (<c>Tab_Energieanlagen</c>).</summary>
    public DataTable? Anlagen;

    /// <summary>Die Komponenten je Gewerk (Schlüssel aus <see cref="GewerkTabellen"/>), in der
    /// Reihenfolge ihrer Anlagenzeilen.</summary>
    public Dictionary<string, DataTable> KomponentenAlle = new(StringComparer.Ordinal);

    /// <summary>Die Zonen aller Gebäude des Projekts.</summary>
    public List<ZoneModel> Zonen = [];

    /// <summary>Die Sommerklimaregion des Projekts (A, B oder C); <c>null</c>, wenn sie fehlt.</summary>
    public string? Sommerklimaregion;

    /// <summary>Die Sonneneintragsanteile des Projekts; <c>null</c> heißt: die hinterlegten.</summary>
    public Sonneneintragsanteile4108? Sonneneintragsanteile;

    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>Die Zonen eines Gebäudes in der Reihenfolge der Zonenliste.</summary>
    public List<ZoneModel> ZonenVon(int idGebaeude)
        => (Zonen ?? []).Where(z => z != null && z.ID_Gebaeude == idGebaeude).ToList();

    /// <summary>
    /// Der Zahlenwert einer Spalte; <c>null</c> ohne Zeile, ohne Spalte, bei leerem Feld und bei
    /// einem Text, der keine Zahl ist.
    /// </summary>
    public static double? D(DataRow? zeile, string spalte)
    {
        object? wert = Feld(zeile, spalte);
        switch (wert)
        {
            case null:
                return null;
            case string text:
                return double.TryParse(text.Trim(), NumberStyles.Float, Inv, out double zahl) ? zahl : null;
            case bool wahr:
                return wahr ? 1d : 0d;
            default:
                try { return Convert.ToDouble(wert, Inv); }
                catch (Exception e) when (e is InvalidCastException or FormatException or OverflowException) { return null; }
        }
    }

    /// <summary>
    /// Der Wahrheitswert einer Spalte: eine Zahl ungleich 0 ist wahr (auch -1 der Access-Felder),
    /// ein Text „true“/„false“ gilt als solcher; sonst <c>null</c>.
    /// </summary>
    public static bool? B(DataRow? zeile, string spalte)
    {
        object? wert = Feld(zeile, spalte);
        if (wert == null) return null;
        if (wert is bool b) return b;
        if (wert is string text)
        {
            if (bool.TryParse(text.Trim(), out bool wahr)) return wahr;
            return double.TryParse(text.Trim(), NumberStyles.Float, Inv, out double z) ? z != 0d : null;
        }
        double? zahl = D(zeile, spalte);
        return zahl.HasValue ? zahl.Value != 0d : null;
    }

    /// <summary>Der Text einer Spalte (Zahlen invariant); <c>null</c> ohne Zeile, Spalte oder Wert.</summary>
    public static string? S(DataRow? zeile, string spalte)
    {
        object? wert = Feld(zeile, spalte);
        return wert == null ? null : Convert.ToString(wert, Inv);
    }

    private static object? Feld(DataRow? zeile, string spalte)
    {
        if (zeile == null || string.IsNullOrEmpty(spalte) || !zeile.Table.Columns.Contains(spalte)) return null;
        object wert = zeile[spalte];
        return wert is DBNull ? null : wert;
    }
}
