/*
 * Adds missing columns to device tables from the fixed TABELLEN list, which pairs each table name
 * with its column names and SQL types. Vollstaendig and Ausfuehren read the same list. Both skip a
 * table that does not exist, so this step never creates tables. Vollstaendig reports true once
 * every existing listed table has all its columns. Ausfuehren adds only what is absent, so a
 * second run changes nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 361: die Spalten der Gerätetabellen, die die Geräteprofile
/// (<see cref="Geraeteprofil"/>) nennen und die Katalogeditoren, das Stammblatt und die Kopie ins
/// Projekt führen: BHKW (Teilwirkungsgrade, Temperaturen, Teillast und Takten, Motortyp,
/// Raumbedarf, Nutzungsdauer, Emissionen), Heizkessel (Bereitschaftsverlust, Temperaturen,
/// Teillast, Brennwertkennlinie, Takten, Raumbedarf, Nutzungsdauer, Emissionen), PV-Modul (Spannungen,
/// Ströme, Temperaturbeiwert, Maße, NOCT, Technologie), Stromspeicher, Solarkollektor und Puffer,
/// je in Katalog (<c>_STAMM</c>) und Projektkopie.
/// </summary>
public static class GeraetekatalogSpaltenSchema
{
    public const int SCHRITT = 361;

    /// <summary>
    /// The same array serves both the catalog table and its project copy, so an edit here changes
    /// both tables alike.
    /// </summary>
    private static readonly (string Name, string Typ)[] BHKW =
    {
        ("Beschreibung", "TEXT"), ("Grenzleistung", "REAL"), ("Vorlauf", "REAL"), ("Ruecklauf", "REAL"), ("Ruecklauf_Max", "REAL"),
        ("Wirkungsgrad_el", "REAL"), ("Wirkungsgrad_th", "REAL"), ("Wirkungsgrad_el_Teillast50", "REAL"), ("Wirkungsgrad_th_Teillast50", "REAL"),
        ("Anfahrverlust_kWh", "REAL"), ("Mindestlaufzeit_min", "INTEGER"), ("Motortyp", "TEXT"), ("Raumbedarf", "REAL"),
        ("Nutzungsdauer", "INTEGER"), ("NOX", "REAL"), ("SO2", "REAL"), ("CO", "REAL"), ("CO2", "REAL"), ("Staub", "REAL"),
    };

    private static readonly (string Name, string Typ)[] KESSEL =
    {
        ("Beschreibung", "TEXT"), ("Raumbedarf", "REAL"), ("Nutzungsdauer", "INTEGER"), ("CO2", "REAL"), ("SO2", "REAL"), ("NOx", "REAL"),
        ("CO", "REAL"), ("Staub", "REAL"), ("Betriebsbereitschaftverlust", "REAL"), ("Bereitschaft_Einheit", "TEXT"), ("Vorlauf", "REAL"),
        ("Ruecklauf", "REAL"), ("Wirkungsgrad_Teillast30", "REAL"), ("Kennlinie_Brennwert", "INTEGER"), ("Mindestleistung", "REAL"),
        ("Anfahrverlust_kWh", "REAL"), ("Mindestlaufzeit_min", "INTEGER"),
    };

    private static readonly (string Name, string Typ)[] PV =
    {
        ("Beschreibung", "TEXT"), ("U_Mpp", "REAL"), ("U_Leerlauf", "REAL"), ("I_Mpp", "REAL"), ("I_Kurzschluss", "REAL"),
        ("gamma_PMP", "REAL"), ("Laenge", "REAL"), ("Breite", "REAL"), ("T_NOCT", "REAL"), ("Technologie", "TEXT"),
    };

    /// <summary>
    /// The catalog battery table gets only these three columns. Its project copy (SPEICHER) gets
    /// four more on top of them.
    /// </summary>
    private static readonly (string Name, string Typ)[] SPEICHER_STAMM =
    {
        ("Degradation", "REAL"), ("Ladezustand", "REAL"), ("Zyklen_Zugesichert", "INTEGER"),
    };

    private static readonly (string Name, string Typ)[] SPEICHER =
    {
        ("Typ", "TEXT"), ("Wirkungsgrad_RT", "REAL"), ("Standby_Verbrauch", "REAL"), ("Selbstentladung_Prozent_Monat", "REAL"),
        ("Degradation", "REAL"), ("Ladezustand", "REAL"), ("Zyklen_Zugesichert", "INTEGER"),
    };

    /// <summary>
    /// Only Tab_Solarkollektoren uses this array. The list has no catalog counterpart for it, so no
    /// _STAMM table is touched for collectors.
    /// </summary>
    private static readonly (string Name, string Typ)[] KOLLEKTOR =
    {
        ("Beschreibung", "TEXT"), ("Modulflaeche", "REAL"), ("Kdir", "REAL"), ("Kdfu", "REAL"), ("Bezugsflaeche", "TEXT"),
    };

    /// <summary>Je Tabelle die Spalten mit ihrem Typ.</summary>
    public static readonly (string Tabelle, (string Name, string Typ)[] Spalten)[] TABELLEN =
    {
        ("Tab_BHKW_STAMM", BHKW), ("Tab_BHKW", BHKW),
        ("Tab_Heizkessel_STAMM", KESSEL), ("Tab_Heizkessel", KESSEL),
        ("Tab_PV_STAMM", PV), ("Tab_PV", PV),
        ("Tab_Stromspeicher_STAMM", SPEICHER_STAMM), ("Tab_Stromspeicher", SPEICHER),
        ("Tab_Solarkollektoren", KOLLEKTOR),
        ("Tab_Pufferspeicher_STAMM", new[] { ("Bereitschaftsverluste", "REAL"), ("Beschreibung", "TEXT") }),
        ("Tab_Pufferspeicher", new[] { ("Beschreibung", "TEXT") }),
    };

    /// <summary>
    /// A table that does not exist counts as complete. For example, a database without Tab_PV can
    /// still report this step as done if every other existing table has its columns.
    /// </summary>
    public static bool Vollstaendig() => TABELLEN.All(t => !DataRepository.TabelleVorhanden(t.Tabelle)
        || t.Spalten.All(s => DataRepository.SpalteVorhanden(t.Tabelle, s.Name)));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, spalten) in TABELLEN)
        {
            // A missing table is skipped silently and gets no report line.
            if (!DataRepository.TabelleVorhanden(tabelle)) continue;
            // The filter checks each listed column against the table as it currently stands, so
            // only the absent ones reach ALTER TABLE.
            foreach (var (name, typ) in spalten.Where(s => !DataRepository.SpalteVorhanden(tabelle, s.Name)))
            {
                // The table and column names come only from the fixed arrays above and are
                // inserted into the SQL as they stand.
                DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
                // When bericht is null, the columns are still added but nothing is recorded. The
                // copy into Bereitschaftsverluste below runs only in the pass that has just
                // created that column, so a later run never overwrites values stored since.
                bericht?.Add(tabelle + "." + name + " angelegt");
                // Die Verluste eines Katalogpuffers stehen bisher in Betriebsbereitschaftverlust.
                if (tabelle == "Tab_Pufferspeicher_STAMM" && name == "Bereitschaftsverluste")
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher_STAMM\" SET \"Bereitschaftsverluste\" = \"Betriebsbereitschaftverlust\"");
            }
        }
    }
}
