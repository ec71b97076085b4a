/*
 * Reads, rewrites and duplicates a demand-profile copy that is stored in two tables. A header row
 * holds twelve monthly values, and a type row holds 168 hourly values and points back to the
 * header ID. The two Tabellen instances name the table pairs for process heat and hot water.
 * Monate and Woche read a profile, and Woche checks project ownership through Monate. Schreiben
 * updates either part, and Abspalten copies the header and its type rows under new IDs through
 * ZeileKopieren. AbspaltenNoetig decides from callbacks alone whether a split is needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>
/// Monatsprofil und Wochenprofil einer anonymen Bedarfskopie
/// ermitteln, ändern und abspalten (Kopf + Typ).
/// </summary>
public static class Bedarfsprofilkopie
{
    public static readonly Tabellen Prozesswaerme = new("Tab_Prozesswaerme", "Tab_Prozesstyp", "ID_Prozesswaerme");
    public static readonly Tabellen Brauchwasser = new("Tab_Brauchwasser", "Tab_Brauchwassertyp", "ID_Brauchwasser");

    /// <summary>
    /// Kopf is the header table and Typ the table with the weekly rows. TypKopfId is the column in
    /// Typ that holds the header ID.
    /// </summary>
    public sealed record Tabellen(string Kopf, string Typ, string TypKopfId);

    /// <summary>
    /// Quotes table and column names, including the purely numeric hour columns such as "1", so
    /// they can be used as identifiers in the SQL text.
    /// </summary>
    private static string Q(string s) => "\"" + s + "\"";

    /// <summary>
    /// A project ID of zero or less disables the check. Otherwise the row must have a non-null
    /// ID_Projekt equal to it, so a table without that column rejects every positive project ID.
    /// </summary>
    private static bool ImProjekt(DataRow r, int idProjekt) =>
        idProjekt <= 0
        || (r.Table.Columns.Contains("ID_Projekt")
            && r["ID_Projekt"] != DBNull.Value
            && Convert.ToInt32(r["ID_Projekt"], CultureInfo.InvariantCulture) == idProjekt);

    /// <summary>
    /// A missing column and DBNull both give null, which callers turn into 0.
    /// </summary>
    private static double? Zahl(DataRow r, string spalte) =>
        !r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value
            ? null
            : Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);

    /// <summary>Die 12 Monatsbedarfe; null wenn nicht vorhanden/fremdes Projekt.</summary>
    public static double[] Monate(Tabellen t, int idKopie, int idProjekt = 0)
    {
        if (t == null || idKopie <= 0 || !DataRepository.TabelleVorhanden(t.Kopf)) return null;
        DataTable d = DataRepository.GetDataTable(
            "SELECT * FROM " + Q(t.Kopf) + " WHERE \"ID\" = ?", new DbParam("@id", idKopie));
        // A header from another project is treated like a missing one and yields null.
        if (d != null && d.Rows.Count > 0 && !ImProjekt(d.Rows[0], idProjekt)) return null;
        if (d == null || d.Rows.Count == 0) return null;
        var m = new double[12];
        for (int i = 0; i < 12; i++)
            m[i] = Zahl(d.Rows[0], "Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture)) ?? 0;
        return m;
    }

    /// <summary>Die 168 Wochenwerte einer normierten Kopie; null wenn nicht vorhanden.</summary>
    public static double[] Woche(Tabellen t, int idKopie, int idProjekt = 0)
    {
        if (t == null || idKopie <= 0 || !DataRepository.TabelleVorhanden(t.Typ)) return null;
        // With a positive project ID, the week is only read if the header exists and belongs to
        // that project.
        if (idProjekt > 0 && Monate(t, idKopie, idProjekt) == null) return null;
        DataTable d = DataRepository.GetDataTable(
            "SELECT * FROM " + Q(t.Typ) + " WHERE " + Q(t.TypKopfId) + " = ? ORDER BY \"ID\"",
            new DbParam("@id", idKopie));
        // Only the first type row in ascending ID order is used, and any further rows for the same
        // header are ignored.
        if (d == null || d.Rows.Count == 0) return null;
        var w = new double[168];
        // Hour columns are named "1" to "168" (7 days × 24 hours), and w[i] comes from column i+1.
        for (int i = 0; i < 168; i++)
            w[i] = Zahl(d.Rows[0], (i + 1).ToString(CultureInfo.InvariantCulture)) ?? 0;
        return w;
    }

    /// <summary>Monats- und Wochenprofil einer Kopie neu schreiben.</summary>
    public static bool Schreiben(Tabellen t, int idKopie, double[] monate, double[] woche)
    {
        if (t == null || idKopie <= 0 || !DataRepository.TabelleVorhanden(t.Kopf)) return false;

        // A null array leaves that part unchanged, so months and week can be written
        // independently. A wrong length returns false.
        if (monate != null)
        {
            if (monate.Length != 12) return false;
            var set = new StringBuilder();
            var p = new List<DbParam>();
            for (int i = 0; i < 12; i++)
            {
                if (i > 0) set.Append(", ");
                set.Append(Q("Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture))).Append(" = ?");
                // The placeholders are positional "?", so the parameter names are only labels. The
                // order in p must follow the SET list, with @id added last for the WHERE clause.
                p.Add(new DbParam("@m" + (i + 1).ToString("D2", CultureInfo.InvariantCulture), monate[i]));
            }
            p.Add(new DbParam("@id", idKopie));
            if (!DataRepository.ExecuteSQL(
                "UPDATE " + Q(t.Kopf) + " SET " + set + " WHERE \"ID\" = ?", p.ToArray()))
                return false;
        }

        if (woche != null)
        {
            if (woche.Length != 168) return false;
            // Writes into the lowest-ID type row of this header, which is the same row Woche
            // reads. If there is no such row, the result is false.
            object tid = DataRepository.ExecuteScalar(
                "SELECT \"ID\" FROM " + Q(t.Typ) + " WHERE " + Q(t.TypKopfId)
                + " = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@kopf", idKopie));
            if (tid == null || tid == DBNull.Value) return false;
            var set = new StringBuilder();
            var p = new List<DbParam>();
            for (int i = 0; i < 168; i++)
            {
                if (i > 0) set.Append(", ");
                set.Append('"').Append((i + 1).ToString(CultureInfo.InvariantCulture)).Append("\" = ?");
                p.Add(new DbParam("@h" + (i + 1).ToString("D3", CultureInfo.InvariantCulture), woche[i]));
            }
            p.Add(new DbParam("@tid", tid));
            if (!DataRepository.ExecuteSQL(
                "UPDATE " + Q(t.Typ) + " SET " + set + " WHERE \"ID\" = ?", p.ToArray()))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Legt für ein Projekt die anonyme Kopie (Kopf + Typ) neu an — ohne
    /// konkreten Nutzer. Liefert die neue Kopf-ID, 0 bei Fehler.
    /// </summary>
    public static int Abspalten(Tabellen t, int idKopie, int idProjekt)
    {
        if (t == null || idKopie <= 0 || idProjekt <= 0
            || !DataRepository.TabelleVorhanden(t.Kopf)) return 0;

        DataTable kopf = DataRepository.GetDataTable(
            "SELECT * FROM " + Q(t.Kopf) + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
            new DbParam("@id", idKopie), new DbParam("@proj", idProjekt));
        if (kopf == null || kopf.Rows.Count == 0) return 0;

        // The new header ID is the table's current maximum ID plus one.
        int neueKopfId = DataRepository.GetMaxID(t.Kopf, "ID") + 1;
        if (!ZeileKopieren(t.Kopf, kopf.Rows[0],
            new Dictionary<string, object> { ["ID"] = neueKopfId })) return 0;

        DataTable typ = DataRepository.GetDataTable(
            "SELECT * FROM " + Q(t.Typ) + " WHERE " + Q(t.TypKopfId) + " = ? ORDER BY \"ID\"",
            new DbParam("@kopf", idKopie));
        // If the type query returns null, only the header is copied, and the new header ID is
        // still returned.
        if (typ != null)
            foreach (DataRow r in typ.Rows)
            {
                // The maximum is read again for each row, so each insert gets the ID after the row
                // just inserted.
                int neueTypId = DataRepository.GetMaxID(t.Typ, "ID") + 1;
                if (!ZeileKopieren(t.Typ, r, new Dictionary<string, object>
                    { ["ID"] = neueTypId, [t.TypKopfId] = neueKopfId })) return 0;
            }

        return neueKopfId;
    }

    /// <summary>
    /// Soll vor dem Speichern das im Dialog geänderte Profil auf eine neue
    /// Kopf-ID abgespalten werden? Rein logische Entscheidung.
    /// </summary>
    /// <param name="anzahl">Anzahl der Reihen der Tabelle.</param>
    /// <param name="eigene">Reihennummer dieses Profils.</param>
    /// <param name="kopie">Gemeinsame Kopf-ID des Originals.</param>
    public static bool AbspaltenNoetig(int anzahl, int eigene, int kopie,
        Func<int, int> kopieVon, Func<int, bool> bearbeitet)
    {
        // The profile must be split when another row shares the header ID, unless every sharing
        // row is edited and none of them comes before this row.
        bool teilt = false, alleBearbeitet = true, keinFrueheres = true;
        for (int i = 0; i < anzahl; i++)
        {
            if (i == eigene || kopieVon(i) != kopie) continue;
            teilt = true;
            if (!bearbeitet(i)) alleBearbeitet = false;
            else if (i < eigene) keinFrueheres = false;
        }
        // Example with anzahl 3 and eigene 1, where rows 0 and 2 share kopie: if only row 2 is
        // edited, alleBearbeitet is false and the result is true. If both are edited, row 0 < 1
        // clears keinFrueheres, so the result is still true. If only row 2 shares kopie and is
        // edited, the result is false.
        return teilt && !(alleBearbeitet && keinFrueheres);
    }

    /// <summary>Kopiert eine Zeile in eine Tabelle — mit Ersetzung einzelner Spalten.</summary>
    private static bool ZeileKopieren(string tabelle, DataRow r, Dictionary<string, object> ersetzt)
    {
        var cols = new StringBuilder();
        var vals = new StringBuilder();
        var p = new List<DbParam>();
        int i = 0;
        // All columns of the source row are copied in the table's column order. The columns and
        // the placeholders are built in step.
        foreach (DataColumn c in r.Table.Columns)
        {
            if (i > 0) { cols.Append(", "); vals.Append(", "); }
            cols.Append('"').Append(c.ColumnName).Append('"');
            vals.Append('?');
            // Overrides match exact column names, and a null value is sent as DBNull.
            object wert = ersetzt.TryGetValue(c.ColumnName, out object neu) ? neu : r[c];
            p.Add(new DbParam("@c" + (i++).ToString("D3", CultureInfo.InvariantCulture),
                wert ?? DBNull.Value));
        }
        return DataRepository.ExecuteSQL(
            "INSERT INTO " + Q(tabelle) + " (" + cols + ") VALUES (" + vals + ")", p.ToArray());
    }
}
