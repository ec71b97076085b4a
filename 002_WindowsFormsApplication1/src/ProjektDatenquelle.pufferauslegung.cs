using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Pufferauslegung: die Pufferspeicher des Projekts (<c>Tab_Pufferspeicher</c>,
    /// <see cref="PufferSpCtrl"/>) als Übersicht, je Puffer die Startdaten der Auslegung und die
    /// Wege Rechnen, Speichern und Übernehmen. Gerechnet wird, was der Kern an Regeln trägt: die
    /// Heizzone des Heizungs- und Prozesspuffers (<see cref="HeizzoneRechner"/>, Kriterien der
    /// Vorlage), die Solarzone (<see cref="SolarzoneRechner"/>), die Bemessung, der
    /// Katalogvorschlag, die Kennzahlen und die Prüfungen der Klasse; für einen Kältespeicher die
    /// Kältezone (<see cref="KaeltezoneRechner"/>, Teildatei <c>.pufferkaeltezone</c>). Die Warmwasserzone hat im
    /// Kern keine Rechenregel; die Seite lässt sie aus. Klassenwahl und Nachbarstufen: Teildateien <c>.pufferklassenwahl</c>, <c>.puffernachbarstufen</c>. Das Kälte-Ladefenster rechnet die Kältezone neu (<see cref="KaelteLadefensterSetzen"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Pufferauslegung (<see cref="PufferAuslegungAnsicht"/>): zuerst die Übersicht der
        /// Puffer des Projekts; „Öffnen“ liest den Puffer (ohne Id ein neuer) in die Startdaten.
        /// Ohne Projekt <c>null</c>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? PufferAuslegungGaben(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            return new Dictionary<string, object?>
            {
                ["Uebersicht"] = Pufferuebersicht(idProjekt),
                ["UebersichtDienste"] = new PufferUebersichtDienste(
                    idPuffer => Pufferablauf(idProjekt, idPuffer),
                    () => Pufferuebersicht(idProjekt)),
                ["Dienste"] = Pufferdienste(idProjekt, null),
            };
        }

        /// <summary>Der Ablauf zum geöffneten Puffer: seine Startdaten und die Wege dazu.</summary>
        private static PufferAuslegungAblauf Pufferablauf(int idProjekt, int? idPuffer)
        {
            PufferAuslegungStartDaten start = Pufferstart(idProjekt, idPuffer);
            return new PufferAuslegungAblauf(start, Pufferdienste(idProjekt, start));
        }

        /// <summary>
        /// Die Wege der Auslegung zu den Startdaten (ohne sie: ein neuer Puffer des Projekts).
        /// Speichern schreibt die gewählte Größe in den geöffneten Puffer, Übernehmen in ihn oder
        /// einen neuen; nach dem ersten neuen Puffer zielt Speichern auf ihn.
        /// </summary>
        private static PufferAuslegungDienste Pufferdienste(int idProjekt, PufferAuslegungStartDaten? start)
        {
            start ??= Pufferstart(idProjekt, null);
            return new PufferAuslegungDienste
            {
                Rechnen = ein => Pufferrechnung(start, ein),
                Speichern = ein =>
                {
                    if (start.IdPuffer is not int) return "Ohne gespeicherten Puffer gibt es nichts zu speichern; die Empfehlung lässt sich als neuer Puffer übernehmen.";
                    var u = Pufferuebernahme(idProjekt, start, ein, new PufferUebernahmeDaten(false, "", IdStamm: start.IdStamm));
                    return u.Erfolg ? null : u.Text;
                },
                Uebernehmen = (ein, wahl) => Pufferuebernahme(idProjekt, start, ein, wahl),
                KaelteLadefenster = (von, bis) => KaelteLadefensterSetzen(idProjekt, start, von, bis),
                Probelauf = ein => System.Threading.Tasks.Task.Run(() => Pufferprobelauf(idProjekt, start, ein)),
                KlasseSetzen = wert => PufferklasseSetzen(start, wert),
                Nachbarstufen = ein => Puffernachbarstufen(idProjekt, start, ein),
            };
        }

        /// <summary>
        /// Rechnet die Eingabe und schreibt die Empfehlung (oder den gewählten Katalogsatz, ein anderer als
        /// der bisherige mit Verlust und Beschreibung, <see cref="PufferkopieErgaenzen"/>) in den
        /// geöffneten oder einen neuen Puffer, auf Wunsch mit der vorgeschlagenen Nachrangschwelle
        /// (<c>Schwelle_Aus_Nachrang</c>); ohne gerechnete Empfehlung nichts.
        /// </summary>
        private static PufferUebernahmeErgebnis Pufferuebernahme(int idProjekt, PufferAuslegungStartDaten start, PufferAuslegungEingabeDaten ein, PufferUebernahmeDaten wahl)
        {
            if (start.Kaelte != null) return AuslegungMerken(Kaelteuebernahme(idProjekt, start), ein);
            PufferAuslegungErgebnisDaten e;
            try { e = Pufferrechnung(start, ein); }
            catch (Exception ex) { return new PufferUebernahmeErgebnis(false, ex.Message, 0); }
            if (e.Zustand != PufferErgebnisZustand.Gerechnet || !(e.EmpfehlungL > 0))
                return new PufferUebernahmeErgebnis(false, e.Grund.Length > 0 ? e.Grund : "Keine Empfehlung zum Übernehmen.", 0);
            int? ziel = wahl.Neu ? null : start.IdPuffer;
            int id = PufferSpCtrl.AuslegungSchreiben(idProjekt, ziel, wahl.Bezeichner, e.EmpfehlungL, wahl.IdStamm,
                new PufferSpCtrl.KlassenSet(ein.KlasseHeizung, ein.KlasseBrauchwasser, ein.KlasseProzess));
            if (id <= 0) return new PufferUebernahmeErgebnis(false, "Der Puffer ließ sich nicht schreiben (Bezeichner, Katalogsatz oder Projekt fehlt).", 0);
            // Ein anderer Katalogbehälter bringt seinen Verlust mit, wie seine Katalogkopie.
            if (wahl.IdStamm is int stammNeu && (ziel is null || stammNeu != start.IdStamm)) PufferkopieErgaenzen(id, stammNeu);
            if (wahl.Nachrangschwelle && e.Kennzahlen.NachrangschwelleVorschlagProzent is double nachrang)
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Schwelle_Aus_Nachrang\" = ? WHERE \"ID\" = ?", new DbParam("?", nachrang), new DbParam("?", id));
            DataRow r = DataRepository.GetDataTable("SELECT \"Gesamtvolumen\", \"ID_Stamm\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows[0];
            start.IdPuffer = id;
            start.IdStamm = Ganz(r["ID_Stamm"]) is int stamm && stamm > 0 ? stamm : null;
            return AuslegungMerken(new PufferUebernahmeErgebnis(true, string.Format(CultureInfo.CurrentCulture, "{0:N0} l übernommen.", Zahl(r["Gesamtvolumen"]) ?? e.EmpfehlungL), id), ein);
        }

        /// <summary>
        /// Schreibt zu einer gelungenen Übernahme die Eingabe der Auslegung in den Puffer
        /// (<see cref="PufferAuslegungsstandSchema"/>); die Übersicht rechnet ihn damit.
        /// </summary>
        private static PufferUebernahmeErgebnis AuslegungMerken(PufferUebernahmeErgebnis u, PufferAuslegungEingabeDaten ein)
        {
            if (u.Erfolg && u.IdPuffer > 0 && PufferAuslegungsstandSchema.Vollstaendig())
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"" + PufferAuslegungsstandSchema.SPALTE + "\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", System.Text.Json.JsonSerializer.Serialize(ein)), new DbParam("?", u.IdPuffer));
            return u;
        }

        /// <summary>Die übernommene Eingabe der Auslegung aus der Zeile des Puffers; <c>null</c> ohne sie.</summary>
        private static PufferAuslegungEingabeDaten? GemerkteAuslegung(DataRow r) =>
            r.Table.Columns.Contains(PufferAuslegungsstandSchema.SPALTE) && Text(r[PufferAuslegungsstandSchema.SPALTE]) is { Length: > 0 } json
                ? System.Text.Json.JsonSerializer.Deserialize<PufferAuslegungEingabeDaten>(json)
                : null;

        /// <summary>
        /// Die Rechnung der Auslegung mit den Regeln des Kerns: die Rechengrößen aus Eingabe,
        /// Startdaten und Parameterdatei (<see cref="PufferRechengroessen"/>), die Heizzone des
        /// Heizungs- oder Prozesspuffers (<see cref="HeizzoneRechner.Rechnen"/>; die Heizreihe des
        /// Projekts nur für die Expertenzeilen K4e/K9e), die Solarzone, die
        /// Summe, als Empfehlung der kleinste zugelassene Katalogbehälter ab der Summe (ohne einen
        /// die Summe, über dem Listenende markiert), die Kennzahlen (Kapazität, Nutzanteil,
        /// Verlust des Katalogbehälters, ohne ihn nach der Grenze der Effizienzklasse C, je Tag und Jahr,
        /// Band der Heizung, mit Solarzone die Nachrangschwelle nach ihrem Anteil, beim Prozesspuffer die
        /// Kennlinie über der Laderleistung) und die Prüfungen der
        /// Klasse und des Solar-Kombibands. Ohne rechenbare Zone ein Fehler mit Grund; ergibt kein
        /// eingeschaltetes Kriterium ein Volumen, ein Fehler, der die Zonen mit ihren Kriterien trägt.
        /// </summary>
        private static PufferAuslegungErgebnisDaten Pufferrechnung(PufferAuslegungStartDaten start, PufferAuslegungEingabeDaten ein)
        {
            PufferAuslegungEingang e = Puffereingang(start, ein);
            PufferRechengroessen g = PufferRechengroessen.Aus(e);
            var zonen = new List<PufferZonenergebnis>();
            if (HeizzoneRechner.Aktiv(e))
            {
                if (start.IdProjekt > 0 && (ein.SperrzeitExpertenweg || ein.Anzeigestufe == "EXPERTE")) e.Heizreihe = Pufferheizreihe(start.IdProjekt);
                zonen.Add(HeizzoneRechner.Rechnen(g));
            }
            if (SolarzoneRechner.Aktiv(e)) zonen.Add(SolarzoneRechner.Rechnen(g));
            if (zonen.Count == 0)
                return PufferAuslegungErgebnisDaten.MitFehler("Für die Zonen der Klasse " + PufferAuslegungsklasse.Kurzzeichen(e.Klasse!.Value)
                    + " trägt der Kern keine Rechenregel; gerechnet werden die Heizzone (Heizungs- und Prozesspuffer) und die Solarzone (Solarladung mit Kollektorfläche).");
            if (zonen.All(z => z.Bemessend.Length == 0))
            {
                var fehler = PufferAuslegungErgebnisDaten.MitFehler("Kein eingeschaltetes Kriterium ergibt ein Volumen; die Karten nennen, was ihnen fehlt.");
                fehler.Zonen = zonen.Select(Zonendaten).ToList();
                return fehler;
            }
            double summe = zonen.Sum(z => z.VolumenL);
            var kandidaten = new List<PufferKatalogsatz>();
            if (DataRepository.TabelleVorhanden("Tab_Pufferspeicher_STAMM"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\", \"Bereitschaftsverluste\" FROM \"Tab_Pufferspeicher_STAMM\" "
                             + "WHERE \"Gesamtvolumen\" >= ? ORDER BY \"Gesamtvolumen\", \"ID\"", new DbParam("?", summe)).Rows)
                    if (PufferAuslegungsklasse.KatalogsatzZugelassen(e.Klasse!.Value, e.Solarladung, Text(r["Speichertyp"])))
                        kandidaten.Add(new PufferKatalogsatz { Id = Ganz(r["ID"]), Bezeichner = Text(r["Bezeichner"]), VolumenL = Zahl(r["Gesamtvolumen"]) ?? 0, Bauform = Text(r["Speichertyp"]),
                            VerlustKwhJeTag = Zahl(r["Bereitschaftsverluste"]) is > 0 and double v ? v : null });
            PufferKatalogsatz? vorschlag = kandidaten.FirstOrDefault();
            double empfehlung = vorschlag?.VolumenL ?? summe;
            // Der Verlust des vorgeschlagenen Katalogbehälters [kWh/24 h], ohne ihn die Grenze der Effizienzklasse C.
            double verlustW = vorschlag?.VerlustKwhJeTag is double katalogverlust ? katalogverlust * 1000 / 24 : HeizzoneRechner.KlasseCGrenzeW(empfehlung);
            double? laderleistung = e.LaderLeistungKw is > 0 ? e.LaderLeistungKw : e.MindestleistungKw is > 0 ? e.MindestleistungKw : null;
            PufferZonenergebnis? solarzone = zonen.FirstOrDefault(z => z.Zone == PufferZone.Solar);
            double qAusl = ein.AuslegungsheizlastKw ?? 0;
            (double MinL, double MaxL)? band = e.KlasseHeizung && qAusl > 0 ? HeizzoneRechner.Band(e.Uebergabeart, qAusl, g.P) : null;
            PufferKlassenkriterien.Pruefen(g, empfehlung, vorschlag!, qAusl);
            SolarzoneRechner.Pruefen(g, empfehlung);
            var daten = new PufferAuslegungErgebnisDaten
            {
                Zustand = PufferErgebnisZustand.Gerechnet,
                SummeL = summe,
                EmpfehlungL = empfehlung,
                UeberListenende = vorschlag == null,
                AnPraxisgrenze = empfehlung >= g.PraxisgrenzeL,
                Bemessend = zonen.OrderByDescending(z => z.VolumenL).First().Bemessend,
                Katalogvorschlag = vorschlag?.Bezeichner ?? "",
                Katalogkandidaten = kandidaten.Select(k => new PufferKatalogkandidatDaten(k.Id, k.Bezeichner, k.VolumenL, k.Bauform, k.VerlustKwhJeTag, k == vorschlag)).ToList(),
                Zonen = zonen.Select(Zonendaten).ToList(),
                Kennzahlen = new PufferKennzahlDaten
                {
                    KapazitaetKwh = empfehlung * g.C * g.DeltaT / 1000,
                    Nutzanteil = g.Eta,
                    VerlustKwhJeTag = verlustW * 24 / 1000,
                    VerlustWJeK = verlustW / PufferOptionen.PRUEF_DELTA_K,
                    VerlustAusKatalog = vorschlag?.VerlustKwhJeTag != null,
                    VerlustKwhJeJahr = verlustW * 8760 / 1000,
                    NachrangschwelleVorschlagProzent = solarzone != null ? SolarzoneRechner.Nachrangschwelle(solarzone.VolumenL / summe, g.SAus) : null,
                    ProzessKurve = e.Klasse == PufferKlasse.Prozess && laderleistung is double pl
                        ? Leistungskurve(start, ein, pl, PufferZone.Prozess, null, g).Select(k => new PufferKurvenpunktDaten(k.LeistungKw, k.VolumenL)).ToList()
                        : Array.Empty<PufferKurvenpunktDaten>(),
                    BandMinL = band?.MinL,
                    BandMaxL = band is { } b && !double.IsPositiveInfinity(b.MaxL) ? b.MaxL : null,
                },
                Warnungen = g.Warnungen.Select(w => new PufferWarnungDaten
                {
                    Code = w.Code, Warnung = w.Stufe == PufferStufe.Warnung, Text = w.Text.Klartext, Herkunft = w.Herkunft.Klartext,
                }).ToList(),
            };
            return daten;
        }

        /// <summary>Eine gerechnete Zone für die Seite: Volumen, bemessendes Kriterium und die Kriterien mit Herkunft und Rechenweg.</summary>
        private static PufferZoneDaten Zonendaten(PufferZonenergebnis z) => new()
        {
            Zone = z.Zone.ToString(),
            Name = z.Zone.ToString(),
            Bemessend = z.Bemessend,
            BemessendName = z.Kriterien.FirstOrDefault(k => k.Kennung == z.Bemessend)?.Bezeichnung ?? "",
            KeinPuffer = z.KeinPuffer,
            VolumenL = z.VolumenL,
            Kriterien = z.Kriterien.Select(k => new PufferKriteriumDaten
            {
                Kennung = k.Kennung, Gueltig = k.Gueltig, VolumenL = k.VolumenL,
                Herkunft = k.HerkunftBaustein.Klartext, Rechenweg = k.RechenwegBaustein.Klartext,
            }).ToList(),
        };

        /// <summary>
        /// Die stündliche Heizreihe des Projekts [kWh je Stunde = kW] wie in der Simulation
        /// (<see cref="SimulationControl.WaermebedarfLesen"/>, Kanal Heizung); <c>null</c> ohne Klima.
        /// </summary>
        private static double[]? Pufferheizreihe(int idProjekt)
        {
            var klima = GebaeudeBedarfCtrl.Klimastunden(Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))));
            if (klima == null || klima.Count == 0) return null;
            double[] reihe = SimulationControl.WaermebedarfLesen(idProjekt, klima)[SimulationControl.KANAL_HEIZUNG];
            return reihe.Any(w => w > 0) ? reihe : null;
        }

        /// <summary>
        /// Die Reihen des Schritts „Bedarf“: je Wärmekanal mit Bedarf Spitze und Jahresarbeit des Wärmebedarfs
        /// des Projekts wie in der Simulation (<see cref="SimulationControl.WaermebedarfLesen"/>: Lastgänge,
        /// Gebäude, Brauchwasser, Prozesswärme); die Spitze der Heizreihe ist die Auslegungsheizlast der Eingabe.
        /// </summary>
        private static void Bedarfsreihen(int idProjekt, PufferAuslegungStartDaten daten, Action<string, string, string> herkunft)
        {
            var klima = GebaeudeBedarfCtrl.Klimastunden(Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))));
            double[][] bedarf = SimulationControl.WaermebedarfLesen(idProjekt, klima);
            string[] kanaele = { MyResource.Resource.KANAL_HEIZUNG_ANZEIGE, MyResource.Resource.KANAL_BRAUCHWASSER_ANZEIGE, MyResource.Resource.KANAL_PROZESS_ANZEIGE };
            daten.Reihen = Enumerable.Range(0, bedarf.Length).Where(k => bedarf[k].Any(w => w > 0))
                .Select(k => new PufferReiheDaten(kanaele[k], bedarf[k].Max(), bedarf[k].Sum())).ToList();
            // Das Nutzungsprofil sind die Bedarfsreihen des Projekts; ohne sie gelten die Vorgaben der Vorlage.
            daten.NutzungsprofilVorgabe = daten.Reihen.Count == 0;
            daten.Nutzungsprofil = daten.NutzungsprofilVorgabe ? "Vorgaben der Vorlage" : string.Join(", ", daten.Reihen.Select(r => r.Kanal));
            daten.NutzungsprofilHerkunft = daten.NutzungsprofilVorgabe ? "Das Projekt hat keinen Wärmebedarf." : "Wärmebedarf des Projekts wie in der Simulation";
            if (daten.Reihen.Count == 0) return;
            herkunft("Reihen", "REIHE", "Wärmebedarf des Projekts wie in der Simulation");
            double spitze = bedarf[SimulationControl.KANAL_HEIZUNG].Max();
            if (!(spitze > 0)) return;
            daten.Eingabe.AuslegungsheizlastKw = spitze;
            herkunft("AuslegungsheizlastKw", "REIHE", "Spitze der Heizreihe des Projekts");
        }

        /// <summary>
        /// Der Eingang der Rechnung: Vorlage, Klasse, Ziele und eingetragene Schwellen (Prozent) aus
        /// der Eingabe; Temperaturen, die Schwellen des Puffers (0 heißt: aus der Parameterdatei),
        /// Lader, Zapfprofil und Solarladung aus den Startdaten.
        /// </summary>
        private static PufferAuslegungEingang Puffereingang(PufferAuslegungStartDaten start, PufferAuslegungEingabeDaten ein) => new()
        {
            Vorlage = Enum.TryParse(ein.Vorlage, true, out PufferVorlage vorlage) ? vorlage : PufferVorlage.WP_MONO,
            Klasse = PufferAuslegungsklasse.AusSet(ein.KlasseHeizung, ein.KlasseBrauchwasser, ein.KlasseProzess),
            KlasseHeizung = ein.KlasseHeizung,
            KlasseBrauchwasser = ein.KlasseBrauchwasser,
            Uebergabeart = ein.Uebergabeart ?? "",
            VorlaufC = start.VorlaufC,
            RuecklaufC = start.RuecklaufC,
            SchwelleEin = ein.SchwelleEinProzent is double sEin ? sEin / 100 : start.SchwelleEin > 0 ? start.SchwelleEin : null,
            SchwelleAus = ein.SchwelleAusProzent is double sAus ? sAus / 100 : start.SchwelleAus > 0 ? start.SchwelleAus : null,
            Deckungsziel = ein.DeckungszielProzent / 100,
            StartzielJeTag = ein.StartzielJeTag,
            ZapftemperaturC = start.ZapftemperaturC,
            HaltetemperaturC = start.HaltetemperaturC,
            LaderVorlaufC = start.LaderVorlaufC,
            LaderLeistungKw = start.LaderLeistungKw,
            LaderMitWaermepumpe = start.IstWaermepumpe,
            Zapfprofil = start.ZapfVorhanden ? new PufferZapfprofil { Personen = start.ZapfPersonen } : null,
            Solarladung = start.Solarladung,
            SolarKollektorflaecheM2 = start.SolarKollektorflaecheM2,
            Kriterien = ein.Kriterien,
            AufheizVorlageAn = start.AufheizVorlageAn,
            AuslegungsheizlastKw = ein.KlasseHeizung ? ein.AuslegungsheizlastKw : ein.ProzessErzeugerleistungKw ?? ein.AuslegungsheizlastKw,
            AnlagenvolumenL = ein.AnlagenvolumenL,
            SperrdauerH = ein.Sperrprofil switch
            {
                PufferSperrprofilWert.ZweiMalZwei or PufferSperrprofilWert.DreiMalZwei => 2,
                PufferSperrprofilWert.Eigen => ein.SperrdauerH,
                _ => null,
            },
            SperrbeginnH = ein.Sperrprofil == PufferSperrprofilWert.Eigen ? ein.SperrbeginnH : null,
            SperrzeitExpertenweg = ein.SperrzeitExpertenweg,
            MindestlaufzeitMin = ein.MindestlaufzeitMin,
            MindestleistungKw = ein.MindestleistungKw,
            AufheizleistungKw = start.AufheizleistungKw,
            AufheizdauerH = start.AufheizdauerH,
        };

        /// <summary>
        /// Die Kollektorfläche der Solaranlagen, die in den Puffer laden (<c>Z_AnlageSenke</c> zur
        /// Anlage vom Typ 2): Aperturfläche des Kollektors (<c>Tab_Solarkollektoren</c> über
        /// <c>ID_Solar</c>) mal Anzahl (ohne Anzahl eins).
        /// </summary>
        private static double Pufferkollektorflaeche(int idPuffer)
        {
            if (!DataRepository.TabelleVorhanden("Z_AnlageSenke") || !DataRepository.TabelleVorhanden("Tab_Solarkollektoren")) return 0;
            return Zahl(DataRepository.ExecuteScalar(
                "SELECT SUM(k.\"Aperturflaeche\" * COALESCE(a.\"Anzahl\", 1)) FROM \"Z_AnlageSenke\" s "
                + "JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = s.\"ID_Anlage\" JOIN \"Tab_Solarkollektoren\" k ON k.\"ID\" = a.\"ID_Solar\" "
                + "WHERE s.\"ID_Puffer\" = ? AND a.\"ID_Type\" = 2", new DbParam("?", idPuffer))) ?? 0;
        }

        /// <summary>
        /// Die Lader des Puffers: die Wärmeerzeuger, die ihn als Wärmesenke führen (<c>Z_AnlageSenke</c>,
        /// ohne Kälte- und Kopplungszeilen), je mit ihrer Leistung wie im Lauf (<see cref="SimulationControl"/>):
        /// Wärmepumpe Nennleistung, Kessel und BHKW thermische Leistung, je mal Anzahl. Die Leistung der Lader
        /// ist ihre Summe; ohne Leistung bleibt sie leer.
        /// </summary>
        private static (List<string> Namen, double? LeistungKw, bool Waermepumpe) Pufferlader(int idProjekt, int idPuffer)
        {
            var namen = new List<string>();
            if (!DataRepository.TabelleVorhanden("Z_AnlageSenke") || !DataRepository.SpalteVorhanden("Z_AnlageSenke", "ID_Puffer")) return (namen, null, false);
            string waerme = (DataRepository.SpalteVorhanden("Z_AnlageSenke", "Kaeltesenke") ? " AND COALESCE(s.\"Kaeltesenke\", 0) = 0" : "")
                + (DataRepository.SpalteVorhanden("Z_AnlageSenke", "Kopplungsseite") ? " AND s.\"Kopplungsseite\" IS NULL" : "");
            var geraete = new (int Typ, string Spalte, string Tabelle, string Leistung)[]
            {
                (KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE, "ID_WP", "Tab_WP", "Nennleistung"),
                (KaeltemaschineWrgVorschlag.TYP_HEIZKESSEL, "ID_Kessel", "Tab_Heizkessel", "Ptherm"),
                (KaeltemaschineWrgVorschlag.TYP_BHKW, "ID_BHKW", "Tab_BHKW", "Ptherm"),
            };
            double summe = 0;
            bool waermepumpe = false;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT DISTINCT a.* FROM \"Z_AnlageSenke\" s JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = s.\"ID_Anlage\" "
                         + "WHERE s.\"ID_Puffer\" = ? AND a.\"ID_Projekt\" = ? AND a.\"ID_Type\" <> ?" + waerme + " ORDER BY a.\"ID\"",
                         new DbParam("?", idPuffer), new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher)).Rows)
            {
                int typ = Ganz(r["ID_Type"]);
                string art = KASKADENART.TryGetValue(typ, out string? a) ? a : "";
                string name = Text(r["Bezeichner"]);
                if (name.Length == 0) name = art;
                if (typ == KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE) waermepumpe = true;
                double leistung = 0;
                foreach (var g in geraete.Where(g => g.Typ == typ && r.Table.Columns.Contains(g.Spalte) && DataRepository.SpalteVorhanden(g.Tabelle, g.Leistung)))
                    if (Zahl(DataRepository.ExecuteScalar("SELECT \"" + g.Leistung + "\" FROM \"" + g.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", Ganz(r[g.Spalte])))) is double kw && kw > 0)
                        leistung += kw * Math.Max(1, Ganz(r["Anzahl"]));
                summe += leistung;
                namen.Add(leistung > 0 ? string.Format(CultureInfo.CurrentCulture, "{0} ({1:0.#} kW)", name, leistung) : name);
            }
            return (namen, summe > 0 ? summe : null, waermepumpe);
        }

        /// <summary>
        /// Die Aufheizfrage (K12) nach der Aufheizvorgabe des Projekts (Aufheizoptimierung der
        /// Simulationskonfiguration): eingeschaltet, wenn die Vorgabe an ist; die Aufheizleistung ist die
        /// Summe der bemessenen Aufheizleistungen der Gebäude (<see cref="AufheizBemessen"/>), die Aufheizdauer
        /// ihre längste Rampe n′; ohne Gebäude leer.
        /// </summary>
        private static void Aufheizangaben(int idProjekt, PufferAuslegungStartDaten daten)
        {
            daten.AufheizVorlageAn = LaufparameterLesen(idProjekt, new EPOS.UI.Seiten.Simulation.ParameterDaten()).Aufheizung?.An == true;
            var bemessen = AufheizBemessen(idProjekt).Where(b => !b.NichtOptimiert).ToList();
            double leistung = bemessen.Sum(b => b.LeistungKw);
            daten.AufheizleistungKw = leistung > 0 ? leistung : null;
            daten.AufheizdauerH = bemessen.Count > 0 ? bemessen.Max(b => b.NStrich) : null;
        }

        /// <summary>Der Name des Projekts aus <c>Tab_Projekt</c>; leer, wenn es fehlt.</summary>
        private static string Projektbenennung(int idProjekt) =>
            Text(DataRepository.ExecuteScalar("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt)));

        /// <summary>
        /// Die Pufferspeicher des Projekts nach Bezeichner mit ihren Ladern; ein Kältespeicher ist markiert.
        /// Klasse, Empfehlung, bemessendes Kriterium und die Kriterien kommen aus der Auslegung jedes Puffers
        /// (<see cref="Pufferstart"/>, <see cref="Pufferrechnung"/>) mit seiner übernommenen Eingabe, ohne sie
        /// mit der seiner Startdaten; ausgelegt ist ein Puffer mit übernommener Auslegung.
        /// </summary>
        private static PufferUebersichtDaten Pufferuebersicht(int idProjekt)
        {
            var zeilen = new List<PufferUebersichtZeile>();
            if (DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                             new DbParam("?", idProjekt)).Rows)
                {
                    PufferAuslegungStartDaten start = Pufferstart(idProjekt, Ganz(r["ID"]));
                    var zeile = new PufferUebersichtZeile
                    {
                        IdPuffer = Ganz(r["ID"]),
                        Name = Text(r["Bezeichner"]),
                        VolumenL = Zahl(r["Gesamtvolumen"]),
                        Kaelte = PufferSpCtrl.KlassenSetAusZeile(r)?.Kaelte == true,
                        Lader = start.Lader,
                        Klasse = start.Klasse,
                        KlasseName = start.KlasseAnzeige,
                        KlasseHerkunft = start.HerkunftVon("Klassen")?.Text ?? "",
                        Status = GemerkteAuslegung(r) != null ? "AUSGELEGT" : "NICHT_AUSGELEGT",
                    };
                    Uebersichtsauslegung(zeile, start);
                    zeilen.Add(zeile);
                }
            return new PufferUebersichtDaten { IdProjekt = idProjekt, Projektname = Projektbenennung(idProjekt), Zeilen = zeilen };
        }

        /// <summary>
        /// Empfehlung, bemessendes Kriterium mit seinem Rechenweg und die Kriterien (Volumen, das bemessende
        /// markiert) einer Zeile der Übersicht; beim Kältespeicher aus der Kältezone (Kriterien KK1–KK3 des
        /// bemessenden Laders). Ohne Empfehlung steht der Grund da.
        /// </summary>
        private static void Uebersichtsauslegung(PufferUebersichtZeile zeile, PufferAuslegungStartDaten start)
        {
            static string Liter(double? l) => l is double w ? w.ToString("N0", CultureInfo.CurrentCulture) + " l" : "—";
            if (start.Kaelte is { } k)
            {
                zeile.EmpfehlungL = k.VolumenL;
                zeile.Grund = k.Zustand;
                if (k.Saetze.FirstOrDefault(s => s.IstBemessend) is { } satz)
                {
                    zeile.Bemessend = satz.Bemessend;
                    zeile.Kriterien = new[] { ("KK1", satz.Kk1L), ("KK2", satz.Kk2L), ("KK3", satz.Kk3L) }
                        .Select(c => new PufferUebersichtKriterium(c.Item1, Liter(c.Item2), c.Item1 == satz.Bemessend)).ToList();
                }
                return;
            }
            PufferAuslegungErgebnisDaten e;
            try { e = Pufferrechnung(start, start.Eingabe); }
            catch (Exception ex) { zeile.Grund = ex.Message; return; }
            zeile.EmpfehlungL = e.Zustand == PufferErgebnisZustand.Gerechnet ? e.EmpfehlungL : null;
            PufferZoneDaten? bemessend = e.Zonen.Where(z => z.Bemessend.Length > 0).OrderByDescending(z => z.VolumenL).FirstOrDefault();
            zeile.Bemessend = bemessend == null ? "" : (bemessend.Bemessend + " " + bemessend.BemessendName).Trim();
            zeile.Grund = zeile.EmpfehlungL == null ? e.Grund : bemessend?.Kriterien.FirstOrDefault(c => c.Kennung == bemessend.Bemessend)?.Rechenweg ?? "";
            zeile.Kriterien = e.Zonen.SelectMany(z => z.Kriterien.Select(c => new PufferUebersichtKriterium(
                e.Zonen.Count > 1 ? z.Name + " · " + c.Kennung : c.Kennung, Liter(c.VolumenL), z == bemessend && c.Kennung == z.Bemessend))).ToList();
        }

        /// <summary>
        /// Die Vorlagen (Schnellstarts) der Auslegung mit ihren Texten (<c>PAUS_VORLAGE_*</c>) und den
        /// Kriterien, die sie einschalten (<see cref="HeizzoneRechner.Vorlagekriterien"/>).
        /// </summary>
        private static IReadOnlyList<PufferVorlageDaten> Puffervorlagen() => Enum.GetValues<PufferVorlage>()
            .Select(v => new PufferVorlageDaten(v.ToString(), Ressourcentext("PAUS_VORLAGE_" + v), Ressourcentext("PAUS_VORLAGE_" + v + "_UNTER"),
                Ressourcentext("PAUS_VORLAGE_" + v + "_TEXT"), HeizzoneRechner.Vorlagekriterien(v), ""))
            .ToList();

        /// <summary>Der Ressourcentext zum Schlüssel; ohne einen der Schlüssel.</summary>
        private static string Ressourcentext(string schluessel) =>
            MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture) ?? schluessel;

        /// <summary>Die Zirkulationswege der Auswahl (Texte <c>PAUS_WEG_ZIRK_*</c>).</summary>
        private static readonly string[] ZIRKULATIONSWEGE = { "OHNE", "ANTEIL", "TAG", "ZAPFPROFIL" };

        /// <summary>
        /// Die Startdaten zum Puffer: die Übergabearten (<see cref="Waermeuebergabevorgaben.Arten"/>) und
        /// Zirkulationswege der Auswahl, die Übergabeart der Gebäude, die Angaben des Zapfprofils
        /// (<see cref="Zapfangaben"/>); Bezeichner, Stammsatz, Nutzungen, Vor-/Rücklauf und Schaltschwellen
        /// aus <c>Tab_Pufferspeicher</c>, die übernommene Eingabe der Auslegung, die Lader (auch als Erzeuger
        /// des ersten Schritts) und, wo der Puffer ein Klassen-Set führt, seine Klasse
        /// (<see cref="PufferAuslegungsklasse.Ableiten"/>); ohne Id oder ohne Satz nur das Projekt. Die
        /// Herkunft nennt je Wert, woher er kam (Marken <c>PAUS_QUELLE_*</c>).
        /// </summary>
        private static PufferAuslegungStartDaten Pufferstart(int idProjekt, int? idPuffer)
        {
            var herkunft = new List<PufferHerkunftDaten>();
            void Herkunft(string feld, string quelle, string text) => herkunft.Add(new PufferHerkunftDaten(feld, quelle, Ressourcentext("PAUS_QUELLE_" + quelle), text));
            var daten = new PufferAuslegungStartDaten
            {
                IdProjekt = idProjekt, Projektname = Projektbenennung(idProjekt), Vorlagen = Puffervorlagen(), Herkunft = herkunft,
                Uebergabearten = Waermeuebergabevorgaben.Arten.Select(a => new PufferWahlDaten(a, Ressourcentext("PAUS_UEBERGABE_" + a))).ToList(),
                Zirkulationswege = ZIRKULATIONSWEGE.Select(w => new PufferWahlDaten(w, Ressourcentext("PAUS_WEG_ZIRK_" + w))).ToList(),
            };
            if (DataRepository.SpalteVorhanden("Tab_Gebaeude", "Uebergabe_Art")
                && DataRepository.GetDataTable("SELECT \"Gebaeudename\", \"Uebergabe_Art\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ? AND COALESCE(\"Uebergabe_Art\", '') <> '' ORDER BY \"ID\" LIMIT 1",
                    new DbParam("?", idProjekt)).Rows is { Count: > 0 } gebaeude && Waermeuebergabevorgaben.Arten.Contains(Text(gebaeude[0][1])))
            {
                daten.Eingabe.Uebergabeart = Text(gebaeude[0][1]);
                Herkunft("Uebergabeart", "GEBAEUDE", "Übergabeart des Gebäudes „" + Text(gebaeude[0][0]) + "“");
            }
            Zapfangaben(idProjekt, daten, Herkunft);
            Bedarfsreihen(idProjekt, daten, Herkunft);
            if (idPuffer is not int id || PufferSpCtrl.Detail(id, idProjekt) is not { } m) return daten;
            DataRow r = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows[0];
            if (GemerkteAuslegung(r) is { } gemerkt)
            {
                if (string.IsNullOrEmpty(gemerkt.Uebergabeart)) gemerkt.Uebergabeart = daten.Eingabe.Uebergabeart;
                daten.Eingabe = gemerkt;
                foreach (var (feld, belegt) in new[]
                         {
                             ("Vorlage", true), ("Uebergabeart", !string.IsNullOrEmpty(gemerkt.Uebergabeart)), ("HeizgrenzeC", gemerkt.HeizgrenzeC != null),
                             ("AuslegungsheizlastKw", gemerkt.AuslegungsheizlastKw != null), ("AnlagenvolumenL", gemerkt.AnlagenvolumenL != null),
                             ("Sperrfenster", gemerkt.Sperrprofil != PufferSperrprofilWert.Keine), ("MindestlaufzeitMin", gemerkt.MindestlaufzeitMin != null),
                             ("StartzielJeTag", gemerkt.StartzielJeTag != null), ("Deckungsziel", gemerkt.DeckungszielProzent != null),
                             ("SchwelleEin", gemerkt.SchwelleEinProzent != null || gemerkt.SchwelleAusProzent != null),
                         })
                    if (belegt) Herkunft(feld, "GESPEICHERT", "übernommene Auslegung des Puffers");
            }
            daten.IdPuffer = id;
            daten.PufferBezeichner = m.Name ?? "";
            daten.IdStamm = Ganz(r["ID_Stamm"]) is int stamm && stamm > 0 ? stamm : null;
            daten.VorlaufC = Zahl(r["Vorlauf"]) ?? 0;
            daten.RuecklaufC = Zahl(r["Ruecklauf"]) ?? 0;
            // Die Tabelle führt die Schwellen in Prozent der Kapazität, die Auslegung als Anteil.
            daten.SchwelleEin = (Zahl(r["Schwelle_Ein"]) ?? 0) / 100;
            daten.SchwelleAus = (Zahl(r["Schwelle_Aus"]) ?? 0) / 100;
            herkunft.Insert(0, new PufferHerkunftDaten("VorlaufC", "PUFFER", Ressourcentext("PAUS_QUELLE_PUFFER"), "Vor- und Rücklauf des Puffers „" + daten.PufferBezeichner + "“"));
            herkunft.Insert(0, daten.SchwelleEin > 0 || daten.SchwelleAus > 0
                ? new PufferHerkunftDaten("SchwelleEin", "PUFFER", Ressourcentext("PAUS_QUELLE_PUFFER"), "Schaltschwellen des Puffers „" + daten.PufferBezeichner + "“")
                : new PufferHerkunftDaten("SchwelleEin", "PARAMETER", Ressourcentext("PAUS_QUELLE_PARAMETER"), "Puffer.Schwelle_Ein und Puffer.Schwelle_Aus der Parameterdatei"));
            daten.Eingabe.KlasseHeizung = m.Nutzung_Heizung;
            daten.Eingabe.KlasseBrauchwasser = m.Nutzung_Brauchwasser;
            daten.Eingabe.KlasseProzess = m.Nutzung_Prozess;
            daten.SolarKollektorflaecheM2 = Pufferkollektorflaeche(id);
            daten.Solarladung = daten.SolarKollektorflaecheM2 > 0;
            if (daten.Solarladung) Herkunft("SolarKollektorflaecheM2", "PROJEKT", "Kollektorfläche der Solaranlagen, die in den Puffer laden");
            (daten.Lader, daten.LaderLeistungKw, daten.IstWaermepumpe) = Pufferlader(idProjekt, id);
            daten.Erzeuger = daten.Lader;
            if (PufferSpCtrl.KlassenSetAusZeile(r) is { } set)
            {
                var klasse = PufferAuslegungsklasse.Ableiten(new PufferAuslegungsklasse.Gaben
                {
                    VerwendungKaelte = set.Kaelte, VorlaufC = daten.VorlaufC, Speichertyp = Text(r["Speichertyp"]),
                    Heizung = set.Heizung, Brauchwasser = set.Brauchwasser, Prozess = set.Prozess, SolarLader = daten.Solarladung,
                });
                (daten.Klasse, daten.KlasseAnzeige) = (klasse.Kurz, PufferAuslegungsklasse.Name(klasse.Klasse).ToString());
                Herkunft("Klassen", "PUFFER", klasse.Herkunft.Klartext);
            }
            Aufheizangaben(idProjekt, daten);
            if (PufferSpCtrl.KlassenSetAusZeile(r)?.Kaelte == true)
            {
                daten.Kaelte = Pufferkaelte(idProjekt, r, daten.SchwelleEin);
                daten.KaelteVolumenL = daten.Kaelte.VolumenL;
            }
            return daten;
        }

        /// <summary>
        /// Die Angaben des Zapfprofils des Projekts (<see cref="ZapfprofilSatz"/>): vorhanden, wenn eine Zone
        /// mit Nutzungsart und Bezugsmenge einen Bedarf ergibt (<see cref="TwwZonenbedarf.Zonenreihe"/>);
        /// Topologie Speicher wie die Auslegung des Zapfprofils, Personen die Bezugsmengen der Zonen mit
        /// Bezugsart Personen, D_max der größte Tagesbedarf [kWh], der Tagesbedarf das Tagesmittel in Litern
        /// bei Speicher- und Kaltwassertemperatur des Projekts. Nach „Übergeben“ (<c>Tab_TwwProjekt</c>)
        /// heißt die Herkunft übergeben.
        /// </summary>
        private static void Zapfangaben(int idProjekt, PufferAuslegungStartDaten daten, Action<string, string, string> herkunft)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE)) return;
            EPOS.UI.Dialoge.Bedarf.ZapfprofilDaten satz = ZapfprofilSatz(idProjekt);
            double[]? summe = null;
            double personen = 0;
            int zonen = 0;
            foreach (var z in satz.Eingabe!.Zonen)
            {
                if (z.Bezugsmenge is not double menge || TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, menge, (int)z.Niveau, Konditionierungdatenweg.Raster(idProjekt).W0) is not { } reihe) continue;
                summe ??= new double[reihe.Length];
                for (int h = 0; h < reihe.Length; h++) summe[h] += reihe[h];
                if (satz.Katalog.FirstOrDefault(k => k.Id == z.IdNutzungsart)?.Bezugsart == 1) personen += menge;
                zonen++;
            }
            if (summe == null) return;
            int tage = summe.Length / 24;
            var temperaturen = TrinkwasserspeicherFestwerte.Wirksam(0, null, Speichertemperatur(idProjekt) ?? 60.0, BrauchwasserKaltwasserCtrl.Wirksam(idProjekt), 0);
            double spreizung = temperaturen.HalteC - temperaturen.KaltwasserC;
            daten.ZapfVorhanden = true;
            daten.ZapfTopologie = "SPEICHER";
            daten.ZapfPersonen = personen > 0 ? personen : null;
            daten.ZapfDmaxKwh = Enumerable.Range(0, tage).Max(d => Tagessumme(summe, d));
            daten.ZapfTagesbedarfL = spreizung > 0 ? summe.Sum() / tage * 1000.0 / (TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K * spreizung) : null;
            bool uebergeben = DataRepository.TabelleVorhanden("Tab_TwwProjekt") && Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? AND (\"Speicher_C\" IS NOT NULL OR \"Erzeugerart\" IS NOT NULL)", new DbParam("?", idProjekt))) > 0;
            herkunft("Zapfprofil", uebergeben ? "UEBERGEBEN" : "ZAPFPROFIL",
                string.Format(CultureInfo.CurrentCulture, "Zapfprofil des Projekts: {0} Zonen", zonen));
        }
    }
}
