using System;
using System.Data;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalog der Kältemaschinen (<c>Tab_Kaeltemaschine_STAMM</c>) und die Lesehilfen, mit
    /// denen die Kältemaschinen-Klassen Datenbankwerte wandeln.
    /// </summary>
    public static partial class KaeltemaschineStammCtrl
    {
        public const string TABLE = "Tab_Kaeltemaschine_STAMM";

        /// <summary>Der Typ der Katalogsätze, die aus einem Typkennfeld gebildet sind.</summary>
        public const string TYP_TYPKENNFELD = "Typkennfeld";

        /// <summary>
        /// Der Filterausdruck der Herkunftsspalte, der die aus Typkennfeldern gebildeten Sätze
        /// ausblendet.
        /// </summary>
        public static string AusdruckOhneTypkennfelder => "<>" + Resource.KM_HERKUNFT_TYPKENNFELD;

        /// <summary>Ein Datenbankwert als ganze Zahl; NULL und Unlesbares ergeben 0.</summary>
        public static int Ganz(object wert) => StilleDb.Zahl(wert, 0);

        /// <summary>Ein Datenbankwert als Zahl; <c>null</c> für NULL und Unlesbares.</summary>
        public static double? Zahl(object wert)
        {
            if (wert == null || wert is DBNull) return null;
            if (wert is string text)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : null;
            try { return Convert.ToDouble(wert, CultureInfo.InvariantCulture); }
            catch (Exception) { return null; }
        }

        /// <summary>Ein Datenbankwert als Text; <c>null</c> für NULL.</summary>
        public static string Text(object wert) => StilleDb.Text(wert);

        /// <summary>Der angezeigte Text einer Rückkühlart; ein unbekannter Code bleibt stehen.</summary>
        public static string RueckkuehlartText(string rueckkuehlart)
        {
            string code = (rueckkuehlart ?? "").Trim();
            return code.ToUpperInvariant() switch
            {
                "" => Resource.KM_RUECKKUEHLART_KEINE,
                "KEINE" => Resource.KM_RUECKKUEHLART_KEINE,
                "LUFT" => Resource.KM_RUECKKUEHLART_LUFT,
                "WASSER" => Resource.KM_RUECKKUEHLART_WASSER,
                "NASSKUEHLER" => Resource.KM_RUECKKUEHLART_NASSKUEHLER,
                "TROCKENKUEHLER" => Resource.KM_RUECKKUEHLART_TROCKENKUEHLER,
                _ => code
            };
        }

        /// <summary>
        /// Die Herkunft eines Katalogsatzes: aus einem Typkennfeld gebildet, ausgeliefert oder
        /// eigener Satz.
        /// </summary>
        public static string HerkunftText(string typ, bool auslieferung)
        {
            // A type-curve record keeps that origin even when it is delivered and locked.
            if ((typ ?? "").Trim().StartsWith(TYP_TYPKENNFELD, StringComparison.Ordinal))
                return Resource.KM_HERKUNFT_TYPKENNFELD;
            return auslieferung ? Resource.KM_HERKUNFT_AUSLIEFERUNG : Resource.KM_HERKUNFT_EIGEN;
        }

        /// <summary>Ob der Katalogsatz gesperrt (ausgeliefert) ist. Ein fehlender Satz ist es nicht.</summary>
        public static bool Gesperrt(int id)
        {
            if (id <= 0 || !DataRepository.SpalteVorhanden(TABLE, "ReadOnly")) return false;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ReadOnly\" FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id))) != 0;
        }

        /// <summary>
        /// Ob ein anderer Katalogsatz als <paramref name="ausserId"/> schon so heißt. Verglichen
        /// wird ohne führende und folgende Leerzeichen.
        /// </summary>
        public static bool NameBelegt(string bezeichner, int ausserId)
        {
            string name = (bezeichner ?? "").Trim();
            if (name.Length == 0 || !DataRepository.TabelleVorhanden(TABLE)) return false;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Kaeltemaschine_STAMM\" WHERE TRIM(\"Bezeichner\") = ? AND \"ID\" <> ?",
                new DbParam("@name", name), new DbParam("@id", ausserId))) > 0;
        }
            /// <summary>
        /// Prüft den Kopf eines Satzes, bevor er geschrieben wird: Name, Nennwerte, Teillast,
        /// Rückkühlart, Teillastweg, Verdichterregelung und die Kennlinienpunkte. Gibt den
        /// Meldetext oder <c>null</c>.
        /// </summary>
        public static string Pruefen(KaeltemaschineModel m)
        {
            if (m == null || string.IsNullOrWhiteSpace(m.Bezeichner)) return Resource.KM_MSG_NAME_LEER;
            if (m.Nennkaelteleistung_kW is double nenn && !(nenn > 0 && !double.IsInfinity(nenn)))
                return Resource.KM_MSG_NENNWERT_UNGUELTIG;
            if (m.Nenn_EER is double eer && !(eer > 0 && !double.IsInfinity(eer)))
                return Resource.KM_MSG_NENNWERT_UNGUELTIG;
            if (m.Mindestteillast_Prozent is double teil && !(teil >= 0 && teil <= 100))
                return Resource.KM_MSG_TEILLAST_UNGUELTIG;
            string rueckkuehlart = (m.Rueckkuehlart ?? "").Trim().ToUpperInvariant();
            if (rueckkuehlart.Length > 0 && Array.IndexOf(RUECKKUEHLARTEN, rueckkuehlart) < 0)
                return Resource.KM_MSG_RUECKKUEHLART_UNGUELTIG;
            string weg = (m.Teillast_Weg ?? "").Trim().ToUpperInvariant();
            if (weg.Length > 0 && weg != "LINEAR" && weg != "KURVE")
                return Resource.KM_MSG_TEILLASTWEG_UNGUELTIG;
            string regelung = (m.Verdichterregelung ?? "").Trim().ToUpperInvariant();
            if (regelung.Length > 0 && regelung != "EIN_AUS" && regelung != "STUFEN" && regelung != "DREHZAHL")
                return Resource.KM_MSG_VERDICHTERREGELUNG_UNGUELTIG;

            // Ein Betriebspunkt ist durch Kaltwasser- und Rückkühltemperatur bestimmt; derselbe
            // Punkt darf nur einmal vorkommen, EER und Leistung müssen positiv sein.
            var punkte = new System.Collections.Generic.HashSet<(double, double)>();
            foreach (var p in m.Kennlinie ?? new System.Collections.Generic.List<KaeltemaschineKenndatenModel>())
            {
                if (p == null) continue;
                if (double.IsNaN(p.Kaltwassertemperatur) || double.IsNaN(p.Rueckkuehltemperatur))
                    return Resource.KM_MSG_KENNLINIE_TEMPERATUR_LEER;
                if (!punkte.Add((p.Kaltwassertemperatur, p.Rueckkuehltemperatur)))
                    return Resource.KM_MSG_KENNLINIE_DOPPELT;
                if (p.EER is double pe && !(pe > 0) || p.Kaelteleistung_kW is double pk && !(pk > 0))
                    return Resource.KM_MSG_KENNLINIE_UNGUELTIG;
            }
            return null;
        }

        /// <summary>Die Rückkühlarten, die <see cref="RueckkuehlartText"/> kennt.</summary>
        private static readonly string[] RUECKKUEHLARTEN = { "KEINE", "LUFT", "WASSER", "NASSKUEHLER", "TROCKENKUEHLER" };

        /// <summary>
        /// Schreibt einen Katalogsatz: geprüft (<see cref="Pruefen"/>, R744-Vorbereitung), mit
        /// freiem Namen, ein bestehender nur, wenn er nicht ausgeliefert ist. Kopf, Kennlinie und
        /// R744-Blatt und Sorptionssatz (<see cref="KaeltemaschineSorptionCtrl.Vorbereiten"/>) gehen in einem
        /// Vorgang; ein bestehender Satz behält seine ID.
        /// </summary>
        public static KaeltemaschineSpeicherErgebnis Speichern(KaeltemaschineModel m)
        {
            string fehler = Pruefen(m);
            if (fehler != null) return new KaeltemaschineSpeicherErgebnis(false, fehler, m?.Id ?? 0);
            bool neu = m.Id <= 0;
            if (NameBelegt(m.Bezeichner, neu ? 0 : m.Id))
                return new KaeltemaschineSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.KM_MSG_NAME_BELEGT, m.Bezeichner.Trim()), m.Id);
            if (!neu && Gesperrt(m.Id)) return new KaeltemaschineSpeicherErgebnis(false, Resource.KM_MSG_AUSGELIEFERT, m.Id);
            string r744 = KaeltemaschineR744Ctrl.ModellVorbereiten(m, neu, true);
            if (r744 != null) return new KaeltemaschineSpeicherErgebnis(false, r744, m.Id);
            string sorption = KaeltemaschineSorptionCtrl.Vorbereiten(m);
            if (sorption != null) return new KaeltemaschineSpeicherErgebnis(false, sorption, m.Id);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    if (!neu) v.Ausfuehren("DELETE FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"ID\" = ?", new DbParam("?", m.Id));
                    int id = KopfSchreiben(v, TABLE, m, true);
                    // Der neu geschriebene Kopf eines bestehenden Satzes übernimmt dessen ID.
                    if (!neu)
                    {
                        v.Ausfuehren("UPDATE \"Tab_Kaeltemaschine_STAMM\" SET \"ID\" = ? WHERE \"ID\" = ?", new DbParam("?", m.Id), new DbParam("?", id));
                        id = m.Id;
                    }
                    KennlinieSchreiben(v, "Tab_Kenndaten_Kaeltemaschine_STAMM", id, m.Kennlinie);
                    KaeltemaschineR744Ctrl.ModellSchreiben(v, true, id, m, null);
                    if (KaeltemaschineSorptionCtrl.SchemaVorhanden()) KaeltemaschineSorptionCtrl.Schreiben(v, true, id, m.Sorption, null);
                    v.Commit();
                    return new KaeltemaschineSpeicherErgebnis(true, neu ? Resource.KM_MSG_ANGELEGT : "", id);
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    return new KaeltemaschineSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.KM_MSG_FEHLER, ausnahme.Message), m.Id);
                }
            }
        }

        /// <summary>Lädt einen Katalogsatz samt Kennlinie, R744- und Sorptionsdaten; <c>null</c>, wenn es ihn nicht gibt.</summary>
        public static KaeltemaschineModel Laden(int id) =>
            Lesen(TABLE, "Tab_Kenndaten_Kaeltemaschine_STAMM", id, true);

        /// <summary>
        /// Die Katalogsätze als Zeilen der Katalogliste (nach Bezeichner) mit den Spalten des
        /// Kältemaschinen-Profils und der Geräteart; ein gesperrter Satz ist geschützt und gilt
        /// als ausgeliefert. Ohne Tabelle keine Zeilen.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyList<Katalogfilterzeile> Katalogfilterzeilen()
        {
            var liste = new System.Collections.Generic.List<Katalogfilterzeile>();
            DataTable t = StilleDb.Tabelle("SELECT * FROM \"" + TABLE + "\" ORDER BY \"Bezeichner\", \"ID\"");
            if (t == null) return liste;
            foreach (DataRow r in t.Rows)
            {
                int id = Ganz(StilleDb.Feld(r, "ID"));
                if (id <= 0) continue;
                string bezeichner = Text(StilleDb.Feld(r, "Bezeichner")) ?? "";
                string typ = Text(StilleDb.Feld(r, "Typ")) ?? "";
                bool gesperrt = Ganz(StilleDb.Feld(r, "ReadOnly")) != 0;
                var z = new Katalogfilterzeile(id, bezeichner) { Geschuetzt = gesperrt };
                liste.Add(z
                    .MitText("BEZEICHNER", bezeichner)
                    .MitText("HERSTELLER", Text(StilleDb.Feld(r, "Firma")))
                    .MitText("TYP", typ)
                    .MitText("GERAETEART", Text(StilleDb.Feld(r, "Geraeteart")))
                    .MitText("RUECKKUEHLART", RueckkuehlartText(Text(StilleDb.Feld(r, "Rueckkuehlart"))))
                    .MitZahl("NENNKAELTELEISTUNG", Zahl(StilleDb.Feld(r, "Nennkaelteleistung_kW")), 1)
                    .MitZahl("EER", Zahl(StilleDb.Feld(r, "Nenn_EER")), 2)
                    .MitText("HERKUNFT", HerkunftText(typ, gesperrt)));
            }
            return liste;
        }

        /// <summary>
        /// Liest den Satz <paramref name="id"/> aus der Kopftabelle <paramref name="tabelle"/>, seine
        /// Kennlinienpunkte aus <paramref name="kenndaten"/> (nach ID), die R744- und die Sorptionsdaten. Felder,
        /// für die die Tabelle keine Spalte führt, bleiben leer; ohne Zeile <c>null</c>.
        /// </summary>
        internal static KaeltemaschineModel Lesen(string tabelle, string kenndaten, int id, bool katalog)
        {
            if (id <= 0 || !DataRepository.TabelleVorhanden(tabelle)) return null;
            DataTable kopf = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" WHERE \"ID\" = ?",
                new DbParam("?", id));
            if (kopf.Rows.Count == 0) return null;
            DataRow r = kopf.Rows[0];
            object F(string spalte) => StilleDb.Feld(r, spalte);
            var m = new KaeltemaschineModel
            {
                Id = id,
                IdProjekt = katalog ? 0 : Ganz(F("ID_Projekt")),
                Bezeichner = Text(F("Bezeichner")), Firma = Text(F("Firma")), Typ = Text(F("Typ")),
                Beschreibung = Text(F("Beschreibung")), Geraeteart = Text(F("Geraeteart")),
                Nennkaelteleistung_kW = Zahl(F("Nennkaelteleistung_kW")), Nenn_EER = Zahl(F("Nenn_EER")),
                Kaeltemittel = Text(F("Kaeltemittel")),
                ID_Kaeltemittel = F("ID_Kaeltemittel") == null ? null : Ganz(F("ID_Kaeltemittel")),
                Kaeltemittel_GWP = Zahl(F("Kaeltemittel_GWP")), Kaeltemittel_Fuellmenge_kg = Zahl(F("Kaeltemittel_Fuellmenge_kg")),
                Rueckkuehlart = Text(F("Rueckkuehlart")), Mindestteillast_Prozent = Zahl(F("Mindestteillast_Prozent")),
                Hilfsstrom_Rueckkuehlung_kW = Zahl(F("Hilfsstrom_Rueckkuehlung_kW")),
                Kaltwasser_Vorlauf_Min = Zahl(F("Kaltwasser_Vorlauf_Min")), Kuehl_Vorlauf = Zahl(F("Kuehl_Vorlauf")),
                Teillast_Weg = Text(F("Teillast_Weg")), Teillastkurve_a = Zahl(F("Teillastkurve_a")),
                Teillastkurve_b = Zahl(F("Teillastkurve_b")), Teillastkurve_c = Zahl(F("Teillastkurve_c")),
                Teillastkurve_Lastgrad_Min = Zahl(F("Teillastkurve_Lastgrad_Min")),
                Taktverlustfaktor_Cd = Zahl(F("Taktverlustfaktor_Cd")), Verdichterregelung = Text(F("Verdichterregelung")),
                Kennfeld_Randweg = Text(F("Kennfeld_Randweg")), Saisonkennzahl_Art = Text(F("Saisonkennzahl_Art")),
                Saisonkennzahl = Zahl(F("Saisonkennzahl")), Freikuehlung_Leistung_kW = Zahl(F("Freikuehlung_Leistung_kW")),
                Freikuehlung_Aussen_C = Zahl(F("Freikuehlung_Aussen_C")), Freikuehlung_Ruecklauf_C = Zahl(F("Freikuehlung_Ruecklauf_C")),
                Freikuehlung_Hilfsstrom_kW = Zahl(F("Freikuehlung_Hilfsstrom_kW")),
            };
            if (DataRepository.TabelleVorhanden(kenndaten))
                foreach (DataRow p in DataRepository.GetDataTable("SELECT * FROM \"" + kenndaten
                             + "\" WHERE \"ID_Kaeltemaschine\" = ? ORDER BY \"ID\"", new DbParam("?", id)).Rows)
                    m.Kennlinie.Add(new KaeltemaschineKenndatenModel
                    {
                        Rueckkuehltemperatur = Zahl(StilleDb.Feld(p, "Temperatur")) ?? 0,
                        Kaltwassertemperatur = Zahl(StilleDb.Feld(p, "Vorlauf")) ?? 0,
                        EER = Zahl(StilleDb.Feld(p, "EER")),
                        Kaelteleistung_kW = Zahl(StilleDb.Feld(p, "Pkaelte")),
                    });
            m.R744 = KaeltemaschineR744Ctrl.Laden(id, katalog);
            m.Sorption = KaeltemaschineSorptionCtrl.Laden(id, katalog);
            return m;
        }

        /// <summary>
        /// Schreibt den Kopf eines Satzes als neue Zeile in <paramref name="tabelle"/> und gibt
        /// seine ID. Geschrieben werden die Felder, für die die Tabelle eine Spalte führt; ein
        /// Katalogsatz (<paramref name="katalog"/>) beginnt ungesperrt, ein Projektsatz trägt
        /// sein Projekt.
        /// </summary>
        public static int KopfSchreiben(DbVorgang v, string tabelle, KaeltemaschineModel m, bool katalog)
        {
            var felder = new System.Collections.Generic.List<(string Spalte, object Wert)>
            {
                ("Bezeichner", (m.Bezeichner ?? "").Trim()), ("Firma", m.Firma), ("Typ", m.Typ),
                ("Beschreibung", m.Beschreibung), ("Geraeteart", m.Geraeteart),
                ("Nennkaelteleistung_kW", m.Nennkaelteleistung_kW), ("Nenn_EER", m.Nenn_EER),
                ("Kaeltemittel", m.Kaeltemittel), ("ID_Kaeltemittel", m.ID_Kaeltemittel),
                ("Kaeltemittel_GWP", m.Kaeltemittel_GWP), ("Kaeltemittel_Fuellmenge_kg", m.Kaeltemittel_Fuellmenge_kg),
                ("Rueckkuehlart", m.Rueckkuehlart), ("Mindestteillast_Prozent", m.Mindestteillast_Prozent),
                ("Hilfsstrom_Rueckkuehlung_kW", m.Hilfsstrom_Rueckkuehlung_kW),
                ("Kaltwasser_Vorlauf_Min", m.Kaltwasser_Vorlauf_Min), ("Kuehl_Vorlauf", m.Kuehl_Vorlauf),
                ("Teillast_Weg", m.Teillast_Weg), ("Teillastkurve_a", m.Teillastkurve_a),
                ("Teillastkurve_b", m.Teillastkurve_b), ("Teillastkurve_c", m.Teillastkurve_c),
                ("Teillastkurve_Lastgrad_Min", m.Teillastkurve_Lastgrad_Min),
                ("Taktverlustfaktor_Cd", m.Taktverlustfaktor_Cd), ("Verdichterregelung", m.Verdichterregelung),
                ("Kennfeld_Randweg", m.Kennfeld_Randweg), ("Saisonkennzahl_Art", m.Saisonkennzahl_Art),
                ("Saisonkennzahl", m.Saisonkennzahl), ("Freikuehlung_Leistung_kW", m.Freikuehlung_Leistung_kW),
                ("Freikuehlung_Aussen_C", m.Freikuehlung_Aussen_C), ("Freikuehlung_Ruecklauf_C", m.Freikuehlung_Ruecklauf_C),
                ("Freikuehlung_Hilfsstrom_kW", m.Freikuehlung_Hilfsstrom_kW),
            };
            if (katalog) felder.Add(("ReadOnly", 0));
            else felder.Add(("ID_Projekt", m.IdProjekt));

            var vorhanden = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Data.DataRow zeile in v.Lese("SELECT name FROM pragma_table_info(?)", new DbParam("?", tabelle)).Rows)
                vorhanden.Add(Convert.ToString(zeile[0], CultureInfo.InvariantCulture));
            felder.RemoveAll(f => !vorhanden.Contains(f.Spalte));
            if (felder.Count == 0)
                throw new InvalidOperationException("Tabelle " + tabelle + " fehlt.");

            string spalten = string.Join(", ", felder.ConvertAll(f => "\"" + f.Spalte + "\""));
            string platz = string.Join(", ", felder.ConvertAll(_ => "?"));
            return v.EinfuegenUndId("INSERT INTO \"" + tabelle + "\" (" + spalten + ") VALUES (" + platz + ")",
                felder.ConvertAll(f => new DbParam("?", f.Wert ?? DBNull.Value)).ToArray());
        }

        /// <summary>
        /// Ersetzt die Kennlinienpunkte der Maschine <paramref name="id"/> in
        /// <paramref name="tabelle"/>: Rückkühl- und Kaltwassertemperatur, EER und Kälteleistung.
        /// </summary>
        public static void KennlinieSchreiben(DbVorgang v, string tabelle, int id,
            System.Collections.Generic.IEnumerable<KaeltemaschineKenndatenModel> punkte)
        {
            v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", id));
            foreach (var p in punkte ?? Array.Empty<KaeltemaschineKenndatenModel>())
            {
                if (p == null) continue;
                v.Ausfuehren("INSERT INTO \"" + tabelle + "\" (\"ID_Kaeltemaschine\", \"Temperatur\", \"Vorlauf\", \"EER\", \"Pkaelte\") VALUES (?, ?, ?, ?, ?)",
                    new DbParam("?", id), new DbParam("?", p.Rueckkuehltemperatur), new DbParam("?", p.Kaltwassertemperatur),
                    new DbParam("?", (object)p.EER ?? DBNull.Value), new DbParam("?", (object)p.Kaelteleistung_kW ?? DBNull.Value));
            }
        }
    }
}
