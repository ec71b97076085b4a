using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 313: Unbeheizt_Art und Keller_Perimeterdaemmung an Tab_Bauteil. Nur dort, nicht
/// am Katalog.
/// </summary>
public static class BauteilUnbeheiztArtSchema
{
    public const int SCHRITT = 313;

    public const string TABELLE = "Tab_Bauteil";
    public const string SPALTE_ART = "Unbeheizt_Art";
    public const string SPALTE_PERIMETER = "Keller_Perimeterdaemmung";

    /// <summary>
    /// Die Werte traegt TemperaturfaktorVorgaben.
    /// </summary>
    public static IReadOnlyList<string> WERTE => TemperaturfaktorVorgaben.ARTEN;

    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// Allowed values come from TemperaturfaktorVorgaben.ARTEN, fixed into the CHECK when the
    /// column is created.
    /// </summary>
    public static string TypArt =>
        "TEXT CHECK (" + Q(SPALTE_ART) + " IS NULL OR " + Q(SPALTE_ART) + " IN (" +
        string.Join(",", WERTE.Select(w => "'" + w + "'")) + "))";

    /// <summary>
    /// Only 0 or 1 is allowed; NULL is not excluded by SQL for this CHECK, since a NULL comparison
    /// does not fail it.
    /// </summary>
    public static string TypPerimeter =>
        "INTEGER CHECK (" + Q(SPALTE_PERIMETER) + " IN (0,1))";

    /// <summary>
    /// Any name other than SPALTE_ART gets the perimeter type.
    /// </summary>
    public static string Anlegen(string spalte) =>
        "ALTER TABLE " + Q(TABELLE) + " ADD COLUMN " + Q(spalte) + " " +
        (string.Equals(spalte, SPALTE_ART, System.StringComparison.Ordinal) ? TypArt : TypPerimeter);

    public static readonly IReadOnlyList<string> SPALTEN = new[] { SPALTE_ART, SPALTE_PERIMETER };

    public static IReadOnlyList<string> Voraussetzungen() => new[] { TABELLE };

    public static int Offen()
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
            return -1;
        return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TABELLE, s));
    }

    public static bool Vollstaendig() => Offen() == 0;

    // Probe je Pfad: einmal fuer einen Pfad bestanden, gilt sie bis zum Verwerfen.
    static string? _pfadLesbar;
    static readonly object _sperre = new();

    /// <summary>
    /// Laeuft die Probe gegen die aktive Datei? Bestanden wird sie, wenn alle Spalten vorhanden sind.
    /// </summary>
    public static bool Lesbar()
    {
        string pfad;
        // A failed path lookup gives "", which is never cached.
        try { pfad = DataRepository.GetDBPath() ?? ""; }
        catch (System.Exception) { pfad = ""; }
        lock (_sperre)
            if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, System.StringComparison.OrdinalIgnoreCase))
                return true;
        // Vollstaendig erkennt auch die FEHLENDE Tabelle (Offen liefert dann -1)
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
    /// Legt an, was noch dem Schema fehlt. 0: alle Spalten stehen bereits (nichts getan). Sonst
    /// je fehlender Spalte eine ALTER-Aktion, bei ausgeschalteten Fremdschluesseln.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
            throw new System.InvalidOperationException(
                "Schemaschritt " + Nr + ": Die Tabelle " + TABELLE + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        // Only the missing columns are added, so a repeat run returns 0.
        var noetig = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)).ToList();
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE_ART + " und " + SPALTE_PERIMETER + " an " + TABELLE + "; nichts zu tun");
            return 0;
        }
        // ALTERs share one transaction; on failure everything rolls back and the exception is
        // rethrown.
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var s in noetig) vg.Ausfuehren(Anlegen(s));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // Drops the cached pass so Lesbar rechecks the new schema.
        ProbeVerwerfen();
        if (bericht != null)
        {
            foreach (var s in noetig) bericht.Add(TABELLE + "." + s + " angelegt (leer)");
            bericht.Add("KEIN DML an Bestandsdaten - leere Art heisst nach Bauteilart und Neigung");
        }
        return noetig.Count;
    }

    static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
