using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 237: Absorptionsgrad_Solar und Emissionsgrad an Tab_Bauteilaufbau(_STAMM) und Tab_Bauteil(_STAMM).
///
/// Reiner ALTER-TABLE-ADD-COLUMN, bei ausgeschalteten Fremdschluesseln.
///
/// Leer heisst Vorgabe. Es wird KEINE Zeile an Tab_Bauteilaufbau/Tab_Bauteil geschrieben: der
/// Referenzlauf bleibt gleich, solange die Spalten leer sind.
/// </summary>
public static class BauteilStrahlungSchema
{
    public const int SCHRITT = 237;

    public const string SPALTE_ABSORPTION = "Absorptionsgrad_Solar";

    public const string SPALTE_EMISSION = "Emissionsgrad";

    /// <summary>
    /// Die Vorgabewerte, die fuer eine leere Spalte gelten.
    /// </summary>
    public const double VORGABE_ABSORPTION = 0.6;

    /// <summary>
    /// Applies when Emissionsgrad is NULL, like VORGABE_ABSORPTION for absorption.
    /// </summary>
    public const double VORGABE_EMISSION = 0.9;

    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// CHECK-Typ: NULL oder [0;1].
    /// </summary>
    public static string Typ(string spalte) =>
        "REAL CHECK (" + Q(spalte) + " IS NULL OR (" +
        Q(spalte) + " >= 0 AND " + Q(spalte) + " <= 1))";

    /// <summary>
    /// Die Tabellen, die ein Strahlungsgrad-Paar bekommen: Tab_Bauteilaufbau(_STAMM) und Tab_Bauteil(_STAMM).
    /// </summary>
    public static readonly IReadOnlyList<string> TABELLEN_AUFBAU = new[] { "Tab_Bauteilaufbau_STAMM", "Tab_Bauteilaufbau" };

    public static readonly IReadOnlyList<string> TABELLEN_BAUTEIL = new[] { "Tab_Bauteil", "Tab_Bauteil_STAMM" };

    /// <summary>
    /// A new list on every access, the Aufbau tables first, then the Bauteil tables; this order
    /// sets the ALTER order in Ausfuehren.
    /// </summary>
    public static IReadOnlyList<string> TABELLEN => TABELLEN_AUFBAU.Concat(TABELLEN_BAUTEIL).ToList();

    public static string Anlegen(string tabelle, BauteilkatalogSchema.Spalte s) =>
        "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(s.Name) + " " + s.Typ;

    /// <summary>
    /// Die EINE Wahrheit ueber die Spalten, an jeder Tabelle in Reihenfolge Absorption/Emission.
    /// </summary>
    public static readonly IReadOnlyList<BauteilkatalogSchema.Spalte> SPALTEN = new[]
    {
        new BauteilkatalogSchema.Spalte(SPALTE_ABSORPTION, BauteilkatalogSchema.Spaltenart.Zahl,
            Typ(SPALTE_ABSORPTION)),
        new BauteilkatalogSchema.Spalte(SPALTE_EMISSION, BauteilkatalogSchema.Spaltenart.Zahl,
            Typ(SPALTE_EMISSION)),
    };

    public static IReadOnlyList<string> Voraussetzungen() => TABELLEN;

    /// <summary>
    /// Liefert -1, solange eine Voraussetzungstabelle fehlt; sonst je Tabelle die fehlenden SPALTEN,
    /// aufsummiert.
    /// </summary>
    public static int Offen()
    {
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
            return -1;
        // With nothing present, 4 tables times 2 columns gives 8.
        return TABELLEN.Sum(t => SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s.Name)));
    }

    public static bool Vollstaendig() => Offen() == 0;

    // Probe je Pfad: einmal fuer einen Pfad bestanden, gilt sie bis zum Verwerfen.
    static string? _pfadLesbar;
    static readonly object _sperre = new();

    /// <summary>
    /// Direkt pruefbar? Die Probe prueft ALLE TABELLEN, also Tab_Bauteil, Tab_Bauteil_STAMM,
    /// Tab_Bauteilaufbau und Tab_Bauteilaufbau_STAMM.
    /// </summary>
    public static bool Lesbar()
    {
        string pfad;
        // A failing or null path becomes "", which is never cached, so the probe runs again every
        // time.
        try { pfad = DataRepository.GetDBPath() ?? ""; }
        catch (System.Exception) { pfad = ""; }
        // A cached pass counts only for the same path, case-insensitive; another database file is
        // probed again.
        lock (_sperre)
            if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, System.StringComparison.OrdinalIgnoreCase))
                return true;
        // Only Emissionsgrad is checked, so a table that has just Absorptionsgrad_Solar does not
        // pass.
        var ok = TABELLEN.All(t => DataRepository.TabelleVorhanden(t)
            && DataRepository.SpalteVorhanden(t, SPALTE_EMISSION));
        // Only a pass is cached; a failure is probed again on the next call.
        if (ok)
            lock (_sperre)
                _pfadLesbar = pfad;
        return ok;
    }

    public static void ProbeVerwerfen()
    {
        lock (_sperre)
            _pfadLesbar = null;
    }

    /// <summary>
    /// Legt an, was noch dem Schema fehlt. 0: alle Spalten stehen bereits (nichts getan). Sonst
    /// je fehlender Spalte eine ALTER-Aktion. Ziele sind genau ALLE TABELLEN.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // Voraussetzungen ALLER Tabellen VOR dem Anlegen (kein halber Zustand)
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new System.InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        var noetig = new List<(string Tabelle, BauteilkatalogSchema.Spalte Spalte)>();
        foreach (var t in TABELLEN)
            foreach (var s in SPALTEN)
                if (!DataRepository.SpalteVorhanden(t, s.Name))
                    noetig.Add((t, s));
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE_ABSORPTION + " und " + SPALTE_EMISSION + " an Aufbau und Bauteil; nichts zu tun");
            return 0;
        }
        // Single transaction with foreign keys off; any failure rolls back every ALTER of this run
        // and rethrows.
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var (t, s) in noetig) vg.Ausfuehren(Anlegen(t, s));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // Both caches are dropped after the ALTERs, so no probe keeps a result from the old
        // schema.
        ProbeVerwerfen();
        GebaeudeZonenanschluss.ProbeVerwerfen();
        if (bericht != null)
        {
            foreach (var (t, s) in noetig) bericht.Add(t + "." + s.Name + " angelegt (leer)");
            bericht.Add("KEIN DML an Bestandsdaten - leere Spalte heisst Vorgabe, der Referenzlauf bleibt gleich");
        }
        return noetig.Count;
    }

    static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
