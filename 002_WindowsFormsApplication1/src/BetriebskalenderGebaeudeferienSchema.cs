using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 268 <c>betriebskalender_gebaeude_ferien</c>.
///
/// Legt an den Zuordnungen die Spalte <c>ID_Gebaeude_Ferien</c> an, die auf
/// ein Gebaeude verweist und beim Loeschen des Gebaeudes leer wird. Der
/// Schritt ist idempotent, legt nur fehlende Spalten in einem gemeinsamen
/// Vorgang an und aendert keine vorhandene Zeile; jede Spalte entsteht leer.
/// </summary>
public static class BetriebskalenderGebaeudeferienSchema
{
    /// <summary>Migrationsnummer des Schritts 268 (<c>betriebskalender_gebaeude_ferien</c>).</summary>
    public const int SCHRITT = 268;

    /// <summary>
    /// Die Spalte, die eine Zuordnung mit einem Gebaeude verbindet.
    /// </summary>
    public const string SPALTE = "ID_Gebaeude_Ferien";

    /// <summary>Tabelle der Gebaeude.</summary>
    public const string TAB_GEBAEUDE = "Tab_Gebaeude";

    /// <summary>
    /// Die Spaltenart: ein INTEGER, das auf eine Gebaeudezeile verweist und beim
    /// Loeschen des Gebaeudes leer wird.
    /// </summary>
    public const string TYP = "INTEGER REFERENCES \"" + TAB_GEBAEUDE + "\" (\"ID\") ON DELETE SET NULL";

    /// <summary>
    /// Die Zuordnungen, die die Spalte erhalten: die des Bedarfsnetzkalenders und
    /// die Kaeltebedarfszuordnung.
    /// </summary>
    public static IReadOnlyList<string> Zuordnungen()
    {
        // A new list, so adding the table never changes BedarfNetzKalenderSchema.ZUORDNUNGEN.
        var t = new List<string>(BedarfNetzKalenderSchema.ZUORDNUNGEN) { "Z_Projekt_Kaeltebedarf" };
        return t.AsReadOnly();
    }

    /// <summary>
    /// Die Tabellen, von denen der Schritt lebt: die Gebaeude und die Zuordnungen.
    /// </summary>
    public static IReadOnlyList<string> Voraussetzungen()
    {
        // Tab_Gebaeude comes first because every new column references it.
        var t = new List<string> { TAB_GEBAEUDE };
        t.AddRange(Zuordnungen());
        return t.AsReadOnly();
    }

    /// <summary>
    /// Ob die Spalte <c>ID_Gebaeude_Ferien</c> an der Tabelle steht; <c>false</c>
    /// auch bei einem Fehler der Abfrage.
    /// </summary>
    public static bool SpalteVorhanden(string tabelle)
    {
        // A failing query counts as "column missing", so Vollstaendig reports open work instead of
        // throwing.
        try { return DataRepository.SpalteVorhanden(tabelle, SPALTE); }
        catch (Exception) { return false; }
    }

    /// <summary>
    /// Ob der Schritt nichts mehr zu tun hat: die Spalte steht an allen
    /// Zuordnungen.
    /// </summary>
    public static bool Vollstaendig()
    {
        foreach (var t in Zuordnungen())
            if (!SpalteVorhanden(t)) return false;
        return true;
    }

    /// <summary>Der ALTER-TABLE-Befehl einer Zuordnung.</summary>
    public static string Anlegen(string tabelle)
        => "ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + SPALTE + "\" " + TYP;

    /// <summary>
    /// Traegt Schritt 268 je Zuordnung ein, in einem gemeinsamen Schreibvorgang.
    /// </summary>
    /// <returns>Die Zahl der angelegten Spalten; 0, wenn sie alle standen.</returns>
    public static int Ausfuehren(IList<string>? bericht)
    {
        void Halte(string r) => bericht?.Add(r);

        // Every table is checked before any ALTER, so a missing one leaves the schema unchanged.
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t
                    + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

        var offen = new List<string>();
        // The repository is queried directly here, so a query error aborts the step rather than
        // counting as a missing column.
        foreach (var t in Zuordnungen())
            if (!DataRepository.SpalteVorhanden(t, SPALTE)) offen.Add(t);

        // With nothing to add, returns 0 without the closing note.
        if (offen.Count == 0)
        {
            Halte("steht bereits - " + SPALTE + " an den vier Zuordnungen; nichts zu tun");
            return 0;
        }

        // All columns go in one transaction; a failing ALTER rolls back those already added, and
        // the exception is passed on.
        using (var vg = DataRepository.Vorgang())
        {
            try
            {
                foreach (var t in offen) vg.Ausfuehren(Anlegen(t));
                vg.Commit();
            }
            catch { vg.Rollback(); throw; }
        }
        // Reported only after the commit.
        foreach (var t in offen) Halte(t + "." + SPALTE + " angelegt (leer)");

        Halte("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
        // Only the columns actually added are counted.
        return offen.Count;
    }

    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
}
