using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    public static partial class GebaeudeStammCtrl
    {
        /// <summary>
        /// Die Katalogsätze als Zeilen der Katalogliste (nach Name) mit den Spalten des
        /// Gebäude-Profils: Gebäudeart, Verwendung (als Text), Baualtersklasse und Fläche; ein
        /// gesperrter Satz ist geschützt. Spalten, die der Katalog nicht führt, bleiben leer; ohne
        /// Tabelle keine Zeilen.
        /// </summary>
        public static IReadOnlyList<Katalogfilterzeile> Katalogfilterzeilen()
        {
            var liste = new List<Katalogfilterzeile>();
            DataTable t = StilleDb.Tabelle("SELECT * FROM \"" + TABLE + "\" ORDER BY \"Gebaeudename\", \"ID\"");
            if (t == null) return liste;
            foreach (DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(r, "ID"));
                if (id <= 0) continue;
                string name = StilleDb.Text(StilleDb.Feld(r, "Gebaeudename")) ?? "";
                object flaeche = StilleDb.Feld(r, "Flaeche");
                var z = new Katalogfilterzeile(id, name) { Geschuetzt = StilleDb.Zahl(StilleDb.Feld(r, "ReadOnly")) != 0 };
                liste.Add(z
                    .MitText("BEZEICHNER", name)
                    .MitText("GEBAEUDEART", StilleDb.Text(StilleDb.Feld(r, "Gebaeudeart")))
                    .MitText("VERWENDUNG", StilleDb.Feld(r, "Verwendung") is { } v ? Verwendungstext(StilleDb.Text(v)) : null)
                    .MitText("BAUALTERSKLASSE", StilleDb.Text(StilleDb.Feld(r, "Baualtersklasse")))
                    .MitZahl("FLAECHE", flaeche == null ? null : StilleDb.Kommazahl(flaeche), 0));
            }
            return liste;
        }
    }
}
