/*
 * Extends the cooling-machine result table with nullable R744 figures and moves those figures
 * between the table, DataRow results and ErgebnisKaeltemaschineModel. Ausfuehren adds the SPALTEN
 * columns that are missing in one transaction, and Vollstaendig reports whether all of them exist.
 * On writing, KaeltemaschineSchreiben takes the ID of the row just inserted through the same
 * DbVorgang and passes it to ErgebnisSchreiben, which sets every SPALTEN column in one UPDATE.
 * ErgebnisLesen fills the model from a row and leaves a property null where its column is absent
 * or NULL. The private helpers build the CHECK definitions, the query parameters and the typed
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 297: <c>Tab_ErgebnisKaeltemaschine</c> traegt die R744-Kennzahlen - je Lauf
/// die Stunden je Betriebsbereich, den mittleren Hochdruck, Kaelte und Strom sub- und
/// transkritisch, Systemvariante, Variantenfaktor und die Herkunft der Kennlinie.
///
/// Nullbar: Jahreslaeufe ohne R744.
/// </summary>
public static class ErgebnisR744Schema
{
    public const int SCHRITT = 297;

    public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";
    public const string SPALTE_STUNDEN_SUB = "R744_Stunden_Subkritisch";
    public const string SPALTE_STUNDEN_TRANS = "R744_Stunden_Transkritisch";
    public const string SPALTE_STUNDEN_DECKEL = "R744_Stunden_Hochdruckdeckel";
    public const string SPALTE_STUNDEN_GESPERRT = "R744_Stunden_Gesperrt";
    public const string SPALTE_STUNDEN_GRENZE = "R744_Stunden_Grenze";
    public const string SPALTE_HOCHDRUCK_MITTEL = "R744_Hochdruck_Mittel_bar";
    public const string SPALTE_KAELTE_SUB = "R744_Kaelte_Subkritisch_MWh";
    public const string SPALTE_KAELTE_TRANS = "R744_Kaelte_Transkritisch_MWh";
    public const string SPALTE_STROM_SUB = "R744_Strom_Subkritisch_MWh";
    public const string SPALTE_STROM_TRANS = "R744_Strom_Transkritisch_MWh";
    public const string SPALTE_SYSTEMVARIANTE = "R744_Systemvariante";
    public const string SPALTE_VARIANTENFAKTOR = "R744_Variantenfaktor";
    public const string SPALTE_HERKUNFT = "R744_Kennlinie_Herkunft";

    /// <summary>
    /// The order of this list sets the order of the SET clause in ErgebnisSchreiben, and the
    /// arguments there follow the same order; the system variant and the curve origin are limited
    /// to the lists in KaeltemaschineR744Schema.
    /// </summary>
    public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Def)> SPALTEN
        = new (string, string, string)[]
        {
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STUNDEN_SUB, Stunden(SPALTE_STUNDEN_SUB)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STUNDEN_TRANS, Stunden(SPALTE_STUNDEN_TRANS)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STUNDEN_DECKEL, Stunden(SPALTE_STUNDEN_DECKEL)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STUNDEN_GESPERRT, Stunden(SPALTE_STUNDEN_GESPERRT)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STUNDEN_GRENZE, Stunden(SPALTE_STUNDEN_GRENZE)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_HOCHDRUCK_MITTEL, NichtNegativ(SPALTE_HOCHDRUCK_MITTEL)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_KAELTE_SUB, NichtNegativ(SPALTE_KAELTE_SUB)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_KAELTE_TRANS, NichtNegativ(SPALTE_KAELTE_TRANS)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STROM_SUB, NichtNegativ(SPALTE_STROM_SUB)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_STROM_TRANS, NichtNegativ(SPALTE_STROM_TRANS)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_SYSTEMVARIANTE, Liste(SPALTE_SYSTEMVARIANTE, KaeltemaschineR744Schema.SYSTEMVARIANTEN)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_VARIANTENFAKTOR, Positiv(SPALTE_VARIANTENFAKTOR)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_HERKUNFT, Liste(SPALTE_HERKUNFT, KaeltemaschineR744Schema.HERKUENFTE)),
        };

    /// <summary>Voraussetzung: das Ergebnis der Kaeltemaschine ist da.</summary>
    public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_ERG_KAELTEMASCHINE };

    /// <summary>
    /// Any lookup error counts as incomplete; ErgebnisSchreiben calls this before each update.
    /// </summary>
    public static bool Vollstaendig()
    {
        try
        {
            foreach (var (tab, spalte, _) in SPALTEN)
                if (!DataRepository.SpalteVorhanden(tab, spalte))
                    return false;
            return true;
        }
        catch (Exception) { return false; }
    }

    /// <summary>Ergaenzt die fehlenden Spalten der vorhandenen Tabelle.</summary>
    public static int Ausfuehren(IList<string> bericht)
    {
        foreach (var voraussetzung in Voraussetzungen())
            if (!DataRepository.TabelleVorhanden(voraussetzung))
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

        // Collects only the columns still absent, so a rerun adds the remainder and nothing twice.
        var fehlend = new List<(string Tabelle, string Spalte, string Def)>();
        foreach (var s in SPALTEN)
            if (!DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte))
                fehlend.Add(s);

        if (fehlend.Count == 0)
        {
            bericht?.Add("steht bereits - R744-Kennzahlen im Ergebnis der Kaeltemaschine; nichts zu tun");
            return 0;
        }

        using (var v = DataRepository.Vorgang())
        {
            try
            {
                foreach (var f in fehlend)
                    v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(f));
                v.Commit();
            }
            catch
            {
                v.Rollback();
                throw;
            }
        }
        foreach (var f in fehlend)
            bericht?.Add(f.Tabelle + "." + f.Spalte + " angelegt (leer)");
        bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
        // Returns the number of columns added, between 1 and the 13 entries of SPALTEN.
        return fehlend.Count;
    }

    // --- Schreiben -----------------------------------------------------------------------

    /// <summary>Ob das Ergebnis Stundensummen des R744 birgt.</summary>
    public static bool HatR744(ErgebnisKaeltemaschineModel km)
        => km != null && km.R744_Stunden_Subkritisch.HasValue;

    /// <summary>
    /// Schreibt die R744-Kennzahlen direkt nach dem frisch eingefuegten Hauptsatz - innerhalb des
    /// Vorgangs, der ihn eingefuegt hat.
    /// </summary>
    public static void KaeltemaschineSchreiben(DbVorgang v, bool vorhanden, ErgebnisKaeltemaschineModel km)
    {
        // Skips the write when the caller reports the columns absent, when there is no
        // transaction, or when the model has no subcritical hours, the one field HatR744 uses to
        // mark R744 data.
        if (!vorhanden || v == null || !HatR744(km)) return;
        // last_insert_rowid() gives the rowid of the most recent insert on the connection, so this
        // must run right after the main row's INSERT and before any other insert; otherwise a
        // different row would be updated.
        var kmId = v.Skalar("SELECT last_insert_rowid()");
        // Without an ID there is no row to update.
        if (kmId == null || kmId == DBNull.Value) return;
        // Convert.ToInt64 accepts whichever numeric type the scalar comes back as.
        ErgebnisSchreiben(v, Convert.ToInt64(kmId, CultureInfo.InvariantCulture), km);
    }

    public static void ErgebnisSchreiben(DbVorgang v, long kmId, ErgebnisKaeltemaschineModel km)
    {
        // Vollstaendig queries the schema on every call; if any R744 column is missing, the method
        // returns without writing instead of running the UPDATE.
        if (v == null || km == null || !HatR744(km) || !Vollstaendig()) return;

        // The SET clause uses positional '?' placeholders in SPALTEN order, for example
        // "R744_Stunden_Subkritisch" = ?, "R744_Stunden_Transkritisch" = ?, and so on. The
        // arguments below must follow that order, with the ID last for the WHERE clause.
        // Reordering SPALTEN without reordering them would write values into the wrong columns.
        var sets = string.Join(", ", SPALTEN.Select(s => Q(s.Spalte) + " = ?"));
        v.Ausfuehren(
            "UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET " + sets + " WHERE \"ID\" = ?",
            Ganz("@s1", km.R744_Stunden_Subkritisch),
            Ganz("@s2", km.R744_Stunden_Transkritisch),
            Ganz("@s3", km.R744_Stunden_Hochdruckdeckel),
            Ganz("@s4", km.R744_Stunden_Gesperrt),
            Ganz("@s5", km.R744_Stunden_Grenze),
            Zahl("@p", km.R744_Hochdruck_Mittel_bar),
            Zahl("@k1", km.R744_Kaelte_Subkritisch_MWh),
            Zahl("@k2", km.R744_Kaelte_Transkritisch_MWh),
            Zahl("@e1", km.R744_Strom_Subkritisch_MWh),
            Zahl("@e2", km.R744_Strom_Transkritisch_MWh),
            Text("@sv", km.R744_Systemvariante),
            Zahl("@f", km.R744_Variantenfaktor),
            Text("@h", km.R744_Kennlinie_Herkunft),
            new DbParam("@id", DbParamTyp.Integer) { Wert = kmId });
    }

    /// <summary>Liest die Spalten - nur das, was geladen wurde, und tolerant gegen ihr Fehlen.</summary>
    public static void ErgebnisLesen(DataRow rk, ErgebnisKaeltemaschineModel km)
    {
        // A null row or model leaves everything unchanged.
        if (rk == null || km == null) return;
        // Every property is overwritten, with null where the column is missing from the loaded
        // table or holds NULL, so no earlier value survives.
        km.R744_Stunden_Subkritisch = GanzLesen(rk, SPALTE_STUNDEN_SUB);
        km.R744_Stunden_Transkritisch = GanzLesen(rk, SPALTE_STUNDEN_TRANS);
        km.R744_Stunden_Hochdruckdeckel = GanzLesen(rk, SPALTE_STUNDEN_DECKEL);
        km.R744_Stunden_Gesperrt = GanzLesen(rk, SPALTE_STUNDEN_GESPERRT);
        km.R744_Stunden_Grenze = GanzLesen(rk, SPALTE_STUNDEN_GRENZE);
        km.R744_Hochdruck_Mittel_bar = ZahlLesen(rk, SPALTE_HOCHDRUCK_MITTEL);
        km.R744_Kaelte_Subkritisch_MWh = ZahlLesen(rk, SPALTE_KAELTE_SUB);
        km.R744_Kaelte_Transkritisch_MWh = ZahlLesen(rk, SPALTE_KAELTE_TRANS);
        km.R744_Strom_Subkritisch_MWh = ZahlLesen(rk, SPALTE_STROM_SUB);
        km.R744_Strom_Transkritisch_MWh = ZahlLesen(rk, SPALTE_STROM_TRANS);
        km.R744_Systemvariante = TextLesen(rk, SPALTE_SYSTEMVARIANTE);
        km.R744_Variantenfaktor = ZahlLesen(rk, SPALTE_VARIANTENFAKTOR);
        km.R744_Kennlinie_Herkunft = TextLesen(rk, SPALTE_HERKUNFT);
    }

    /// <summary>
    /// A null value is sent as DBNull, so the column stays NULL, meaning not computed.
    /// </summary>
    private static DbParam Ganz(string n, int? x)
        => new DbParam(n, DbParamTyp.Integer) { Wert = x.HasValue ? (object)x.Value : DBNull.Value };
    private static DbParam Zahl(string n, double? x)
        => new DbParam(n, DbParamTyp.Double) { Wert = x.HasValue ? (object)x.Value : DBNull.Value };
    /// <summary>
    /// Blank text is stored as NULL, and other text is trimmed, so "  X " is written as "X"; the
    /// CHECK list then has to contain the trimmed form.
    /// </summary>
    private static DbParam Text(string n, string x)
        => new DbParam(n, DbParamTyp.VarWChar) { Wert = string.IsNullOrWhiteSpace(x) ? DBNull.Value : (object)x.Trim() };

    private static double? ZahlLesen(DataRow r, string spalte)
    {
        // Checking Columns first lets a loaded table without these columns read as null instead of
        // throwing.
        if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return null;
        return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
    }
    private static int? GanzLesen(DataRow r, string spalte)
    {
        var z = ZahlLesen(r, spalte);
        // Reads through double, and Convert.ToInt32 rounds to the nearest integer with ties to
        // even, so 2.5 becomes 2 and 3.5 becomes 4.
        return z.HasValue ? (int?)Convert.ToInt32(z.Value, CultureInfo.InvariantCulture) : null;
    }
    private static string TextLesen(DataRow r, string spalte)
    {
        if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return null;
        var text = Convert.ToString(r[spalte], CultureInfo.InvariantCulture);
        // Blank text reads as null, matching how Text writes it.
        return string.IsNullOrWhiteSpace(text) ? null : text;
    }

    private static string Q(string s) => "\"" + s + "\"";

    // --- Definitionen ---------------------------------------------------------------------

    private static string NichtNegativ(string s)
        => "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
    /// <summary>
    /// The variant factor must be above 0 when set, unlike the sums, which may be 0.
    /// </summary>
    private static string Positiv(string s)
        => "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " > 0)";
    /// <summary>
    /// Hours are whole numbers from 0 to 8760 inclusive, or NULL.
    /// </summary>
    private static string Stunden(string s)
        => "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";
    /// <summary>
    /// Values A and B give TEXT CHECK ("s" IS NULL OR "s" IN ('A', 'B')) for column s.
    /// </summary>
    private static string Liste(string s, IReadOnlyList<string> werte)
        => "TEXT CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (" + string.Join(", ", werte.Select(w => "'" + w + "'")) + "))";

    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
}
