/*
 * Adds two nullable, non-negative REAL columns for storage charging from PV and storage
 * discharging to load to the existing PV result table, as one schema step. Ausfuehren checks the
 * prerequisite table and collects the SPALTEN entries that are still missing. It adds only those,
 * in one transaction, and returns how many it added, or 0. Vollstaendig reports whether both
 * columns exist and treats any lookup error as not complete.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 309: <c>Tab_ErgebnisPhotovoltaik.Speicherladung_PV_MWh /
/// Speicherentladung_Last_MWh</c>.
///
/// Nullbar: <c>NULL</c> heisst "nicht gerechnet", nicht "0".
/// </summary>
public static class ErgebnisPvSpeicherSchema
{
    public const int SCHRITT = 309;

    public const string TAB_ERG_PV = "Tab_ErgebnisPhotovoltaik";
    public const string SPALTE_SPEICHERLADUNG_PV = "Speicherladung_PV_MWh";
    public const string SPALTE_SPEICHERENTLADUNG_LAST = "Speicherentladung_Last_MWh";

    /// <summary>
    /// Each entry holds table, column and the column type with its CHECK clause; NichtNegativ
    /// allows NULL so that a value not computed stays distinct from 0.
    /// </summary>
    public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Def)> SPALTEN
        = new (string, string, string)[]
        {
            ("Tab_ErgebnisPhotovoltaik", "Speicherladung_PV_MWh", NichtNegativ("Speicherladung_PV_MWh")),
            ("Tab_ErgebnisPhotovoltaik", "Speicherentladung_Last_MWh", NichtNegativ("Speicherentladung_Last_MWh")),
        };

    /// <summary>Voraussetzung: das PV-Ergebnis ist da.</summary>
    public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_ERG_PV };

    public static bool Vollstaendig()
    {
        try
        {
            foreach (var (tab, spalte, _) in SPALTEN)
                if (!DataRepository.SpalteVorhanden(tab, spalte))
                    return false;
            return true;
        }
        catch (Exception) { return false; }
    }

    public static int Ausfuehren(IList<string> bericht)
    {
        foreach (var voraussetzung in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(voraussetzung))
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

        // Only missing columns are added, so a rerun after a partial earlier run adds the
        // remainder and nothing twice.
        var fehlend = new List<(string Tabelle, string Spalte, string Def)>();
        foreach (var s in SPALTEN)
            if (!DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte))
                fehlend.Add(s);

        if (fehlend.Count == 0)
        {
            bericht?.Add("steht bereits - Speicherteile im PV-Ergebnis; nichts zu tun");
            return 0;
        }

        using (var v = DataRepository.Vorgang())
        {
            try
            {
                foreach (var f in fehlend)
                    v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(f));
                v.Commit();
            }
            catch
            {
                v.Rollback();
                throw;
            }
        }
        foreach (var f in fehlend)
            bericht?.Add(f.Tabelle + "." + f.Spalte + " angelegt (leer)");
        bericht?.Add("KEIN DML an Bestandsdaten");
        // Returns the number of columns added, here 1 or 2.
        return fehlend.Count;
    }

    private static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// For a column X this yields REAL CHECK ("X" IS NULL OR "X" &gt;= 0).
    /// </summary>
    private static string NichtNegativ(string s)
        => "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";

    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
}
