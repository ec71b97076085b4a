using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 241 <c>betriebskalender_ferienliste</c>.
///
/// Legt die Tabelle der Ferienzeiten je Betriebskalender an: je Zeile ein
/// Anfangs- und ein Endtag (1 bis 365), geordnet nach der Spalte
/// <c>Reihenfolge</c>, mit optionalem Namen. Die Zeilen haengen per
/// ON DELETE CASCADE am Betriebskalender. Dazu kommt ein Suchindex je
/// Betriebskalender.
///
/// Der Schritt ist idempotent, legt die Tabelle leer an und aendert keine
/// vorhandene Zeile.
/// </summary>
public static class BetriebskalenderFerienlisteSchema
{
    /// <summary>Migrationsnummer des Schritts 241 (<c>betriebskalender_ferienliste</c>).</summary>
    public const int SCHRITT = 241;

    /// <summary>Tabelle der Ferienzeiten.</summary>
    public const string TAB_FERIEN = "Tab_Betriebskalenderferien";

    /// <summary>Tabelle der Betriebskalender.</summary>
    public const string TAB_KALENDER = "Tab_Betriebskalender";

    /// <summary>Die Spalte, die eine Ferienzeit an ihren Betriebskalender bindet.</summary>
    public const string SPALTE_KALENDER = "ID_Betriebskalender";

    /// <summary>Die Spalte der Reihenfolge, je Betriebskalender eindeutig.</summary>
    public const string SPALTE_REIHENFOLGE = "Reihenfolge";

    /// <summary>Die Spalte einer Ferienzeilenbezeichnung (optional, hoechstens
    /// hundert Zeichen).</summary>
    public const string SPALTE_NAME = "Name";

    /// <summary>Die Spalte des ersten Tages der Ferienzeit (INTEGER, 1 bis 365).</summary>
    public const string SPALTE_BEGINN = "Beginn";

    /// <summary>Die Spalte des letzten Tages der Ferienzeit (INTEGER, 1 bis 365).</summary>
    public const string SPALTE_ENDE = "Ende";

    /// <summary>Der Suchindex der Ferienzeiten je Betriebskalender.</summary>
    public const string INDEX_KALENDER = "Tab_Betriebskalenderferien_Kalender";

    /// <summary>Die hoechste Zeichenzahl der Spalte Name.</summary>
    public const int NAME_MAX = 100;

    private static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// Die Tabellen, von denen der Schritt lebt: der Betriebskalender, auf den die
    /// Ferienzeiten verweisen.
    /// </summary>
    public static IReadOnlyList<string> Voraussetzungen() => [TAB_KALENDER];

    /// <summary>Ob die Tabelle der Ferienzeiten steht.</summary>
    public static bool TabelleVorhanden() => DataRepository.TabelleVorhanden(TAB_FERIEN);

    /// <summary>
    /// Ob der Schritt nichts mehr zu tun hat: die Tabelle steht und ihr Suchindex
    /// ist angelegt.
    /// </summary>
    public static bool Vollstaendig()
    {
        // Without the table no index on it can exist.
        if (!TabelleVorhanden()) return false;
        // The index is looked up by name in sqlite_master; its presence is what marks the step as
        // done.
        var so = DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = ?",
            [new DbParam("?", INDEX_KALENDER)]);
        // An empty scalar result counts as "index missing".
        return so != null && so != DBNull.Value
            && Convert.ToInt64(so, CultureInfo.InvariantCulture) > 0L;
    }

    /// <summary>
    /// Legt Tabelle und Suchindex in einem eigenen Vorgang an, idempotent. Fehlt
    /// der Betriebskalender, bricht der Schritt ab.
    /// </summary>
    /// <returns>Die Zahl der Aenderungen: je angelegter Tabelle und Suchindex.</returns>
    public static int Ausfuehren(IList<string>? bericht)
    {
        void Halte(string r) => bericht?.Add(r);
        // The new table's foreign key points at Tab_Betriebskalender, so a missing calendar table
        // stops the step before anything is created.
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t
                    + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

        var tabelleOffen = !TabelleVorhanden();
        // Vollstaendig is false whenever the table is missing, so indexOffen is always true when
        // tabelleOffen is.
        var indexOffen = !Vollstaendig();
        var zahl = 0;

        if (tabelleOffen || indexOffen)
        {
            // Table and index share one transaction; a failed index also rolls back a table
            // created in the same run.
            using (var vg = DataRepository.Vorgang())
            {
                try
                {
                    if (tabelleOffen) vg.Ausfuehren(SQL_CREATE);
                    // The index is created in every case that reaches here, since indexOffen also
                    // covers a missing table.
                    vg.Ausfuehren(SQL_INDEX);
                    vg.Commit();
                }
                catch { vg.Rollback(); throw; }
            }
            // A first run counts 2, a run where only the index was missing counts 1, otherwise 0.
            if (tabelleOffen) { zahl++; Halte("Tab_Betriebskalenderferien angelegt"); }
            zahl++; Halte("Tab_Betriebskalenderferien_Kalender angelegt");
        }
        else
        {
            Halte("steht bereits - Tab_Betriebskalenderferien");
        }

        // Added on every run, including one that changed nothing.
        Halte("Die Liste entsteht leer; kein Referenzprojekt traegt einen Betriebskalender, der"
            + " Referenzlauf bleibt gleich");
        return zahl;
    }

    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

    /// <summary>Die Tabelle der Ferienzeiten je Betriebskalender, ein Anfangs- und
    /// ein Endtag je Ferienzeit.</summary>
    public static readonly string SQL_CREATE =
        "CREATE TABLE IF NOT EXISTS " + Q(TAB_FERIEN) + " (\n"
        + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
        + "    " + Q(SPALTE_KALENDER) + " INTEGER NOT NULL REFERENCES " + Q(TAB_KALENDER)
        + " (\"ID\") ON DELETE CASCADE,\n"
        + "    " + Q(SPALTE_REIHENFOLGE) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_REIHENFOLGE) + " >= 1),"
        + "\n"
        + "    " + Q(SPALTE_NAME) + " TEXT CHECK (" + Q(SPALTE_NAME) + " IS NULL OR length(" + Q(SPALTE_NAME)
        + ") <= " + NAME_MAX.ToString(CultureInfo.InvariantCulture) + "),\n"
        + "    " + Q(SPALTE_BEGINN) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_BEGINN) + " BETWEEN 1 AND 365),\n"
        + "    " + Q(SPALTE_ENDE) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_ENDE) + " BETWEEN 1 AND 365),\n"
        + "    UNIQUE (" + Q(SPALTE_KALENDER) + ", " + Q(SPALTE_REIHENFOLGE) + ")\n"
        + ") STRICT";

    /// <summary>Der Suchindex der Ferienzeiten je Betriebskalender.</summary>
    public static readonly string SQL_INDEX =
        "CREATE INDEX IF NOT EXISTS " + Q(INDEX_KALENDER) + " ON " + Q(TAB_FERIEN) + " (" + Q(SPALTE_KALENDER) + ")";
}
