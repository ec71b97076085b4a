using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 255: Psi_L_Verhaeltnis und Psi_L_Oeffnungsanteil an Tab_Bauteil und
/// Tab_Bauteil_STAMM (Katalog).
///
/// Reiner ALTER-TABLE-ADD-COLUMN. Das Verhaeltnis liegt zwischen 1.0 und 2.0, der Oeffnungsanteil
/// ist >= 0; nach oben ist keine Grenze da.
///
/// Reiner DDL-Schritt. Es wird KEINE Zeile an Tab_Bauteil/Tab_Bauteil_STAMM geschrieben: die leere
/// Spalte heisst Rueckrechnung, der Referenzlauf bleibt gleich.
/// </summary>
public static class BauteilPsiLHerleitungSchema
{
    public const int SCHRITT = 255;

    public const string SPALTE_VERHAELTNIS = "Psi_L_Verhaeltnis";

    public const string SPALTE_OEFFNUNGSANTEIL = "Psi_L_Oeffnungsanteil";

    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// Invariant culture with "0.0###" gives a dot decimal that SQL accepts, e.g. 1.0 becomes "1.0"
    /// and 1.25 becomes "1.25", whatever the locale.
    /// </summary>
    static string Zahl(double d) => d.ToString("0.0###", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Die EINE Wahrheit ueber die Spalten: Name und Typ (mit dem CHECK). Anlegen, Offen und
    /// Vollstaendig tragen alle dieselbe Liste.
    /// </summary>
    public static readonly IReadOnlyList<(string Name, string Typ)> SPALTEN = new[]
    {
        (SPALTE_VERHAELTNIS,
            "REAL CHECK (" + Q(SPALTE_VERHAELTNIS) + " IS NULL OR " + Q(SPALTE_VERHAELTNIS) + " BETWEEN " +
            Zahl(1.0) + " AND " + Zahl(2.0) + ")"),
        (SPALTE_OEFFNUNGSANTEIL,
            "REAL CHECK (" + Q(SPALTE_OEFFNUNGSANTEIL) + " IS NULL OR " + Q(SPALTE_OEFFNUNGSANTEIL) + " >= 0)"),
    };

    public static string Anlegen(string tabelle, (string Name, string Typ) spalte) =>
        "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(spalte.Name) + " " + spalte.Typ;

    // Reihenfolge wie TABELLEN: beide Spalten an Tab_Bauteil, dann beide an Tab_Bauteil_STAMM.
    public static readonly IReadOnlyList<string> TABELLEN = new[] { "Tab_Bauteil", "Tab_Bauteil_STAMM" };

    public static IReadOnlyList<string> Voraussetzungen() => TABELLEN;

    /// <summary>
    /// Liefert -1, solange eine Voraussetzungstabelle fehlt; sonst je Tabelle die Zahl der fehlenden
    /// Spalten, aufsummiert.
    /// </summary>
    public static int Offen()
    {
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
            return -1;
        // Counts missing columns across both tables: with none present, 2 tables times 2 columns
        // gives 4.
        return TABELLEN.Sum(t => SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s.Name)));
    }

    public static bool Vollstaendig() => Offen() == 0;

    /// <summary>
    /// Legt an, was noch dem Schema fehlt. 0: beide Spalten stehen bereits an beiden Tabellen
    /// (nichts getan). Sonst je fehlender Spalte eine ALTER-Aktion, bei ausgeschalteten
    /// Fremdschluesseln.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new System.InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        // Each entry is one table and column pair, so only missing pairs are added and a
        // half-applied state is completed.
        var noetig = new List<(string Tabelle, (string Name, string Typ) Spalte)>();
        foreach (var t in TABELLEN)
            foreach (var s in SPALTEN)
                if (!DataRepository.SpalteVorhanden(t, s.Name))
                    noetig.Add((t, s));
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE_VERHAELTNIS + " und " + SPALTE_OEFFNUNGSANTEIL + " an Tab_Bauteil(_STAMM); nichts zu tun");
            return 0;
        }
        // One transaction for all ALTERs; on an exception it rolls back and rethrows, so no table
        // is left with only part of the columns.
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var (t, s) in noetig) vg.Ausfuehren(Anlegen(t, s));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // Drops the other class's cached probe so it rechecks the changed schema.
        GebaeudeZonenanschluss.ProbeVerwerfen();
        if (bericht != null)
        {
            foreach (var (t, s) in noetig) bericht.Add(t + "." + s.Name + " angelegt (leer)");
            bericht.Add("KEIN DML an Bestandsdaten - leere Herleitung heisst Rueckrechnung (Bestand), der Referenzlauf bleibt gleich");
        }
        return noetig.Count;
    }

    static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
