/*
 * Extends the cooling side of the schema by one step: a 0/1 column Kaeltesenke on Z_AnlageSenke,
 * and a STRICT result table whose rows belong to a Tab_Ergebnis row. Ausfuehren first requires
 * both prerequisite tables, then creates only the missing parts inside one transaction and reports
 * what it did. Vollstaendig and the other presence checks treat any lookup exception as "absent".
 * SqlCreate repeats the source kinds and sinks as literals, so the lists below and the DDL must be
 * kept in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Additiver Schemaschritt der Kaelteseite: Kennzeichen <c>Kaeltesenke</c> je Anlage
/// in <c>Z_AnlageSenke</c> und die Mitschrift <c>Tab_ErgebnisKaeltelieferung</c>
/// je <c>Tab_Ergebnis</c> (<c>ON DELETE CASCADE</c>).
/// </summary>
public static class KaeltelieferungSchema
{
    /// <summary>
    /// Step number; it appears only in error messages, formatted through Nr.
    /// </summary>
    public const int SCHRITT = 259;

    public const string TAB_SENKEN = "Z_AnlageSenke";

    public const string TAB_ERGEBNIS = "Tab_ErgebnisKaeltelieferung";

    public const string SPALTE_KAELTESENKE = "Kaeltesenke";

    public const string SPALTE_QUELLART = "Quellart";
    /// <summary>
    /// Die drei Quellarten der Spalte; <c>PufferKaelte</c> ist als Senke
    /// vorgesehen, aber fuer dieses Schema keine Lieferquelle.
    /// </summary>
    public const string QUELLART_ANLAGE = "Anlage";

    public const string QUELLART_SPEICHER = "Speicher";
    public const string QUELLART_KOPPLUNG = "Kopplung";

    public const string SPALTE_ID_ANLAGE = "ID_Anlage";

    public const string SPALTE_ID_PUFFER_QUELLE = "ID_Puffer_Quelle";

    public const string SPALTE_KOPPLUNG = "Kopplung";
    public const string SPALTE_SENKE = "Senke";

    public const string SPALTE_ID_PUFFER_SENKE = "ID_Puffer_Senke";
    public const string SPALTE_KAELTE = "Kaelte_MWh";

    public const string SPALTE_STUNDEN = "Stunden";

    /// <summary>
    /// 1/0 je Anlage; der weggelassene Wert der Spalteneingabe ist Bestand 0.
    /// Das Schema ist additiv und bestehende Daten bleiben unveraendert.
    /// </summary>
    public static readonly string TYP_KAELTESENKE =
        "INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_KAELTESENKE) + " IN (0,1))";

    /// <summary>
    /// Same order and spelling as the Quellart CHECK in SqlCreate, which does not read this list.
    /// </summary>
    public static readonly IReadOnlyList<string> QUELLARTEN = new[] { QUELLART_ANLAGE, QUELLART_SPEICHER, QUELLART_KOPPLUNG };

    /// <summary>
    /// IstSenke matches against this list case-sensitively after trimming; the Senke CHECK in
    /// SqlCreate repeats these three values.
    /// </summary>
    public static readonly IReadOnlyList<string> SENKEN = new[] { "Raumkuehlung", "Prozesskaelte", "PufferKaelte" };

    /// <summary>
    /// Passed as a whole to KaelteWaermeKopplungSchema.Anlegen, which returns the statement that
    /// Ausfuehren runs.
    /// </summary>
    public static readonly (string Tabelle, string Spalte, string Typ) SPALTE_SENKENLISTE =
        (TAB_SENKEN, SPALTE_KAELTESENKE, TYP_KAELTESENKE);

    /// <summary>
    /// Vollstaendig checks each of these columns; ID and ID_Ergebnis are not in the list.
    /// </summary>
    public static readonly IReadOnlyList<string> SPALTEN_ERGEBNIS =
        new[]
        {
            SPALTE_QUELLART, SPALTE_ID_ANLAGE, SPALTE_ID_PUFFER_QUELLE, SPALTE_KOPPLUNG,
            SPALTE_SENKE, SPALTE_ID_PUFFER_SENKE, SPALTE_KAELTE, SPALTE_STUNDEN,
        };

    /// <summary>
    /// True, wenn das Ziel eine der drei Kaeltesenken ist; andere Senken bleiben aussen vor.
    /// </summary>
    public static bool IstSenke(string? ziel) =>
        ziel != null && SENKEN.Contains(ziel.Trim(), StringComparer.Ordinal);

    /// <summary>
    /// Invariant culture keeps the step number free of culture-specific formatting in messages.
    /// </summary>
    private static string Nr => SCHRITT.ToString(global::System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// The table-level CHECKs tie the columns together: a Speicher row needs ID_Puffer_Quelle and
    /// no ID_Anlage, other kinds the reverse; Kopplung is 1 exactly for Quellart 'Kopplung';
    /// ID_Puffer_Senke is set exactly for Senke 'PufferKaelte'. Example: Kopplung, ID_Anlage 7,
    /// Kopplung 1, Raumkuehlung, no buffer sink passes, and the same row with Kopplung 0 fails.
    /// </summary>
    public static string SqlCreate() =>
        $"CREATE TABLE IF NOT EXISTS {Q(TAB_ERGEBNIS)} (\n" +
        $"    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
        $"    \"ID_Ergebnis\" INTEGER NOT NULL REFERENCES \"Tab_Ergebnis\" (\"ID\") ON DELETE CASCADE,\n" +
        $"    {Q(SPALTE_QUELLART)} TEXT NOT NULL CHECK ({Q(SPALTE_QUELLART)} IN ('Anlage','Speicher','Kopplung')),\n" +
        $"    {Q(SPALTE_ID_ANLAGE)} INTEGER,\n" +
        $"    {Q(SPALTE_ID_PUFFER_QUELLE)} INTEGER,\n" +
        $"    {Q(SPALTE_KOPPLUNG)} INTEGER NOT NULL DEFAULT 0 CHECK ({Q(SPALTE_KOPPLUNG)} IN (0,1)),\n" +
        $"    {Q(SPALTE_SENKE)} TEXT NOT NULL CHECK ({Q(SPALTE_SENKE)} IN ('Raumkuehlung','Prozesskaelte','PufferKaelte')),\n" +
        $"    {Q(SPALTE_ID_PUFFER_SENKE)} INTEGER,\n" +
        $"    {Q(SPALTE_KAELTE)} REAL CHECK ({Q(SPALTE_KAELTE)} IS NULL OR {Q(SPALTE_KAELTE)} >= 0),\n" +
        $"    {Q(SPALTE_STUNDEN)} INTEGER CHECK ({Q(SPALTE_STUNDEN)} IS NULL OR {Q(SPALTE_STUNDEN)} BETWEEN 0 AND 8760),\n" +
        $"    CHECK (({Q(SPALTE_QUELLART)} = 'Speicher' AND {Q(SPALTE_ID_PUFFER_QUELLE)} IS NOT NULL AND {Q(SPALTE_ID_ANLAGE)} IS NULL)" +
        $" OR ({Q(SPALTE_QUELLART)} <> 'Speicher' AND {Q(SPALTE_ID_ANLAGE)} IS NOT NULL AND {Q(SPALTE_ID_PUFFER_QUELLE)} IS NULL)),\n" +
        $"    CHECK (({Q(SPALTE_KOPPLUNG)} = 1) = ({Q(SPALTE_QUELLART)} = 'Kopplung')),\n" +
        $"    CHECK (({Q(SPALTE_SENKE)} = 'PufferKaelte') = ({Q(SPALTE_ID_PUFFER_SENKE)} IS NOT NULL))\n" +
        $") STRICT";

    /// <summary>
    /// Ausfuehren checks these before touching anything.
    /// </summary>
    public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_SENKEN, "Tab_Ergebnis" };

    public static bool SenkenspalteVorhanden() => Vorhanden(TAB_SENKEN, SPALTE_KAELTESENKE);

    public static bool TabelleVorhanden()
    {
        try { return DataRepository.TabelleVorhanden(TAB_ERGEBNIS); }
        catch (Exception) { return false; }
    }

    /// <summary>
    /// Short-circuits, so the result table is not queried if the sink column is missing.
    /// </summary>
    public static bool Vollstaendig() => SenkenspalteVorhanden() && TabelleVorhanden() && SPALTEN_ERGEBNIS.All(s => Vorhanden(TAB_ERGEBNIS, s));

    public static string Anlegen() => KaelteWaermeKopplungSchema.Anlegen(SPALTE_SENKENLISTE);

    /// <summary>Anzahl der angelegten Teile (0 bis 2); der Bericht wird, falls vorhanden, ergaenzt.</summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // This check runs before any transaction is opened, so a missing prerequisite leaves
        // nothing half done.
        foreach (var t in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(t))
                throw new InvalidOperationException($"Schemaschritt {Nr}: Die Tabelle {t} fehlt; ein frueherer Schritt ist nicht gelaufen.");
        // Both flags are negated: true means the part is missing and must be created.
        var spalte = !DataRepository.SpalteVorhanden(TAB_SENKEN, SPALTE_KAELTESENKE);
        var tabelle = !DataRepository.TabelleVorhanden(TAB_ERGEBNIS);
        // Already complete: returns 0 without opening a transaction.
        if (!spalte && !tabelle) { bericht?.Add("steht bereits - Lieferzeilen der Kaelteseite und Mitschrift; nichts zu tun"); return 0; }
        using var vorgang = DataRepository.Vorgang();
        try
        {
            // Column first, then table, in one transaction, so either both changes persist or
            // neither does.
            if (spalte) vorgang.Ausfuehren(Anlegen(), Array.Empty<DbParam>());
            if (tabelle) vorgang.Ausfuehren(SqlCreate(), Array.Empty<DbParam>());
            vorgang.Commit();
        }
        catch { vorgang.Rollback(); throw; }
        // Report lines are added only after a successful commit.
        if (spalte) bericht?.Add("Z_AnlageSenke.Kaeltesenke angelegt (Vorgabe 0 = Bestand)");
        if (tabelle) bericht?.Add("Tab_ErgebnisKaeltelieferung angelegt (STRICT, leer)");
        bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
        // Example: column missing and table present gives 1.
        return (spalte ? 1 : 0) + (tabelle ? 1 : 0);
    }

    /// <summary>
    /// Swallows lookup errors as false; Ausfuehren calls DataRepository directly, so its errors
    /// propagate instead.
    /// </summary>
    private static bool Vorhanden(string tabelle, string spalte)
    {
        try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
        catch (Exception) { return false; }
    }

    /// <summary>
    /// Quotes an identifier with double quotes; used here only on the constant names above.
    /// </summary>
    private static string Q(string s) => "\"" + s + "\"";
}
