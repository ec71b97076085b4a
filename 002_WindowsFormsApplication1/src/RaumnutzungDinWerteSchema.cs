using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schritt 231 - die Nutzungsprofile des Katalogs "DIN_V_18599_10" mit den Werten der Fassung 2025-10 fuellen.<para/>
/// Gesaet wird nur in ausgelieferte Profile (<c>ReadOnly</c> = 1), deren Wertspalten noch alle leer sind; eine
/// vorhandene Zahl wird nie ueberschrieben. Die Beschreibung wird nur gesetzt, wenn sie leer ist oder noch den
/// ausgelieferten Text traegt. Quellenhinweis und Beschreibung des Katalogs werden nur ersetzt, solange sie leer
/// sind oder noch die alte Fassung tragen. Idempotent.
/// </summary>
public static class RaumnutzungDinWerteSchema
{
    public const int SCHRITT = 231;

    /// <summary>Die Tabellen, die vor dem Schritt stehen muessen.</summary>
    public static IReadOnlyList<string> Voraussetzungen()
        => ["Tab_Raumnutzungskatalog", "Tab_Raumnutzungsprofil"];

    /// <summary>
    /// Die Wertspalten von Tab_Raumnutzungsprofil: die Kennwertspalten aus
    /// <see cref="RaumnutzungSchema.SPALTEN_KENNWERTE"/>, dazu <c>Aussenluft_Person</c>.
    /// </summary>
    public static IReadOnlyList<string> Wertspalten { get; } =
        RaumnutzungSchema.SPALTEN_KENNWERTE.Select(s => s.Item1).Concat(["Aussenluft_Person"]).ToList();

    private static readonly string Q_PROFIL = "\"Tab_Raumnutzungsprofil\"";
    private static readonly string Q_KATALOG = "\"Tab_Raumnutzungskatalog\"";
    private static readonly string DIN_KATALOG = "\"ID_Katalog\" IN (SELECT k.\"ID\" FROM " + Q_KATALOG +
        " k WHERE k.\"Art\" = ? AND k.\"ReadOnly\" = 1)";
    /// <summary>
    /// A profile counts as empty only if every value column is NULL. A single stored number, even
    /// 0, keeps the whole row out of seeding.
    /// </summary>
    private static readonly string LEER = string.Join(" AND ", Wertspalten.Select(s => $"\"{s}\" IS NULL"));
    private static readonly string SETZEN = "UPDATE " + Q_PROFIL + " SET " +
        string.Join(", ", Wertspalten.Select(s => $"\"{s}\" = ?")) +
        ", \"Werte_Herkunft\" = NULL, \"Werte_Quelle\" = NULL, \"Werte_Datum\" = NULL, \"Beschreibung\" = IIF(\"Beschreibung\" " +
        "IS NULL OR \"Beschreibung\" = '' OR \"Beschreibung\" = ?, ?, \"Beschreibung\") WHERE \"ID\" = ? AND \"ReadOnly\" = 1";
    /// <summary>Das Saeen: nur eine leere Zeile, nur ein ausgeliefertes Profil.</summary>
    private static readonly string SQL_SAEN = SETZEN + " AND " + LEER;
    /// <summary>Setzt ein eingelesenes Profil auf die Saatwerte und die Saatbeschreibung zurueck.</summary>
    private static readonly string SQL_ZURUECK = "UPDATE " + Q_PROFIL + " SET " +
        string.Join(", ", Wertspalten.Select(s => $"\"{s}\" = ?")) +
        ", \"Werte_Herkunft\" = NULL, \"Werte_Quelle\" = NULL, \"Werte_Datum\" = NULL, \"Beschreibung\" = ? WHERE \"ID\" = ? " +
        "AND \"ReadOnly\" = 1 AND \"Werte_Herkunft\" = ?";

    /// <summary>Die Profile des Katalogs mit Kennung, Nummer, Bezeichner, Beschreibung, Herkunft, Werten und dem Leer-Merker.</summary>
    private static readonly string SQL_PROFILE = "SELECT \"ID\", \"Nummer\", \"Bezeichner\", \"Beschreibung\", " +
        "\"Werte_Herkunft\", " + string.Join(", ", Wertspalten.Select(s => $"\"{s}\"")) + ", IIF(" + LEER + ", 1, 0) AS \"Leer\" " +
        "FROM " + Q_PROFIL + " WHERE \"ReadOnly\" = 1 AND " + DIN_KATALOG + " ORDER BY \"ID\"";
    private static readonly string SQL_KATALOG_QUELLE = "UPDATE " + Q_KATALOG + " SET \"Quellenhinweis\" = ? WHERE " +
        "\"Art\" = ? AND \"ReadOnly\" = 1 AND (\"Quellenhinweis\" IS NULL OR \"Quellenhinweis\" = '' OR \"Quellenhinweis\" = ?)";
    /// <summary>Die Beschreibung des Katalogs nur dort, wo sie leer ist oder noch den alten Text traegt.</summary>
    private static readonly string SQL_KATALOG_BESCHREIBUNG = "UPDATE " + Q_KATALOG + " SET \"Beschreibung\" = ? WHERE " +
        "\"Art\" = ? AND \"ReadOnly\" = 1 AND (\"Beschreibung\" IS NULL OR \"Beschreibung\" = '' OR \"Beschreibung\" = ?)";
    /// <summary>Zaehlt die Kataloge, deren Quellenhinweis oder Beschreibung noch leer ist oder den alten Text traegt.</summary>
    private static readonly string SQL_KATALOG_OFFEN = "SELECT COUNT(*) FROM " + Q_KATALOG + " WHERE " +
        "\"Art\" = ? AND \"ReadOnly\" = 1 AND (\"Quellenhinweis\" IS NULL OR \"Quellenhinweis\" = '' OR \"Quellenhinweis\" = ? " +
        "OR \"Beschreibung\" IS NULL OR \"Beschreibung\" = '' OR \"Beschreibung\" = ?)";

    /// <summary>Beide Tabellen sind da, und die Spalten des Normwerte-Schritts sind lesbar.</summary>
    private static bool VoraussetzungenStehen()
        => Voraussetzungen().All(DataRepository.TabelleVorhanden) && RaumnutzungNormwerteSchema.Lesbar();

    /// <summary>
    /// Liest die Profilzeilen des Katalogs ueber einen gegebenen Leser und baut je Zeile eine <see cref="Zeile"/>.
    /// </summary>
    internal static List<Zeile> Zeilen(Func<string, DbParam[], DataTable> lese)
    {
        // The parameter names only label the values; the statement binds "?" by position. The
        // catalog filter also requires ReadOnly = 1, so user catalogs of the same kind are never
        // read.
        var t = lese(SQL_PROFILE, [new DbParam("@a", "DIN_V_18599_10")]);
        var zeilen = new List<Zeile>();
        if (t == null)
        {
            return zeilen;
        }
        foreach (DataRow r in t.Rows)
        {
            zeilen.Add(new Zeile(
                Convert.ToInt64(r["ID"], CultureInfo.InvariantCulture),
                Text(r["Nummer"])!,
                Text(r["Bezeichner"])!,
                Text(r["Beschreibung"]),
                Text(r["Werte_Herkunft"]),
                Wertspalten.Select(s => r[s] is DBNull ? null : r[s]).ToArray(),
                Convert.ToInt64(r["Leer"], CultureInfo.InvariantCulture) == 1));
        }
        return zeilen;
    }

    /// <summary>Ob die Voraussetzungen des Schritts stehen.</summary>
    internal static bool Lesbar() => VoraussetzungenStehen();

    /// <summary>
    /// The step number is formatted invariantly, so messages do not depend on the current culture.
    /// </summary>
    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// NULL and DBNull both become null. Nummer and Bezeichner are assumed to be non-null here.
    /// </summary>
    private static string? Text(object? o) => o is null || o is DBNull ? null
        : Convert.ToString(o, CultureInfo.InvariantCulture);

    /// <summary>
    /// Die noch zu saeenden Profile plus 1, wenn ein Katalogtext noch offen ist; <c>-1</c>, wenn die
    /// Voraussetzungen fehlen.
    /// </summary>
    public static int Offen()
    {
        if (!VoraussetzungenStehen())
        {
            return -1;
        }
        // Profiles without a seed row are not counted, because there is nothing to seed into them.
        // Offen can reach 0 while such profiles stay empty.
        var leer = Zeilen((s, p) => DataRepository.GetDataTable(s, p)).Count(z => z.Leer && z.Saat is not null);
        var kat = Convert.ToInt32(DataRepository.ExecuteScalar(SQL_KATALOG_OFFEN, [new DbParam("@a", "DIN_V_18599_10"),
            new DbParam("@q", "DIN/TS 18599-10:2025-10, Energetische Bewertung von Gebäuden – Teil 10: Nutzungsrandbedingungen, " +
                "Klimadaten; ersetzt DIN V 18599-10:2018-09. Werte trägt der Anwender aus seiner lizenzierten Ausgabe ein oder importiert sie."),
            new DbParam("@b", "Nutzungsprofile nach DIN/TS 18599-10 mit Nummer und Name, ohne Werte")]), CultureInfo.InvariantCulture);
        // Open catalog texts add at most 1, however many catalogs or fields are still open. With 3
        // empty profiles and an old source note, the result is 4.
        return leer + (kat > 0 ? 1 : 0);
    }

    /// <summary>Sind alle Profile mit Werten gefuellt und die Katalogtexte abgeloest?</summary>
    public static bool Vollstaendig() => Offen() == 0;

    /// <summary>
    /// Saeet die Werte in die leeren Profile und loest die Katalogtexte ab. Idempotent. Rueckgabe ist die
    /// Anzahl der gesaeten Profile (0, wenn alles steht). Fehlt eine Tabelle oder sind die Spalten des
    /// Normwerte-Schritts nicht lesbar, wird eine <see cref="InvalidOperationException"/> geworfen.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // Each table is checked on its own so the exception names the one that is missing. Offen
        // and Abweichungen return -1 or an empty list instead of throwing.
        foreach (var n in Voraussetzungen())
        {
            if (!DataRepository.TabelleVorhanden(n))
            {
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + n + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }
        }
        if (!RaumnutzungNormwerteSchema.Lesbar())
        {
            throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Spalten des Schritts " + 220.ToString(CultureInfo.InvariantCulture) + " fehlen.");
        }

        int gesaet, kat, leer, vorhanden;
        using (var v = DataRepository.Vorgang())
        {
            try
            {
                var zeilen = Zeilen(v.Lese);
                // Rows without a seed are counted whatever they hold. Rows with a seed and at
                // least one value are counted in vorhanden and left untouched.
                leer = zeilen.Count(z => z.Saat is null);
                vorhanden = zeilen.Count(z => !z.Leer && z.Saat is not null);
                gesaet = 0;
                foreach (var z in zeilen.Where(z => z.Leer && z.Saat is not null))
                {
                    // SQL_SAEN still carries the LEER condition. A row that gained a value after
                    // it was read updates 0 rows. gesaet therefore counts the rows actually
                    // written, not the candidates.
                    gesaet += v.Ausfuehren(SQL_SAEN, Parameter(z.Saat!, z.Id));
                }
                // kat adds the rows changed by both updates. One catalog whose source note and
                // description are both replaced gives 2, so kat counts fields, not catalogs.
                kat = v.Ausfuehren(SQL_KATALOG_QUELLE, [new DbParam("@q", "DIN/TS 18599-10:2025-10, Energetische Bewertung von " +
                    "Gebäuden – Teil 10: Nutzungsrandbedingungen, Klimadaten; ersetzt DIN V 18599-10:2018-09. Ausgeliefert mit den Werten " +
                    "der Tabellen 5 bis 7 der Fassung 2025-10; abweichende Werte liest der Anwender über „Normwerte einlesen“ ein."),
                    new DbParam("@a", "DIN_V_18599_10"), new DbParam("@alt", "DIN/TS 18599-10:2025-10, Energetische Bewertung von " +
                    "Gebäuden – Teil 10: Nutzungsrandbedingungen, Klimadaten; ersetzt DIN V 18599-10:2018-09. Werte trägt der Anwender " +
                    "aus seiner lizenzierten Ausgabe ein oder importiert sie.")]) +
                    v.Ausfuehren(SQL_KATALOG_BESCHREIBUNG, [new DbParam("@b", "Nutzungsprofile nach DIN/TS 18599-10:2025-10 mit " +
                    "Nummer, Name und Werten der Norm"), new DbParam("@a", "DIN_V_18599_10"), new DbParam("@alt", "Nutzungsprofile " +
                    "nach DIN/TS 18599-10 mit Nummer und Name, ohne Werte")]);
                // Seeding and both catalog updates are committed together. A failure anywhere
                // rolls everything back, so a retry starts from the same state.
                v.Commit();
            }
            catch
            {
                v.Rollback();
                throw;
            }
        }

        if (bericht is not null)
        {
            // "Nothing to do" requires that neither profiles nor catalog texts were changed.
            bericht.Add(gesaet == 0 && kat == 0
                ? "steht bereits - die DIN-Nutzungsprofile tragen ihre Werte; nichts zu tun"
                : "Tab_Raumnutzungsprofil: " + gesaet + " DIN-Profil(e) mit den Werten der Fassung 2025-10 gesaet, " + vorhanden + " mit vorhandenen Werten unberuehrt, " + leer + " ohne Saatzeile; Kategorietexte: " + kat);
            bericht.Add("kein Zeilenbild, keine Stundenprofile; kein Referenzprojekt nutzt ein Nutzungsprofil, der Referenzlauf bleibt byte-gleich");
        }
        return gesaet;
    }

    /// <summary>
    /// Setzt die eingelesenen Profile (Herkunft EINGELESEN), fuer die es eine Saatzeile gibt, auf die Saatwerte
    /// und die Saatbeschreibung zurueck und leert ihre Herkunftsangaben. Rueckgabe ist die Zahl der
    /// zurueckgesetzten Profile.
    /// </summary>
    internal static int Wiederherstellen(DbVorgang v)
    {
        if (v is null)
        {
            throw new ArgumentNullException(nameof(v));
        }
        var n = 0;
        // Only profiles marked EINGELESEN are reset. The statement checks the origin again, so a
        // row whose origin has changed in the meantime stays as it is.
        foreach (var z in Zeilen(v.Lese).Where(z => z.Saat is not null && z.Herkunft == "EINGELESEN"))
        {
            // SQL_ZURUECK binds by position too: the values, then the description, then the ID,
            // then the origin. It has no LEER guard, so imported numbers are overwritten on
            // purpose.
            var p = Wertparameter(z.Saat!).ToList();
            p.Add(new DbParam("@b", z.Saat!.Beschreibung));
            p.Add(new DbParam("@id", z.Id));
            p.Add(new DbParam("@h", "EINGELESEN"));
            n += v.Ausfuehren(SQL_ZURUECK, p.ToArray());
        }
        return n;
    }

    /// <summary>Die Wertparameter in der Reihenfolge von <see cref="Wertspalten"/>.</summary>
    internal static List<DbParam> Wertparameter(Raumnutzungsprofil saat)
    {
        var w = Werte(saat);
        var p = new List<DbParam>();
        // The names @w0, @w1 and so on only mirror the position. What matters is that the order is
        // the same as Wertspalten, which is the order of the SET list in both statements.
        for (var i = 0; i < w.Length; i++)
        {
            p.Add(new DbParam("@w" + i.ToString(CultureInfo.InvariantCulture), w[i]));
        }
        return p;
    }

    /// <summary>
    /// <c>true</c>, wenn beide Wertfolgen gleich lang sind und Stelle fuer Stelle gleich sind.
    /// </summary>
    internal static bool WerteGleich(object?[]? soll, object?[]? ist)
        => soll is not null && ist is not null && soll.Length == ist.Length
           && Enumerable.Range(0, soll.Length).All(i => Gleich(soll[i], ist[i]));

    /// <summary>
    /// Die Nutzungsprofile, deren Werte nicht den Saatwerten entsprechen; ein Profil ohne Saatzeile weicht ab,
    /// sobald es einen Wert traegt. Leer, wenn die Voraussetzungen fehlen.
    /// </summary>
    public static IReadOnlyList<string> Abweichungen()
    {
        if (!VoraussetzungenStehen())
        {
            return Array.Empty<string>();
        }
        var baustellen = new List<string>();
        foreach (var z in Zeilen((s, p) => DataRepository.GetDataTable(s, p)))
        {
            // Without a seed row the expected value is all NULL. Any stored value then counts as a
            // deviation.
            var soll = z.Saat is null ? new object?[Wertspalten.Count] : Werte(z.Saat);
            // The comparison runs over the expected length. Werte is read in the same Wertspalten
            // order, so both arrays have the same length.
            if (!Enumerable.Range(0, soll.Length).All(i => Gleich(soll[i], z.Werte[i])))
            {
                baustellen.Add(z.Nummer + " " + z.Bezeichner);
            }
        }
        return baustellen;
    }

    /// <summary>
    /// Die Werte eines Profils in der Reihenfolge von <see cref="Wertspalten"/>; Wahrheitswerte werden zu 1 oder 0.
    /// </summary>
    public static object?[] Werte(Raumnutzungsprofil p)
        => p.Kennwerte().Concat(new object?[] { p.Aussenluft_Person })
            .Select(w => (object?)(w is bool b ? (b ? 1 : 0) : w)).ToArray();

    /// <summary>Die Parameter des Saatsatzes: die Zahlen, der ausgelieferte Text und die Kennung des Profils.</summary>
    private static DbParam[] Parameter(Raumnutzungsprofil saat, long id)
    {
        // SQL_SAEN binds its "?" markers by position, so this order must match the statement: the
        // value columns in Wertspalten order, then the shipped description it compares against,
        // then the new description, then the ID. Swapping @balt and @b would overwrite
        // descriptions the user has edited.
        var p = Wertparameter(saat).ToList();
        p.Add(new DbParam("@balt", "Nutzungsrandbedingungen für Wohngebäude nach DIN/TS 18599-10:2025-10, Tabelle 5; ohne Nummer in der Norm"));
        p.Add(new DbParam("@b", saat.Beschreibung));
        p.Add(new DbParam("@id", id));
        return p.ToArray();
    }

    /// <summary>
    /// Gleichheit zweier Werte: Text ordinal, Zahlen auf 1e-9.
    /// </summary>
    private static bool Gleich(object? a, object? b)
    {
        // NULL equals only NULL. A 0 in the database does not match a missing seed value.
        if (a is null || b is null)
        {
            return a is null && b is null;
        }
        // If either side is text, both sides are compared as invariant strings. The number 1 and
        // the text "1" are equal, and "1.0" and "1" are not.
        if (a is string || b is string)
        {
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }
        // Numbers are compared with a tolerance of 1e-9. A value stored as a double, such as
        // 0.30000000000000004, still matches a seed of 0.3. Werte has already turned booleans into
        // 1 or 0.
        var x = Convert.ToDouble(a, CultureInfo.InvariantCulture);
        var y = Convert.ToDouble(b, CultureInfo.InvariantCulture);
        return Math.Abs(x - y) <= 1e-9;
    }

    /// <summary>Eine Profilzeile - Kennung, Nummer, Bezeichner, Beschreibung, Herkunft, Werte und Leer-Merker.</summary>
    internal sealed record Zeile(long Id, string Nummer, string Bezeichner, string? Beschreibung, string? Herkunft,
        object?[] Werte, bool Leer)
    {
        /// <summary>
        /// The seed is looked up again from the number and designation on every access. A profile
        /// whose number or name differs from the seed table has no seed and is never seeded or
        /// reset.
        /// </summary>
        public Raumnutzungsprofil? Saat => RaumnutzungDinSaat.Zu(Nummer, Bezeichner);
    }
}
