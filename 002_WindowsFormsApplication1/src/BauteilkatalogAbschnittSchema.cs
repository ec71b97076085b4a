using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 222: die Abschnittsspalte der Verglasung, <c>Psi_Glasrand</c> (längenbezogener
/// Wärmedurchgangskoeffizient des Glasrands in W/(mK)), an Tab_Bauteilaufbau(_STAMM).
///
/// Reiner ALTER-TABLE-ADD-COLUMN; leer heißt ohne Glasrandwert. Es wird keine Zeile geschrieben.
/// </summary>
public static class BauteilkatalogAbschnittSchema
{
    public const int SCHRITT = 222;

    public const string SPALTE_PSI_GLASRAND = "Psi_Glasrand";

    /// <summary>Die Tabellen, die die Spalte bekommen.</summary>
    public static readonly IReadOnlyList<string> TABELLEN = new[]
    {
        BauteilkatalogSchema.TAB_AUFBAU_STAMM, BauteilkatalogSchema.TAB_AUFBAU
    };

    /// <summary>Die Abschnittsspalten am Aufbau.</summary>
    public static readonly IReadOnlyList<BauteilkatalogSchema.Spalte> AUFBAU_SPALTEN = new[]
    {
        new BauteilkatalogSchema.Spalte(SPALTE_PSI_GLASRAND, BauteilkatalogSchema.Spaltenart.Zahl, "REAL"),
    };

    static string Q(string s) => "\"" + s + "\"";

    public static IReadOnlyList<string> Voraussetzungen() => TABELLEN;

    /// <summary>-1, solange eine Tabelle fehlt; sonst die Zahl der fehlenden Spalten.</summary>
    public static int Offen()
    {
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden)) return -1;
        return TABELLEN.Sum(t => AUFBAU_SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s.Name)));
    }

    public static bool Vollstaendig() => Offen() == 0;

    /// <summary>
    /// Ob die Abschnittstabellen (Schritt 221) und die Spalten dieses Schritts lesbar sind.
    /// </summary>
    public static bool Lesbar() => BauteilkatalogSchema.Lesbar() && Vollstaendig();

    /// <summary>Legt die fehlenden Spalten an; die Zahl der angelegten Spalten.</summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new System.InvalidOperationException(
                    "Schemaschritt " + SCHRITT + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
        var noetig = TABELLEN.SelectMany(t => AUFBAU_SPALTEN.Where(s => !DataRepository.SpalteVorhanden(t, s.Name))
            .Select(s => (Tabelle: t, Spalte: s))).ToList();
        if (noetig.Count == 0)
        {
            bericht?.Add("steht bereits - " + SPALTE_PSI_GLASRAND + "; nichts zu tun");
            return 0;
        }
        using (var vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var (t, s) in noetig)
                    vg.Ausfuehren("ALTER TABLE " + Q(t) + " ADD COLUMN " + Q(s.Name) + " " + s.Typ);
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        foreach (var (t, s) in noetig) bericht?.Add(t + "." + s.Name + " angelegt (leer)");
        return noetig.Count;
    }
}
