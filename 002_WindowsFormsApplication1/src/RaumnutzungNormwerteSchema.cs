/*
 * Runs migration step 220, which adds four nullable columns to the profile table, each guarded by
 * a CHECK constraint. Offen returns -1 while either table is missing, otherwise the number of
 * columns still absent. Ausfuehren adds only the absent columns inside one Vorgang, rolls back and
 * rethrows on failure, and returns how many it added. Existing rows keep their values and get NULL
 * in the new columns.
 */
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Aussenluft je Person und Herkunft der Werte am Nutzungsprofil - Schritt 220.
/// </summary>
public static class RaumnutzungNormwerteSchema
{
    /// <summary>Engine-Migrationsnummer.</summary>
    public const int SCHRITT = 220;

    public const string TAB_PROFIL = "Tab_Raumnutzungsprofil";
    public const string SPALTE_AUSSENLUFT_PERSON = "Aussenluft_Person";
    public const string SPALTE_HERKUNFT = "Werte_Herkunft";
    public const string SPALTE_QUELLE = "Werte_Quelle";
    public const string SPALTE_DATUM = "Werte_Datum";
    public const string HERKUNFT_EINGELESEN = "EINGELESEN";
    public const int QUELLE_MAX_ZEICHEN = 400;

    /// <summary>
    /// The rules are: air per person is a non-negative REAL, the origin may only be EINGELESEN, the
    /// source text is at most 400 characters, and the date must match the shape NNNN-NN-NN. Every
    /// check also allows NULL, which is what existing rows hold after the column is added.
    /// </summary>
    public static readonly IReadOnlyList<(string Name, string Definition)> SPALTEN =
        new[]
        {
            (
                SPALTE_AUSSENLUFT_PERSON,
                $"REAL CHECK ({Q(SPALTE_AUSSENLUFT_PERSON)} IS NULL OR {Q(SPALTE_AUSSENLUFT_PERSON)} >= 0)"
            ),
            (
                SPALTE_HERKUNFT,
                $"TEXT CHECK ({Q(SPALTE_HERKUNFT)} IS NULL OR {Q(SPALTE_HERKUNFT)} IN ('{HERKUNFT_EINGELESEN}'))"
            ),
            (
                SPALTE_QUELLE,
                $"TEXT CHECK ({Q(SPALTE_QUELLE)} IS NULL OR length({Q(SPALTE_QUELLE)}) <= {QUELLE_MAX_ZEICHEN.ToString(CultureInfo.InvariantCulture)})"
            ),
            (
                SPALTE_DATUM,
                $"TEXT CHECK ({Q(SPALTE_DATUM)} IS NULL OR {Q(SPALTE_DATUM)} GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9]')"
            ),
        };

    static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// For example, this yields ALTER TABLE "Tab_Raumnutzungsprofil" ADD COLUMN "Werte_Herkunft"
    /// TEXT CHECK (...).
    /// </summary>
    public static string Anlegen((string Name, string Definition) s) =>
        $"ALTER TABLE {Q(TAB_PROFIL)} ADD COLUMN {Q(s.Name)} {s.Definition}";

    static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

    public static IReadOnlyList<string> Voraussetzungen() =>
        new[]
        {
            "Tab_Raumnutzungskatalog",
            TAB_PROFIL,
        };

    /// <summary>
    /// True only when the profile table and all four columns exist; unlike Offen, it does not look
    /// at the catalog table.
    /// </summary>
    public static bool Lesbar() =>
        DataRepository.TabelleVorhanden(TAB_PROFIL) &&
        SPALTEN.All(s => DataRepository.SpalteVorhanden(TAB_PROFIL, s.Name));

    public static int Offen()
    {
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
            return -1;
        // For example, with two of the four columns present the result is 2.
        return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TAB_PROFIL, s.Name));
    }

    public static bool Vollstaendig() => Offen() == 0;

    public static int Ausfuehren(IList<string>? bericht)
    {
        foreach (var voraussetzung in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(voraussetzung))
                throw new InvalidOperationException(
                    $"Schemaschritt {Nr}: Die Tabelle {voraussetzung} fehlt; ein frueherer Schritt ist nicht gelaufen.");

        // Only the missing columns are added, so a partly migrated table is completed and a rerun
        // adds nothing.
        var fehlend = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TAB_PROFIL, s.Name)).ToList();
        // Returns 0 without opening a Vorgang when every column already exists.
        if (fehlend.Count == 0)
        {
            if (bericht != null)
                bericht.Add("steht bereits - Aussenluft je Person und Herkunft der Werte am Nutzungsprofil; nichts zu tun");
            return 0;
        }

        var hinweise = new List<string>();
        using (var vorgang = DataRepository.Vorgang())
            try
            {
                foreach (var s in fehlend)
                {
                    // The columns are added one by one; a failure on a later column rolls back the
                    // earlier ones in the same Vorgang.
                    vorgang.Ausfuehren(Anlegen(s));
                    hinweise.Add($"{TAB_PROFIL}.{s.Name} angelegt (leer)");
                }
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                throw;
            }
        if (bericht != null)
        {
            foreach (var h in hinweise)
                bericht.Add(h);
            bericht.Add(
                "KEIN DML an Bestandsdaten; kein Referenzprojekt fuehrt Aussenluft je Person, der Referenzlauf bleibt byte-gleich");
        }
        // The number of columns added, not a row count.
        return fehlend.Count;
    }
}
