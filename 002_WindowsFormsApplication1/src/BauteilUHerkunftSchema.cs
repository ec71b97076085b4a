using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 233: U_Herkunft an Tab_Bauteil und Tab_Bauteil_STAMM (Katalog).
///
/// Reiner ALTER-TABLE-ADD-COLUMN an BEIDEN Tabellen. Leer heisst bei beiden unbekannt.
///
/// Reiner DDL-Schritt. Es wird KEINE Zeile an Tab_Bauteil/Tab_Bauteil_STAMM geschrieben: der
/// Referenzlauf bleibt gleich, solange die Spalte leer ist.
/// </summary>
public static class BauteilUHerkunftSchema
{
    public const int SCHRITT = 233;

    public const string SPALTE = "U_Herkunft";

    /// <summary>
    /// Die Herkunftswerte: die EINE Wahrheit (DbWerte).
    /// </summary>
    public static IReadOnlyList<string> WERTE => DbWerte.HERKUENFTE;

    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// Allows NULL or one of the DbWerte.HERKUENFTE values; NULL means unknown for existing rows.
    /// </summary>
    public static string Typ =>
        "TEXT CHECK (" + Q(SPALTE) + " IS NULL OR " + Q(SPALTE) + " IN (" +
        string.Join(",", WERTE.Select(w => "'" + w + "'")) + "))";

    public static string Anlegen(string tabelle) =>
        "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(SPALTE) + " " + Typ;

    // Reihenfolge: Tab_Bauteil vor Tab_Bauteil_STAMM.
    public static readonly IReadOnlyList<string> TABELLEN = new[] { "Tab_Bauteil", "Tab_Bauteil_STAMM" };

    public static IReadOnlyList<string> Voraussetzungen() => TABELLEN;

    /// <summary>
    /// Liefert -1, solange eine Voraussetzungstabelle fehlt; sonst die Zahl der Tabellen, denen die
    /// Spalte noch fehlt.
    /// </summary>
    public static int Offen()
    {
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
            return -1;
        // Result is 0, 1 or 2, the number of tables still missing U_Herkunft.
        return TABELLEN.Count(t => !DataRepository.SpalteVorhanden(t, SPALTE));
    }

    public static bool Vollstaendig() => Offen() == 0;

    /// <summary>
    /// Legt an, was noch dem Schema fehlt. 0: steht bereits (nichts getan). Sonst je fehlender
    /// Spalte eine ALTER-Aktion, bei ausgeschalteten Fremdschluesseln.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // Voraussetzungen BEIDER Tabellen VOR dem Anlegen (kein halber Zustand)
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new System.InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        // Tables that already have the column are skipped, which keeps the step repeatable.
        var noetig = TABELLEN.Where(t => !DataRepository.SpalteVorhanden(t, SPALTE)).ToList();
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE + " an Tab_Bauteil(_STAMM); nichts zu tun");
            return 0;
        }
        // Both ALTERs run in one transaction; any failure rolls back and rethrows.
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var t in noetig) vg.Ausfuehren(Anlegen(t));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // Drops GebaeudeZonenanschluss's cached probe so it sees the new column.
        GebaeudeZonenanschluss.ProbeVerwerfen();
        if (bericht != null)
        {
            foreach (var t in noetig) bericht.Add(t + "." + SPALTE + " angelegt (leer)");
            bericht.Add("KEIN DML an Bestandsdaten - leere Spalte heisst unbekannt (Bestand), der Referenzlauf bleibt gleich");
        }
        return noetig.Count;
    }

    static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
