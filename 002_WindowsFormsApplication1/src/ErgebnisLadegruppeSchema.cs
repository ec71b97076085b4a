/*
 * Creates the SQLite result table for yearly values per charging group as one schema step, and
 * reports whether that table already exists. Zahlenspalten, the two count columns and
 * ZahlenspaltenNachZaehlung set the column order that SqlCreate writes. SPALTEN lists the same
 * columns in that order, and Vollstaendig checks them one by one. Ausfuehren first requires
 * Tab_Ergebnis and Tab_Projekt, then creates the table in one DataRepository transaction only if
 * it is absent. It adds its messages to the optional list bericht and returns 1 when it created
 * the table, 0 when nothing was done.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Jahreswerte je Ladegruppe (Schemaschritt 278).
///
/// Netzladung, Plan und Sofort stehen als eigene Spalten dabei, die Abfahrten als Zaehlung.
/// </summary>
public static class ErgebnisLadegruppeSchema
{
    /// <summary>
    /// Step number, also put into error messages through Nr.
    /// </summary>
    public const int SCHRITT = 278;

    public const string TAB_ERGEBNIS = "Tab_ErgebnisLadegruppe";

    public const string SPALTE_ID_ERGEBNIS = "ID_Ergebnis";
    public const string SPALTE_ID_PROJEKT = "ID_Projekt";
    public const string SPALTE_ID_STROMVERBRAUCHER = "ID_Stromverbraucher";
    public const string SPALTE_BEZEICHNER = "Bezeichner";

    /// <summary>Bilanz-Summen je Ladegruppe.</summary>
    public const string SPALTE_LADEENERGIE = "Ladeenergie";
    public const string SPALTE_LADUNG_PV = "Ladung_PV";
    public const string SPALTE_LADUNG_BHKW = "Ladung_BHKW";
    public const string SPALTE_LADUNG_NETZ = "Ladung_Netz";
    public const string SPALTE_LADUNG_NETZ_SOFORT = "Ladung_Netz_Sofort";
    public const string SPALTE_LADUNG_NETZ_PLAN = "Ladung_Netz_Plan";
    public const string SPALTE_LADUNG_NETZ_RUECKFALL = "Ladung_Netz_Rueckfall";
    public const string SPALTE_PV_ANTEIL = "PV_Anteil";
    public const string SPALTE_FAHRENERGIE = "Fahrenergie";
    public const string SPALTE_LADEVERLUSTE = "Ladeverluste";
    public const string SPALTE_FREMDLADUNG = "Fremdladung";

    /// <summary>Abfahrten je Ladegruppe als Zaehlung.</summary>
    public const string SPALTE_ABFAHRTEN = "Abfahrten";
    public const string SPALTE_ABFAHRTEN_UNTER_ZIEL = "Abfahrten_unter_Ziel";
    public const string SPALTE_FEHLENDE_ENERGIE_ABFAHRT = "Fehlende_Energie_Abfahrt";
    public const string SPALTE_LADESTAND_ABFAHRT_MITTEL = "Ladestand_Abfahrt_Mittel";
    public const string SPALTE_LADESTAND_ABFAHRT_MIN = "Ladestand_Abfahrt_Min";
    public const string SPALTE_SPITZENLEISTUNG = "Spitzenleistung";
    public const string SPALTE_SOFORT_PV_ANTEIL = "Sofort_PV_Anteil";
    public const string SPALTE_SOFORT_LADUNG_NETZ = "Sofort_Ladung_Netz";

    /// <summary>Die Zahlenspalten vor der Zaehlung, in Tabellenreihenfolge.</summary>
    public static readonly string[] Zahlenspalten = new[]
    {
        SPALTE_LADEENERGIE, SPALTE_LADUNG_PV, SPALTE_LADUNG_BHKW, SPALTE_LADUNG_NETZ,
        SPALTE_LADUNG_NETZ_SOFORT, SPALTE_LADUNG_NETZ_PLAN, SPALTE_LADUNG_NETZ_RUECKFALL,
        SPALTE_PV_ANTEIL, SPALTE_FAHRENERGIE, SPALTE_LADEVERLUSTE, SPALTE_FREMDLADUNG,
    };

    /// <summary>
    /// REAL columns that come after the two INTEGER count columns; SqlCreate and SPALTEN both place
    /// them after SPALTE_ABFAHRTEN_UNTER_ZIEL, so the three lists must be changed together.
    /// </summary>
    public static readonly string[] ZahlenspaltenNachZaehlung = new[]
    {
        SPALTE_FEHLENDE_ENERGIE_ABFAHRT, SPALTE_LADESTAND_ABFAHRT_MITTEL,
        SPALTE_LADESTAND_ABFAHRT_MIN, SPALTE_SPITZENLEISTUNG,
        SPALTE_SOFORT_PV_ANTEIL, SPALTE_SOFORT_LADUNG_NETZ,
    };

    /// <summary>Schluessel, Name, Summen, Zaehlung und die Werte nach der Zaehlung.</summary>
    public static readonly IReadOnlyList<string> SPALTEN = new[]
        {
            SPALTE_ID_ERGEBNIS, SPALTE_ID_PROJEKT, SPALTE_ID_STROMVERBRAUCHER, SPALTE_BEZEICHNER,
        }
        .Concat(Zahlenspalten)
        .Concat(new[] { SPALTE_ABFAHRTEN, SPALTE_ABFAHRTEN_UNTER_ZIEL })
        .Concat(ZahlenspaltenNachZaehlung)
        .ToArray();

    /// <summary>
    /// Wraps a name in double quotes so it is used as an SQL identifier.
    /// </summary>
    private static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// Definition of a sum column: REAL, NOT NULL, default 0, never negative; the trailing comma
    /// and newline let the next definition follow directly.
    /// </summary>
    private static string Wert(string spalte) => "    " + Q(spalte) + " REAL NOT NULL DEFAULT 0 CHECK (" + Q(spalte) + " >= 0),\n";
    /// <summary>
    /// Same as Wert, but for count columns stored as INTEGER.
    /// </summary>
    private static string Zaehlung(string spalte) => "    " + Q(spalte) + " INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(spalte) + " >= 0),\n";

    public static string SqlCreate()
    {
        // ID is not in SPALTEN, so Vollstaendig does not check it. The table CHECK comes last
        // because every column line ends with a comma and this is the only line without one. It
        // keeps Abfahrten_unter_Ziel at or below Abfahrten, so 3 of 5 passes and 6 of 5 is
        // rejected. STRICT makes SQLite enforce the declared column types. ON DELETE CASCADE
        // removes the rows here when their result or project row is deleted.
        return "CREATE TABLE IF NOT EXISTS " + Q(TAB_ERGEBNIS) + " (\n"
            + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
            + "    " + Q(SPALTE_ID_ERGEBNIS) + " INTEGER NOT NULL REFERENCES \"Tab_Ergebnis\" (\"ID\") ON DELETE CASCADE,\n"
            + "    " + Q(SPALTE_ID_PROJEKT) + " INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
            + "    " + Q(SPALTE_ID_STROMVERBRAUCHER) + " INTEGER NOT NULL,\n"
            + "    " + Q(SPALTE_BEZEICHNER) + " TEXT NOT NULL DEFAULT '',\n"
            + string.Concat(Zahlenspalten.Select(Wert))
            + Zaehlung(SPALTE_ABFAHRTEN)
            + Zaehlung(SPALTE_ABFAHRTEN_UNTER_ZIEL)
            + string.Concat(ZahlenspaltenNachZaehlung.Select(Wert))
            + "    CHECK (" + Q(SPALTE_ABFAHRTEN_UNTER_ZIEL) + " <= " + Q(SPALTE_ABFAHRTEN) + ")\n"
            + ") STRICT";
    }

    /// <summary>
    /// Tables that must exist before Ausfuehren runs; the CREATE statement references both.
    /// </summary>
    public static IReadOnlyList<string> Voraussetzungen() => new[] { "Tab_Ergebnis", "Tab_Projekt" };

    public static bool TabelleVorhanden()
    {
        // Any error during the lookup counts as the table being absent.
        try { return DataRepository.TabelleVorhanden(TAB_ERGEBNIS); }
        catch (Exception) { return false; }
    }

    public static bool Vollstaendig()
    {
        // True only if the table exists and every name in SPALTEN is found as a column in it.
        return TabelleVorhanden() && SPALTEN.All(s => Vorhanden(TAB_ERGEBNIS, s));
    }

    public static int Ausfuehren(IList<string> bericht)
    {
        // A missing prerequisite throws here, before any transaction is opened; unlike
        // TabelleVorhanden, this method does not catch lookup errors.
        foreach (var voraussetzung in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(voraussetzung))
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

        // Only the table's existence decides here, so a table that lacks some columns is still
        // reported as done; Vollstaendig is the check that compares the columns.
        if (DataRepository.TabelleVorhanden(TAB_ERGEBNIS))
        {
            bericht?.Add("steht bereits - Jahreswerte je Ladegruppe; nichts zu tun");
            return 0;
        }

        using (var v = DataRepository.Vorgang())
        {
            try
            {
                // On any failure Rollback is called and the exception is rethrown to the caller.
                v.Ausfuehren(SqlCreate());
                v.Commit();
            }
            catch
            {
                v.Rollback();
                throw;
            }
        }

        bericht?.Add("Tab_ErgebnisLadegruppe angelegt (STRICT, leer)");
        bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
        // 1 is the number of tables created.
        return 1;
    }

    private static bool Vorhanden(string tabelle, string spalte)
    {
        try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
        catch (Exception) { return false; }
    }

    /// <summary>
    /// Invariant culture keeps the step number free of locale formatting in messages.
    /// </summary>
    private static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
