using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 246: Psi_L_Herkunft an Tab_Bauteil und Tab_Bauteil_STAMM (Katalog).
///
/// Reiner ALTER-TABLE-ADD-COLUMN. Leer heisst Bestand.
///
/// Reiner DDL-Schritt. Es wird KEINE Zeile an Tab_Bauteil/Tab_Bauteil_STAMM geschrieben: der
/// Referenzlauf bleibt gleich, solange die Spalte leer ist.
/// </summary>
public static class BauteilPsiLHerkunftSchema
{
    /// <summary>
    /// Step number; it appears in the exception text through Nr, so failures name this step.
    /// </summary>
    public const int SCHRITT = 246;

    public const string SPALTE = "Psi_L_Herkunft";

    /// <summary>
    /// Die Herkunftswerte: die EINE Wertemenge (DbWerte).
    /// </summary>
    public static IReadOnlyList<string> WERTE => DbWerte.HERKUENFTE;

    /// <summary>
    /// Wraps an identifier in double quotes for SQL; a quote inside the name is not escaped, so
    /// names must be plain.
    /// </summary>
    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// The CHECK lists every allowed origin from DbWerte.HERKUENFTE as a quoted literal; NULL stays
    /// allowed so existing rows pass without a write.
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
        // -1 means the step cannot run yet, which Vollstaendig treats as not complete.
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
            return -1;
        return TABELLEN.Count(t => !DataRepository.SpalteVorhanden(t, SPALTE));
    }

    public static bool Vollstaendig() => Offen() == 0;

    /// <summary>
    /// Legt an, was noch dem Schema fehlt. 0: steht bereits (nichts getan). Sonst je fehlender
    /// Spalte eine ALTER-Aktion, bei ausgeschalteten Fremdschluesseln.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new System.InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        // Only the tables still missing the column are altered, so a second run does nothing and a
        // partly applied run finishes the rest.
        var noetig = TABELLEN.Where(t => !DataRepository.SpalteVorhanden(t, SPALTE)).ToList();
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE + " an Tab_Bauteil(_STAMM); nichts zu tun");
            return 0;
        }
        // All ALTERs share one transaction: a failure on the second table rolls back the first,
        // and the exception goes on to the caller.
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var t in noetig) vg.Ausfuehren(Anlegen(t));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // The cached probe in GebaeudeZonenanschluss is dropped after the schema changed, so its
        // next check sees the new column.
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
