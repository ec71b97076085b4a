/*
 * Loads a TWW usage type and its linked daily-profile set for the editor, and saves edits back in
 * one transaction. TagesgangGaben reads the usage-type row, builds the display data from it and
 * from Tagesgangsatz, and hands over TagesgangSpeichern as the save delegate. Saving reuses the
 * linked set only while it exists and is editable; otherwise it creates a new set named after the
 * usage type. It then replaces all of the set's shares, writes the week factors and links the set
 * to the usage type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Tagesgangeditors (<see cref="TagesgangEditor"/>) einer TWW-Nutzungsart in ihrer
    /// Verwaltung: der Tagesgangsatz der Nutzungsart (<c>ID_Tagesgang</c>) mit seinen Anteilen je
    /// Tagtyp und Stunde (<c>Tab_TwwTagesgangAnteil_STAMM</c>, Schritt 341) und ihre Wochenfaktoren.
    /// Speichern schreibt in den eigenen Satz der Nutzungsart oder legt ihn unter ihrem Namen an.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private const string TAB_TWW_TAGESGANG = "Tab_TwwTagesgang_STAMM";

        /// <summary>Daten und Speichern des Editors zur Nutzungsart; ein ausgelieferter Satz ist nicht verfügbar.</summary>
        internal static IReadOnlyDictionary<string, object> TagesgangGaben(int idNutzungsart)
        {
            // The whole row is read because the week columns, ReadOnly, Bezeichner and
            // ID_Tagesgang are all taken from it.
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", idNutzungsart));
            // With no row, the result holds only "Daten" and no "Speichern" entry, so callers must
            // not expect the save delegate.
            if (dt.Rows.Count == 0)
                return new Dictionary<string, object> { ["Daten"] = new ZapfprofilTagesgangDaten { Verfuegbar = false, Grund = Resource.ZPGK_GRUND_KEINE_WAHL } };
            DataRow r = dt.Rows[0];
            // Each week column is read as nullable. If all are null there are no factors;
            // otherwise a null becomes 0, e.g. (null, 1.2, null, …) gives (0, 1.2, 0, …).
            double?[] woche = TwwTagesgangAnteilSchema.WOCHENSPALTEN.Select(s => Zahl(r[s])).ToArray();
            // A delivered row (ReadOnly non-zero) is still shown, but it is marked unavailable and
            // gets a reason text.
            bool ausgeliefert = Ganz(r["ReadOnly"]) != 0;
            return new Dictionary<string, object>
            {
                ["Daten"] = new ZapfprofilTagesgangDaten
                {
                    IdNutzungsart = idNutzungsart,
                    Nutzungsart = Text(r["Bezeichner"]),
                    Satz = Tagesgangsatz(Ganz(r["ID_Tagesgang"])),
                    Wochenfaktoren = woche.All(w => w is null) ? null : woche.Select(w => w ?? 0).ToArray(),
                    Verfuegbar = !ausgeliefert,
                    Grund = ausgeliefert ? Resource.ZPGK_GRUND_AUSLIEFERUNG : "",
                },
                ["Speichern"] = (Func<ZapfprofilTagesgangEingabeDaten, ZapfprofilTagesgangErgebnis>)TagesgangSpeichern,
            };
        }

        /// <summary>Ein Tagesgangsatz mit seinen Anteilen [Tagtyp][Stunde]; <c>null</c>, wenn es ihn nicht gibt.</summary>
        internal static ZapfprofilTagesgangsatzDaten? Tagesgangsatz(int id)
        {
            DataTable kopf = DataRepository.GetDataTable("SELECT \"Bezeichner\", \"Herkunftsart\" FROM \"" + TAB_TWW_TAGESGANG + "\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (kopf.Rows.Count == 0) return null;
            // The grid has 4 day types × 24 hours, filled with zeros, so an hour without a stored
            // row reads as 0.
            double[][] anteile = Enumerable.Range(0, 4).Select(_ => new double[24]).ToArray();
            // The BETWEEN filters keep both indices inside the array. If a day type and hour
            // appear twice, the row read last wins.
            foreach (DataRow a in DataRepository.GetDataTable("SELECT \"Tagtyp\", \"Stunde\", \"Anteil\" FROM \"" + TwwTagesgangAnteilSchema.TABELLE
                         + "\" WHERE \"ID_Tagesgang\" = ? AND \"Tagtyp\" BETWEEN 0 AND 3 AND \"Stunde\" BETWEEN 0 AND 23", new DbParam("?", id)).Rows)
                anteile[Ganz(a[0])][Ganz(a[1])] = Zahl(a[2]) ?? 0;
            return new ZapfprofilTagesgangsatzDaten { Id = id, Name = Text(kopf.Rows[0][0]), Status = Text(kopf.Rows[0][1]), Anteile = anteile };
        }

        /// <summary>
        /// Schreibt die Anteile (unveränderte Reihen mit ihren ursprünglichen Werten, sonst Prozent/100)
        /// in den eigenen Satz der Nutzungsart, ohne einen solchen in einen neuen Satz unter ihrem Namen,
        /// den sie danach führt; dazu ihre Wochenfaktoren (alle 0: keine).
        /// </summary>
        internal static ZapfprofilTagesgangErgebnis TagesgangSpeichern(ZapfprofilTagesgangEingabeDaten e)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // COALESCE treats a null ReadOnly as editable. A read-only usage type returns no row,
            // and the save fails with the no-selection message.
            DataTable dt = v.Lese("SELECT \"Bezeichner\", \"ID_Tagesgang\" FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0",
                new DbParam("?", e.IdNutzungsart));
            if (dt.Rows.Count == 0)
                return new ZapfprofilTagesgangErgebnis(false, new ZapfprofilMeldung("ZPGK_GRUND_KEINE_WAHL", "", Resource.ZPGK_GRUND_KEINE_WAHL, ZapfprofilMeldungsart.Fehler));
            int satz = Ganz(dt.Rows[0][1]);
            // A linked set is reused only if its id is positive and the set exists and is
            // editable. A usage type pointing to a delivered set therefore gets a new empty set
            // under its own name.
            if (satz <= 0 || Ganz(v.Skalar("SELECT COUNT(*) FROM \"" + TAB_TWW_TAGESGANG + "\" WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0", new DbParam("?", satz))) == 0)
                satz = v.EinfuegenUndId("INSERT INTO \"" + TAB_TWW_TAGESGANG + "\" (\"Bezeichner\", \"Herkunftsart\", \"ReadOnly\") VALUES (?, 'EIGENKONSTRUKTION', 0)",
                    new DbParam("?", Text(dt.Rows[0][0])));
            v.Ausfuehren("DELETE FROM \"" + TwwTagesgangAnteilSchema.TABELLE + "\" WHERE \"ID_Tagesgang\" = ?", new DbParam("?", satz));
            // The loops follow the shape of TagesgaengeProzent. A cell that has an original value
            // keeps it unchanged; any other cell is percent/100, e.g. 12.5 becomes 0.125.
            for (int t = 0; t < e.TagesgaengeProzent.Length; t++)
                for (int h = 0; h < e.TagesgaengeProzent[t].Length; h++)
                    v.Ausfuehren("INSERT INTO \"" + TwwTagesgangAnteilSchema.TABELLE + "\" (\"ID_Tagesgang\", \"Tagtyp\", \"Stunde\", \"Anteil\") VALUES (?, ?, ?, ?)",
                        new DbParam("?", satz), new DbParam("?", t), new DbParam("?", h),
                        new DbParam("?", e.TagesgaengeOriginal.ElementAtOrDefault(t) is { } o && h < o.Length ? o[h] : e.TagesgaengeProzent[t][h] / 100.0));
            // The original week factors are stored as they are when present. Otherwise each
            // percent value is divided by 100.
            double[] woche = e.WochenfaktorenOriginal ?? e.WochenfaktorenProzent.Select(w => w / 100.0).ToArray();
            // A week column gets NULL when every factor is 0 or when there are fewer factors than
            // columns. The ID_Tagesgang update links a newly created set.
            v.Ausfuehren("UPDATE \"" + TAB_TWW_NUTZUNGSART + "\" SET " + string.Join(", ", TwwTagesgangAnteilSchema.WOCHENSPALTEN.Select(s => "\"" + s + "\" = ?"))
                         + ", \"ID_Tagesgang\" = ? WHERE \"ID\" = ?",
                TwwTagesgangAnteilSchema.WOCHENSPALTEN.Select((_, i) => new DbParam("?", woche.All(w => w == 0) || i >= woche.Length ? (object)DBNull.Value : woche[i]))
                    .Append(new DbParam("?", satz)).Append(new DbParam("?", e.IdNutzungsart)).ToArray());
            v.Commit();
            // The returned set id may differ from the one linked before the save, when a new set
            // was created.
            return new ZapfprofilTagesgangErgebnis(true, null) { IdNutzungsart = e.IdNutzungsart, IdTagesgangsatz = satz };
        }
    }
}
