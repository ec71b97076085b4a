/*
 * Builds the inputs for the boiler and CHP catalogue editors and writes their results back into
 * the master tables Tab_Heizkessel_STAMM and Tab_BHKW_STAMM. Each editor method reads the record
 * by its Bezeichner and maps its columns into the dialog's data object. It returns a dictionary
 * keyed by the dialog's property names, holding the mode, the data, the fuel choices and callbacks
 * for drawing, overwriting and creating. Both save callbacks go through ErzeugerkatalogSchreiben,
 * which drops pairs whose column the table lacks and then either updates the record under its old
 * name or inserts a new one once the name is free. The fuel list walks numbers 1 to 22 and keeps
 * only the first number for each distinct display name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Katalogeditoren der Heizkessel (<see cref="HeizkesselKatalogDialog"/>) und BHKW
    /// (<see cref="BhkwKatalogDialog"/>) im Katalogbrowser: ein Satz der Stammtabelle nach seinem
    /// Bezeichner, Überschreiben (nicht ausgeliefert) und Anlegen unter einem freien Namen. Geschrieben
    /// werden die Felder, für die die Stammtabelle eine Spalte hat (Schritt 361 gibt jedem Feld des Editors eine); beim BHKW stehen
    /// elektrischer und thermischer Teil in <c>Wirkungsgrad_el</c>/<c>Wirkungsgrad_th</c>, in <c>Wirkungsgrad</c> der
    /// Gesamtwirkungsgrad aus elektrischem und thermischem Teil (<see cref="BhkwWirkungsgrad.Gesamt"/>). Der Brennstoff steht als Nummer
    /// seiner Art (wie die Simulation ihn liest); zur Wahl stehen die Arten, die
    /// <see cref="Simulationsbilder.BrennstoffName"/> unterscheidet, je mit ihrer ersten Nummer.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Brennstoffarten der Wahl: je Name die erste Nummer, unter der er steht.</summary>
        private static IReadOnlyList<(int, string)> Brennstoffarten() => Enumerable.Range(1, 22)
            .Select(a => (a, Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, a)))
            .GroupBy(b => b.Item2).Select(g => g.First()).ToList();

        /// <summary>Die Zeile der Stammtabelle mit dem Bezeichner; <c>null</c> ohne Satz.</summary>
        private static DataRow? Erzeugerzeile(string tabelle, string name)
        {
            // The table name is put into the SQL text, while the name is a parameter, with null
            // sent as an empty string. If several records share a Bezeichner, ORDER BY ID with
            // LIMIT 1 picks the one with the lowest ID.
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@name", name ?? ""));
            // Callers treat null as "no record", which Feldwert then turns into null for every
            // field.
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>
        /// Gives null in three cases: no row at all (new record), a column the table lacks, or a
        /// DBNull value. The editors can therefore read columns that may not exist in every
        /// database.
        /// </summary>
        private static object? Feldwert(DataRow? r, string spalte) => r != null && r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull ? r[spalte] : null;

        /// <summary>
        /// Goes through the invariant string form, so a stored 3 or 3.0 both become 3. A
        /// non-integer text such as "3.5" or a fuel name yields null, and Brennstofftext then shows
        /// it unchanged.
        /// </summary>
        private static int? Brennstoffnummer(object? wert) => wert == null ? null
            : int.TryParse(Convert.ToString(wert, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : null;

        /// <summary>Der Name der Brennstoffart zur gespeicherten Nummer, wie ihn der Editor zeigt; ohne Nummer der Wert, wie er steht.</summary>
        private static string Brennstofftext(object? wert) => Brennstoffnummer(wert) is int n
            ? Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, n) : Text(wert);

        /// <summary>
        /// Schreibt die Werte (nur Spalten der Tabelle): mit <paramref name="alt"/> in diesen Satz,
        /// wenn er nicht ausgeliefert ist, sonst als neuen eigenen Satz unter einem freien Namen.
        /// </summary>
        private static KatalogSpeicherErgebnis ErzeugerkatalogSchreiben(string tabelle, string? alt, string name, IEnumerable<(string Spalte, object? Wert)> werte)
        {
            // Null becomes an empty string, and surrounding spaces are removed before the empty
            // check and the duplicate lookup.
            name = (name ?? "").Trim();
            // An empty name is rejected before any database access, and nothing is written.
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, Resource.BTYP_MSG_NAME_LEER, name);
            // Column names are compared case-insensitively, so a pair whose column differs only in
            // case still counts as present.
            var spalten = new HashSet<string>(DataRepository.SpaltenVonTabelle(tabelle), StringComparer.OrdinalIgnoreCase);
            // Pairs for missing columns are dropped silently. A null value becomes DBNull.Value so
            // that the parameter writes SQL NULL.
            var liste = werte.Where(w => spalten.Contains(w.Spalte)).Select(w => (w.Spalte, Wert: w.Wert ?? DBNull.Value)).ToList();
            // The success message carries the trimmed name, and both the update and the insert
            // path use it.
            string meldung = string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name);
            // Overwriting hands the UPDATE to Erzeugersatz as a callback. The parameters follow
            // the SET list in order and end with the old name, matching the positional
            // placeholders. Bezeichner is not in the list, so the name itself is never changed
            // here, and every record with that Bezeichner receives the values.
            if (alt != null)
                return Erzeugersatz(tabelle, alt, () => DataRepository.ExecuteNonQuery($"UPDATE \"{tabelle}\" SET " + string.Join(", ", liste.Select(w => "\"" + w.Spalte + "\" = ?"))
                    + " WHERE \"Bezeichner\" = ?", liste.Select(w => new DbParam("@w", w.Wert)).Append(new DbParam("@alt", alt)).ToArray()), meldung);
            // The duplicate check only guards the insert path. Creating "Kessel A" when a record
            // with that Bezeichner exists returns a failure without writing.
            if (Erzeugerzeile(tabelle, name) != null)
                return new KatalogSpeicherErgebnis(false, Resource.PSP_MELDUNG_NAME_EXISTIERT, name);
            // Bezeichner goes first, so it becomes the first column and the first parameter of the
            // INSERT.
            liste.Insert(0, ("Bezeichner", name));
            // ReadOnly is written as the literal 0, so a created record counts as the user's own
            // and can later be overwritten through the editor.
            DataRepository.ExecuteNonQuery($"INSERT INTO \"{tabelle}\" (" + string.Join(", ", liste.Select(w => "\"" + w.Spalte + "\"")) + ", \"ReadOnly\") VALUES ("
                + string.Join(", ", liste.Select(_ => "?")) + ", 0)", liste.Select(w => new DbParam("@w", w.Wert)).ToArray());
            // On success the result also returns the name actually stored, which may differ from
            // the input by trimmed spaces.
            return new KatalogSpeicherErgebnis(true, meldung, name);
        }

        /// <summary>Der Kesseleditor zum Satz mit dem Bezeichner, mit <paramref name="neu"/> zum Anlegen unter diesem Namen.</summary>
        private static IReadOnlyDictionary<string, object?> Heizkesseleditor(string name, bool neu)
        {
            // In create mode no lookup is made, so every field below comes from a null row and
            // KatalogId is 0.
            DataRow? r = neu ? null : Erzeugerzeile("Tab_Heizkessel_STAMM", name);
            // BereitschaftProzent is true only when the stored unit maps to PROZENT. On save it is
            // written back as PROZENT or KW, so any other stored unit becomes KW.
            var daten = new HeizkesselKatalogDaten
            {
                KatalogId = r == null ? 0 : Ganz(r["ID"]),
                Name = name ?? "",
                Firma = Text(Feldwert(r, "Firma")),
                Ptherm = Zahl(Feldwert(r, "Ptherm")),
                Brennstoff = Brennstoffnummer(Feldwert(r, "Brennstoff")),
                Brennwert = Ganz(Feldwert(r, "Brennwert")) != 0,
                Wirkungsgrad_Gas = Zahl(Feldwert(r, "Wirkungsgrad_Gas")),
                Wirkungsgrad_Oel = Zahl(Feldwert(r, "Wirkungsgrad_Öl")),
                Beschreibung = Text(Feldwert(r, "Beschreibung")),
                Betriebsbereitschaftverlust = Zahl(Feldwert(r, "Betriebsbereitschaftverlust")),
                BereitschaftProzent = KesselBereitschaft.Einheit(Text(Feldwert(r, "Bereitschaft_Einheit"))) == KesselBereitschaft.PROZENT,
                Vorlauf = Gerundet(Feldwert(r, "Vorlauf")!),
                Ruecklauf = Gerundet(Feldwert(r, "Ruecklauf")!),
                Wirkungsgrad_Teillast30 = Zahl(Feldwert(r, "Wirkungsgrad_Teillast30")),
                Kennlinie_Brennwert = Ganz(Feldwert(r, "Kennlinie_Brennwert")) != 0,
                Mindestleistung = Zahl(Feldwert(r, "Mindestleistung")),
                Anfahrverlust_kWh = Zahl(Feldwert(r, "Anfahrverlust_kWh")),
                Mindestlaufzeit_min = Gerundet(Feldwert(r, "Mindestlaufzeit_min")!),
                Raumbedarf = Zahl(Feldwert(r, "Raumbedarf")),
                Nutzungsdauer = Zahl(Feldwert(r, "Nutzungsdauer")),
                CO2 = Zahl(Feldwert(r, "CO2")), SO2 = Zahl(Feldwert(r, "SO2")), NOx = Zahl(Feldwert(r, "NOx")),
                CO = Zahl(Feldwert(r, "CO")), Staub = Zahl(Feldwert(r, "Staub")),
                NurLesen = Ganz(Feldwert(r, "ReadOnly")) != 0,
            };
            // These are the pairs that are written. The flags are stored as 1 or 0, and the Oel
            // property goes to the column Wirkungsgrad_Öl. KatalogId, NurLesen and the name are
            // not included: the name only enters on insert, and ReadOnly is set by the insert
            // itself.
            IEnumerable<(string, object?)> Werte(HeizkesselKatalogDaten d) => new (string, object?)[]
            {
                ("Firma", d.Firma), ("Ptherm", d.Ptherm), ("Brennstoff", d.Brennstoff), ("Brennwert", d.Brennwert ? 1 : 0),
                ("Wirkungsgrad_Gas", d.Wirkungsgrad_Gas), ("Wirkungsgrad_Öl", d.Wirkungsgrad_Oel),
                ("Beschreibung", d.Beschreibung), ("Betriebsbereitschaftverlust", d.Betriebsbereitschaftverlust),
                ("Bereitschaft_Einheit", d.BereitschaftProzent ? KesselBereitschaft.PROZENT : KesselBereitschaft.KW),
                ("Vorlauf", d.Vorlauf), ("Ruecklauf", d.Ruecklauf), ("Wirkungsgrad_Teillast30", d.Wirkungsgrad_Teillast30),
                ("Kennlinie_Brennwert", d.Kennlinie_Brennwert ? 1 : 0), ("Mindestleistung", d.Mindestleistung),
                ("Anfahrverlust_kWh", d.Anfahrverlust_kWh), ("Mindestlaufzeit_min", d.Mindestlaufzeit_min),
                ("Raumbedarf", d.Raumbedarf), ("Nutzungsdauer", d.Nutzungsdauer), ("CO2", d.CO2), ("SO2", d.SO2), ("NOx", d.NOx),
                ("CO", d.CO), ("Staub", d.Staub),
            };
            // Overwrite passes the edited name as both the old and the new name, so the UPDATE
            // targets the record of that Bezeichner. Create passes null as the old name, plus the
            // name the user entered. Both write the same pairs from Werte.
            return new Dictionary<string, object?>
            {
                [nameof(HeizkesselKatalogDialog.Modus)] = neu ? KatalogModus.Neu : KatalogModus.Bearbeiten,
                [nameof(HeizkesselKatalogDialog.Daten)] = daten,
                [nameof(HeizkesselKatalogDialog.Brennstoffe)] = Brennstoffarten(),
                [nameof(HeizkesselKatalogDialog.Kennlinienbild)] = (Func<HeizkesselKatalogDaten, Zeichnung.Zeichenmodell?>)KesselKennlinienbild,
                [nameof(HeizkesselKatalogDialog.Ueberschreiben)] = (Func<HeizkesselKatalogDaten, KatalogSpeicherErgebnis>)(d =>
                    ErzeugerkatalogSchreiben("Tab_Heizkessel_STAMM", d.Name, d.Name, Werte(d))),
                [nameof(HeizkesselKatalogDialog.Anlegen)] = (Func<HeizkesselKatalogDaten, string, KatalogSpeicherErgebnis>)((d, n) =>
                    ErzeugerkatalogSchreiben("Tab_Heizkessel_STAMM", null, n, Werte(d))),
            };
        }

        /// <summary>Der BHKW-Editor zum Satz mit dem Bezeichner, mit <paramref name="neu"/> zum Anlegen unter diesem Namen.</summary>
        private static IReadOnlyDictionary<string, object?> Bhkweditor(string name, bool neu)
        {
            // As with the boiler, create mode skips the lookup, and every field is filled from a
            // null row.
            DataRow? r = neu ? null : Erzeugerzeile("Tab_BHKW_STAMM", name);
            // Unlike the boiler data, there is no catalogue ID here; the record is identified only
            // by its Bezeichner.
            var daten = new BhkwKatalogDaten
            {
                Bezeichner = name ?? "",
                Firma = Text(Feldwert(r, "Firma")),
                Pel = Zahl(Feldwert(r, "Pel")),
                Ptherm = Zahl(Feldwert(r, "Ptherm")),
                Brennstoff = Brennstoffnummer(Feldwert(r, "Brennstoff")),
                Wirkungsgrad = Zahl(Feldwert(r, "Wirkungsgrad")),
                WirkungsgradEl = Zahl(Feldwert(r, "Wirkungsgrad_el")),
                WirkungsgradTh = Zahl(Feldwert(r, "Wirkungsgrad_th")),
                WirkungsgradEl50 = Zahl(Feldwert(r, "Wirkungsgrad_el_Teillast50")),
                WirkungsgradTh50 = Zahl(Feldwert(r, "Wirkungsgrad_th_Teillast50")),
                Beschreibung = Text(Feldwert(r, "Beschreibung")),
                Motortyp = Text(Feldwert(r, "Motortyp")),
                Grenzleistung = Zahl(Feldwert(r, "Grenzleistung")),
                Vorlauf = Gerundet(Feldwert(r, "Vorlauf")!),
                Ruecklauf = Gerundet(Feldwert(r, "Ruecklauf")!),
                RuecklaufMax = Zahl(Feldwert(r, "Ruecklauf_Max")),
                AnfahrverlustKwh = Zahl(Feldwert(r, "Anfahrverlust_kWh")),
                MindestlaufzeitMin = Gerundet(Feldwert(r, "Mindestlaufzeit_min")!),
                // Gesperrt ist ein ausgelieferter Satz (ReadOnly); einen eigenen überschreibt der Editor.
                Katalogsatz = Ganz(Feldwert(r, "ReadOnly")) != 0,
            };
            // The Wirkungsgrad column takes the total from the electrical and thermal efficiencies
            // when BhkwWirkungsgrad.Gesamt returns one, and otherwise the total as edited. The
            // part-load pairs and ReadOnly are handled as for the boiler.
            IEnumerable<(string, object?)> Werte(BhkwKatalogDaten d) => new (string, object?)[]
            {
                ("Firma", d.Firma), ("Pel", d.Pel), ("Ptherm", d.Ptherm), ("Brennstoff", d.Brennstoff),
                ("Wirkungsgrad", BhkwWirkungsgrad.Gesamt(d.WirkungsgradEl, d.WirkungsgradTh) ?? d.Wirkungsgrad),
                ("Wirkungsgrad_el", d.WirkungsgradEl), ("Wirkungsgrad_th", d.WirkungsgradTh),
                ("Wirkungsgrad_el_Teillast50", d.WirkungsgradEl50), ("Wirkungsgrad_th_Teillast50", d.WirkungsgradTh50),
                ("Beschreibung", d.Beschreibung), ("Motortyp", d.Motortyp), ("Grenzleistung", d.Grenzleistung),
                ("Vorlauf", d.Vorlauf), ("Ruecklauf", d.Ruecklauf), ("Ruecklauf_Max", d.RuecklaufMax),
                ("Anfahrverlust_kWh", d.AnfahrverlustKwh), ("Mindestlaufzeit_min", d.MindestlaufzeitMin),
            };
            // The layout matches the boiler editor. Overwrite and create differ only in the old
            // name, Bezeichner or null, and in which name is stored.
            return new Dictionary<string, object?>
            {
                [nameof(BhkwKatalogDialog.Modus)] = neu ? KatalogModus.Neu : KatalogModus.Bearbeiten,
                [nameof(BhkwKatalogDialog.Daten)] = daten,
                [nameof(BhkwKatalogDialog.Brennstoffe)] = Brennstoffarten(),
                [nameof(BhkwKatalogDialog.Kennlinienbild)] = (Func<BhkwKatalogDaten, Zeichnung.Zeichenmodell?>)BhkwKennlinienbild,
                [nameof(BhkwKatalogDialog.Ueberschreiben)] = (Func<BhkwKatalogDaten, KatalogSpeicherErgebnis>)(d =>
                    ErzeugerkatalogSchreiben("Tab_BHKW_STAMM", d.Bezeichner, d.Bezeichner, Werte(d))),
                [nameof(BhkwKatalogDialog.Anlegen)] = (Func<BhkwKatalogDaten, string, KatalogSpeicherErgebnis>)((d, n) =>
                    ErzeugerkatalogSchreiben("Tab_BHKW_STAMM", null, n, Werte(d))),
            };
        }
    }
}
