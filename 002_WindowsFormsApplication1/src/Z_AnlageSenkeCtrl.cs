/*
 * Reads and replaces the rows of Z_AnlageSenke for one plant, split into three disjoint kinds:
 * stock heat sinks, cold-delivery rows and coupling targets. Every public read and write passes an
 * Art value to Lesen or Schreiben. Both first require the Ziel and ID_Puffer columns, then ask
 * Filter for the SQL condition of that kind. A kind whose column the table lacks gives an empty
 * list or false. Schreiben deletes only rows matching the same condition before inserting, so
 * replacing one kind leaves the plant's other kinds untouched. The class keeps no state; column
 * checks run again on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Senkenliste der Anlagen (<c>Z_AnlageSenke</c>). Eine Anlage führt drei Arten von
    /// Zeilen: den Bestand ihrer Wärmesenken, die Kältelieferzeilen (<c>Kaeltesenke</c> = 1) und
    /// die Ziele einer Kälte-Wärme-Kopplung (<c>Kopplungsseite</c> WAERME oder KAELTE). Jede Art
    /// wird für sich gelesen und als Ganzes ersetzt; die Reihenfolge ist der Rang.
    /// </summary>
    public class Z_AnlageSenkeCtrl
    {
        public const string TABLE = "Z_AnlageSenke";

        /// <summary>
        /// Bestand is the default branch of Filter, so any kind not named there is read and written
        /// as stock.
        /// </summary>
        private enum Art { Bestand, Kaelte, Kopplung }

        /// <summary>Führt die Tabelle die Senkenliste (Ziel und Puffer je Anlage)?</summary>
        public static bool SpalteVorhanden()
            => DataRepository.SpalteVorhanden(TABLE, "Ziel") && DataRepository.SpalteVorhanden(TABLE, "ID_Puffer");

        /// <summary>Führt die Tabelle die Kältelieferzeilen (Spalte <c>Kaeltesenke</c>)?</summary>
        public static bool LieferspalteVorhanden() => DataRepository.SpalteVorhanden(TABLE, "Kaeltesenke");

        /// <summary>Die Wärmesenken der Anlage nach Rang.</summary>
        public List<Z_AnlageSenkeModel> LesenBestandJeAnlage(int idAnlage) => Lesen(idAnlage, 0, Art.Bestand);

        /// <summary>Die Wärmesenken aller Anlagen des Projekts, nach Anlage und Rang.</summary>
        public List<Z_AnlageSenkeModel> LesenBestandJeProjekt(int idProjekt) => Lesen(0, idProjekt, Art.Bestand);

        /// <summary>Die Kältelieferzeilen der Anlage nach Rang; leer ohne Lieferspalte.</summary>
        public List<Z_AnlageSenkeModel> LesenKaelteJeAnlage(int idAnlage) => Lesen(idAnlage, 0, Art.Kaelte);

        /// <summary>Die Kältelieferzeilen aller Anlagen des Projekts, nach Anlage und Rang.</summary>
        public List<Z_AnlageSenkeModel> LesenKaelteJeProjekt(int idProjekt) => Lesen(0, idProjekt, Art.Kaelte);

        /// <summary>Die Kopplungsziele der Anlage nach Rang; leer ohne Spalte Kopplungsseite.</summary>
        public List<Z_AnlageSenkeModel> LesenKopplungJeAnlage(int idAnlage) => Lesen(idAnlage, 0, Art.Kopplung);

        /// <summary>Ersetzt die Wärmesenken der Anlage durch die Liste.</summary>
        public bool SchreibenJeAnlage(int idAnlage, IEnumerable<Z_AnlageSenkeModel> zeilen)
            => Schreiben(idAnlage, zeilen, Art.Bestand, false);

        /// <summary>Ersetzt die Kältelieferzeilen der Anlage durch die Liste; <c>false</c> ohne Lieferspalte.</summary>
        public bool SchreibenKaelteJeAnlage(int idAnlage, IEnumerable<Z_AnlageSenkeModel> zeilen)
            => LieferspalteVorhanden() && Schreiben(idAnlage, zeilen, Art.Kaelte, false);

        /// <summary>
        /// Schreibt die Kopplungsziele der Anlage: sie ersetzen die vorhandenen, mit
        /// <paramref name="nurErgaenzen"/> bleiben diese stehen und die Liste kommt hinzu.
        /// <c>false</c> ohne Spalte Kopplungsseite.
        /// </summary>
        public bool SchreibenKopplungJeAnlage(int idAnlage, IEnumerable<Z_AnlageSenkeModel> zeilen, bool nurErgaenzen)
            => DataRepository.SpalteVorhanden(TABLE, "Kopplungsseite") && Schreiben(idAnlage, zeilen, Art.Kopplung, nurErgaenzen);

        /// <summary>
        /// With idProjekt &gt; 0 it reads every plant of the project through the join on
        /// Tab_Energieanlagen and ignores idAnlage; otherwise it reads the single plant.
        /// </summary>
        private static List<Z_AnlageSenkeModel> Lesen(int idAnlage, int idProjekt, Art art)
        {
            var liste = new List<Z_AnlageSenkeModel>();
            if (!SpalteVorhanden()) return liste;
            string filter = Filter(art);
            if (filter == null) return liste;
            // The filter is concatenated into the SQL but is built only from constants in Filter;
            // the ids go in as parameters. Sorting by ID after Rang gives equal ranks a fixed
            // order.
            DataTable dt = idProjekt > 0
                ? DataRepository.GetDataTable("SELECT s.* FROM \"Z_AnlageSenke\" s INNER JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = s.\"ID_Anlage\" "
                    + "WHERE a.\"ID_Projekt\" = ? AND " + filter + " ORDER BY s.\"ID_Anlage\", s.\"Rang\", s.\"ID\"", new DbParam("?", idProjekt))
                : DataRepository.GetDataTable("SELECT s.* FROM \"Z_AnlageSenke\" s WHERE s.\"ID_Anlage\" = ? AND " + filter
                    + " ORDER BY s.\"Rang\", s.\"ID\"", new DbParam("?", idAnlage));
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows) liste.Add(AusZeile(r));
            return liste;
        }

        /// <summary>Die Bedingung der Zeilenart; <c>null</c>, wenn die Tabelle die Art nicht führen kann.</summary>
        private static string Filter(Art art)
        {
            // The conditions keep the kinds disjoint, and IFNULL makes a NULL count as 0 or empty.
            // With both columns present, stock becomes "1 = 1 AND IFNULL(Kaeltesenke,0) = 0 AND
            // IFNULL(Kopplungsseite,'') = ''".
            bool kaelte = LieferspalteVorhanden();
            bool kopplung = DataRepository.SpalteVorhanden(TABLE, "Kopplungsseite");
            const string ohneKopplung = "IFNULL(s.\"Kopplungsseite\", '') = ''";
            const string ohneKaelte = "IFNULL(s.\"Kaeltesenke\", 0) = 0";
            switch (art)
            {
                case Art.Kaelte:
                    // When the Kopplungsseite column exists, a row with Kaeltesenke = 1 and a side
                    // set belongs to Kopplung only, not to Kaelte.
                    return kaelte ? "s.\"Kaeltesenke\" = 1" + (kopplung ? " AND " + ohneKopplung : "") : null;
                case Art.Kopplung:
                    // Coupling ignores Kaeltesenke: any row with a non-empty side counts, whatever
                    // its cold flag.
                    return kopplung ? "IFNULL(s.\"Kopplungsseite\", '') <> ''" : null;
                default:
                    // The "1 = 1" seed keeps the joined condition valid when neither optional
                    // column exists, so the stock kind never yields null.
                    var teile = new List<string> { "1 = 1" };
                    if (kaelte) teile.Add(ohneKaelte);
                    if (kopplung) teile.Add(ohneKopplung);
                    return string.Join(" AND ", teile);
            }
        }

        /// <summary>
        /// Returns false without touching the database when idAnlage is not positive, the base
        /// columns are missing or Filter rejects the kind. Otherwise the delete and all inserts
        /// share one DbVorgang.
        /// </summary>
        private static bool Schreiben(int idAnlage, IEnumerable<Z_AnlageSenkeModel> zeilen, Art art, bool nurErgaenzen)
        {
            if (idAnlage <= 0 || !SpalteVorhanden()) return false;
            string filter = Filter(art);
            if (filter == null) return false;
            // A null list counts as empty and null entries are dropped. So a replace with an empty
            // list deletes every row of this kind.
            var liste = (zeilen ?? Enumerable.Empty<Z_AnlageSenkeModel>()).Where(z => z != null).ToList();
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // The column set is read through the same transaction, so each insert names
                    // only columns the table really has.
                    var spalten = Spalten(v);
                    // The delete reuses the read filter, limited to this plant, so only rows of
                    // the kind being written disappear; when appending nothing is removed.
                    if (!nurErgaenzen)
                        v.Ausfuehren("DELETE FROM \"Z_AnlageSenke\" WHERE \"ID\" IN (SELECT s.\"ID\" FROM \"Z_AnlageSenke\" s WHERE s.\"ID_Anlage\" = ? AND "
                            + filter + ")", new DbParam("?", idAnlage));
                    for (int i = 0; i < liste.Count; i++)
                    {
                        // i counts positions after nulls are dropped, so ranks 0, 5, 0 are stored
                        // as 1, 5, 3. When appending, that fallback still counts from 1, whatever
                        // rows already exist.
                        Z_AnlageSenkeModel z = liste[i];
                        // Zero or negative ids and Ladegrenze are stored as NULL. A negative
                        // Anschlusshoehe becomes NULL, which AusZeile reads back as -1.
                        // Kaeltesenke and Kopplungsseite follow the kind being written, not the
                        // model, so a stock row never carries a side.
                        var werte = new List<(string Spalte, object Wert)>
                        {
                            ("ID_Anlage", idAnlage),
                            ("Ziel", (z.Ziel ?? "").Trim()),
                            ("ID_Puffer", z.ID_Puffer > 0 ? z.ID_Puffer : DBNull.Value),
                            ("ID_Zielanlage", z.ID_Zielanlage is int ziel && ziel > 0 ? ziel : DBNull.Value),
                            // A missing rank takes the place in the list.
                            ("Rang", z.Rang > 0 ? z.Rang : i + 1),
                            ("Bedarfsart", string.IsNullOrWhiteSpace(z.Bedarfsart) ? DBNull.Value : z.Bedarfsart.Trim()),
                            ("Kaeltesenke", art == Art.Kaelte ? 1 : 0),
                            ("Kopplungsseite", art == Art.Kopplung && !string.IsNullOrWhiteSpace(z.Kopplungsseite) ? z.Kopplungsseite.Trim() : DBNull.Value),
                            ("Ladeprio", z.Ladeprio),
                            ("Ladeprio_PV", z.Ladeprio_PV),
                            ("Ladegrenze", z.Ladegrenze > 0 ? z.Ladegrenze : DBNull.Value),
                            ("Anschlusshoehe", z.Anschlusshoehe >= 0 ? z.Anschlusshoehe : DBNull.Value),
                        };
                        // Pairs whose column the table lacks are skipped; matching ignores case,
                        // as the set was built.
                        var da = werte.Where(w => spalten.Contains(w.Spalte)).ToList();
                        // One placeholder per kept column, with the parameters in the same order
                        // as the column list.
                        v.Ausfuehren("INSERT INTO \"Z_AnlageSenke\" (" + string.Join(", ", da.Select(w => "\"" + w.Spalte + "\""))
                            + ") VALUES (" + string.Join(", ", da.Select(_ => "?")) + ")", da.Select(w => new DbParam("?", w.Wert)).ToArray());
                    }
                    // The commit follows all inserts. An exception anywhere rolls back the delete
                    // as well, so the old rows stay.
                    v.Commit();
                    return true;
                }
                catch (Exception ausnahme)
                {
                    // The exception is not rethrown; the caller sees only false, and the message
                    // goes to the console.
                    v.Rollback();
                    Console.WriteLine("Die Senken der Anlage " + idAnlage.ToString(CultureInfo.InvariantCulture)
                        + " ließen sich nicht schreiben: " + ausnahme.Message);
                    return false;
                }
            }
        }

        private static HashSet<string> Spalten(DbVorgang v)
        {
            var spalten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            DataTable dt = v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("?", TABLE));
            if (dt != null) foreach (DataRow r in dt.Rows) spalten.Add(Convert.ToString(r[0], CultureInfo.InvariantCulture));
            return spalten;
        }

        /// <summary>
        /// ID_Zielanlage stays null and Anschlusshoehe becomes -1 when StilleDb.Feld yields null.
        /// Kaeltesenke is true only for exactly 1.
        /// </summary>
        private static Z_AnlageSenkeModel AusZeile(DataRow r) => new Z_AnlageSenkeModel
        {
            ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
            ID_Anlage = StilleDb.Zahl(StilleDb.Feld(r, "ID_Anlage")),
            Ziel = (StilleDb.Text(StilleDb.Feld(r, "Ziel")) ?? "").Trim(),
            ID_Puffer = StilleDb.Zahl(StilleDb.Feld(r, "ID_Puffer")),
            ID_Zielanlage = StilleDb.Feld(r, "ID_Zielanlage") is object ziel ? StilleDb.Zahl(ziel) : null,
            Rang = StilleDb.Zahl(StilleDb.Feld(r, "Rang")),
            Bedarfsart = StilleDb.Text(StilleDb.Feld(r, "Bedarfsart")),
            Kaeltesenke = StilleDb.Zahl(StilleDb.Feld(r, "Kaeltesenke")) == 1,
            Kopplungsseite = StilleDb.Text(StilleDb.Feld(r, "Kopplungsseite")),
            Ladeprio = StilleDb.Zahl(StilleDb.Feld(r, "Ladeprio")),
            Ladeprio_PV = StilleDb.Zahl(StilleDb.Feld(r, "Ladeprio_PV")),
            Ladegrenze = StilleDb.Kommazahl(StilleDb.Feld(r, "Ladegrenze")),
            Anschlusshoehe = StilleDb.Feld(r, "Anschlusshoehe") is object hoehe ? StilleDb.Kommazahl(hoehe) : -1,
        };
    }
}
