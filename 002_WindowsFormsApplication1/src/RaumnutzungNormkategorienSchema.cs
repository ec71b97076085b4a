/*
 * Runs migration step 219 on the room-use catalog and profile tables. Read-only SIA_2024 and
 * VDI_2078 categories that have no profile are deleted, and those with profiles become editable
 * EIGEN categories. Then the two residential profiles are seeded into each read-only
 * DIN_V_18599_10 category that lacks them. Offen counts the same outstanding work with the same
 * queries, so Vollstaendig becomes true once Ausfuehren has committed. Ausfuehren does all writes
 * in one Vorgang, rolls back and rethrows on any failure, and writes its notes to bericht only
 * after the commit.
 */
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Nutzungsrandbedingungen nach Norm - Schritt 219.
/// Die ausgelieferten, schreibgeschuetzten Kategorien SIA_2024 und VDI_2078 werden ohne Profil
/// entfernt, mit Profilen zu eigenen, vom Nutzer veraenderbaren Kategorien (Art EIGEN, ReadOnly 0).
/// In den schreibgeschuetzten Kategorien DIN_V_18599_10 werden die zwei Wohnprofile
/// ohne Nummer und ohne Werte angelegt, soweit sie fehlen. Bestehende Profile bleiben unberuehrt.
/// </summary>
public static class RaumnutzungNormkategorienSchema
{
    /// <summary>Engine-Migrationsnummer.</summary>
    public const int SCHRITT = 219;

    public const string TAB_KATALOG = "Tab_Raumnutzungskatalog";
    public const string TAB_PROFIL = "Tab_Raumnutzungsprofil";

    /// <summary>
    /// Die ausgelieferten Kategorien, die der Schritt entfernt oder zu eigenen Kategorien macht.
    /// </summary>
    public static readonly IReadOnlyList<string> ARTEN_ENTFALLEN =
        new[]
        {
            "SIA_2024",
            "VDI_2078",
        };

    /// <summary>
    /// Each name is looked up case-insensitively (COLLATE NOCASE) per read-only DIN category, and a
    /// profile is inserted only where that lookup finds nothing.
    /// </summary>
    public static readonly IReadOnlyList<string> WOHNPROFILE = new[]
    {
        "Wohngebäude – Einfamilienhaus",
        "Wohngebäude – Mehrfamilienhaus",
    };

    public const string WOHNEN_EFH = "Wohngebäude – Einfamilienhaus";
    public const string WOHNEN_MFH = "Wohngebäude – Mehrfamilienhaus";
    public const string WOHNEN_BESCHREIBUNG = "Nutzungsrandbedingungen für Wohngebäude nach DIN/TS 18599-10:2025-10, Tabelle 5; ohne Nummer in der Norm";

    /// <summary>
    /// The ? placeholders are matched by position, so the Art value must come before the profile
    /// name. The result is the number of read-only categories of that Art still lacking the
    /// profile.
    /// </summary>
    const string SQL_WOHNPROFIL_FEHLT =
        "SELECT COUNT(*) FROM \"Tab_Raumnutzungskatalog\" k WHERE k.\"Art\" = ? AND k.\"ReadOnly\" = 1 AND NOT EXISTS (SELECT 1 FROM \"Tab_Raumnutzungsprofil\" p WHERE p.\"ID_Katalog\" = k.\"ID\" AND p.\"Bezeichner\" = ? COLLATE NOCASE)";
    /// <summary>
    /// INSERT ... SELECT adds one row per matching category, so two read-only DIN categories both
    /// lacking the profile give 2 inserted rows. NOT EXISTS makes a repeated run insert nothing.
    /// The parameter order is name, description, Art, then the name again.
    /// </summary>
    const string SQL_WOHNPROFIL_SAAT =
        "INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"Nummer\", \"Bezeichner\", \"Beschreibung\", \"ReadOnly\") SELECT k.\"ID\", NULL, ?, ?, 1 FROM \"Tab_Raumnutzungskatalog\" k WHERE k.\"Art\" = ? AND k.\"ReadOnly\" = 1 AND NOT EXISTS (SELECT 1 FROM \"Tab_Raumnutzungsprofil\" p WHERE p.\"ID_Katalog\" = k.\"ID\" AND p.\"Bezeichner\" = ? COLLATE NOCASE)";
    /// <summary>
    /// The correlated subquery counts each category's profiles, which decides delete or convert.
    /// ORDER BY ID keeps the processing and report order stable.
    /// </summary>
    const string SQL_KANDIDATEN =
        "SELECT k.\"ID\", k.\"Bezeichner\", k.\"Art\", (SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\" p WHERE p.\"ID_Katalog\" = k.\"ID\") AS \"Profile\" FROM \"Tab_Raumnutzungskatalog\" k WHERE k.\"ReadOnly\" = 1 AND k.\"Art\" IN (?, ?) ORDER BY k.\"ID\"";
    /// <summary>
    /// The statement repeats the read-only and no-profile conditions itself, so a row that no
    /// longer meets them is left in place; the id is bound twice, once for each ?.
    /// </summary>
    const string SQL_LOESCHEN =
        "DELETE FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ? AND \"ReadOnly\" = 1 AND NOT EXISTS (SELECT 1 FROM \"Tab_Raumnutzungsprofil\" p WHERE p.\"ID_Katalog\" = ?)";
    /// <summary>
    /// Clearing ReadOnly takes the row out of SQL_KANDIDATEN, so Offen no longer counts it and a
    /// rerun skips it.
    /// </summary>
    const string SQL_EIGEN =
        "UPDATE \"Tab_Raumnutzungskatalog\" SET \"Art\" = ?, \"ReadOnly\" = 0 WHERE \"ID\" = ?";

    public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_KATALOG, TAB_PROFIL };

    /// <summary>
    /// Binds the two Art values to IN (?, ?) in list order.
    /// </summary>
    static DbParam[] ArtParameter() =>
        new[] { new DbParam("@a1", ARTEN_ENTFALLEN[0]), new DbParam("@a2", ARTEN_ENTFALLEN[1]) };

    public static int Offen()
    {
        // A return of -1 means the step cannot be judged yet, so Vollstaendig is false rather than
        // true.
        if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
            return -1;
        var zeilen = DataRepository.GetDataTable(SQL_KANDIDATEN, ArtParameter());
        // Every candidate counts as one open item, whether it would be deleted or converted. For
        // example, an SIA category without profiles, a VDI category with 3 profiles and one DIN
        // category missing only the MFH profile give 2 + 0 + 1 = 3.
        var offen = zeilen.Rows.Count;
        foreach (var bezeichner in WOHNPROFILE)
            offen += Convert.ToInt32(
                DataRepository.ExecuteScalar(SQL_WOHNPROFIL_FEHLT,
                    new DbParam("@a", "DIN_V_18599_10"),
                    new DbParam("@b", bezeichner)),
                CultureInfo.InvariantCulture);
        return offen;
    }

    public static bool Vollstaendig() => Offen() == 0;

    /// <summary>
    /// Der Schritt selbst: entfernt oder uebernimmt die ausgelieferten Kategorien und legt fehlende
    /// Wohnprofile an. Profile werden weder geloescht noch geaendert.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // Unlike Offen, which returns -1, a missing table here is an error.
        foreach (var voraussetzung in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(voraussetzung))
                throw new InvalidOperationException(
                    $"Schemaschritt {Nr}: Die Tabelle {voraussetzung} fehlt; ein frueherer Schritt ist nicht gelaufen.");

        var hinweise = new List<string>();
        var durchgefuehrt = 0;

        using (var vorgang = DataRepository.Vorgang())
            try
            {
                // Kategorie ohne Profil wird entfernt; mit Profil wird sie eine eigene,
                // vom Nutzer veraenderbare Kategorie (ReadOnly 0). Ihre Profile bleiben unberuehrt.
                foreach (DataRow kandidat in vorgang.Lese(SQL_KANDIDATEN, ArtParameter()).Rows)
                {
                    var id = Convert.ToInt64(kandidat["ID"], CultureInfo.InvariantCulture);
                    // Profile is the correlated count from SQL_KANDIDATEN.
                    var profile = Convert.ToInt64(kandidat["Profile"], CultureInfo.InvariantCulture);
                    var bezeichner = Convert.ToString(kandidat["Bezeichner"], CultureInfo.InvariantCulture);
                    var art = Convert.ToString(kandidat["Art"], CultureInfo.InvariantCulture);
                    if (profile == 0)
                    {
                        // Adds the deleted row count (0 or 1).
                        durchgefuehrt += vorgang.Ausfuehren(SQL_LOESCHEN, new DbParam("@id", id), new DbParam("@id2", id));
                        hinweise.Add($"Kategorie '{bezeichner}' ({art}, ohne Profil) entfernt");
                    }
                    else
                    {
                        // The profiles keep their ID_Katalog, so they stay attached to the now
                        // editable category.
                        durchgefuehrt += vorgang.Ausfuehren(SQL_EIGEN, new DbParam("@a", "EIGEN"), new DbParam("@id", id));
                        hinweise.Add(
                            $"Kategorie '{bezeichner}' ({art}) traegt {profile.ToString(CultureInfo.InvariantCulture)} Profil(e) - NICHT geloescht, sondern eigene Kategorie (Art EIGEN, ReadOnly 0)");
                    }
                }

                foreach (var bezeichner in WOHNPROFILE)
                {
                    // The row count can exceed 1 when several read-only DIN categories lack this
                    // profile.
                    var angelegt = vorgang.Ausfuehren(SQL_WOHNPROFIL_SAAT,
                        new DbParam("@b", bezeichner),
                        new DbParam("@d", WOHNEN_BESCHREIBUNG),
                        new DbParam("@a", "DIN_V_18599_10"),
                        new DbParam("@b2", bezeichner));
                    if (angelegt > 0)
                        hinweise.Add($"Wohnprofil '{bezeichner}' in der Kategorie DIN angelegt (ohne Nummer, ohne Werte)");
                    durchgefuehrt += angelegt;
                }
                // Commits only after every statement has succeeded; any exception reaches the
                // catch, which rolls back the whole step.
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                throw;
            }

        // The report is written after the commit, so a failed run leaves bericht unchanged.
        if (bericht != null)
        {
            // No notes means no category was handled and no profile was seeded.
            if (hinweise.Count == 0)
                bericht.Add("steht bereits - keine ausgelieferte Kategorie SIA 2024 oder VDI 2078, Wohnprofile der DIN stehen; nichts zu tun");
            foreach (var hinweis in hinweise)
                bericht.Add(hinweis);
            bericht.Add("uebrige Profile und alle Zuordnungen unberuehrt; kein Rechenweg liest eine Kategorie, der Referenzlauf bleibt byte-gleich");
        }
        // Total rows affected across delete, update and insert, not a count of categories.
        return durchgefuehrt;
    }

    static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
}
