/*
 * Reads a building's stored import surfaces and floor plans back into model objects. It also holds
 * the row helpers that the Herkunft part shares. Both surface readers use the same query and the
 * same Zeilen conversion. One reads through DataRepository; the other goes through an open
 * DbVorgang, so it also sees rows written in that DbVorgang.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was der Import einer Gebäudedatei an einem Gebäude hinterlässt: die Bauteilflächen der
    /// Datei (<c>Tab_Bauteilflaeche</c>) mit ihrer Bindung an Bauteile, Räume und Zonen.
    /// </summary>
    internal partial class GebaeudeImportCtrl
    {
        /// <summary>
        /// Used for the existence check; the SQL strings spell the table name out literally.
        /// </summary>
        public const string TAB_FLAECHE = "Tab_Bauteilflaeche";

        /// <summary>Ob die Tabelle der Bauteilflächen steht.</summary>
        public static bool FlaechenVorhanden() => DataRepository.TabelleVorhanden(TAB_FLAECHE);

        /// <summary>
        /// Die gespeicherten Bauteilflächen des Gebäudes in der Reihenfolge ihrer ID; leer ohne
        /// Tabelle.
        /// </summary>
        public static List<Bauteilflaechenzeile> LesenBauteilflaechenDesGebaeudes(int idGebaeude)
        {
            // Returns a fresh empty list for a non-positive ID or a missing table.
            if (idGebaeude <= 0 || !FlaechenVorhanden()) return new List<Bauteilflaechenzeile>();
            return Zeilen(DataRepository.GetDataTable(SQL_FLAECHEN, new DbParam("@g", idGebaeude)));
        }

        /// <summary>Wie <see cref="LesenBauteilflaechenDesGebaeudes"/>, im laufenden Vorgang.</summary>
        public static List<Bauteilflaechenzeile> BauteilflaechenDesGebaeudes(DbVorgang v, int idGebaeude)
        {
            // Returns an empty list without a DbVorgang, so callers never receive null.
            if (v == null || idGebaeude <= 0 || !FlaechenVorhanden()) return new List<Bauteilflaechenzeile>();
            return Zeilen(v.Lese(SQL_FLAECHEN, new DbParam("@g", idGebaeude)));
        }

        /// <summary>
        /// The single placeholder is bound to the building ID; ordering by ID returns rows in
        /// insertion order.
        /// </summary>
        private const string SQL_FLAECHEN = "SELECT * FROM \"Tab_Bauteilflaeche\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"ID\"";

        /// <summary>
        /// Converts each row into a Bauteilflaechenzeile, with constructor arguments in a fixed
        /// order. A null table gives an empty list. Vereinfacht is true for any nonzero value; U
        /// and g values are null when the field yields null.
        /// </summary>
        private static List<Bauteilflaechenzeile> Zeilen(DataTable t)
        {
            var liste = new List<Bauteilflaechenzeile>();
            if (t == null) return liste;
            foreach (DataRow r in t.Rows)
            {
                liste.Add(new Bauteilflaechenzeile(
                    Text(r, "Quellkennung"), Text(r, "Bauteilkennung"), Text(r, "Raumkennung"),
                    Text(r, "Elternkennung"), Text(r, "Geschoss"), Text(r, "PolygonJson"), Text(r, "NormaleJson"),
                    StilleDb.Kommazahl(StilleDb.Feld(r, "NeigungGrad")), StilleDb.Kommazahl(StilleDb.Feld(r, "AzimutGrad")),
                    StilleDb.Kommazahl(StilleDb.Feld(r, "FlaecheM2")), Text(r, "Randgruppe"), Text(r, "ArtVermutet"),
                    StilleDb.Zahl(StilleDb.Feld(r, "Vereinfacht")) != 0, Text(r, "Herkunft"), Text(r, "Vermerke"))
                {
                    // The row ID is read as a plain number, unlike the nullable foreign keys
                    // below.
                    ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                    IdBauteil = Id(r, "ID_Bauteil"),
                    IdRaumgrundriss = Id(r, "ID_Raumgrundriss"),
                    IdZone = Id(r, "ID_Zone"),
                    IdElternflaeche = Id(r, "ID_Elternflaeche"),
                    Flaechenname = Text(r, "Flaechenname"),
                    Typname = Text(r, "Typname"),
                    UWert = StilleDb.Feld(r, "U_Wert") is { } u ? StilleDb.Kommazahl(u) : null,
                    GWert = StilleDb.Feld(r, "g_Wert") is { } g ? StilleDb.Kommazahl(g) : null,
                });
            }
            return liste;
        }

        /// <summary>
        /// Die gespeicherten Raumgrundrisse des Gebäudes (<c>Tab_Raumgrundriss</c>) in der Reihenfolge
        /// ihrer ID: die am Gebäude und die an einer seiner Zonen; leer ohne Tabelle. Ringe trägt die
        /// Tabelle nicht, die Ringfläche steht als Zahl.
        /// </summary>
        public List<Raumgrundriss> LesenRaumgrundrisse(int idGebaeude)
        {
            var liste = new List<Raumgrundriss>();
            if (idGebaeude <= 0 || !DataRepository.TabelleVorhanden("Tab_Raumgrundriss")) return liste;
            // Uses the same building-or-zone filter as the delete in SchreibeHerkunft, so it reads
            // exactly the rows an import would replace. The building ID is bound twice.
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Raumgrundriss\" WHERE \"ID_Gebaeude\" = ? "
                + "OR \"ID_Zone\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?) ORDER BY \"ID\"",
                new DbParam("@g", idGebaeude), new DbParam("@z", idGebaeude));
            foreach (DataRow r in t.Rows)
            {
                // A null source identifier becomes "", and the rings stay unset because the table
                // has no column for them.
                liste.Add(new Raumgrundriss
                {
                    ID = Id(r, "ID"),
                    IdZone = Id(r, "ID_Zone"),
                    Quellkennung = Text(r, "Quellkennung") ?? "",
                    Raumname = Text(r, "Raumname"),
                    RingflaecheM2 = StilleDb.Kommazahl(StilleDb.Feld(r, "Ringflaeche_m2")),
                });
            }
            return liste;
        }

        private static string Text(DataRow r, string spalte) => StilleDb.Text(StilleDb.Feld(r, spalte));

        /// <summary>
        /// Returns null when the field yields null; otherwise it converts with the invariant
        /// culture.
        /// </summary>
        private static int? Id(DataRow r, string spalte) =>
            StilleDb.Feld(r, spalte) is { } w ? Convert.ToInt32(w, CultureInfo.InvariantCulture) : null;
    }
}
