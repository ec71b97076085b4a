using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 274: der Temperaturfaktor des Bauteils.
///
/// Zwei Spalten an Tab_Bauteil: der Faktor (NULL oder 0-1) und seine Herkunft.
///
/// Reiner DDL-Schritt. Es wird KEINE Zeile an Tab_Bauteil geschrieben: der leere Faktor heisst
/// Kellertemperatur, der Referenzlauf bleibt gleich.
/// </summary>
public static class BauteilTemperaturfaktorSchema
{
    public const int SCHRITT = 274;

    public const string TABELLE = "Tab_Bauteil";

    public const string SPALTE = "Temperaturfaktor";

    public const string SPALTE_HERKUNFT = "Temperaturfaktor_Herkunft";

    public const double MIN = 0.0;

    public const double MAX = 1.0;

    public static readonly IReadOnlyList<string> SPALTEN = new[] { SPALTE, SPALTE_HERKUNFT };

    /// <summary>
    /// Die Herkunftswerte: die EINE Wahrheit (DbWerte).
    /// </summary>
    public static IReadOnlyList<string> WERTE => DbWerte.HERKUENFTE;

    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// NULL or an inclusive 0 to 1, matching MIN and MAX; those constants are not used in the SQL.
    /// </summary>
    public static string TypFaktor =>
        "REAL CHECK (" + Q(SPALTE) + " IS NULL OR (" +
        Q(SPALTE) + " >= 0 AND " + Q(SPALTE) + " <= 1))";

    public static string TypHerkunft =>
        "TEXT CHECK (" + Q(SPALTE_HERKUNFT) + " IS NULL OR " + Q(SPALTE_HERKUNFT) + " IN (" +
        string.Join(",", WERTE.Select(w => "'" + w + "'")) + "))";

    /// <summary>
    /// Any name other than SPALTE gets the origin type, so only names from SPALTEN should be
    /// passed.
    /// </summary>
    public static string Anlegen(string spalte) =>
        "ALTER TABLE " + Q(TABELLE) + " ADD COLUMN " + Q(spalte) + " " +
        (string.Equals(spalte, SPALTE, System.StringComparison.Ordinal) ? TypFaktor : TypHerkunft);

    public static IReadOnlyList<string> Voraussetzungen() => new[] { TABELLE };

    public static int Offen()
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
            return -1;
        // Result 0..2; -1 comes only from a missing table.
        return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TABELLE, s));
    }

    public static bool Vollstaendig() => Offen() == 0;

    // Probe je Pfad: einmal fuer einen Pfad bestanden, gilt sie bis zum Verwerfen.
    static string? _pfadLesbar;
    static readonly object _sperre = new();

    public static bool Lesbar()
    {
        string pfad;
        // An empty path is never cached, so a failing path lookup means the probe runs again each
        // call.
        try { pfad = DataRepository.GetDBPath() ?? ""; }
        catch (System.Exception) { pfad = ""; }
        lock (_sperre)
            if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, System.StringComparison.OrdinalIgnoreCase))
                return true;
        // Vollstaendig is also false when the table is missing (Offen -1), so that is not cached
        // either.
        var ok = Vollstaendig();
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
    /// Legt an, was noch dem Schema fehlt. 0: beide Spalten stehen bereits (nichts getan). Sonst
    /// je fehlender Spalte eine ALTER-Aktion.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
            throw new System.InvalidOperationException(
                "Schemaschritt " + Nr + ": Die Tabelle " + TABELLE + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        // Only missing columns are added; running again returns 0 with no ALTER.
        var noetig = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)).ToList();
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE + " und " + SPALTE_HERKUNFT + " an " + TABELLE + "; nichts zu tun");
            return 0;
        }
        // All ALTERs of this run commit together or are rolled back together, and the exception
        // goes on.
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var s in noetig) vg.Ausfuehren(Anlegen(s));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // Drops this class's cached pass after the schema change.
        ProbeVerwerfen();
        if (bericht != null)
        {
            foreach (var s in noetig) bericht.Add(TABELLE + "." + s + " angelegt (leer)");
            bericht.Add("KEIN DML an Bestandsdaten - leerer Faktor heisst Kellertemperatur, der Referenzlauf bleibt gleich");
        }
        return noetig.Count;
    }

    static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
