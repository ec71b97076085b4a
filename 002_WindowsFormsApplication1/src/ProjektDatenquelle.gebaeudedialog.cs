/*
 * Reads and writes building records for the building dialog and assembles the building's zone list
 * and demand sheet from the core classes. One static column table drives both directions of the
 * building record. GebaeudeSatz copies a row into a GebaeudeKatalogDaten object, and Gebaeudewerte
 * turns the object back into column names and parameters for the save closure returned by
 * GebaeudeSpeichernWeg. GebaeudeZonenweg bundles a project copy's zones, component builds and
 * callbacks. GebaeudeBedarfGaben runs GebaeudeBedarfCtrl.Rechnen once and derives all figures of
 * the demand sheet from that single result, using the monthly and statistics helpers at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Assistent;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Gebäudedialogs, die die Gebäudeseite aus den Kernklassen bekommt: die
    /// Stammangaben eines Katalogsatzes, der Satz eines Gebäudes (Projektkopie aus <c>Tab_Gebaeude</c>,
    /// Katalogsatz aus <c>Tab_Gebaeude_STAMM</c>) mit seinem Schreibweg, die Gebäudearten, die Zonen der Projektkopie
    /// über <see cref="GebaeudeZonenCtrl"/> und das Bedarfsblatt aus dem Lauf von <see cref="GebaeudeBedarfCtrl"/>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Eine Spalte der Gebäudetabellen und das Feld des Satzes, das sie trägt.</summary>
        private sealed record Gebaeudespalte(string Spalte, Func<GebaeudeKatalogDaten, object?> Wert, Action<GebaeudeKatalogDaten, object> Setzen);

        /// <summary>
        /// Builds a numeric column. The getter boxes the nullable double, so a missing value stays
        /// null and Gebaeudewerte writes it as DBNull. The setter converts the stored value with
        /// the invariant culture, so a textual value such as "21.5" is read as 21.5 whatever the
        /// user's locale is.
        /// </summary>
        private static Gebaeudespalte SpalteZahl(string s, Func<GebaeudeKatalogDaten, double?> w, Action<GebaeudeKatalogDaten, double?> z) =>
            new(s, d => w(d), (d, v) => z(d, Convert.ToDouble(v, CultureInfo.InvariantCulture)));
        /// <summary>
        /// Builds an integer column in the same way as SpalteZahl. The value is converted with
        /// Convert.ToInt32 under the invariant culture before it is passed to the field's setter.
        /// </summary>
        private static Gebaeudespalte SpalteGanz(string s, Func<GebaeudeKatalogDaten, int?> w, Action<GebaeudeKatalogDaten, int?> z) =>
            new(s, d => w(d), (d, v) => z(d, Convert.ToInt32(v, CultureInfo.InvariantCulture)));
        /// <summary>
        /// Builds a text column whose setter receives the stored value after it has passed through
        /// Text, so the field gets a string rather than the raw database object.
        /// </summary>
        private static Gebaeudespalte SpalteText(string s, Func<GebaeudeKatalogDaten, string?> w, Action<GebaeudeKatalogDaten, string> z) =>
            new(s, d => w(d), (d, v) => z(d, Text(v)));
        /// <summary>
        /// Builds a flag column. A boolean field is written as 1 or 0 and is never null. On
        /// reading, the field is true whenever StilleDb.Zahl yields a non-zero number for the
        /// stored value, so 1, 2 and -1 all read as true.
        /// </summary>
        private static Gebaeudespalte SpalteWahr(string s, Func<GebaeudeKatalogDaten, bool> w, Action<GebaeudeKatalogDaten, bool> z) =>
            new(s, d => w(d) ? 1 : 0, (d, v) => z(d, StilleDb.Zahl(v) != 0));

        /// <summary>
        /// Die Spalten der Gebäudetabellen mit ihrem Feld. Gelesen und geschrieben wird nur, was die
        /// Tabelle trägt; das Sollwertprofil bleibt unberührt (seine Textform nennt der Code nirgends).
        /// </summary>
        private static readonly Gebaeudespalte[] GEBAEUDESPALTEN =
        {
            SpalteText("Gebaeudename", d => d.Name, (d, v) => d.Name = v),
            SpalteText("Beschreibung", d => d.Beschreibung, (d, v) => d.Beschreibung = v),
            SpalteText("Gebaeudeart", d => d.Gebaeudeart, (d, v) => d.Gebaeudeart = v),
            SpalteText(GebaeudetypSchema.SPALTE_TYP, d => d.Typ, (d, v) => d.Typ = v),
            SpalteZahl("Flaeche", d => d.WohnflaecheGesamt, (d, v) => d.WohnflaecheGesamt = v),
            SpalteText("Gebaeude_Modell", d => d.Rechenweg, (d, v) => d.Rechenweg = v),
            SpalteText("Feiertagsland", d => d.Feiertagsland, (d, v) => d.Feiertagsland = v),
            SpalteZahl("Raumsolltemperatur_Tag", d => d.SollTag, (d, v) => d.SollTag = v),
            SpalteZahl("Raumsolltemperatur_Nachtabsenkung", d => d.Nachtabsenkung, (d, v) => d.Nachtabsenkung = v),
            SpalteGanz("Bauweise", d => d.Bauweise, (d, v) => d.Bauweise = v ?? 0),
            SpalteWahr("Heizkreis_Aktiv", d => d.HeizkreisAktiv, (d, v) => d.HeizkreisAktiv = v),
            SpalteText("Uebergabe_Art", d => d.UebergabeArt, (d, v) => d.UebergabeArt = v),
            SpalteZahl("Uebergabe_Exponent", d => d.UebergabeExponent, (d, v) => d.UebergabeExponent = v),
            SpalteZahl("Uebergabe_Leistung_Nenn", d => d.UebergabeLeistungNennKw, (d, v) => d.UebergabeLeistungNennKw = v),
            SpalteZahl("Auslegung_Vorlauf", d => d.AuslegungVorlauf, (d, v) => d.AuslegungVorlauf = v),
            SpalteZahl("Auslegung_Ruecklauf", d => d.AuslegungRuecklauf, (d, v) => d.AuslegungRuecklauf = v),
            SpalteZahl("Auslegung_Raumtemperatur", d => d.AuslegungRaumtemperatur, (d, v) => d.AuslegungRaumtemperatur = v),
            SpalteZahl("Auslegung_Aussentemperatur", d => d.AuslegungAussentemperatur, (d, v) => d.AuslegungAussentemperatur = v),
            SpalteWahr("Heizkurve_Aktiv", d => d.HeizkurveAktiv, (d, v) => d.HeizkurveAktiv = v),
            SpalteZahl("Heizkurve_Niveau", d => d.HeizkurveNiveau, (d, v) => d.HeizkurveNiveau = v),
            SpalteZahl("Heizkurve_Steilheit", d => d.HeizkurveSteilheit, (d, v) => d.HeizkurveSteilheit = v),
            SpalteZahl("Heizkurve_Raumeinfluss", d => d.HeizkurveRaumeinfluss, (d, v) => d.HeizkurveRaumeinfluss = v),
            SpalteZahl("Regler_Proportionalband", d => d.ReglerProportionalband, (d, v) => d.ReglerProportionalband = v),
            SpalteZahl("Heizleistung_Max", d => d.HeizleistungMax, (d, v) => d.HeizleistungMax = v),
            SpalteWahr("Kuehlung_Aktiv", d => d.KuehlungAktiv, (d, v) => d.KuehlungAktiv = v),
            SpalteZahl("Kuehl_Sollwert", d => d.KuehlSollwert, (d, v) => d.KuehlSollwert = v),
            SpalteZahl("Kuehl_Sollwert_Nacht", d => d.KuehlSollwertNacht, (d, v) => d.KuehlSollwertNacht = v),
            SpalteZahl("Kuehlleistung_Max", d => d.KuehlleistungMax, (d, v) => d.KuehlleistungMax = v),
            SpalteWahr("Kuehluebergabe_Aktiv", d => d.KuehluebergabeAktiv, (d, v) => d.KuehluebergabeAktiv = v),
            SpalteText("Kuehl_Uebergabe_Art", d => d.KuehlUebergabeArt, (d, v) => d.KuehlUebergabeArt = v),
            SpalteZahl("Kuehl_Uebergabe_Exponent", d => d.KuehlUebergabeExponent, (d, v) => d.KuehlUebergabeExponent = v),
            SpalteZahl("Kuehl_Uebergabe_Leistung_Nenn", d => d.KuehlUebergabeLeistungNennKw, (d, v) => d.KuehlUebergabeLeistungNennKw = v),
            SpalteZahl("Kuehl_Auslegung_Vorlauf", d => d.KuehlAuslegungVorlauf, (d, v) => d.KuehlAuslegungVorlauf = v),
            SpalteZahl("Kuehl_Auslegung_Ruecklauf", d => d.KuehlAuslegungRuecklauf, (d, v) => d.KuehlAuslegungRuecklauf = v),
            SpalteZahl("Kuehl_Auslegung_Raumtemperatur", d => d.KuehlAuslegungRaumtemperatur, (d, v) => d.KuehlAuslegungRaumtemperatur = v),
            SpalteZahl("Kuehl_Vorlaufgrenze", d => d.KuehlVorlaufgrenze, (d, v) => d.KuehlVorlaufgrenze = v),
            new("Kuehlkurve_Aktiv", d => d.KuehlkurveAktiv is bool b ? (b ? 1 : 0) : null, (d, v) => d.KuehlkurveAktiv = StilleDb.Zahl(v) != 0),
            SpalteZahl("Kuehlkurve_Fusspunkt", d => d.KuehlkurveFusspunkt, (d, v) => d.KuehlkurveFusspunkt = v),
            SpalteZahl("Kuehlkurve_Raumeinfluss", d => d.KuehlkurveRaumeinfluss, (d, v) => d.KuehlkurveRaumeinfluss = v),
            SpalteGanz("Kuehlkurve_Auslegung_Weg", d => d.KuehlkurveAuslegungWeg, (d, v) => d.KuehlkurveAuslegungWeg = v),
            SpalteZahl("Kuehlkurve_Auslegung_Aussen", d => d.KuehlkurveAuslegungAussen, (d, v) => d.KuehlkurveAuslegungAussen = v),
            SpalteZahl("Luftwechselrate", d => d.Luftwechselrate, (d, v) => d.Luftwechselrate = v),
            SpalteZahl("Luftwechsel_Infiltration", d => d.LuftwechselInfiltration, (d, v) => d.LuftwechselInfiltration = v),
            SpalteZahl("Luftwechsel_Nutzer", d => d.LuftwechselNutzer, (d, v) => d.LuftwechselNutzer = v),
            SpalteZahl("Waermerueckgewinnung", d => d.Waermerueckgewinnung, (d, v) => d.Waermerueckgewinnung = v),
            // Die Hülle des Einzonenmodells (Schritt 351); Fläche und Verwendung führt die Projektkopie unter den Namen des Modells.
            SpalteZahl("Nutzflaeche", d => d.WohnflaecheGesamt, (d, v) => d.WohnflaecheGesamt = v),
            SpalteText("Verwendung", d => d.Verwendung, (d, v) => d.Verwendung = v),
            SpalteText("Wohngebaeude_Nicht_Wohngebaeude", d => d.Verwendung, (d, v) => d.Verwendung = v),
            SpalteGanz("Baujahr", d => d.Baujahr, (d, v) => d.Baujahr = v),
            SpalteText("Energiestandard", d => d.Energiestandard, (d, v) => d.Energiestandard = v),
            new("Baualtersklasse", d => Klassenbuchstabe(d.Baualtersklasse), KlasseLesen),
            SpalteZahl("Raumhoehe", d => d.Raumhoehe, (d, v) => d.Raumhoehe = v),
            SpalteZahl("Fensterdurchlassgrad", d => d.Fensterdurchlassgrad, (d, v) => d.Fensterdurchlassgrad = v),
            SpalteZahl("Fensterflaeche_Nord", d => d.FensterflaecheNord, (d, v) => d.FensterflaecheNord = v),
            SpalteZahl("Fensterflaeche_Ost", d => d.FensterflaecheOst, (d, v) => d.FensterflaecheOst = v),
            SpalteZahl("Fensterflaeche_Sued", d => d.FensterflaecheSued, (d, v) => d.FensterflaecheSued = v),
            SpalteZahl("Fensterflaeche_West", d => d.FensterflaecheWest, (d, v) => d.FensterflaecheWest = v),
            SpalteZahl("Flaeche_Außenwand", d => d.FlaecheAussenwand, (d, v) => d.FlaecheAussenwand = v),
            SpalteZahl("Dachflaeche", d => d.Dachflaeche, (d, v) => d.Dachflaeche = v),
            SpalteZahl("Grundflaeche", d => d.Grundflaeche, (d, v) => d.Grundflaeche = v),
            SpalteZahl("Sonstige_Flaechen", d => d.SonstigeFlaechen, (d, v) => d.SonstigeFlaechen = v),
            SpalteZahl("k_Wert_Außenwand", d => d.UWertAussenwand, (d, v) => d.UWertAussenwand = v),
            SpalteZahl("k_Wert_Fenster", d => d.UWertFenster, (d, v) => d.UWertFenster = v),
            SpalteZahl("k_Wert_Dachflaeche", d => d.UWertDachflaeche, (d, v) => d.UWertDachflaeche = v),
            SpalteZahl("k_Wert_Grundflaeche", d => d.UWertGrundflaeche, (d, v) => d.UWertGrundflaeche = v),
            SpalteZahl("k_Wert_Sonstiges", d => d.UWertSonstiges, (d, v) => d.UWertSonstiges = v),
            SpalteZahl("WBVK_Fenster_Wand", d => d.WbvkFensterWand, (d, v) => d.WbvkFensterWand = v),
            SpalteZahl("WBVK_Außenwand_Kellerdecke", d => d.WbvkAussenwandKeller, (d, v) => d.WbvkAussenwandKeller = v),
            SpalteZahl("WBVK_Wand_Dach", d => d.WbvkWandDach, (d, v) => d.WbvkWandDach = v),
            SpalteZahl("Abmessung_Anschluß_Fenster_Wand", d => d.AnschlussFensterWand, (d, v) => d.AnschlussFensterWand = v),
            SpalteZahl("Abmessung_Anschluß_Außenwand_Kellerdecke", d => d.AnschlussAussenwandKeller, (d, v) => d.AnschlussAussenwandKeller = v),
            SpalteZahl("Abmessung_Anschluß_Wand_Dach", d => d.AnschlussWandDach, (d, v) => d.AnschlussWandDach = v),
            // Die übrigen Felder des Editors (Schritt 365), unter den Namen, die der lesende Code benutzt.
            SpalteGanz("Nachtabsenkung_Beginn", d => d.NachtBeginn, (d, v) => d.NachtBeginn = v),
            SpalteGanz("Nachtabsenkung_Ende", d => d.NachtEnde, (d, v) => d.NachtEnde = v),
            SpalteZahl("Raumsolltemperatur_Wochenende", d => d.Wochenendabsenkung, (d, v) => d.Wochenendabsenkung = v),
            SpalteZahl("Raumsolltemperatur_Ferien", d => d.SollFerien, (d, v) => d.SollFerien = v),
            SpalteZahl("Maximaleraumtemperatur", d => d.MaxTemperatur, (d, v) => d.MaxTemperatur = v),
            SpalteZahl("Heizung_Strahlungsanteil", d => d.HeizungStrahlungsanteil, (d, v) => d.HeizungStrahlungsanteil = v),
            SpalteZahl("Innere_Lasten_Konvektiv", d => d.InnereLastenKonvektiv, (d, v) => d.InnereLastenKonvektiv = v),
            SpalteText("Regelgroesse", d => d.Regelgroesse, (d, v) => d.Regelgroesse = v),
            SpalteGanz("Aufheizzeit_Manuell_H", d => d.AufheizzeitManuellH, (d, v) => d.AufheizzeitManuellH = v),
            SpalteWahr("Sommerlueftung", d => d.Sommerlueftung, (d, v) => d.Sommerlueftung = v),
            SpalteZahl("Sommerlueftung_Luftwechsel", d => d.SommerlueftungLuftwechsel, (d, v) => d.SommerlueftungLuftwechsel = v),
            SpalteZahl("Sommerlueftung_Abstand_K", d => d.SommerlueftungAbstandK, (d, v) => d.SommerlueftungAbstandK = v),
            new("Sonnenschutz_Heiztag_Offen", d => d.SonnenschutzHeiztagOffen is bool b ? (b ? 1 : 0) : null, (d, v) => d.SonnenschutzHeiztagOffen = StilleDb.Zahl(v) != 0),
            SpalteZahl("Kellertemperatur", d => d.Kellertemperatur, (d, v) => d.Kellertemperatur = v),
            SpalteZahl("Erdreich_U_Wirksam", d => d.ErdreichUWirksam, (d, v) => d.ErdreichUWirksam = v),
            SpalteText("Grundflaeche_Randbedingung", d => d.GrundflaecheRandbedingung, (d, v) => d.GrundflaecheRandbedingung = v),
            SpalteGanz("Bauart", d => d.Bauart, (d, v) => d.Bauart = v ?? 0),
            SpalteZahl("Flaeche_Nutzer", d => d.FlaecheNutzer, (d, v) => d.FlaecheNutzer = v),
            SpalteZahl("Fensterflaeche_Ost_West", d => d.FensterflaecheOstWest, (d, v) => d.FensterflaecheOstWest = v),
            SpalteZahl("Rahmenanteil", d => d.Rahmenanteil, (d, v) => d.Rahmenanteil = v),
            SpalteZahl("Verschattungsfaktor", d => d.Verschattungsfaktor, (d, v) => d.Verschattungsfaktor = v),
            SpalteZahl("Masseanteil_Aussen", d => d.MasseanteilAussen, (d, v) => d.MasseanteilAussen = v),
            SpalteZahl("Innenflaechenfaktor", d => d.Innenflaechenfaktor, (d, v) => d.Innenflaechenfaktor = v),
            SpalteWahr("Aussenbauteile_Strahlung", d => d.AussenbauteileStrahlung, (d, v) => d.AussenbauteileStrahlung = v),
            SpalteZahl("Interne_Waermegewinne", d => d.Waermegewinne, (d, v) => d.Waermegewinne = v),
            SpalteFerien(0, true), SpalteFerien(0, false), SpalteFerien(1, true), SpalteFerien(1, false),
            SpalteFerien(2, true), SpalteFerien(2, false), SpalteFerien(3, true), SpalteFerien(3, false),
        };

        /// <summary>
        /// Die Stammangaben des Katalogsatzes mit dem Namen aus <c>Tab_Gebaeude_STAMM</c> für die
        /// Detailansicht: Art, Beschreibung, Fläche als Text wie die Katalogspalte (ohne Nachkommastellen),
        /// der wirksame Rechenweg, H_ges wie im Editor (<see cref="KatalogHges"/>) und die Zahl seiner Zonen
        /// (<c>Tab_Zone_STAMM</c>). U-Werte führt der Katalog nicht. <c>null</c> ohne Satz.
        /// </summary>
        public static GebaeudeStammDetail? StammDetailLesen(string name)
        {
            // A record can be looked up only when a name is given and the catalog table exists.
            // Otherwise the detail view gets null, just as it does when no row matches.
            if (string.IsNullOrEmpty(name) || !DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE)) return null;
            // The name is passed as a parameter, never spliced into the SQL. ORDER BY "ID" makes
            // the result stable: if several catalog rows share the name, the one with the lowest
            // ID is shown.
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? ORDER BY \"ID\"",
                new DbParam("?", name));
            // No catalog row with this name means there is no detail to show.
            if (t.Rows.Count == 0) return null;
            // Only the first row is used, which is the lowest ID because of the ordering above.
            DataRow r = t.Rows[0];
            // The area is fetched through StilleDb.Feld so that a null field can be told apart
            // from zero. Null becomes an empty string, while zero is shown as "0".
            object? flaeche = StilleDb.Feld(r, "Flaeche");
            // The zone count is read from the zone catalog by the row's own ID and defaults to 0
            // when that table does not exist. For example, three Tab_Zone_STAMM rows with
            // ID_Gebaeude equal to this ID give Zonenzahl 3.
            int zonen = DataRepository.TabelleVorhanden("Tab_Zone_STAMM")
                ? Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = ?", new DbParam("?", Ganz(r["ID"]))))
                : 0;
            // The area is rounded to whole units in the user's culture by the "N0" format: 1234.6
            // becomes "1,235" under en-US and "1.235" under de-DE. The calculation path shown is
            // the effective one from Gebaeuderechenweg.Wirksam, not the raw column text.
            return new GebaeudeStammDetail
            {
                Name = Text(r["Gebaeudename"]),
                Art = Text(StilleDb.Feld(r, "Gebaeudeart")),
                Beschreibung = Text(StilleDb.Feld(r, "Beschreibung")),
                Wohnflaeche = flaeche == null ? "" : StilleDb.Kommazahl(flaeche).ToString("N0", CultureInfo.CurrentCulture),
                Rechenweg = Gebaeuderechenweg.Wirksam(StilleDb.Text(StilleDb.Feld(r, "Gebaeude_Modell"))),
                HgesWK = KatalogHges(name),
                Zonenzahl = zonen,
            };
        }

        /// <summary>
        /// Die wählbaren Gebäudearten: die, zu denen die Vorbelegung der Zonen ein Nutzungsprofil kennt
        /// (<see cref="Zonenvorbesetzung.KENNUNG_JE_GEBAEUDEART"/>), und die übrigen des Gebäudekatalogs, nach Namen.
        /// </summary>
        public static IReadOnlyList<string> Gebaeudearten()
        {
            // The sorted set orders and de-duplicates case-insensitively under the current
            // culture. The building types known to the zone presets are added first, so if the
            // catalog also holds "büro" next to a preset "Büro", the preset's spelling is the one
            // kept.
            var arten = new SortedSet<string>(Zonenvorbesetzung.KENNUNG_JE_GEBAEUDEART.Keys, StringComparer.CurrentCultureIgnoreCase);
            // Catalog types are added only if the column exists, which keeps the lookup working on
            // older catalog tables without it. The query already drops blank entries, and each
            // value is trimmed before it goes into the set.
            if (DataRepository.SpalteVorhanden(GebaeudeStammCtrl.TABLE, "Gebaeudeart"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT DISTINCT \"Gebaeudeart\" FROM \"Tab_Gebaeude_STAMM\" WHERE TRIM(\"Gebaeudeart\") <> ''").Rows)
                    arten.Add(Text(r[0]).Trim());
            // Returns a snapshot list in sorted order. Later changes to the catalog do not alter
            // it.
            return arten.ToList();
        }

        /// <summary>
        /// Der Satz <paramref name="satz"/> (nach seiner Nummer) ergänzt um alle Felder, die seine Zeile der
        /// Tabelle (Projektkopie oder Katalog) trägt; ohne Zeile bleibt er, wie er ist.
        /// </summary>
        public static GebaeudeKatalogDaten GebaeudeSatz(string tabelle, GebaeudeKatalogDaten satz)
        {
            // A record without a positive ID, or a table that does not exist, leaves the passed
            // object untouched and returns it as it came. The caller always gets back the same
            // instance it passed in.
            if (satz.Id <= 0 || !DataRepository.TabelleVorhanden(tabelle)) return satz;
            // The table name is concatenated into the SQL, so callers pass one of the known table
            // names, such as GebaeudeStammCtrl.TABLE or TABLE_PROJ. The ID itself is a parameter.
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", satz.Id));
            // No row with this ID leaves the record as it was, without the follow-up steps below.
            if (t.Rows.Count == 0) return satz;
            // A setter runs only when StilleDb.Feld yields a non-null value, so absent or null
            // columns keep the object's current field value. The order of GEBAEUDESPALTEN matters
            // where two columns feed one field. Both "Flaeche" and "Nutzflaeche" set
            // WohnflaecheGesamt, and both "Verwendung" and "Wohngebaeude_Nicht_Wohngebaeude" set
            // Verwendung. When both columns of a pair hold a value, the later one in the list
            // wins.
            foreach (Gebaeudespalte s in GEBAEUDESPALTEN)
                if (StilleDb.Feld(t.Rows[0], s.Spalte) is { } wert) s.Setzen(satz, wert);
            // Runs after all columns have been applied, so NutzungssollwerteZeigen works on the
            // loaded values rather than on the ones the caller passed in.
            NutzungssollwerteZeigen(satz);
            // The usage calendar is loaded only for the project copy table. Catalog records get no
            // calendar here.
            if (tabelle == GebaeudeStammCtrl.TABLE_PROJ) NutzungskalenderZeigen(satz);
            return satz;
        }

        /// <summary>
        /// Der Schreibweg des Gebäudekatalogdialogs. Mit einer Projektkopie (<paramref name="idGebaeude"/>)
        /// schreibt Ändern in ihre Zeile von <c>Tab_Gebaeude</c>; sonst, und bei „Speichern unter“
        /// (neu), geht der Satz in den Katalog <c>Tab_Gebaeude_STAMM</c>: neu unter einem freien Namen,
        /// geändert in die Zeile mit dem Ursprungsnamen (eine ausgelieferte bleibt stehen), ohne sie neu.
        /// </summary>
        public static Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis> GebaeudeSpeichernWeg(int idProjekt, int idGebaeude) =>
            (daten, istNeu, ursprung) =>
            {
                // Only an edit of an existing project copy goes to Tab_Gebaeude. "Save as"
                // (istNeu) falls through to the catalog branch even when a project copy is open.
                if (idGebaeude > 0 && !istNeu)
                {
                    // Column names and values come back index-aligned in GEBAEUDESPALTEN order.
                    // Only columns present in Tab_Gebaeude are included.
                    var (spalten, werte) = Gebaeudewerte(daten, GebaeudeStammCtrl.TABLE_PROJ);
                    // The two WHERE parameters are appended after the SET values. This matches the
                    // placeholder order of the statement: first all "col = ?", then ID, then
                    // ID_Projekt.
                    werte.Add(new DbParam("?", idGebaeude));
                    werte.Add(new DbParam("?", idProjekt));
                    // The ID_Projekt condition means a building ID belonging to another project
                    // changes nothing. In that case n is 0 and the save is reported as failed.
                    int n = DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET " + string.Join(", ", spalten.Select(s => "\"" + s + "\" = ?"))
                        + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", werte.ToArray());
                    // The usage calendar is written only after exactly one row was updated. A
                    // failed update leaves the calendar as it was.
                    if (n == 1) NutzungskalenderSchreiben(idGebaeude, daten.Konditionierung);
                    // Success carries an empty message. Any row count other than 1 maps to the
                    // general error text.
                    return new GebaeudeKatalogErgebnis(n == 1, n == 1 ? "" : Resource.GEBK_MSG_FEHLER);
                }
                // A null name counts as empty, and surrounding blanks are removed before any
                // check, so "  Haus  " is saved as "Haus".
                string name = (daten.Name ?? "").Trim();
                // An empty or blank name is rejected before a database operation is opened.
                if (name.Length == 0) return new GebaeudeKatalogErgebnis(false, Resource.GEBK_MSG_NAME_LEER);
                // The trimmed name is written back into the record, so the caller's object shows
                // the name exactly as it is stored.
                daten.Name = name;
                using DbVorgang v = DataRepository.Vorgang();
                // For a new record the lookup uses the empty string, so no original row is
                // matched. ursprung is used only when editing, and null counts as empty. The
                // lowest ID wins when several rows share the name.
                DataTable alt = v.Lese("SELECT \"ID\", \"ReadOnly\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? ORDER BY \"ID\"",
                    new DbParam("?", istNeu ? "" : ursprung ?? ""));
                // id stays 0 for a new record or when the original name is no longer in the
                // catalog. An edit whose original row has disappeared is therefore saved as a new
                // row.
                int id = istNeu || alt.Rows.Count == 0 ? 0 : Ganz(alt.Rows[0]["ID"]);
                // A row whose ReadOnly flag is non-zero cannot be overwritten. The check comes
                // before any write, so nothing has changed when this message is returned.
                if (id > 0 && Ganz(alt.Rows[0]["ReadOnly"]) != 0) return new GebaeudeKatalogErgebnis(false, Resource.GEBK_MSG_READONLY);
                // COLLATE NOCASE makes the name test case-insensitive, and excluding the record's
                // own ID lets an edit keep or re-case its own name. For example, renaming the only
                // row "Haus A" to "haus a" counts 0 other rows and passes, but a second row named
                // "HAUS A" would block it.
                if (Ganz(v.Skalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? COLLATE NOCASE AND \"ID\" <> ?",
                        new DbParam("?", name), new DbParam("?", id))) > 0)
                    return new GebaeudeKatalogErgebnis(false, Resource.GEBK_MSG_NAME_VERGEBEN);
                // The values are gathered only after every check has passed. All writes of this
                // branch happen after this point and before Commit.
                var (stamm, stammwerte) = Gebaeudewerte(daten, GebaeudeStammCtrl.TABLE);
                // A positive id means an existing catalog row is overwritten in place. Otherwise a
                // new row is inserted.
                if (id > 0)
                {
                    // The row ID is the last parameter and matches the single placeholder of the
                    // WHERE clause.
                    stammwerte.Add(new DbParam("?", id));
                    v.Ausfuehren("UPDATE \"Tab_Gebaeude_STAMM\" SET " + string.Join(", ", stamm.Select(s => "\"" + s + "\" = ?"))
                        + " WHERE \"ID\" = ?", stammwerte.ToArray());
                }
                else
                {
                    // A newly inserted catalog row is always marked as writable. ReadOnly is
                    // appended last so that the column list and the value list stay aligned.
                    stamm.Add("ReadOnly");
                    stammwerte.Add(new DbParam("?", 0));
                    // One placeholder is generated per column, so the VALUES list always has the
                    // same length as the column list. EinfuegenUndId returns the new row's ID for
                    // the steps below.
                    id = v.EinfuegenUndId("INSERT INTO \"Tab_Gebaeude_STAMM\" (" + string.Join(", ", stamm.Select(s => "\"" + s + "\""))
                        + ") VALUES (" + string.Join(", ", stamm.Select(_ => "?")) + ")", stammwerte.ToArray());
                }
                // Commit is reached only on the success path. Every rejected case returns earlier,
                // before any statement of this branch has run.
                v.Commit();
                // The record takes the catalog ID only when no project copy is open. After "save
                // as" from a project copy, the record keeps the project copy's ID even though a
                // catalog row was created.
                if (idGebaeude <= 0) daten.Id = id;
                return new GebaeudeKatalogErgebnis(true, "");
            };

        /// <summary>Die Spalten der Tabelle, die der Satz trägt, mit ihren Werten.</summary>
        private static (List<string> Spalten, List<DbParam> Werte) Gebaeudewerte(GebaeudeKatalogDaten daten, string tabelle)
        {
            // Runs before the values are read so that whatever NutzungssollwerteUebernehmen puts
            // into the record is part of the write.
            NutzungssollwerteUebernehmen(daten);
            // The columns of the target table, compared case-insensitively. A field whose column
            // the table lacks is simply not written.
            var vorhanden = new HashSet<string>(DataRepository.SpaltenVonTabelle(tabelle), StringComparer.OrdinalIgnoreCase);
            var spalten = new List<string>();
            var werte = new List<DbParam>();
            // Keeps GEBAEUDESPALTEN order. A field mapped to two columns, such as
            // WohnflaecheGesamt for "Flaeche" and "Nutzflaeche", writes the same value to both
            // when both exist.
            foreach (Gebaeudespalte s in GEBAEUDESPALTEN.Where(s => vorhanden.Contains(s.Spalte)))
            {
                spalten.Add(s.Spalte);
                // A null field value becomes DBNull, so an unset optional field clears the column
                // rather than keeping its old content.
                werte.Add(new DbParam("?", s.Wert(daten) ?? DBNull.Value));
            }
            return (spalten, werte);
        }

        /// <summary>
        /// Die Zonen der Projektkopie für die Zonenliste des Gebäudekatalogdialogs: Zonen und Bauteile
        /// nach <see cref="GebaeudeZonenCtrl.LesenJeGebaeude"/>, ein Bauteil mit Aufbau mit dessen
        /// Bezeichner und U-Wert aus <c>Tab_Bauteilaufbau</c>, je Zone ihre Sollwertkalender, dazu die Luftströme zwischen den Zonen, die
        /// Katalog- und Projektaufbauten zur Wahl mit Übernahme, Rang und Schnellzuordnung und die Übernahme einer Zone aus dem Rechenkern (<see cref="Zonenuebernahme"/>).
        /// </summary>
        public static GebaeudeZonenweg GebaeudeZonenweg(int idGebaeude)
        {
            // Without a building ID or a zone table, the dialog gets an empty zone path instead of
            // an error.
            if (idGebaeude <= 0 || !DataRepository.TabelleVorhanden("Tab_Zone")) return new GebaeudeZonenweg();
            var ctrl = new GebaeudeZonenCtrl();
            // Zones and their components come from one GebaeudeZonenCtrl instance. The same
            // instance later supplies the airflows between zones.
            List<ZoneModel> zonen = ctrl.LesenJeGebaeude(idGebaeude);
            // The project ID is looked up from the project copy. It scopes the project build list
            // and the transfer of builds from the catalog.
            int idProjekt = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_Projekt\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("?", idGebaeude)));
            var aufbauten = new Dictionary<int, (string Name, double? U)>();
            // Collects each distinct positive build ID over all components of all zones, so every
            // build is fetched once however many components use it.
            var ids = zonen.SelectMany(z => z.Bauteile).Where(b => b.ID_Aufbau is > 0).Select(b => b.ID_Aufbau!.Value).Distinct().ToList();
            // The query runs only when there is at least one ID, which avoids an empty IN list.
            // One placeholder is generated per ID. A DBNull U-value becomes null instead of 0.
            if (ids.Count > 0 && DataRepository.TabelleVorhanden("Tab_Bauteilaufbau"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"U_Wert\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID\" IN ("
                             + string.Join(", ", ids.Select(_ => "?")) + ")", ids.Select(i => new DbParam("?", i)).ToArray()).Rows)
                    aufbauten[Ganz(r[0])] = (Text(r[1]), r[2] is DBNull ? null : Convert.ToDouble(r[2], CultureInfo.InvariantCulture));
            // Bundles the zone data with the callbacks the dialog calls later. Each callback
            // captures idGebaeude or idProjekt, so it always acts on this building.
            return new GebaeudeZonenweg
            {
                Zonen = zonen.Select(z => Zonensatz(z, aufbauten)).Select(z =>
                {
                    // Each zone gets its setpoints and then its conditioning calendar, keyed by
                    // building and zone ID. The calendar step passes in the zone's existing value.
                    ZonensollwerteZeigen(z);
                    // The zone's calendar is replaced by whatever NutzungskalenderZeigen returns
                    // for this building and zone owner.
                    z.Konditionierung = NutzungskalenderZeigen(new KonditionierungCtrl.Eigner(idGebaeude, z.Id), z.Konditionierung);
                    return z;
                }).ToList(),
                Luftstroeme = ctrl.LuftstroemeJeGebaeude(idGebaeude)
                    .Select(l => new ZonenluftstromDaten { IdZoneA = l.ID_ZoneA, IdZoneB = l.ID_ZoneB, Volumenstrom = l.Volumenstrom }).ToList(),
                Speichern = ProjektzonenSpeichern(idGebaeude), Neulesen = ProjektzonenNeulesen(idGebaeude),
                FehlendeBauteile = () => FehlendeBauteile(idGebaeude)!,
                Katalogaufbauten = Katalogaufbauwahl(), Projektaufbauten = Projektaufbauwahl(idProjekt),
                AufbauUebernehmen = AufbauAusKatalog(idProjekt), Aufbaurang = Aufbaurang(idGebaeude),
                Schnellzuordnung = Arbeitsschnellzuordnung(idGebaeude),
                Ansicht = Flaechenansichtweg(idGebaeude),
                Sonneneintragsanteile = SonneneintragsanteileCtrl.Satz(),
                Mehrzonen = Mehrzonenweg(idGebaeude),
                Uebernehmen = _ => System.Threading.Tasks.Task.Run(() => Zonenuebernahme(idProjekt, idGebaeude)),
            };
        }

        /// <summary>
        /// Copies a zone model into the dialog's zone record field by field, including the origin
        /// markers of the values. A zone without a component list gets an empty list, so the dialog
        /// never sees null here.
        /// </summary>
        private static ZoneDaten Zonensatz(ZoneModel z, IReadOnlyDictionary<int, (string Name, double? U)> aufbauten) => new()
        {
            Id = z.ID,
            Bezeichner = z.Bezeichner ?? "",
            Nutzflaeche = z.Nutzflaeche, NutzflaecheHerkunft = z.Nutzflaeche_Herkunft,
            Raumhoehe = z.Raumhoehe, RaumhoeheHerkunft = z.Raumhoehe_Herkunft,
            Volumen = z.Volumen, VolumenHerkunft = z.Volumen_Herkunft,
            IstBeheizt = z.IstBeheizt, IstBeheiztHerkunft = z.IstBeheizt_Herkunft,
            Bewohner = z.Bewohner, BewohnerHerkunft = z.Bewohner_Herkunft,
            SollTag = z.Raumsolltemperatur_Tag, SollNacht = z.Raumsolltemperatur_Nachtabsenkung,
            SollWochenende = z.Raumsolltemperatur_Wochenende, SollFerien = z.Raumsolltemperatur_Ferien,
            Maximaleraumtemperatur = z.Maximaleraumtemperatur,
            LuftwechselInfiltration = z.Luftwechsel_Infiltration, LuftwechselNutzer = z.Luftwechsel_Nutzer,
            InterneWaermegewinne = z.Interne_Waermegewinne,
            HeizungStrahlungsanteil = z.Heizung_Strahlungsanteil, HeizleistungMaxKw = z.Heizleistung_Max,
            KuehlungAktiv = z.Kuehlung_Aktiv, KuehlSollwert = z.Kuehl_Sollwert, KuehlSollwertNacht = z.Kuehl_Sollwert_Nacht,
            KuehlleistungMaxKw = z.Kuehlleistung_Max,
            UebergabeArt = z.Uebergabe_Art, UebergabeExponent = z.Uebergabe_Exponent, UebergabeLeistungNennKw = z.Uebergabe_Leistung_Nenn,
            AuslegungVorlauf = z.Auslegung_Vorlauf, AuslegungRuecklauf = z.Auslegung_Ruecklauf,
            AuslegungRaumtemperatur = z.Auslegung_Raumtemperatur, ReglerProportionalband = z.Regler_Proportionalband,
            KuehlUebergabeArt = z.Kuehl_Uebergabe_Art, KuehlUebergabeExponent = z.Kuehl_Uebergabe_Exponent,
            KuehlUebergabeLeistungNennKw = z.Kuehl_Uebergabe_Leistung_Nenn,
            VorheizzeitH = z.Vorheizzeit_H, Waermerueckgewinnung = z.Waermerueckgewinnung,
            Nachtlueftung = z.Nachtlueftung, Nutzungsprofil = z.Nutzungsprofil,
            Bauteile = (z.Bauteile ?? new List<BauteilModel>()).Select(b => Bauteilsatz(b, aufbauten)).ToList(),
        };

        /// <summary>
        /// Copies a component into the dialog's record. The build name and build U-value come from
        /// the lookup filled in GebaeudeZonenweg. A component without a build ID, or whose build
        /// was not found, gets null for both, while its own U_Wert is carried over unchanged.
        /// </summary>
        private static BauteilDaten Bauteilsatz(BauteilModel b, IReadOnlyDictionary<int, (string Name, double? U)> aufbauten)
        {
            (string Name, double? U)? aufbau = b.ID_Aufbau is int a && aufbauten.TryGetValue(a, out var x) ? x : null;
            return new BauteilDaten
            {
                Id = b.ID, Herkunft = b.Herkunft, Quellkennung = b.Quellkennung,
                Bezeichner = b.Bezeichner, Bauteilart = b.Bauteilart, Randbedingung = b.Randbedingung,
                IdNachbarzone = b.ID_Nachbarzone, TrennflaecheZuordnung = b.Trennflaeche_Zuordnung,
                Flaeche = b.Flaeche, Neigung = b.Neigung, Azimut = b.Azimut,
                IdAufbau = b.ID_Aufbau, AufbauText = aufbau?.Name, UAufbau = aufbau?.U,
                UWert = b.U_Wert, UHerkunft = b.U_Herkunft, PsiL = b.Psi_L,
                Temperaturfaktor = b.Temperaturfaktor, TemperaturfaktorHerkunft = b.Temperaturfaktor_Herkunft,
                UnbeheiztArt = b.Unbeheizt_Art, KellerPerimeterdaemmung = b.Keller_Perimeterdaemmung,
                SonnenschutzFcDirekt = b.Sonnenschutz_Fc_Direkt, SonnenschutzFcDiffus = b.Sonnenschutz_Fc_Diffus,
                SonnenschutzSteuerung = b.Sonnenschutz_Steuerung, SonnenschutzSchwelle = b.Sonnenschutz_Schwelle_Wm2,
                SonnenschutzHerkunft = b.Sonnenschutz_Herkunft, SonnenschutzAutomatik = b.Sonnenschutz_Automatik,
                SonnenschutzHeiztagOffen = b.Sonnenschutz_Heiztag_Offen,
                GWert = b.g_Wert, Rahmenanteil = b.Rahmenanteil, Verschattung = b.Verschattungsfaktor,
                AbsorptionsgradSolar = b.Absorptionsgrad_Solar, Emissionsgrad = b.Emissionsgrad,
            };
        }
        /// <summary>Die Stunden der Monate eines Gemeinjahrs, Januar zuerst.</summary>
        private static readonly int[] MONATSSTUNDEN = { 744, 672, 744, 720, 744, 720, 744, 744, 720, 744, 720, 744 };

        /// <summary>
        /// Die Gaben des Bedarfsblatts (<see cref="GebaeudeSimulationInhalt"/>) zu einem Gebäude des
        /// Projekts: der Lauf von <see cref="GebaeudeBedarfCtrl.Rechnen"/> über seine Projektkopie mit dem
        /// Klima der Region des Projekts, als Kennzahlen (<c>Daten</c>) und Zeitreihen, deren Diagramme und
        /// Wertmengen als CSV über die Dateiwahl gehen. <c>null</c> ohne
        /// Projektkopie und wenn der Lauf nicht rechnet (etwa ohne vollständiges Klimajahr).
        /// </summary>
        public static IReadOnlyDictionary<string, object>? GebaeudeBedarfGaben(int idProjekt, GebaeudeProjektZeile zeile)
        {
            // A missing row, or a row without a project copy, gives null, and the sheet shows
            // nothing.
            ProjektGebaeudeModel? g = zeile == null ? null : GebaeudeStammCtrl.LiesProjektkopie(zeile.IdZ);
            // A project copy that belongs to another project is not calculated.
            if (g == null || g.ID_Projekt != idProjekt) return null;
            ProjektKopfDaten? kopf = KopfLesen(idProjekt);
            // Without a project header the climate region is 0. The last argument is passed as
            // null.
            GebaeudeBedarfErgebnis e = GebaeudeBedarfCtrl.Rechnen(idProjekt, kopf?.IdKlimaregion ?? 0, g, null);
            // The pattern covers both a null result and an unsuccessful run, such as one without a
            // complete climate year. Both give null.
            if (e is not { Erfolgreich: true }) return null;
            // The usable area is the sum of all zone areas. It stays 0 when no zone reports one,
            // and NutzflaecheM2 is then shown as null.
            double flaeche = e.Zonen.Sum(z => z.NutzflaecheM2);
            double[] last = e.Stundenwerte ?? Array.Empty<double>();
            // The peak is the first hour holding the maximum, and -1 when there are no hourly
            // values. Later fields guard on spitze < 0. MaxLastStundeH reports it one-based, so
            // index 0 is hour 1.
            int spitze = last.Length == 0 ? -1 : Array.IndexOf(last, last.Max());
            // The highest daily mean is taken over 24-hour blocks. It is null under 24 hours, and
            // a shorter final block is averaged over its own hours.
            double? tagesmittel = SpitzeTagesmittel(last);
            double[]? kaelte = e.KuehlbedarfKwh;
            // W0 is the weekday offset of the project's grid. Day t is marked when (W0 + t) % 7 is
            // 5 or 6. For example, with W0 = 5, days 0 and 1 are marked, day 2 is not, and days 7
            // and 8 are marked again. The overtemperature reference is formed only when the run
            // has a Lauf and Bilden returns one.
            int wochentag0 = Konditionierungdatenweg.Raster(idProjekt).W0;
            // Die Übertemperatur je Monat (Bild „Übertemperatur“) nach dem Sommerklimagebiet der Region, die Woche im Raster des Projekts wie im Lauf.
            if (e.Lauf != null && Uebertemperaturbezug.Bilden(SommerklimaregionCtrl.Projekt(kopf?.IdKlimaregion ?? 0).Region,
                    g.Wohngebaeude_Nicht_Wohngebaeude, Enumerable.Range(0, 365).Select(t => (wochentag0 + t) % 7 >= 5).ToArray()) is { } bezug)
                Uebertemperaturkennzahlen.Eintragen(new ErgebnisGebaeudeModel(), e.Lauf, bezug);
            // Comfort hours need the run's Lauf and are null without it. KomfortErhoben then
            // reports false.
            var komfort = e.Lauf == null ? null : GebaeudebilanzAuskunft.Komfortstunden(e.Lauf);
            // Heizen und Kühlen in derselben Stunde (in verschiedenen Zonen).
            int[] beides = kaelte == null ? Array.Empty<int>() : Enumerable.Range(0, Math.Min(last.Length, kaelte.Length)).Where(h => last[h] > 0 && kaelte[h] > 0).ToArray();
            // Überhitzt ist eine Stunde, in der der Raum (einer Zone) über dem Kühlsollwert liegt, ohne ihn über der Höchsttemperatur des Gebäudes.
            bool[]? Ueberhitzt(GebaeudeModellErgebnis? l) => l?.Raumtemperatur is { } r && (l.KuehlSollwert ?? g.Maximaleraumtemperatur) is double grenze
                ? r.Select(t => t - grenze > 1e-6).ToArray() : null;
            // A zone counts as overheated in an hour when its room temperature exceeds its cooling
            // setpoint, or the building's maximum temperature if the zone has none, by more than
            // 1e-6. With a limit of 26, a temperature of 26.1 counts but 26.0000001 does not.
            // Zones without temperatures or without a limit are dropped from the list.
            var ueberhitzt = e.Zonen.Select(z => Ueberhitzt(z.Lauf)).Where(u => u != null).ToList();
            // Hourly kWh values are summed and divided by 1000 for MWh, so 12,345 kWh becomes
            // 12.345. The building's overheating hours count each hour in which any zone
            // overheats, over the length of the first zone's series. The simultaneous heating and
            // cooling figures use the hours in which both series are positive, up to the shorter
            // series. All of them are null when there is no cooling series.
            var daten = new GebaeudeBedarfDaten
            {
                Name = e.Name ?? "",
                Modelltext = Gebaeuderechenweg.Wirksam(g.Gebaeude_Modell),
                IstVdi6007 = Gebaeuderechenweg.IstVdi6007(g.Gebaeude_Modell),
                NutzflaecheM2 = flaeche > 0 ? flaeche : null,
                HeizwaermeMwh = last.Sum() / 1000.0,
                MonatswerteMwh = Monatssummen(last).Select(k => k / 1000.0).ToList(),
                MaxLastKw = spitze < 0 ? 0 : last[spitze],
                MaxLastStundeH = spitze < 0 ? null : spitze + 1,
                MaxLastAussenC = spitze >= 0 && e.AussentemperaturC is { } aussen && spitze < aussen.Length ? aussen[spitze] : null,
                BetriebsstundenHeizungH = e.BetriebsstundenHeizungH,
                SpitzeQuantil95Kw = Quantil95(last),
                WarmwasserProjektMwh = Brauchwasserstand(idProjekt).Steckbrief.JahresMwh ?? 0,
                IstGekoppelt = e.Gekoppelt,
                VorlaufMittelC = Kreismittel(e.VorlaufC),
                RuecklaufMittelC = Kreismittel(e.RuecklaufC),
                UebergabeBegrenztStundenH = Begrenztstunden(e.Lauf?.Heizkreis),
                Heizkreiszeile = g.Heizkurve_Aktiv ? "Heizkurve, Gebäudelauf" : "Auslegung der Übergabe, Gebäudelauf",
                IstKuehlgekoppelt = e.KuehlGekoppelt,
                KuehlVorlaufMittelC = Kreismittel(e.KuehlVorlaufC),
                KuehlRuecklaufMittelC = Kreismittel(e.KuehlRuecklaufC),
                KuehlUebergabeBegrenztStundenH = Begrenztstunden(e.Lauf?.Kuehlkreis),
                Kuehlkreiszeile = g.Kuehlkurve_Aktiv ? "Kühlkurve, Gebäudelauf" : "Auslegung der Kälteübergabe, Gebäudelauf",
                KuehlBegrenztzeile = "Stunden, in denen die Kälteübergabe weniger lieferte, als der Kühlsollwert verlangte",
                UeberhitzungsstundenH = ueberhitzt.Count == 0 ? null : Enumerable.Range(0, ueberhitzt[0]!.Length).Count(h => ueberhitzt.Any(u => u![h])),
                StundenHeizenUndKuehlenH = kaelte == null ? null : beides.Length,
                GleichzeitigHeizenKwh = kaelte == null ? null : beides.Sum(h => last[h]),
                GleichzeitigKuehlenKwh = kaelte == null ? null : beides.Sum(h => kaelte[h]),
                KomfortErhoben = komfort != null,
                KomfortUnterschreitungsstundenH = komfort?.Unter,
                KomfortKelvinstundenKh = komfort?.UnterKh,
                KomfortLaengsteStreckeH = komfort?.Strecke,
                KomfortUeberschreitungsstundenH = komfort?.Ueber,
                KomfortKelvinstundenKuehlungKh = komfort?.UeberKh,
                FahrplanBegrenztStundenH = e.Lauf?.FahrplanBegrenzt?.Count(b => b),
                MittlereRaumtemperaturC = e.RaumtemperaturC is { Length: > 0 } raum ? raum.Average() : null,
                RaumtemperaturMonatC = e.RaumtemperaturC is { Length: > 0 } r ? Monatsmittel(r) : Array.Empty<double>(),
                Aufheizung = Aufheizgruppe(AufheizKennzahlen(idProjekt, g, e), spitze < 0 ? 0 : last[spitze], tagesmittel),
                KaelteAbschnitt = kaelte != null,
                KuehlenergieMwh = kaelte?.Sum() / 1000.0,
                KuehlMonatswerteMwh = kaelte == null ? Array.Empty<double>() : Monatssummen(kaelte).Select(k => k / 1000.0).ToList(),
                KaeltelastMaxKw = kaelte is { Length: > 0 } ? kaelte.Max() : null,
                KuehlstundenH = kaelte?.Count(w => w > 0),
                KomfortProzent = e.KomfortProzent,
                KomfortMitBand = e.Lauf == null ? null : (unten, oben) => GebaeudebilanzAuskunft.KomfortProzent(e.Lauf, unten, oben),
                Bilanz = Bilanzposten(e.Bilanz),
                SolarJeOrientierung = Solarposten(e.Bilanz),
                BilanzFlaecheDa = e.Bilanz is { Nutzflaeche_M2: > 0 },
                BilanzKuehltagDa = e.Bilanz is { AuslegungstagKuehlen: >= 0 },
                BilanzUebertemperaturDa = GebaeudebilanzAuskunft.HatUebertemperatur(e.Bilanz),
                Huelle = Huellposten(e.Bilanz),
                SpitzeTagesmittelKw = tagesmittel,
                Vergleich = Rechenwegvergleich(e, g, flaeche),
                Zonen = e.Zonen.Select(z => new GebaeudeBedarfZoneDaten
                {
                    Name = z.Name ?? "",
                    IstBeheizt = true,
                    NutzflaecheM2 = z.NutzflaecheM2,
                    HeizwaermeMwh = z.HeizlastKw?.Sum() / 1000.0,
                    MaxLastKw = z.HeizlastKw is { Length: > 0 } zl ? zl.Max() : null,
                    MittlereRaumtemperaturC = z.RaumtemperaturC is { Length: > 0 } zr ? zr.Average() : null,
                    IstGekoppelt = z.Lauf?.Heizkreis != null,
                    VorlaufMittelC = Kreismittel(z.Lauf?.Heizkreis?.VorlaufC),
                    RuecklaufMittelC = Kreismittel(z.Lauf?.Heizkreis?.RuecklaufC),
                    UebergabeBegrenztH = Begrenztstunden(z.Lauf?.Heizkreis),
                    KaeltebedarfMwh = z.Lauf?.KuehlbedarfKwh?.Sum() / 1000.0,
                    KaeltespitzeKw = z.Lauf?.KuehlbedarfKwh is { Length: > 0 } zk ? zk.Max() : null,
                    KuehlstundenH = z.Lauf?.KuehlbedarfKwh?.Count(w => w > 0),
                    UeberhitzungsstundenH = Ueberhitzt(z.Lauf)?.Count(u => u),
                    Bilanz = Bilanzposten(z.Bilanz),
                    SolarJeOrientierung = Solarposten(z.Bilanz),
                    BilanzFlaecheDa = z.Bilanz is { Nutzflaeche_M2: > 0 },
                    BilanzKuehltagDa = z.Bilanz is { AuslegungstagKuehlen: >= 0 },
                    BilanzUebertemperaturDa = GebaeudebilanzAuskunft.HatUebertemperatur(z.Bilanz),
                }).ToList(),
            };
            // The keys are the property names of GebaeudeSimulationInhalt, so the sheet finds its
            // entries by name. Optional entries are added below only when their source exists.
            var gaben = new Dictionary<string, object>
            {
                [nameof(GebaeudeSimulationInhalt.Daten)] = daten,
                [nameof(GebaeudeSimulationInhalt.CsvSpeichern)] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
                [nameof(GebaeudeSimulationInhalt.ExportSpeichern)] = (Func<string, string, Task<EPOS.UI.Dialoge.Export.KlimaExportErgebnis>>)ExporttextSpeichern,
            };
            // The DIN 4108 entry is added only when its schema exists. The closure defers the work
            // until the sheet asks for it, and passes a null zone when no zone of the project
            // belongs to this building.
            if (Normlauf4108Ctrl.SchemaVorhanden())
                gaben[nameof(GebaeudeSimulationInhalt.Nachweis4108Gaben)] = (Func<IReadOnlyDictionary<string, object>>)(() =>
                    Nachweis4108Gaben(idProjekt, Normlauf4108Ctrl.ZonenDesProjekts(idProjekt).FirstOrDefault(z => z.IdGebaeude == zeile.IdZ)?.IdZone)!);
            // Time series are offered only when GebaeudeZeitreihenCtrl.Satz yields a set. The
            // series set closure captures the same run result and area, so it does not
            // recalculate.
            if (GebaeudeZeitreihenCtrl.Satz(e, kopf?.Name ?? "", "", flaeche) is { } reihen)
            {
                gaben[nameof(GebaeudeSimulationInhalt.Zeitreihen)] = reihen;
                gaben[nameof(GebaeudeSimulationInhalt.Reihensatz)] = (Func<GebaeudeReihensatz>)(() => GebaeudeZeitreihenCtrl.Reihensatz(e, flaeche));
            }
            // Called last, with the complete dictionary and the same run result.
            Bedarfsbilder(gaben, e);
            return gaben;
        }

        /// <summary>Die Schlüssel der Bilanzposten in der Reihenfolge von <see cref="GebaeudeBilanz.Posten"/>.</summary>
        private static readonly string[] BILANZSCHLUESSEL =
        {
            GebaeudeBilanzschluessel.SOLAR, GebaeudeBilanzschluessel.INNERE_PERSONEN, GebaeudeBilanzschluessel.INNERE_GERAETE,
            GebaeudeBilanzschluessel.INNERE_KONSTANT, GebaeudeBilanzschluessel.HEIZWAERME, GebaeudeBilanzschluessel.TRANSMISSION_WAND,
            GebaeudeBilanzschluessel.TRANSMISSION_DACH, GebaeudeBilanzschluessel.TRANSMISSION_FENSTER, GebaeudeBilanzschluessel.TRANSMISSION_BODEN,
            GebaeudeBilanzschluessel.TRANSMISSION_SONSTIGES, GebaeudeBilanzschluessel.AUSTAUSCH_NACHBARZONEN, GebaeudeBilanzschluessel.WAERMEBRUECKEN,
            GebaeudeBilanzschluessel.LUEFTUNG, GebaeudeBilanzschluessel.LUEFTUNG_KALENDER, GebaeudeBilanzschluessel.NACHTAUSKUEHLUNG,
            GebaeudeBilanzschluessel.LUEFTUNG_ZONEN, GebaeudeBilanzschluessel.KUEHLUNG, GebaeudeBilanzschluessel.SPEICHER,
        };

        /// <summary>Die Hüllarten in der Reihenfolge von <see cref="GebaeudeBilanz.Transmissionsart"/>.</summary>
        private static readonly string[] HUELLARTEN = { GebaeudeHuellart.WAND, GebaeudeHuellart.DACH, GebaeudeHuellart.FENSTER, GebaeudeHuellart.ERDREICH, GebaeudeHuellart.SONSTIGES };

        /// <summary>Die Posten der Bilanz des Laufs (Jahr, Monate, je m²); leer ohne Bilanz.</summary>
        private static List<GebaeudeBilanzposten> Bilanzposten(GebaeudeBilanz? b) => b == null ? new()
            : Enumerable.Range(0, GebaeudeBilanz.POSTEN).Select(i => (GebaeudeBilanz.Posten)i).Select(p => new GebaeudeBilanzposten(BILANZSCHLUESSEL[(int)p],
                GebaeudeBilanz.IstGewinn(p) ? Bilanzgruppe.Gewinne : Bilanzgruppe.Verluste, Bilanzstand.Neu, b.JahrKwh(p),
                Enumerable.Range(0, 12).Select(m => b.MonatKwh(p, m)).ToList(), b.Nutzflaeche_M2 > 0 ? b.JeM2(b.JahrKwh(p)) : null)).ToList();

        /// <summary>Die Solargewinne der Bilanz je Orientierung; leer ohne Bilanz.</summary>
        private static List<GebaeudeBilanzposten> Solarposten(GebaeudeBilanz? b) => b == null ? new()
            : Enumerable.Range(0, GebaeudeBilanz.ORIENTIERUNGEN).Select(i => (GebaeudeBilanz.Orientierung)i).Select(o => new GebaeudeBilanzposten(
                GebaeudeBilanzschluessel.SOLAR_ORIENTIERUNGEN[(int)o], Bilanzgruppe.Gewinne, Bilanzstand.Neu, b.JahrKwh(o),
                Enumerable.Range(0, 12).Select(m => b.MonatKwh(o, m)).ToList())).ToList();

        /// <summary>
        /// Die Hüllflächen der Bilanz je Art mit ihrem Leitwert U·A; die Fenster hängen im Modell am
        /// äußeren Leitwert und haben darum keinen eigenen (ohne Angabe).
        /// </summary>
        private static List<GebaeudeHuellposten> Huellposten(GebaeudeBilanz? b) => b == null ? new()
            : Enumerable.Range(0, GebaeudeBilanz.TRANSMISSIONSARTEN).Select(a =>
            {
                // The windows and doors entry gets no conductance of its own and is reported as
                // null. Every other hull type takes U·A from the balance.
                double? ht = a == (int)GebaeudeBilanz.Transmissionsart.FensterTueren ? null : b.UaJeArt_WK[a];
                // The area of this hull type, in the order of GebaeudeBilanz.Transmissionsart,
                // which HUELLARTEN mirrors by index.
                double flaeche = b.FlaecheJeArt_M2[a];
                // The mean U-value is U·A divided by the area. For example, 120 W/K over 400 m²
                // gives 0.3. It is null when there is no conductance or the area is 0, which
                // avoids a division by zero.
                return new GebaeudeHuellposten(HUELLARTEN[a], flaeche, ht is { } h && flaeche > 0 ? h / flaeche : null, ht);
            }).ToList();

        /// <summary>Der 95-%-Wert der Stundenwerte: der Wert, den 95 % der Stunden nicht überschreiten; <c>null</c> ohne Stunden.</summary>
        private static double? Quantil95(double[] stunden) =>
            stunden.Length == 0 ? null : stunden.OrderBy(w => w).ElementAt((int)Math.Ceiling(0.95 * stunden.Length) - 1);

        /// <summary>Das Mittel eines Kreises über die Stunden mit Betrieb (ohne NaN); <c>null</c> ohne sie.</summary>
        private static double? Kreismittel(double[]? reihe) =>
            reihe?.Where(w => !double.IsNaN(w)).DefaultIfEmpty(double.NaN).Average() is double m && !double.IsNaN(m) ? m : null;

        /// <summary>Die Stunden, in denen die Übergabe des Kreises begrenzt war (Summe ihrer Anteile); <c>null</c> ohne Kreis.</summary>
        private static int? Begrenztstunden(Kreisergebnis? kreis) => kreis == null ? null : (int)Math.Round(kreis.UebergabeBegrenztAnteil.Sum());

        /// <summary>Das höchste Tagesmittel der Stundenwerte; <c>null</c> unter einem Tag.</summary>
        private static double? SpitzeTagesmittel(double[] stunden) =>
            stunden.Length >= 24 ? stunden.Chunk(24).Max(t => t.Average()) : null;

        /// <summary>Die Summe der Stundenwerte je Monat (ein kürzeres Jahr füllt nur seine Monate).</summary>
        private static List<double> Monatssummen(double[] stunden)
        {
            // There is always one entry per month, twelve in all, even if the series is short.
            var summen = new List<double>();
            // beginn is the hour index at which the current month starts. For January it is 0, and
            // for February it is 744 after January's 744 hours.
            int beginn = 0;
            foreach (int n in MONATSSTUNDEN)
            {
                // Skip and Take stop at the end of the series, so a missing month adds 0. For
                // example, with 1000 hours, January sums hours 0 to 743, February sums the
                // remaining 256, and March through December are 0.
                summen.Add(stunden.Skip(beginn).Take(n).Sum());
                // The offset advances by the full month length even if the series ended inside the
                // month.
                beginn += n;
            }
            // The totals run from January to December. A full 8760-hour series adds up to the
            // yearly total.
            return summen;
        }

        /// <summary>Das Mittel der Stundenwerte je Monat; ein Monat ohne Stunden fehlt.</summary>
        private static List<double> Monatsmittel(double[] stunden)
        {
            // Unlike Monatssummen, months without hours are left out, so the list can be shorter
            // than twelve.
            var mittel = new List<double>();
            int beginn = 0;
            foreach (int n in MONATSSTUNDEN)
            {
                // Takes the month's slice of the series. A month past the end of the series yields
                // an empty array.
                double[] monat = stunden.Skip(beginn).Take(n).ToArray();
                // A month without hours is skipped, which avoids averaging an empty sequence.
                // Because the slices are contiguous, only trailing months can be missing, and the
                // list index still matches the month from January on.
                if (monat.Length > 0) mittel.Add(monat.Average());
                beginn += n;
            }
            return mittel;
        }
    }
}
