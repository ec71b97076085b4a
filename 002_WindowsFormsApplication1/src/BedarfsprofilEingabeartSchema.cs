using System.Globalization;
using static System.FormattableString;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 234 <c>bedarfsprofil_eingabeart</c>.
///
/// Legt die Spalte <c>Eingabeart</c> an den Prozesswaerme- und
/// Brauchwasserzuordnungen an, die Spalte <c>Nutzungstage_Norm</c> am
/// Kaeltekatalog und an den Kaeltezeilen sowie die Spalte
/// <c>Ferien_wie_Sonntag</c> am Betriebskalender. Eine Zuordnung ohne
/// Eingabeart gilt als "jahr".
///
/// Der Schritt ist idempotent: er legt nur fehlende Spalten an und traegt in
/// die Katalogvorlage 8 die 230 Nutzungstage ein, solange ihr Feld leer ist.
/// Stimmte die Pruefsumme dieser Vorlage vor dem Eintrag, wird sie danach neu
/// gebildet. Weitere Zeilen werden nicht geaendert.
/// </summary>
public static class BedarfsprofilEingabeartSchema
{
    /// <summary>Migrationsnummer des Schritts 234 (<c>bedarfsprofil_eingabeart</c>).</summary>
    public const int SCHRITT = 234;

    /// <summary>Tabelle der Prozesswaermezuordnungen.</summary>
    public const string TAB_PROZESS = "Z_Projekt_Prozesswaerme";

    /// <summary>Tabelle der Brauchwasserzuordnungen.</summary>
    public const string TAB_BRAUCHWASSER = "Z_Projekt_Brauchwasser";

    /// <summary>Tabelle des Kaeltekatalogs.</summary>
    public const string TAB_KAELTE_STAMM = "Tab_Kaeltebedarf_STAMM";

    /// <summary>Tabelle der projektgebundenen Kaeltezeilen.</summary>
    public const string TAB_KAELTE = "Tab_Kaeltebedarf";

    /// <summary>Die Spalte der Eingabeart einer Zuordnung.</summary>
    public const string SPALTE_EINGABEART = "Eingabeart";

    /// <summary>Die neue Spalte des Kaeltekatalogs und der Kaeltezeilen.</summary>
    public const string SPALTE_NUTZUNGSTAGE = "Nutzungstage_Norm";

    /// <summary>Tabelle der Betriebskalender.</summary>
    public const string TAB_KALENDER = "Tab_Betriebskalender";

    /// <summary>Die neue Spalte des Betriebskalenders.</summary>
    public const string SPALTE_FERIEN_WIE_SONNTAG = "Ferien_wie_Sonntag";

    /// <summary>Die kuerzeste zulaessige Nutzungsdauer.</summary>
    public const int NUTZUNGSTAGE_MIN = 1;

    /// <summary>Die laengste zulaessige Nutzungsdauer.</summary>
    public const int NUTZUNGSTAGE_MAX = 365;

    /// <summary>Der Katalogschluessel der Vorlage 8.</summary>
    public const string SAAT_SCHLUESSEL = "KB:PROZESSKAELTE_EINSCHICHTIG";

    /// <summary>Die Zeilen-ID der Vorlage 8.</summary>
    public const int SAAT_ID = 8;

    /// <summary>Die Nutzungsdauer der Vorlage 8, 230 Tage.</summary>
    public const int SAAT_NUTZUNGSTAGE = 230;

    /// <summary>Die normalisierte Eingabeart einer Zuordnung.</summary>
    public static string Eingabeart(object? wert) => KaeltebedarfsprofilVorlagenSchema.Eingabeart(wert);

    /// <summary>
    /// Die Nutzungstage aus einem Wert des Katalogs oder der Zeile, oder
    /// <c>null</c>, wenn der Wert leer, keine Zahl oder ausserhalb von 1 bis 365 ist.
    /// </summary>
    public static int? Nutzungstage(object? wert)
    {
        // A database NULL arrives as DBNull.Value, so both forms of null count as "no value".
        if (wert == null || wert == DBNull.Value) return null;
        // The value is turned into invariant text and parsed invariantly, so a stored 229.6 gives
        // 230, while a text like "229,6" does not parse and yields null.
        if (!double.TryParse(Convert.ToString(wert, CultureInfo.InvariantCulture),
                NumberStyles.Float, CultureInfo.InvariantCulture, out var roh)) return null;
        // Math.Round rounds ties to even: 230.5 gives 230, and 0.5 gives 0, which the range check
        // below rejects.
        var t = (int)Math.Round(roh);
        // The bounds match the CHECK in TYP_NUTZUNGSTAGE, so a value accepted here fits the
        // column.
        if (t < NUTZUNGSTAGE_MIN || t > NUTZUNGSTAGE_MAX) return null;
        return t;
    }

    /// <summary>Die Tabellen, die der Schritt 234 voraussetzt.</summary>
    public static IReadOnlyList<string> Voraussetzungen()
        => [TAB_PROZESS, TAB_BRAUCHWASSER, TAB_KAELTE_STAMM, TAB_KAELTE, TAB_KALENDER];

    /// <summary>Ob die Spalte <c>Ferien_wie_Sonntag</c> am Betriebskalender steht.</summary>
    public static bool FerienWieSonntagLesbar()
        => DataRepository.SpalteVorhanden(TAB_KALENDER, SPALTE_FERIEN_WIE_SONNTAG);

    /// <summary>Der ALTER-TABLE-Befehl einer der Spalten.</summary>
    public static string Anlegen((string, string, string) s)
        => "ALTER TABLE " + Q(s.Item1) + " ADD COLUMN " + Q(s.Item2) + " " + s.Item3;

    /// <summary>Ob die Spalte <c>Eingabeart</c> an der Tabelle steht.</summary>
    public static bool EingabeartLesbar(string tabelle)
        => DataRepository.SpalteVorhanden(tabelle, SPALTE_EINGABEART);

    /// <summary>
    /// Ob die Nutzungstage des Kaeltekatalogs gelesen und geschrieben werden duerfen.
    /// </summary>
    public static bool NutzungstageLesbar()
        => DataRepository.SpalteVorhanden(TAB_KAELTE_STAMM, SPALTE_NUTZUNGSTAGE);

    /// <summary>
    /// Ob alle Spalten des Schritts stehen; siehe auch <see cref="Vollstaendig"/>.
    /// </summary>
    public static bool SchemaVollstaendig()
        => SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Item1, s.Item2));

    /// <summary>
    /// Ob die Spalten stehen und die Vorlage 8 ihre Nutzungstage traegt.
    /// </summary>
    public static bool Vollstaendig() => SchemaVollstaendig() && SaatOffen() == 0;

    /// <summary>
    /// 1, wenn die Spalte der Nutzungstage fehlt oder die Vorlage 8 noch keine
    /// Nutzungstage traegt, sonst 0.
    /// </summary>
    public static int SaatOffen()
    {
        // Without the column the template cannot carry its days yet, so the seed counts as open.
        if (!NutzungstageLesbar()) return 1;
        var z = SaatZeile();
        // A missing template row (other ID or key) counts as done, so Vollstaendig does not stay
        // false on a database that lacks it.
        return z != null && z[SPALTE_NUTZUNGSTAGE] == DBNull.Value ? 1 : 0;
    }

    /// <summary>
    /// Traegt Schritt 234 ein: jede fehlende Spalte per ALTER TABLE in einem
    /// gemeinsamen Vorgang, danach die Nutzungstage der Vorlage 8.
    /// </summary>
    /// <returns>Die Zahl der angelegten Spalten; 0, wenn sie alle standen.</returns>
    public static int Ausfuehren(IList<string>? bericht)
    {
        void Halte(string r) => bericht?.Add(r);
        // All tables are checked before any ALTER, so a missing one stops the step before anything
        // changes.
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t
                    + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

        // Only absent columns are added; ALTER TABLE ADD COLUMN fails on an existing column, so
        // this keeps a rerun harmless.
        var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Item1, s.Item2)).ToList();
        if (offen.Count > 0)
        {
            // All columns go in one transaction: if one ALTER fails, the rollback also removes
            // those added before it, and the exception is passed on.
            using (var vg = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var s in offen) vg.Ausfuehren(Anlegen(s));
                    vg.Commit();
                }
                catch
                {
                    vg.Rollback();
                    throw;
                }
            }
            // Reported only after the commit, so the report never lists a column that was rolled
            // back.
            if (bericht != null)
                foreach (var s in offen) bericht.Add(s.Item1 + "." + s.Item2 + " angelegt");
        }
        else
        {
            Halte("Eingabeart, Nutzungstage und Ferien wie Sonntag stehen bereits");
        }

        // Runs after the columns exist, because the update writes Nutzungstage_Norm, and runs even
        // when all columns already stood, so a rerun still seeds a template left empty.
        Saeen(bericht);

        // The note rests on DEFAULT 0 filling Ferien_wie_Sonntag in existing calendar rows, while
        // Eingabeart and Nutzungstage_Norm stay NULL there.
        if (bericht != null)
            Halte("KEIN UPDATE an Zuordnungen und Kalendern; jeder Betriebskalender rechnet mit"
                + " Ferien_wie_Sonntag = 0 wie bisher, jede Prozesswaerme- und Brauchwasserzuordnung rechnet"
                + " mit Eingabeart 'jahr', die Kaeltezeilen 1-6 bleiben unberuehrt, der Referenzlauf bleibt byte-gleich");
        // Counts columns only; a seeded template is reported but not counted.
        return offen.Count;
    }

    /// <summary>
    /// Traegt die 230 Tage in die Vorlage 8 ein. Stimmte ihre Pruefsumme vor dem
    /// Eintrag, wird sie danach neu gebildet.
    /// </summary>
    private static void Saeen(IList<string>? bericht)
    {
        var z = SaatZeile();
        // A value already in the template is never overwritten.
        if (z == null || z[SPALTE_NUTZUNGSTAGE] != DBNull.Value) return;

        // The checksum is rebuilt only if it matched before the update; a row whose stored
        // checksum already disagreed is not made to agree by this step.
        var zuBefohlen = false;
        var katalog = Katalogfassung.Tabelle(TAB_KAELTE_STAMM);
        if (katalog != null && Katalogfassung.SpaltenVorhanden(TAB_KAELTE_STAMM)
            && z["Katalog_Pruefsumme"] != DBNull.Value)
        {
            // Compared before the update, because afterwards the row's data changes and the old
            // checksum no longer fits it.
            zuBefohlen = string.Equals(
                Convert.ToString(z["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                Katalogfassung.PruefsummeDerZeile(katalog, Katalogfassung.VorhandeneFachspalten(katalog),
                    z, Katalogfassung.LeseOhneVorgang),
                StringComparison.Ordinal);
        }
        // IS NULL in the WHERE keeps any value written since the read; a false result aborts the
        // step with an exception.
        if (!DataRepository.ExecuteSQL(
                "UPDATE " + Q(TAB_KAELTE_STAMM) + " SET " + Q(SPALTE_NUTZUNGSTAGE)
                + " = ? WHERE \"ID\" = ? AND " + Q(SPALTE_NUTZUNGSTAGE) + " IS NULL",
                [new DbParam("@tage", SAAT_NUTZUNGSTAGE), new DbParam("@id", SAAT_ID)]))
            throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Nutzungstage der Vorlage "
                + Invariant($"{SAAT_ID}") + " liessen sich nicht setzen.");
        bericht?.Add("Tab_Kaeltebedarf_STAMM: Vorlage " + Invariant($"{SAAT_ID}") + " mit "
            + Invariant($"{SAAT_NUTZUNGSTAGE}") + " Nutzungstagen nach Norm");

        // Only row 8 of the catalog is passed for rebuilding.
        if (zuBefohlen)
            GeraetekostenEntfallSchema.PruefsummenNeuBilden(
                new Dictionary<string, List<long>> { [TAB_KAELTE_STAMM] = new List<long> { SAAT_ID } }, bericht);
    }

    /// <summary>
    /// Die Zeile der Vorlage 8, oder <c>null</c>, wenn die Schluesselspalte, die
    /// Zeile oder die Spalte der Nutzungstage fehlt.
    /// </summary>
    private static System.Data.DataRow? SaatZeile()
    {
        // Without the key column the SELECT below would name a missing column, so the row counts
        // as absent.
        if (!DataRepository.SpalteVorhanden(TAB_KAELTE_STAMM, "Katalog_Schluessel")) return null;
        // ID and key must both match, so a row 8 holding another catalog entry is never seeded.
        var t = DataRepository.GetDataTable(
            "SELECT * FROM " + Q(TAB_KAELTE_STAMM) + " WHERE \"ID\" = ? AND " + Q("Katalog_Schluessel")
            + " = ?", [new DbParam("@id", SAAT_ID), new DbParam("@schl", SAAT_SCHLUESSEL)]);
        // The column check lets callers read Nutzungstage_Norm from the row without an error.
        return t != null && t.Rows.Count > 0 && t.Columns.Contains(SPALTE_NUTZUNGSTAGE)
            ? t.Rows[0] : null;
    }

    /// <summary>
    /// Die Eingabearten der Zuordnungen eines Projekts nach ihrer ID; leer, wenn
    /// die Spalte fehlt.
    /// </summary>
    public static Dictionary<int, string> EingabeartenDerZuordnungen(string tabelle, int idProjekt)
    {
        var arten = new Dictionary<int, string>();
        // Without the column the result is empty, so callers get no entry rather than "jahr".
        if (!EingabeartLesbar(tabelle)) return arten;
        var t = DataRepository.GetDataTable(
            "SELECT * FROM " + Q(tabelle) + " WHERE \"ID_Projekt\" = ?", [new DbParam("@p", idProjekt)]);
        if (t == null || !t.Columns.Contains(SPALTE_EINGABEART)) return arten;
        foreach (System.Data.DataRow r in t.Rows)
            arten[Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture)] = Eingabeart(r[SPALTE_EINGABEART]);
        return arten;
    }

    /// <summary>
    /// Speichert die Eingabeart einer Zuordnung. Ohne die Spalte gilt "jahr" als
    /// gespeichert; jede andere Eingabeart wird dann als Fehler gemeldet.
    /// </summary>
    public static bool EingabeartSetzen(string tabelle, int idZ, string wert)
    {
        // The test against "jahr" below uses the normalized value, not the raw argument.
        var art = Eingabeart(wert);
        if (!EingabeartLesbar(tabelle))
        {
            // Without the column every assignment already counts as "jahr", so saving it is
            // reported as success with no write.
            if (art == "jahr") return true;
            DataRepository.FehlerMelden("Die Eingabeart \"" + art + "\" laesst sich erst nach Schemaschritt "
                + Nr + " speichern (" + tabelle + ").");
            return false;
        }
        return DataRepository.ExecuteSQL(
            "UPDATE " + Q(tabelle) + " SET " + Q(SPALTE_EINGABEART) + " = ? WHERE \"ID\" = ?",
            [new DbParam("@e", art), new DbParam("@id", idZ)]);
    }

    /// <summary>
    /// Double quotes make the names SQL identifiers, not string literals.
    /// </summary>
    private static string Q(string s) => "\"" + s + "\"";

    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

    /// <summary>Die Spaltenart der Eingabeart.</summary>
    public static readonly string TYP_EINGABEART = KaeltebedarfsprofilVorlagenSchema.TYP_EINGABEART;

    /// <summary>Die Spaltenart der Nutzungstage: leer oder 1 bis 365.</summary>
    public static readonly string TYP_NUTZUNGSTAGE =
        "INTEGER CHECK (" + Q(SPALTE_NUTZUNGSTAGE) + " IS NULL OR (" + Q(SPALTE_NUTZUNGSTAGE) + " >= "
        + NUTZUNGSTAGE_MIN.ToString(CultureInfo.InvariantCulture) + " AND " + Q(SPALTE_NUTZUNGSTAGE) + " <= "
        + NUTZUNGSTAGE_MAX.ToString(CultureInfo.InvariantCulture) + "))";

    /// <summary>Die Spaltenart von Ferien_wie_Sonntag: 0 oder 1, Vorgabe 0.</summary>
    public static readonly string TYP_FERIEN_WIE_SONNTAG =
        "INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_FERIEN_WIE_SONNTAG) + " IN (0,1))";

    /// <summary>Die Spalten des Schritts: Tabelle, Spalte, Spaltenart.</summary>
    public static readonly IReadOnlyList<(string, string, string)> SPALTEN = new (string, string, string)[]
    {
        (TAB_PROZESS, SPALTE_EINGABEART, TYP_EINGABEART),
        (TAB_BRAUCHWASSER, SPALTE_EINGABEART, TYP_EINGABEART),
        (TAB_KAELTE_STAMM, SPALTE_NUTZUNGSTAGE, TYP_NUTZUNGSTAGE),
        (TAB_KAELTE, SPALTE_NUTZUNGSTAGE, TYP_NUTZUNGSTAGE),
        (TAB_KALENDER, SPALTE_FERIEN_WIE_SONNTAG, TYP_FERIEN_WIE_SONNTAG),
    };
}
