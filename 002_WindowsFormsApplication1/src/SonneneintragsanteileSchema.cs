/*
 * Defines a SQLite master table of sun-entry shares and fills it with seed rows that carry
 * structure and a source reference but no values. Saat() builds the ordered seed list, SqlCreate()
 * builds the table with a CHECK clause per column, and Ausfuehren() runs both in one transaction,
 * inserting each seed row only if its Kennung is absent. FehlendeSaat, Offen and Vollstaendig
 * compare the seed list with the rows flagged ReadOnly = 1 to report what is still missing. Lesbar
 * caches a positive table probe per database path in _pfadLesbar under _sperre. Ausfuehren clears
 * that cache and SonneneintragsanteileCtrl's state after a successful run.
 */
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Tab_Sonneneintragsanteil_STAMM  -  Stammdaten der Sonneneintragsanteile nach DIN 4108-2.
///
/// Die Tabelle kodiert die Saetze der Tabelle 8 (S1..S6) und die Verzichtsregeln zu 8.3.2 (Tabelle 7) als Daten.
/// Die Saat legt je Satz Struktur und Fundstelle an; die Werte bleiben leer.
/// </summary>
public static class SonneneintragsanteileSchema
{
    /// <summary>Schrittnummer.</summary>
    public const int SCHRITT = 294;

    /// <summary>
    /// Table name, quoted with Q wherever it enters SQL, both in SqlCreate and in SQL_SAAT.
    /// </summary>
    public const string TAB_STAMM = "Tab_Sonneneintragsanteil_STAMM";

    /// <summary>
    /// Column names; SQL_SAAT repeats the seeded column names as literals, so renaming one of these
    /// constants also requires changing that list.
    /// </summary>
    public const string SPALTE_ID = "ID";
    public const string SPALTE_KENNUNG = "Kennung";
    public const string SPALTE_ART = "Art";
    public const string SPALTE_REGION = "Sommerklimaregion";
    public const string SPALTE_BAUART = "Bauart";
    public const string SPALTE_NACHTLUEFTUNG = "Nachtlueftung";
    public const string SPALTE_NUTZUNG = "Nutzung";
    public const string SPALTE_VERGLASUNG = "Verglasungsart";
    public const string SPALTE_BEDINGUNG = "Bedingung";
    public const string SPALTE_FUNDSTELLE = "Fundstelle";
    public const string SPALTE_WERT = "Wert";
    public const string SPALTE_STEIGUNG = "Steigung";
    public const string SPALTE_NEIGUNG_VON = "Neigung_Von";
    public const string SPALTE_NEIGUNG_BIS = "Neigung_Bis";
    public const string SPALTE_AZIMUT_VON = "Azimut_Von";
    public const string SPALTE_AZIMUT_BIS = "Azimut_Bis";
    public const string SPALTE_G_BIS = "G_Bis";
    public const string SPALTE_FC_BIS = "Fc_Bis";
    public const string SPALTE_BEZUG = "Bezug";
    public const string SPALTE_NACHT_MIN = "Nachtlueftung_Mindestens";
    public const string SPALTE_QUELLE = "Quelle";
    public const string SPALTE_SORTIERUNG = "Sortierung";
    public const string SPALTE_READONLY = "ReadOnly";

    /// <summary>
    /// Length limits turned into length() BETWEEN checks by Laenge: Kennung and Fundstelle need at
    /// least 1 character, while Quelle may be empty or NULL.
    /// </summary>
    public const int QUELLE_MAX = 200;
    public const int KENNUNG_MAX = 60;
    public const int FUNDSTELLE_MAX = 120;

    /// <summary>Art der Verzichtsregeln nach 8.3.2 - ein Verzicht auf Sonnenschutzvorrichtungen, kein
    /// Abminderungsfaktor.</summary>
    public const string ART_VERZICHT = "VERZICHT";

    public const string BAUART_LEICHT = "LEICHT";
    public const string BAUART_MITTEL = "MITTEL";
    public const string BAUART_SCHWER = "SCHWER";

    public const string NUTZUNG_WOHNEN = "WOHNEN";
    public const string NUTZUNG_NICHTWOHNEN = "NICHTWOHNEN";

    public const string VERGLASUNG_SONNENSCHUTZGLAS = "SONNENSCHUTZGLAS";

    public const string BEZUG_GRUNDFLAECHE = "GRUNDFLAECHE";
    public const string BEZUG_FENSTERFLAECHE = "FENSTERFLAECHE";

    /// <summary>
    /// Allowed Bedingung values; BEDINGUNGEN lists them for the CHECK clause, and every seed row
    /// uses exactly one of them.
    /// </summary>
    public const string BED_GRUNDWERT = "GRUNDWERT";
    public const string BED_FENSTERFLAECHENANTEIL = "FENSTERFLAECHENANTEIL";
    public const string BED_SONNENSCHUTZGLAS = "SONNENSCHUTZGLAS";
    public const string BED_NEIGUNG = "NEIGUNG";
    public const string BED_NORDORIENTIERUNG = "NORDORIENTIERUNG";
    public const string BED_PASSIVE_KUEHLUNG = "PASSIVE_KUEHLUNG";
    public const string BED_STEIL_NICHT_NORD = "STEIL_NICHT_NORD";
    public const string BED_STEIL_NORD = "STEIL_NORD";
    public const string BED_FLACH = "FLACH";
    public const string BED_WOHNBAU = "WOHNBAU";
    public const string BED_WOHNBAU_GLAS = "WOHNBAU_GLAS";

    /// <summary>
    /// Inclusive ranges that Bereich writes into the REAL columns listed in ZAHLSPALTEN, with NULL
    /// always allowed; the G_Bis and Fc_Bis columns share the ANTEIL range of 0 to 1.
    /// </summary>
    public const double WERT_MIN = -1.0;
    public const double WERT_MAX = 1.0;
    public const double STEIGUNG_MIN = -10.0;
    public const double STEIGUNG_MAX = 10.0;
    public const double NEIGUNG_MIN = 0.0;
    public const double NEIGUNG_MAX = 180.0;
    public const double AZIMUT_MIN = 0.0;
    public const double AZIMUT_MAX = 360.0;
    public const double ANTEIL_MIN = 0.0;
    public const double ANTEIL_MAX = 1.0;

    private const string NORM = "DIN 4108-2";

    /// <summary>
    /// Database path for which the table was last found; null means nothing is cached, and it is
    /// read and written only under _sperre.
    /// </summary>
    private static string? _pfadLesbar;

    /// <summary>Die einzutragenden Spalten einer Art.</summary>
    public static IReadOnlyList<string> Wertspalten(string art) => art switch
    {
        "S1" => [SPALTE_WERT],
        "S2" => [SPALTE_WERT, SPALTE_STEIGUNG],
        "S3" => [SPALTE_WERT, SPALTE_G_BIS],
        "S4" => [SPALTE_WERT, SPALTE_STEIGUNG, SPALTE_NEIGUNG_VON, SPALTE_NEIGUNG_BIS, SPALTE_BEZUG],
        "S5" => [SPALTE_WERT, SPALTE_STEIGUNG, SPALTE_NEIGUNG_VON, SPALTE_NEIGUNG_BIS, SPALTE_AZIMUT_VON,
            SPALTE_AZIMUT_BIS, SPALTE_BEZUG],
        ART_VERZICHT => [SPALTE_WERT, SPALTE_NEIGUNG_VON, SPALTE_NEIGUNG_BIS, SPALTE_AZIMUT_VON, SPALTE_AZIMUT_BIS,
            SPALTE_FC_BIS, SPALTE_G_BIS, SPALTE_NACHT_MIN],
        _ => [SPALTE_WERT],
    };

    /// <summary>Die Saatzeilen in fester Reihenfolge: S1..S6 der Tabelle 8, danach die Verzichtsregeln.</summary>
    public static IReadOnlyList<Saatzeile> Saat()
    {
        // sort is shared by every Neu call, so Sortierung follows insertion order in steps of ten:
        // the first row gets 10, the second 20.
        var werte = new List<Saatzeile>();
        var sort = 0;
        // Adds one seed row and pre-increments the shared counter, so no row gets Sortierung 0.
        void Neu(string kennung, string art, string? region, string? bauart, string? nacht, string? nutzung,
            string? verglasung, string bedingung, string fundstelle)
            => werte.Add(new Saatzeile(kennung, art, region, bauart, nacht, nutzung, verglasung, bedingung,
                fundstelle, ++sort * 10));
        // Builds the source text for a set of the standard's Tabelle 8, for example t8("S4") gives
        // "DIN 4108-2, 8.4.3, Tabelle 8, S4".
        string t8(string anteil) => "DIN 4108-2, 8.4.3, Tabelle 8, " + anteil;

        // S1 - je Nachtlueftung, Bauart, Klimaregion und Nutzung ein Grundwert.
        foreach (var na in ZoneNachtlueftungSchema.WERTE)
        foreach (var ba in BAUARTEN)
        foreach (var r in KlimaregionSommerklimaSchema.REGIONEN)
        foreach (var nu in NUTZUNGEN) Neu($"S1_{na}_{ba}_{r}_{nu}", "S1", r, ba, na, nu, null, BED_GRUNDWERT, t8("S1"));

        // S2 - je Nutzung ein Satz zum Fensterflaechenanteil.
        foreach (var nu in NUTZUNGEN) Neu($"S2_{nu}", "S2", null, null, null, nu, null, BED_FENSTERFLAECHENANTEIL, t8("S2"));

        // S3, S4 and S5 have one row each and no dimension columns set.
        Neu("S3_SONNENSCHUTZGLAS", "S3", null, null, null, null, VERGLASUNG_SONNENSCHUTZGLAS,
            BED_SONNENSCHUTZGLAS, t8("S3"));
        Neu("S4_NEIGUNG", "S4", null, null, null, null, null, BED_NEIGUNG, t8("S4"));
        Neu("S5_NORDORIENTIERUNG", "S5", null, null, null, null, null, BED_NORDORIENTIERUNG, t8("S5"));

        // S6 has one row per Bauart, giving three rows.
        foreach (var ba in BAUARTEN) Neu($"S6_{ba}", "S6", null, ba, null, null, null, BED_PASSIVE_KUEHLUNG, t8("S6"));

        // The five VERZICHT rows cite Tabelle 7, except the two housing rules, which cite 8.3.2 b
        // and set Nutzung to WOHNEN. Counting the fixed rows gives 2 + 1 + 1 + 1 + 3 + 5 = 13, so
        // Saat().Count is 12 × |Nachtlueftung values| × |regions| + 13.
        var t7 = "DIN 4108-2, 8.3.2, Tabelle 7";
        Neu("VERZICHT_STEIL_NICHT_NORD", ART_VERZICHT, null, null, null, null, null, BED_STEIL_NICHT_NORD, t7);
        Neu("VERZICHT_STEIL_NORD", ART_VERZICHT, null, null, null, null, null, BED_STEIL_NORD, t7);
        Neu("VERZICHT_FLACH", ART_VERZICHT, null, null, null, null, null, BED_FLACH, t7);
        Neu("VERZICHT_WOHNBAU", ART_VERZICHT, null, null, null, NUTZUNG_WOHNEN, null, BED_WOHNBAU, "DIN 4108-2, 8.3.2 b");
        Neu("VERZICHT_WOHNBAU_GLAS", ART_VERZICHT, null, null, null, NUTZUNG_WOHNEN, null, BED_WOHNBAU_GLAS,
            "DIN 4108-2, 8.3.2 b");
        // A new list is built on each call, which is why FehlendeSaat, Offen and Ausfuehren each
        // call Saat() again.
        return werte;
    }

    /// <summary>
    /// Wraps an identifier in double quotes for SQL; in this file it is only applied to constant
    /// names.
    /// </summary>
    private static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// Produces a SQL value list, e.g. BAUARTEN gives 'LEICHT','MITTEL','SCHWER'.
    /// </summary>
    private static string Liste(IEnumerable<string> werte)
        => string.Join(",", werte.Select(w => "'" + w + "'"));

    /// <summary>
    /// Formats with the invariant culture and at most three decimals, so -1.0 becomes "-1" and
    /// 0.1234 becomes "0.123"; a decimal comma cannot appear.
    /// </summary>
    private static string Zahl(double d) => d.ToString("0.###", CultureInfo.InvariantCulture);

    /// <summary>Wahlfeld; ohne Pflicht ist NULL frei.</summary>
    private static string Wahl(string spalte, IEnumerable<string> werte, bool pflicht = false)
        => "TEXT" + (pflicht ? " NOT NULL" : "") + " CHECK (" + (pflicht ? "" : Q(spalte) + " IS NULL OR ") +
           Q(spalte) + " IN (" + Liste(werte) + "))";

    /// <summary>
    /// Example: Bereich("Wert", -1, 1) gives REAL CHECK ("Wert" IS NULL OR ("Wert" &gt;= -1 AND
    /// "Wert" &lt;= 1)).
    /// </summary>
    private static string Bereich(string spalte, double min, double max)
        => "REAL CHECK (" + Q(spalte) + " IS NULL OR (" + Q(spalte) + " >= " + Zahl(min) + " AND " +
           Q(spalte) + " <= " + Zahl(max) + "))";

    /// <summary>
    /// With pflicht the column is NOT NULL and the length check applies alone; without it, NULL
    /// passes the CHECK. Example: Laenge("Quelle", 0, 200, false) gives TEXT CHECK ("Quelle" IS
    /// NULL OR length("Quelle") BETWEEN 0 AND 200).
    /// </summary>
    private static string Laenge(string spalte, int min, int max, bool pflicht)
        => "TEXT" + (pflicht ? " NOT NULL" : "") + " CHECK (" + (pflicht ? "" : Q(spalte) + " IS NULL OR ") +
           "length(" + Q(spalte) + ") BETWEEN " + min.ToString(CultureInfo.InvariantCulture) + " AND " +
           max.ToString(CultureInfo.InvariantCulture) + ")";

    /// <summary>CREATE TABLE ... STRICT mit den Pruefklauseln je Spalte.</summary>
    public static string SqlCreate()
    {
        // Kennung is UNIQUE and required, because SQL_SAAT's NOT EXISTS test uses it as the seed
        // key. Art and Bedingung are required choices, and the dimension columns are optional
        // choices.
        var spalten = new List<string>
        {
            Q(SPALTE_ID) + " INTEGER PRIMARY KEY AUTOINCREMENT",
            Q(SPALTE_KENNUNG) + " " + Laenge(SPALTE_KENNUNG, 1, KENNUNG_MAX, true) + " UNIQUE",
            Q(SPALTE_ART) + " " + Wahl(SPALTE_ART, ARTEN, true),
            Q(SPALTE_REGION) + " " + Wahl(SPALTE_REGION, KlimaregionSommerklimaSchema.REGIONEN),
            Q(SPALTE_BAUART) + " " + Wahl(SPALTE_BAUART, BAUARTEN),
            Q(SPALTE_NACHTLUEFTUNG) + " " + Wahl(SPALTE_NACHTLUEFTUNG, ZoneNachtlueftungSchema.WERTE),
            Q(SPALTE_NUTZUNG) + " " + Wahl(SPALTE_NUTZUNG, NUTZUNGEN),
            Q(SPALTE_VERGLASUNG) + " " + Wahl(SPALTE_VERGLASUNG, VERGLASUNGEN),
            Q(SPALTE_BEDINGUNG) + " " + Wahl(SPALTE_BEDINGUNG, BEDINGUNGEN, pflicht: true),
            Q(SPALTE_FUNDSTELLE) + " " + Laenge(SPALTE_FUNDSTELLE, 1, FUNDSTELLE_MAX, true),
        };
        // Every numeric value column gets its range check from ZAHLSPALTEN, so a new numeric
        // column only needs an entry there.
        foreach (var (spalte, min, max) in ZAHLSPALTEN) spalten.Add(Q(spalte) + " " + Bereich(spalte, min, max));
        // Bezug and Nachtlueftung_Mindestens are optional text choices driven by TEXTSPALTEN.
        foreach (var (spalte, werte) in TEXTSPALTEN) spalten.Add(Q(spalte) + " " + Wahl(spalte, werte));
        // Quelle allows an empty string as well as NULL, since its minimum length is 0.
        spalten.Add(Q(SPALTE_QUELLE) + " " + Laenge(SPALTE_QUELLE, 0, QUELLE_MAX, false));
        spalten.Add(Q(SPALTE_SORTIERUNG) + " INTEGER NOT NULL DEFAULT 0");
        // ReadOnly is restricted to 0 or 1; seed rows get 1, which is what FehlendeSaat counts.
        spalten.Add(Q(SPALTE_READONLY) + " INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_READONLY) + " IN (0,1))");
        // IF NOT EXISTS leaves an existing table untouched even if its columns differ. STRICT
        // makes SQLite reject values that do not match the declared column types.
        return "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n    " +
               string.Join(",\n    ", spalten) + "\n) STRICT";
    }

    /// <summary>Keine Voraussetzungen.</summary>
    public static IReadOnlyList<string> Voraussetzungen() => Array.Empty<string>();

    /// <summary>Anzahl der Saatzeilen, die dem Stamm noch fehlen, gemessen an den Zeilen mit
    /// <see cref="SPALTE_READONLY"/> = 1. <c>-1</c>, wenn die Tabelle fehlt.</summary>
    public static int FehlendeSaat()
    {
        // -1 marks a missing table, which lets Offen tell it apart from zero missing rows.
        if (!DataRepository.TabelleVorhanden(TAB_STAMM)) return -1;
        // Counts every row with ReadOnly = 1, not only rows whose Kennung appears in Saat().
        var rest = DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM " + Q(TAB_STAMM) + " WHERE " + Q(SPALTE_READONLY) + " = 1");
        // A null or DBNull result counts as zero rows present.
        var vorhanden = rest == null || rest == DBNull.Value ? 0 : Convert.ToInt32(rest, CultureInfo.InvariantCulture);
        // Clamped at zero, so surplus ReadOnly rows never make the result negative.
        return Math.Max(0, Saat().Count - vorhanden);
    }

    /// <summary>Die offenen Schritte: das <c>CREATE</c> der Tabelle und jede fehlende Saatzeile.
    /// <c>1 + n</c>, wenn die Tabelle noch fehlt.</summary>
    public static int Offen()
    {
        var fehlend = FehlendeSaat();
        // A missing table counts as one step for the CREATE plus one per seed row.
        return fehlend < 0 ? 1 + Saat().Count : fehlend;
    }

    /// <summary>True, wenn Tabelle und alle Saatzeilen da sind.</summary>
    public static bool Vollstaendig()
    {
        // Any exception, for example from the database access, is reported as incomplete rather
        // than passed on.
        try
        {
            return Offen() == 0;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>True, wenn die Tabelle in der aktuellen Datenbank vorhanden ist; ein Treffer wird je
    /// Datenbankpfad gemerkt.</summary>
    public static bool Lesbar()
    {
        string pfad;
        try
        {
            // A failing or null path lookup becomes an empty path, which is never cached.
            pfad = DataRepository.GetDBPath() ?? "";
        }
        catch (Exception)
        {
            pfad = "";
        }
        // Returns early only when the current non-empty path matches the cached one
        // case-insensitively.
        lock (_sperre)
        {
            if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase))
                return true;
        }
        bool vorhanden;
        try
        {
            // A probe that throws counts as "table absent" and is not cached.
            vorhanden = DataRepository.TabelleVorhanden(TAB_STAMM);
        }
        catch (Exception)
        {
            vorhanden = false;
        }
        // Only positive results are cached, so a table created later is found on the next call
        // without an explicit reset.
        if (vorhanden)
        {
            lock (_sperre)
            {
                _pfadLesbar = pfad;
            }
        }
        return vorhanden;
    }

    /// <summary>Vergisst den gemerkten Pfad aus <see cref="Lesbar"/>.</summary>
    public static void ProbeVerwerfen()
    {
        // Resetting makes the next Lesbar call probe the database again.
        lock (_sperre)
        {
            _pfadLesbar = null;
        }
    }

    /// <summary>
    /// Converts a null value to DBNull.Value so the parameter binds as SQL NULL.
    /// </summary>
    private static object Leer(string? s) => (object?)s ?? DBNull.Value;

    /// <summary>Legt Tabelle und Saat an - additiv, idempotent: die Saat dockt ueber <see cref="SQL_SAAT"/> an (je
    /// Kennung einmal) und aendert keine Zeile, die schon da steht.</summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // Checked before the transaction starts; it decides both the CREATE and the "created"
        // report line.
        var schafft = !DataRepository.TabelleVorhanden(TAB_STAMM);
        var neu = 0;
        // All statements run in one transaction, so either the table and all new rows are kept, or
        // nothing is.
        using (var vorgang = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                // The CREATE counts as one change in the returned total.
                if (schafft)
                {
                    vorgang.Ausfuehren(SqlCreate());
                    neu++;
                }
                var gesaet = 0;
                // SQL_SAAT has eleven positional parameters: ten for the SELECT list and Kennung a
                // second time for the NOT EXISTS test. ReadOnly is the literal 1. Each execution
                // returns 1 for an inserted row and 0 for an existing Kennung, so gesaet counts
                // only new rows.
                foreach (var z in Saat())
                    gesaet += vorgang.Ausfuehren(SQL_SAAT, new DbParam("?", z.Kennung), new DbParam("?", z.Art),
                        new DbParam("?", Leer(z.Region)), new DbParam("?", Leer(z.Bauart)),
                        new DbParam("?", Leer(z.Nachtlueftung)), new DbParam("?", Leer(z.Nutzung)),
                        new DbParam("?", Leer(z.Verglasung)), new DbParam("?", z.Bedingung),
                        new DbParam("?", z.Fundstelle), new DbParam("?", (long)z.Sortierung),
                        new DbParam("?", z.Kennung));
                // Commit comes before the report lines, so they are only added for changes that
                // were actually stored.
                vorgang.Commit();
                neu += gesaet;
                if (bericht != null)
                {
                    if (schafft) bericht.Add("Tab_Sonneneintragsanteil_STAMM angelegt");
                    if (gesaet > 0)
                        bericht.Add(TAB_STAMM + ": " + gesaet.ToString(CultureInfo.InvariantCulture) +
                            " Zeile(n) gesaet (Struktur und Fundstelle, Werte leer - Entscheid E248)");
                }
            }
            catch
            {
                // Undoes the CREATE and any inserts and then rethrows, so the cache resets below
                // are skipped on failure.
                vorgang.Rollback();
                throw;
            }
        }
        // Clears the cached probe and the control's state after any successful run, even if
        // nothing changed.
        ProbeVerwerfen();
        SonneneintragsanteileCtrl.Vergessen();
        // neu is 0 only when the table already existed and every Kennung was present; otherwise
        // the total is 1 for a new table plus the inserted rows.
        if (neu == 0 && bericht != null)
            bericht.Add("steht bereits - " + TAB_STAMM + " mit der Struktur der Saat; nichts zu tun");
        else if (neu > 0 && bericht != null)
            bericht.Add("KEIN Wert gesaet und die Simulation liest die Tabelle nicht - der Referenzlauf bleibt " +
                "byte-gleich");
        return neu;
    }

    /// <summary>
    /// Allowed Art values for the CHECK clause. Wertspalten has no case for S6, so S6 falls to the
    /// default of Wert only.
    /// </summary>
    public static readonly IReadOnlyList<string> ARTEN =
        ["S1", "S2", "S3", "S4", "S5", "S6", ART_VERZICHT];

    public static readonly IReadOnlyList<string> BAUARTEN = [BAUART_LEICHT, BAUART_MITTEL, BAUART_SCHWER];
    public static readonly IReadOnlyList<string> NUTZUNGEN = [NUTZUNG_WOHNEN, NUTZUNG_NICHTWOHNEN];
    public static readonly IReadOnlyList<string> VERGLASUNGEN = [VERGLASUNG_SONNENSCHUTZGLAS];
    public static readonly IReadOnlyList<string> BEZUEGE = [BEZUG_GRUNDFLAECHE, BEZUG_FENSTERFLAECHE];

    /// <summary>
    /// Must contain every Bedingung used in Saat(), otherwise the seed insert fails the CHECK
    /// clause and the whole transaction is rolled back.
    /// </summary>
    public static readonly IReadOnlyList<string> BEDINGUNGEN =
    [
        BED_GRUNDWERT, BED_FENSTERFLAECHENANTEIL, BED_SONNENSCHUTZGLAS, BED_NEIGUNG, BED_NORDORIENTIERUNG,
        BED_PASSIVE_KUEHLUNG, BED_STEIL_NICHT_NORD, BED_STEIL_NORD, BED_FLACH, BED_WOHNBAU, BED_WOHNBAU_GLAS,
    ];

    /// <summary>
    /// Column, minimum and maximum for each REAL column; SqlCreate adds these columns in this order
    /// after Fundstelle.
    /// </summary>
    public static readonly IReadOnlyList<(string Spalte, double Min, double Max)> ZAHLSPALTEN =
    [
        (SPALTE_WERT, WERT_MIN, WERT_MAX),
        (SPALTE_STEIGUNG, STEIGUNG_MIN, STEIGUNG_MAX),
        (SPALTE_NEIGUNG_VON, NEIGUNG_MIN, NEIGUNG_MAX),
        (SPALTE_NEIGUNG_BIS, NEIGUNG_MIN, NEIGUNG_MAX),
        (SPALTE_AZIMUT_VON, AZIMUT_MIN, AZIMUT_MAX),
        (SPALTE_AZIMUT_BIS, AZIMUT_MIN, AZIMUT_MAX),
        (SPALTE_G_BIS, ANTEIL_MIN, ANTEIL_MAX),
        (SPALTE_FC_BIS, ANTEIL_MIN, ANTEIL_MAX),
    ];

    /// <summary>
    /// Optional text columns whose values are limited to a list; Nachtlueftung_Mindestens uses the
    /// same values as the Nachtlueftung column.
    /// </summary>
    public static readonly IReadOnlyList<(string Spalte, IReadOnlyList<string> Werte)> TEXTSPALTEN =
    [
        (SPALTE_BEZUG, BEZUEGE),
        (SPALTE_NACHT_MIN, ZoneNachtlueftungSchema.WERTE),
    ];

    /// <summary>
    /// Je Satz einmal <c>INSERT ... SELECT ... WHERE NOT EXISTS</c>, also idempotent der Kennung nach; die
    /// Werte werden ueber <c>?</c> gebunden.
    /// </summary>
    internal static readonly string SQL_SAAT = "INSERT INTO " + Q(TAB_STAMM) + " (" +
        string.Join(", ", new[]
        {
            "Kennung", "Art", "Sommerklimaregion", "Bauart", "Nachtlueftung", "Nutzung", "Verglasungsart",
            "Bedingung", "Fundstelle", "Sortierung", "ReadOnly",
        }.Select(Q)) +
        ") SELECT ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 1 WHERE NOT EXISTS (SELECT 1 FROM " + Q(TAB_STAMM) +
        " WHERE " + Q("Kennung") + " = ?)";

    /// <summary>
    /// Initialised with the other static fields before any method of the class runs, so Lesbar and
    /// ProbeVerwerfen can always lock on it.
    /// </summary>
    private static readonly object _sperre = new object();

    /// <summary>Eine Saatzeile.</summary>
    public sealed record Saatzeile(
        string Kennung,
        string Art,
        string? Region,
        string? Bauart,
        string? Nachtlueftung,
        string? Nutzung,
        string? Verglasung,
        string Bedingung,
        string Fundstelle,
        int Sortierung);
}
