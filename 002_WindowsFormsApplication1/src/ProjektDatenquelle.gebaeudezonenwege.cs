using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zonenwege des Gebäudekatalogdialogs, die zum Zeigen hinzukommen: die Zonen eines
    /// Katalogsatzes aus <c>Tab_Zone_STAMM</c> und das Sichern der Zonen, im Katalog nach
    /// <c>Tab_Zone_STAMM</c>, in der Projektkopie nach <c>Tab_Zone</c> mit ihren Bauteilen
    /// (<c>Tab_Bauteil</c>) und den Luftströmen (<c>Tab_Zonenluftstrom</c>). Der Katalog führt zu
    /// seinen Zonen weder Bauteile noch Luftströme (<c>Tab_Bauteil_STAMM</c> nennt keine Zone).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Zonen der Katalogsätze.</summary>
        private const string TAB_ZONE_STAMM = "Tab_Zone_STAMM";

        /// <summary>
        /// Der Zonenweg eines Katalogsatzes (nach Namen; leer für die Neuanlage): seine Zonen aus
        /// <c>Tab_Zone_STAMM</c> und das Sichern dorthin. Ein Neulesen gibt es nicht, damit
        /// „Speichern unter“ die Zonen unter den neuen Namen schreibt.
        /// </summary>
        public static GebaeudeZonenweg KatalogZonenweg(string name)
        {
            if (!DataRepository.TabelleVorhanden(TAB_ZONE_STAMM)) return new GebaeudeZonenweg { Katalog = true };
            int geoeffnet = Katalogsatz(name).Id;
            return new GebaeudeZonenweg
            {
                Zonen = Zonenmodelle(DataRepository.GetDataTable(Zonenabfrage(TAB_ZONE_STAMM), new DbParam("?", geoeffnet))).Select(z => Zonensatz(z, new Dictionary<int, (string, double?)>())).ToList(),
                Katalog = true,
                Sonneneintragsanteile = SonneneintragsanteileCtrl.Satz(),
                Speichern = (stand, satzname, _, vollstaendig, _, ursprung) =>
                    ZonenSchreiben(TAB_ZONE_STAMM, Katalognummer(satzname, ursprung, geoeffnet), stand, vollstaendig),
            };
        }

        /// <summary>
        /// Der Katalogsatz, in den die Zonen gehören: der mit dem übergebenen Namen (nach „Speichern
        /// unter“ der neue), sonst der mit dem Ursprungsnamen, sonst der geöffnete (etwa nach einer
        /// Umbenennung); 0, wenn keiner besteht.
        /// </summary>
        private static int Katalognummer(string? name, string? ursprung, int geoeffnet)
        {
            // Der Schreibweg legt den Namen ohne Rand ab; der Dialog reicht ihn, wie er getippt ist.
            foreach (string? n in new[] { name, ursprung })
                if (!string.IsNullOrWhiteSpace(n) && Katalogsatz(n.Trim()).Id is > 0 and var id) return id;
            return geoeffnet > 0 && Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = ?",
                new DbParam("?", geoeffnet))) > 0 ? geoeffnet : 0;
        }

        /// <summary>
        /// Das Hinzufügen eines Katalogsatzes zum Projekt: die Projektkopie in <c>Tab_Gebaeude</c> mit
        /// dem Katalogbezug und allen Werten des Satzes (<see cref="GebaeudeStammCtrl.ProjektkopieUeberschreiben"/>)
        /// und seine Zonen aus <c>Tab_Zone_STAMM</c> in <c>Tab_Zone</c>, alles in einem Vorgang. <c>null</c> ohne
        /// Satz des Namens.
        /// </summary>
        private static Func<string, GebaeudeProjektZeile?> KatalogsatzHinzufuegen(int idProjekt) => name =>
        {
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? ORDER BY \"ID\"", new DbParam("?", name ?? ""));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            var zeile = new GebaeudeProjektZeile { IdKatalog = Ganz(r["ID"]), Name = Text(r["Gebaeudename"]), Beschreibung = Text(StilleDb.Feld(r, "Beschreibung")) };
            ProjektGebaeudeModel g = ProjektGebaeudeCtrl.AusZeile(r);
            // Fläche und Verwendung führt der Katalog unter eigenem Namen.
            if (StilleDb.Feld(r, "Flaeche") is { } flaeche) g.Nutzflaeche = StilleDb.Kommazahl(flaeche);
            g.Wohngebaeude_Nicht_Wohngebaeude ??= StilleDb.Text(StilleDb.Feld(r, "Verwendung"));
            using (DbVorgang v = DataRepository.Vorgang())
            {
                zeile.IdZ = v.EinfuegenUndId("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"ID_Stamm\", \"Gebaeudename\") VALUES (?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", zeile.IdKatalog), new DbParam("?", zeile.Name));
                if (DataRepository.TabelleVorhanden(TAB_ZONE_STAMM))
                    foreach (ZoneModel z in Zonenmodelle(v.Lese(Zonenabfrage(TAB_ZONE_STAMM), new DbParam("?", zeile.IdKatalog))))
                    {
                        z.ID_Gebaeude = zeile.IdZ;
                        z.ID = v.EinfuegenUndId("INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\") VALUES (?)", new DbParam("?", zeile.IdZ));
                        Zonenzeile(v, "Tab_Zone", z, ++zeile.Zonenzahl);
                    }
                // Die Werte des Satzes im selben Vorgang: schlägt das Schreiben fehl, bleibt keine halbe Kopie stehen.
                using (Vorgangsklammer.Setzen(v))
                    if (!GebaeudeStammCtrl.ProjektkopieUeberschreiben(zeile.IdZ, idProjekt, g)) return null;
                KatalogwerteOhneModell(v, zeile.IdZ, r);
                v.Commit();
            }
            zeile.KuehlungAktiv = g.Kuehlung_Aktiv;
            zeile.HatProjektkopie = true;
            return GebaeudezeileKenndaten(zeile);
        };

        /// <summary>Der Grund, der das Löschen des Katalogsatzes sperrt: ein ausgelieferter Satz; sonst leer.</summary>
        private static string GebaeudeKatalogLoeschsperre(string name) =>
            Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? AND \"ReadOnly\" <> 0",
                new DbParam("?", name ?? ""))) > 0 ? Resource.GEBK_MSG_READONLY : "";

        /// <summary>
        /// Löscht den Katalogsatz mit dem Namen samt seinen Zonen; Projektkopien verlieren ihren
        /// Katalogbezug. Falsch ohne Satz und bei einem ausgelieferten.
        /// </summary>
        private static bool GebaeudeKatalogLoeschen(string name)
        {
            DataTable t = DataRepository.GetDataTable("SELECT \"ID\", \"ReadOnly\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? ORDER BY \"ID\"", new DbParam("?", name ?? ""));
            if (t.Rows.Count == 0 || Ganz(t.Rows[0]["ReadOnly"]) != 0) return false;
            var id = new DbParam("?", Ganz(t.Rows[0]["ID"]));
            using DbVorgang v = DataRepository.Vorgang();
            if (DataRepository.TabelleVorhanden(TAB_ZONE_STAMM)) v.Ausfuehren("DELETE FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = ?", id);
            v.Ausfuehren("UPDATE \"Tab_Gebaeude\" SET \"ID_Stamm\" = NULL WHERE \"ID_Stamm\" = ?", id);
            v.Ausfuehren("DELETE FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = ?", id);
            v.Commit();
            return true;
        }

        /// <summary>Das Sichern der Zonen einer Projektkopie nach <c>Tab_Zone</c>, mit Bauteilen und Luftströmen.</summary>
        private static Func<ZonenstandDaten, string?, bool, bool, bool, string, ZonenSchreibergebnis> ProjektzonenSpeichern(int idGebaeude) =>
            (stand, _, _, vollstaendig, _, _) => ZonenSchreiben("Tab_Zone", idGebaeude, stand, vollstaendig);

        /// <summary>Liest die Zonen der Projektkopie neu, wie der Zonenweg sie zeigt.</summary>
        private static Func<ZonenNeulesung> ProjektzonenNeulesen(int idGebaeude) => () =>
        {
            GebaeudeZonenweg w = GebaeudeZonenweg(idGebaeude);
            return new ZonenNeulesung(w.Zonen, w.Luftstroeme);
        };

        /// <summary>
        /// Schreibt den Zonenstand in die Zonen des Gebäudes <paramref name="idGebaeude"/> der Tabelle:
        /// eine Zone mit einer Nummer des Gebäudes wird geändert (Spalten, die der Dialog nicht führt,
        /// bleiben), jede andere angelegt (hinter den vorhandenen). Ist der Stand vollständig
        /// (<paramref name="vollstaendig"/>), gehen die Zonen, die er nicht nennt, und die Reihenfolge
        /// folgt ihm. In <c>Tab_Zone</c> folgen die Bauteile jeder geschriebenen Zone ihrer Liste und
        /// die Luftströme des Gebäudes dem Stand, danach die Sollwertkalender jeder geschriebenen Zone
        /// (<see cref="NutzungskalenderSchreiben"/>). Das Ergebnis ordnet die alten Nummern den vergebenen zu.
        /// </summary>
        private static ZonenSchreibergebnis ZonenSchreiben(string tabelle, int idGebaeude, ZonenstandDaten stand, bool vollstaendig)
        {
            if (idGebaeude <= 0 || stand == null) return ZonenSchreibergebnis.Fehler(Resource.GEBK_MSG_FEHLER);
            bool projekt = tabelle == "Tab_Zone";
            using DbVorgang v = DataRepository.Vorgang();
            Dictionary<int, ZoneModel> bestand = Zonenmodelle(v.Lese(Zonenabfrage(tabelle), new DbParam("?", idGebaeude))).ToDictionary(z => z.ID);
            if (vollstaendig)
                foreach (int weg in bestand.Keys.Except(stand.Zonen.Select(z => z.Id)).ToList())
                {
                    if (projekt)
                    {
                        v.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = ?", new DbParam("?", weg));
                        v.Ausfuehren("DELETE FROM \"Tab_Zonenluftstrom\" WHERE \"ID_ZoneA\" = ? OR \"ID_ZoneB\" = ?", new DbParam("?", weg), new DbParam("?", weg));
                    }
                    v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", weg));
                    bestand.Remove(weg);
                }
            int rang = Ganz(v.Skalar("SELECT COALESCE(MAX(\"Rang\"), 0) FROM \"" + tabelle + "\" WHERE \"ID_Gebaeude\" = ?", new DbParam("?", idGebaeude)));
            var zonenIds = new Dictionary<int, int>();
            var geschrieben = new List<(ZoneDaten Daten, int Id)>();
            for (int i = 0; i < stand.Zonen.Count; i++)
            {
                ZoneDaten z = stand.Zonen[i];
                bool vorhanden = bestand.TryGetValue(z.Id, out ZoneModel? m);
                m ??= new ZoneModel();
                Ueberlagern(z, m);
                m.ID_Gebaeude = idGebaeude;
                int? neuerRang = vollstaendig ? i + 1 : vorhanden ? null : ++rang;
                if (!vorhanden)
                    m.ID = v.EinfuegenUndId("INSERT INTO \"" + tabelle + "\" (\"ID_Gebaeude\") VALUES (?)", new DbParam("?", idGebaeude));
                Zonenzeile(v, tabelle, m, neuerRang);
                zonenIds.TryAdd(z.Id, m.ID);
                geschrieben.Add((z, m.ID));
            }
            var bauteilIds = new Dictionary<int, IReadOnlyList<int>>();
            IReadOnlyList<int>? luftIds = null;
            if (projekt)
            {
                foreach (var (z, id) in geschrieben)
                    bauteilIds[id] = BauteileSchreiben(v, id, z.Bauteile, zonenIds);
                luftIds = LuftstroemeSchreiben(v, idGebaeude, stand.Luftstroeme, zonenIds);
            }
            v.Commit();
            if (projekt)
                foreach (var (z, id) in geschrieben) NutzungskalenderSchreiben(idGebaeude, z.Konditionierung, id);
            return new ZonenSchreibergebnis("", zonenIds, bauteilIds, luftIds);
        }

        /// <summary>
        /// Die Bauteile einer Zone nach ihrer Liste: Bauteile der Zone, die sie nicht nennt, gehen;
        /// genannte werden über ihre Zeile gelegt, neue angelegt, alle in der Reihenfolge der Liste.
        /// Ein Nachbarbezug auf eine neu angelegte Zone zeigt auf deren Nummer. Gibt die Nummern der Reihe nach.
        /// </summary>
        private static List<int> BauteileSchreiben(DbVorgang v, int idZone, IReadOnlyList<BauteilDaten> bauteile, IReadOnlyDictionary<int, int> zonenIds)
        {
            var bestand = new Dictionary<int, BauteilModel>();
            foreach (DataRow r in v.Lese("SELECT * FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = ?", new DbParam("?", idZone)).Rows)
            {
                BauteilModel b = Zeileabbild(r, new BauteilModel());
                bestand[b.ID] = b;
            }
            foreach (int weg in bestand.Keys.Except(bauteile.Select(b => b.Id)).ToList())
                v.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("?", weg));
            var ids = new List<int>();
            for (int i = 0; i < bauteile.Count; i++)
            {
                BauteilDaten d = bauteile[i];
                bool vorhanden = bestand.TryGetValue(d.Id, out BauteilModel? b);
                b ??= new BauteilModel();
                Ueberlagern(d, b);
                b.ID_Zone = idZone;
                b.Rang = i + 1;
                if (b.ID_Nachbarzone is int n && zonenIds.TryGetValue(n, out int nachbar)) b.ID_Nachbarzone = nachbar;
                if (!vorhanden) GebaeudeZonenCtrl.BauteilEinfuegen(v, b);
                // Ein neues Bauteil aus einer eingeführten Fläche (Weg „fehlende Bauteile“) bindet die Fläche seiner Quellkennung.
                if (!vorhanden && !string.IsNullOrEmpty(b.Quellkennung) && GebaeudeImportCtrl.FlaechenVorhanden())
                    v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Bauteil\" = ? WHERE \"ID_Zone\" = ? AND \"Quellkennung\" = ? AND \"ID_Bauteil\" IS NULL",
                        new DbParam("?", b.ID), new DbParam("?", idZone), new DbParam("?", b.Quellkennung));
                GebaeudeZonenCtrl.BauteilAktualisieren(v, b, false);
                ids.Add(b.ID);
            }
            return ids;
        }

        /// <summary>Ersetzt die Luftströme zwischen Zonen des Gebäudes durch die des Stands; gibt ihre Nummern der Reihe nach.</summary>
        private static List<int> LuftstroemeSchreiben(DbVorgang v, int idGebaeude, IReadOnlyList<ZonenluftstromDaten> luftstroeme, IReadOnlyDictionary<int, int> zonenIds)
        {
            var ids = new List<int>();
            if (!DataRepository.TabelleVorhanden("Tab_Zonenluftstrom")) return ids;
            v.Ausfuehren("DELETE FROM \"Tab_Zonenluftstrom\" WHERE \"ID_ZoneA\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?) "
                + "OR \"ID_ZoneB\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)", new DbParam("?", idGebaeude), new DbParam("?", idGebaeude));
            object Zone(int? id) => id is int a ? zonenIds.TryGetValue(a, out int n) ? n : a : DBNull.Value;
            foreach (ZonenluftstromDaten l in luftstroeme)
                ids.Add(v.EinfuegenUndId("INSERT INTO \"Tab_Zonenluftstrom\" (\"ID_ZoneA\", \"ID_ZoneB\", \"Volumenstrom\") VALUES (?, ?, ?)",
                    new DbParam("?", Zone(l.IdZoneA)), new DbParam("?", Zone(l.IdZoneB)), new DbParam("?", (object?)l.Volumenstrom ?? DBNull.Value)));
            return ids;
        }

        /// <summary>Die Abfrage der Zonen eines Gebäudes (Parameter) in der Tabelle, nach Rang und Nummer.</summary>
        private static string Zonenabfrage(string tabelle) => "SELECT * FROM \"" + tabelle + "\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"Rang\", \"ID\"";

        /// <summary>Die Zeilen als Zonenmodelle aller Spalten, die das Modell trägt.</summary>
        private static List<ZoneModel> Zonenmodelle(DataTable t) =>
            t.Rows.Cast<DataRow>().Select(r => Zeileabbild(r, new ZoneModel { Bauteile = new List<BauteilModel>() })).ToList();

        /// <summary>Schreibt die Spalten der Tabelle, die das Zonenmodell gleichnamig trägt (ohne Nummer), und mit <paramref name="rang"/> den Rang.</summary>
        private static void Zonenzeile(DbVorgang v, string tabelle, ZoneModel z, int? rang)
        {
            var werte = new List<(string Spalte, object? Wert)>();
            foreach (DataRow r in v.Lese("PRAGMA table_info(\"" + tabelle + "\")").Rows)
            {
                string spalte = Text(r["name"]);
                PropertyInfo? eig = typeof(ZoneModel).GetProperty(spalte, BindingFlags.Public | BindingFlags.Instance);
                if (spalte == "Rang" && rang != null) werte.Add((spalte, rang));
                if (eig == null || spalte == "ID" || !Einfach(eig.PropertyType)) continue;
                werte.Add((spalte, eig.GetValue(z)));
            }
            v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?")) + " WHERE \"ID\" = ?",
                werte.Select(w => new DbParam("?", w.Wert ?? DBNull.Value)).Append(new DbParam("?", z.ID)).ToArray());
        }

        private static bool Einfach(Type t) => (Nullable.GetUnderlyingType(t) ?? t) is var b && (b == typeof(string) || b.IsPrimitive);

        /// <summary>Setzt die öffentlichen Felder und Eigenschaften einfacher Art aus den gleichnamigen Spalten der Zeile; leere Werte bleiben aus.</summary>
        private static T Zeileabbild<T>(DataRow r, T m)
        {
            foreach (DataColumn c in r.Table.Columns)
            {
                if (r[c] is DBNull) continue;
                FieldInfo? feld = typeof(T).GetField(c.ColumnName, BindingFlags.Public | BindingFlags.Instance);
                PropertyInfo? eig = feld == null ? typeof(T).GetProperty(c.ColumnName, BindingFlags.Public | BindingFlags.Instance) : null;
                Type? typ = feld?.FieldType ?? (eig?.CanWrite == true ? eig.PropertyType : null);
                if (typ == null || !Einfach(typ)) continue;
                object wert;
                try { wert = Convert.ChangeType(r[c], Nullable.GetUnderlyingType(typ) ?? typ, CultureInfo.InvariantCulture); }
                catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException) { continue; }
                if (feld != null) feld.SetValue(m, wert); else eig!.SetValue(m, wert);
            }
            return m;
        }

        /// <summary>Legt die Werte, die der Dialog zu einer Zone führt, über ihr Modell (die Umkehrung von <see cref="Zonensatz"/>).</summary>
        private static void Ueberlagern(ZoneDaten z, ZoneModel m)
        {
            ZonensollwerteUebernehmen(z);
            m.Bezeichner = z.Bezeichner ?? "";
            m.Nutzflaeche = z.Nutzflaeche; m.Nutzflaeche_Herkunft = z.NutzflaecheHerkunft;
            m.Raumhoehe = z.Raumhoehe; m.Raumhoehe_Herkunft = z.RaumhoeheHerkunft;
            m.Volumen = z.Volumen; m.Volumen_Herkunft = z.VolumenHerkunft;
            m.IstBeheizt = z.IstBeheizt; m.IstBeheizt_Herkunft = z.IstBeheiztHerkunft;
            m.Bewohner = z.Bewohner; m.Bewohner_Herkunft = z.BewohnerHerkunft;
            m.Raumsolltemperatur_Tag = z.SollTag; m.Raumsolltemperatur_Nachtabsenkung = z.SollNacht;
            m.Raumsolltemperatur_Wochenende = z.SollWochenende; m.Raumsolltemperatur_Ferien = z.SollFerien;
            m.Maximaleraumtemperatur = z.Maximaleraumtemperatur;
            m.Luftwechsel_Infiltration = z.LuftwechselInfiltration; m.Luftwechsel_Nutzer = z.LuftwechselNutzer;
            m.Interne_Waermegewinne = z.InterneWaermegewinne;
            m.Heizung_Strahlungsanteil = z.HeizungStrahlungsanteil; m.Heizleistung_Max = z.HeizleistungMaxKw;
            m.Kuehlung_Aktiv = z.KuehlungAktiv; m.Kuehl_Sollwert = z.KuehlSollwert; m.Kuehl_Sollwert_Nacht = z.KuehlSollwertNacht;
            m.Kuehlleistung_Max = z.KuehlleistungMaxKw;
            m.Uebergabe_Art = z.UebergabeArt; m.Uebergabe_Exponent = z.UebergabeExponent; m.Uebergabe_Leistung_Nenn = z.UebergabeLeistungNennKw;
            m.Auslegung_Vorlauf = z.AuslegungVorlauf; m.Auslegung_Ruecklauf = z.AuslegungRuecklauf;
            m.Auslegung_Raumtemperatur = z.AuslegungRaumtemperatur; m.Regler_Proportionalband = z.ReglerProportionalband;
            m.Kuehl_Uebergabe_Art = z.KuehlUebergabeArt; m.Kuehl_Uebergabe_Exponent = z.KuehlUebergabeExponent;
            m.Kuehl_Uebergabe_Leistung_Nenn = z.KuehlUebergabeLeistungNennKw;
            m.Vorheizzeit_H = z.VorheizzeitH; m.Waermerueckgewinnung = z.Waermerueckgewinnung;
            m.Nachtlueftung = z.Nachtlueftung; m.Nutzungsprofil = z.Nutzungsprofil;
        }

        /// <summary>Legt die Werte, die der Dialog zu einem Bauteil führt, über sein Modell (die Umkehrung von <see cref="Bauteilsatz"/>).</summary>
        private static void Ueberlagern(BauteilDaten d, BauteilModel b)
        {
            b.Herkunft = d.Herkunft; b.Quellkennung = d.Quellkennung;
            b.Bezeichner = d.Bezeichner; b.Bauteilart = d.Bauteilart; b.Randbedingung = d.Randbedingung;
            b.ID_Nachbarzone = d.IdNachbarzone; b.Trennflaeche_Zuordnung = d.TrennflaecheZuordnung;
            b.Flaeche = d.Flaeche ?? 0; b.Neigung = d.Neigung; b.Azimut = d.Azimut;
            b.ID_Aufbau = d.IdAufbau; b.U_Wert = d.UWert; b.U_Herkunft = d.UHerkunft; b.Psi_L = d.PsiL;
            b.Temperaturfaktor = d.Temperaturfaktor; b.Temperaturfaktor_Herkunft = d.TemperaturfaktorHerkunft;
            b.Unbeheizt_Art = d.UnbeheiztArt; b.Keller_Perimeterdaemmung = d.KellerPerimeterdaemmung;
            b.Sonnenschutz_Fc_Direkt = d.SonnenschutzFcDirekt; b.Sonnenschutz_Fc_Diffus = d.SonnenschutzFcDiffus;
            b.Sonnenschutz_Steuerung = d.SonnenschutzSteuerung; b.Sonnenschutz_Schwelle_Wm2 = d.SonnenschutzSchwelle;
            b.Sonnenschutz_Herkunft = d.SonnenschutzHerkunft; b.Sonnenschutz_Automatik = d.SonnenschutzAutomatik;
            b.Sonnenschutz_Heiztag_Offen = d.SonnenschutzHeiztagOffen;
            b.g_Wert = d.GWert; b.Rahmenanteil = d.Rahmenanteil; b.Verschattungsfaktor = d.Verschattung;
            b.Absorptionsgrad_Solar = d.AbsorptionsgradSolar; b.Emissionsgrad = d.Emissionsgrad;
        }
    }
}
