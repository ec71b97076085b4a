using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Km = EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Simulationsansicht (<see cref="SimulationSeite"/>): die Konfiguration mit den
    /// Wärmeerzeugern des Projekts (<c>Tab_Energieanlagen</c>) und ihrer Kaskade
    /// (<see cref="KonfigurationCtrl"/>, <c>Tab_Einstellungen.Kaskade_1…4</c>), die Pufferspeicher,
    /// die Laufparameter des Einstellungssatzes und der Grund, aus dem kein Lauf starten kann.
    /// Den Ergebnisschritt setzt <see cref="SimulationErgebnisEinsetzen"/> ein.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Erzeugerarten der Wärmekaskade je <c>ID_Type</c> der Anlagenzeile.</summary>
        internal static readonly IReadOnlyDictionary<int, string> KASKADENART = new Dictionary<int, string>
        {
            [KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE] = "Wärmepumpe",
            [2] = "Solarthermie",
            [KaeltemaschineWrgVorschlag.TYP_HEIZKESSEL] = "Heizkessel",
            [KaeltemaschineWrgVorschlag.TYP_BHKW] = "BHKW",
        };

        /// <summary>
        /// Die Simulationsansicht des Projekts; <c>null</c> ohne Projekt. Die Kaskade wird in der
        /// Ansicht umgestellt und erst mit „Speichern“ in den Einstellungssatz geschrieben.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? SimulationGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))) == 0)
                return null;
            var kaskade = new Kaskadenstand(KonfigurationCtrl.KaskadeLesen(idProjekt));
            var strom = new Stromplatzstand(SimulationFolgen.Stromplaetze(idProjekt));
            var konfiguration = new SimulationKonfigDienste
            {
                Laden = id => BoosterEintragen(FolgenEintragen(SimulationKonfigLaden(id, kaskade), strom), id),
                LesepunktSchreiben = davor => LesepunktSchreiben(idProjekt, davor),
                StromAuswahl = strom.Waehlen,
                AutomatikUebernehmen = () => AutomatikUebernehmen(idProjekt, kaskade),
                Speichern = () => KaskadeSpeichern(idProjekt, kaskade.Arten) && FolgenSpeichern(idProjekt, kaskade.Arten, strom),
                Aufnehmen = kaskade.Aufnehmen,
                Entfernen = kaskade.Entfernen,
                Verschieben = kaskade.Verschieben,
                SchemaLaden = _ => Anlagenschema(idProjekt),
                Quellentypen = QuellentypenZu,
                QuelleTyp = idAnlage => WqTypLesen(idProjekt, idAnlage),
                QuelleTemperatur = idAnlage => WqTemperaturLesen(idProjekt, idAnlage),
                QuelleEinfachSchreiben = (idAnlage, typ, temperatur) => WqEinfachSchreiben(idProjekt, idAnlage, typ, temperatur),
                QuelleCsvWaehlen = idAnlage => WqCsvWaehlen(idProjekt, idAnlage),
                QuellePufferGaben = idAnlage => WqPufferGaben(idProjekt, idAnlage),
                QuellePufferSchreiben = (idAnlage, daten) => WqPufferSchreiben(idProjekt, idAnlage, daten),
                QuellprofilGaben = idAnlage => WqProfilGaben(idProjekt, idAnlage),
                QuellprofilSchreiben = (idAnlage, idProfil) => WqProfilBinden(idProjekt, idAnlage, WQ_PROFIL, idProfil),
                QuelleErdreichGaben = idAnlage => WqErdreichGaben(idProjekt, idAnlage),
                QuelleErdreichSchreiben = (idAnlage, daten) => WqErdreichSchreiben(idProjekt, idAnlage, daten),
                WaermesenkeGaben = idAnlage => SenkenblattGaben(idProjekt, idAnlage),
                WaermesenkeFertig = (idAnlage, ergebnis) => SenkenblattFertig(idProjekt, idAnlage, ergebnis),
                KaelteVerschieben = (idAnlage, richtung) => KaelteVerschieben(idProjekt, idAnlage, richtung),
                KaelteVorgabefolge = () => KaelteVorgabefolge(idProjekt),
                KaelteDezentralBearbeiten = (profil, idZ, _) => KaelteDezentralOeffnen(idProjekt, profil, idZ),
                KuehlbetriebWpSchreiben = (idWp, an) => KuehlerzeugerKatalogCtrl.KuehlbetriebSetzen(idProjekt, idWp, an),
                BetriebsmodusGaben = idAnlage => BetriebsmodusGaben(idProjekt, idAnlage),
                BetriebsmodusSchreiben = (idAnlage, modus) => BetriebsmodusSchreiben(idProjekt, idAnlage, modus),
                PrioritaetSchreiben = (idAnlage, prioritaet) => PrioritaetSchreiben(idProjekt, kaskade, idAnlage, prioritaet),
                // The climate region is chosen on the project tab of the start page; the tanks in the tank sizing.
                KlimaregionOeffnen = () => Dienste.Navigation.OeffneMaske(KiMaskenziele.STARTSEITE, "PROJEKT"),
                PufferAuslegungOeffnen = _ => Dienste.Navigation.OeffneMaske(KiMaskenziele.PUFFER_AUSLEGUNG),
                AuslegungOeffnen = () => Dienste.Navigation.OeffneMaske(KiMaskenziele.STROMSPEICHER_AUSLEGUNG),
                PufferVerwaltungGaben = idPuffer => PufferverwaltungGaben(idProjekt, idPuffer),
                PufferAuslegungBrauchwasserOeffnen = () => PufferauslegungBrauchwasser(idProjekt),
                BrauchwasserGaben = () => Brauchwasserblatt(idProjekt),
                GebaeudeAuswahlOeffnen = _ => Gebaeudeauswahl(idProjekt),
                // The plants of the project are kept on the generator tab of the start page; leaving the page needs no follow-up.
                AnlagenOeffnen = (_, _) => Dienste.Navigation.OeffneMaske(KiMaskenziele.STARTSEITE, KiMaskenziele.REITER_ERZEUGER)
                    ? null : Resource.SIMKONF_ANL_OHNE_WEG,
                KaeltemaschineKonfigurationLaden = idAnlage => KaeltemaschineKonfiguration(idProjekt, idAnlage),
                KaeltemaschineKonfigurationSpeichern = d => KaeltemaschineAnlageSpeichern(idProjekt, d),
                // The building dialog opens on the project copy, with the gaben of the building page.
                GebaeudeDialogGaben = idZ => GebaeudeSeiteGaben(idProjekt) is { } seite
                    && seite[nameof(EPOS.UI.Dialoge.Bedarf.GebaeudeDialog.ProjektGaben)] is Func<EPOS.UI.Dialoge.Bedarf.GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?> projekt
                    && GebaeudeZeilen(idProjekt).FirstOrDefault(z => z.IdZ == idZ) is { } zeile
                        ? projekt(zeile) : null,
            };
            var dienste = new SimulationAnsichtDienste
            {
                Konfiguration = new Dictionary<string, object>
                {
                    ["Dienste"] = konfiguration,
                    ["StartProjekt"] = idProjekt,
                },
                Parameter = SimulationParameter(idProjekt),
                Sperrgrund = () => SimulationSperrgrund(idProjekt, kaskade.Arten),
            };
            SimulationErgebnisEinsetzen(idProjekt, dienste);
            return new Dictionary<string, object?>
            {
                [SimulationAnsichtDienste.PARAMETER] = dienste,
                ["ProjektText"] = Projektbenennung(idProjekt),
            };
        }

        /// <summary>
        /// Warum kein Lauf starten kann: ohne Klimaregion des Projekts, ohne Kaskade oder ohne eine
        /// Anlage des Projekts, deren Art einen Platz in der Kaskade hat (ohne Erzeuger); leer,
        /// wenn nichts sperrt.
        /// </summary>
        internal static string SimulationSperrgrund(int idProjekt, IReadOnlyList<string> kaskade)
        {
            if (StartseiteCtrl.ProjektKlimazone(idProjekt).Length == 0) return Resource.SIMENG_KEINE_KLIMAREGION;
            if (kaskade.Count == 0) return Resource.SIMENG_KEINE_KONFIGURATION;
            bool erzeuger = DataRepository.TabelleVorhanden("Tab_Energieanlagen") && DataRepository.GetDataTable(
                    "SELECT \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                .Any(r => KASKADENART.TryGetValue(Ganz(r[0]), out string? art) && kaskade.Contains(art));
            return erzeuger ? "" : Resource.SIM_KARTE_KEINE_ERZEUGER;
        }

        /// <summary>
        /// Die Konfiguration: je Wärmeerzeuger des Projekts eine Kachel, die der Kaskade nach ihrem
        /// Platz vorn, die übrigen als verfügbar dahinter; eine Art der Kaskade ohne Anlage steht
        /// mit ihrem Platz ohne Anlage da. Dazu die Pufferspeicher des Projekts.
        /// </summary>
        private static SimulationKonfigDaten SimulationKonfigLaden(int idProjekt, Kaskadenstand kaskade)
        {
            var arten = kaskade.Arten;
            var zeilen = new List<ErzeugerZeile>();
            if (DataRepository.TabelleVorhanden("Tab_Energieanlagen"))
                foreach (DataRow r in DataRepository.GetDataTable(
                             "SELECT \"ID\", \"ID_Type\", \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                             new DbParam("?", idProjekt)).Rows)
                {
                    int typ = Ganz(r[1]);
                    if (!KASKADENART.TryGetValue(typ, out string? art)) continue;
                    zeilen.Add(Erzeugerzeile(Ganz(r[0]), typ, art, Text(r[2]), arten));
                }
            foreach (string art in arten)
                if (!zeilen.Any(z => z.DbWert == art))
                    zeilen.Add(Erzeugerzeile(0, KASKADENART.FirstOrDefault(e => e.Value == art).Key, art, "", arten));
            // Stable sort: places in cascade order, then the available plants in table order.
            var geordnet = zeilen.OrderBy(z => z.Prioritaet > 0 ? z.Prioritaet : int.MaxValue).ToList();
            var gruppen = new List<KachelGruppe>
            {
                new KachelGruppe
                {
                    Titel = Resource.SIM_KARTEN_KOPF_ERZEUGER,
                    Zeilen = geordnet,
                    LeerText = geordnet.Count == 0 ? Resource.SIM_KARTE_KEINE_ERZEUGER : "",
                    Anlagen = KASKADENART.Values.Select(art => new AnlagenEinstieg(art, art)).ToList(),
                },
            };
            var strom = Stromzeilen(idProjekt);
            if (strom.Count > 0)
                gruppen.Add(new KachelGruppe
                {
                    Titel = Resource.SIM_KARTE_GRUPPE_STROM,
                    Zeilen = strom,
                    Anlagen = STROMGEWERKE.Select(g => new AnlagenEinstieg(g.Gewerk, g.Gewerk)).ToList(),
                });
            return new SimulationKonfigDaten
            {
                IdProjekt = idProjekt,
                Gruppen = gruppen,
                PvGewaehlt = strom.Any(z => z.DbWert == "PV"),
                Stromspeicherstand = Stromspeicherstand(idProjekt, strom.Any(z => z.DbWert == "SPEICHER")),
                Speicher = Konfigspeicher(idProjekt),
                SpeicherLeerText = Resource.SIMQ_PUFFER_MSG_KEINE_SPEICHER,
                Kaeltebereich = KaeltebereichDezentral(idProjekt, Kaeltebereich(idProjekt, arten)),
                Gebaeude = Konfiggebaeude(idProjekt),
                Klimazeile = StartseiteCtrl.ProjektKlimazone(idProjekt) is { Length: > 0 } klima ? klima : Resource.SIMKONF_KLIMA_KEINE,
            };
        }

        /// <summary>
        /// Der Stand des Stromspeichers der Konfiguration: mit einer aktiven Projektflotte
        /// (<see cref="ProjektflotteLesen"/>) ihre Standzeile (Zahl der Einheiten, Aktivierung) und ihre
        /// Grenzen zum Netz (Netzbezug, Einspeisung).
        /// </summary>
        private static StromspeicherStand Stromspeicherstand(int idProjekt, bool vorhanden)
        {
            var stand = new StromspeicherStand { Vorhanden = vorhanden };
            if (ProjektflotteLesen(idProjekt) is not { } flotte) return stand;
            stand.FlotteSteht = true;
            stand.Standzeile = string.Format(CultureInfo.CurrentCulture, "{0}: {1} · {2:g}", Resource.SIM_SP_STAND_FLOTTE,
                flotte.Konfiguration.Einheiten.Count, flotte.Aktiviert);
            stand.NetzbezugGrenzeKw = flotte.Konfiguration.Optionen?.NetzbezugGrenzeKw;
            stand.EinspeisegrenzeKw = flotte.Konfiguration.Optionen?.NetzeinspeisungGrenzeKw;
            return stand;
        }

        /// <summary>
        /// Die Gewerke der Stromseite (Namen des <see cref="KomponentenUebernahmeCtrl.Leseplan"/>) mit
        /// ihrem Platz in <see cref="Deckungsfolge.STROM"/> und der Tabelle ihrer Komponente.
        /// </summary>
        private static readonly (string Gewerk, string Platz, string Tabelle)[] STROMGEWERKE =
        {
            ("Photovoltaik", "PV", "Tab_PV"),
            ("Stromspeicher", "SPEICHER", "Tab_Stromspeicher"),
        };

        /// <summary>
        /// Die PV-Anlagen und Stromspeicher des Projekts, die der Lauf rechnet (Anlagenzeile mit
        /// ihrer Komponente), je mit dem Rang ihres Platzes in der festen Stromfolge
        /// <see cref="Deckungsfolge.STROM"/>. Die Folge ist fest; ihre Plätze werden belegt oder
        /// geleert (<see cref="FolgenEintragen"/>).
        /// </summary>
        private static List<ErzeugerZeile> Stromzeilen(int idProjekt)
        {
            var zeilen = new List<ErzeugerZeile>();
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return zeilen;
            foreach (var (gewerk, platz, tabelle) in STROMGEWERKE)
            {
                if (!DataRepository.TabelleVorhanden(tabelle)) continue;
                var plan = KomponentenUebernahmeCtrl.Leseplan(gewerk);
                int rang = Deckungsfolge.STROM.ToList().IndexOf(platz) + 1;
                foreach (DataRow r in DataRepository.GetDataTable(
                             "SELECT a.\"ID\", a.\"Bezeichner\" FROM \"Tab_Energieanlagen\" a INNER JOIN \"" + tabelle + "\" k ON k.\"ID\" = a.\"" + plan.AnlagenFk
                             + "\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                             new DbParam("?", idProjekt), new DbParam("?", plan.AnlagenTypen[0])).Rows)
                {
                    int id = Ganz(r[0]);
                    string titel = Text(r[1]).Length > 0 ? Text(r[1]) : gewerk;
                    zeilen.Add(new ErzeugerZeile
                    {
                        IdAnlage = id,
                        IdType = plan.AnlagenTypen[0],
                        Bezeichner = titel,
                        DbWert = platz,
                        IstStrom = true,
                        StromPlatz = rang,
                        HatAnlage = true,
                        Prioritaet = rang,
                        Kachel = new ErzeugerKachelDaten
                        {
                            Schluessel = "ERZEUGER_" + id.ToString(CultureInfo.InvariantCulture),
                            Rang = rang.ToString(CultureInfo.CurrentCulture),
                            Titel = titel,
                            Zustand = Kachelzustand.Aufgenommen,
                        },
                    });
                }
            }
            return zeilen;
        }

        /// <summary>
        /// Die Konfiguration einer Kältemaschinen-Anlage des Projekts aus den Gaben der
        /// Kältemaschinen-Anlage (<see cref="KaeltemaschineAnlageGaben"/>): ihr Satz, die
        /// Stromträger, die Rückkühlung, die Kopplung und der Sorptionsantrieb.
        /// <c>null</c>, wenn die Anlage nicht zum Projekt gehört.
        /// </summary>
        private Km.KaeltemaschineKonfigurationGaben? KaeltemaschineKonfiguration(int idProjekt, int idAnlage)
        {
            if (KaeltemaschineAnlageCtrl.Liste(idProjekt).FirstOrDefault(a => a.AnlagenId == idAnlage) is not { } anlage
                || KaeltemaschineAnlageGaben(idProjekt) is not { } gaben) return null;
            return new Km.KaeltemaschineKonfigurationGaben
            {
                Daten = KaeltemaschineKopplungLesen(KaeltemaschineAnlageDatenAus(anlage), idProjekt),
                Stromtraeger = (IReadOnlyList<(int, string)>)gaben[nameof(Km.KaeltemaschineAnlageDialog.Stromtraeger)]!,
                ProjektStromtraeger = (int)gaben[nameof(Km.KaeltemaschineAnlageDialog.ProjektStromtraeger)]!,
                Rueckkuehlung = gaben.TryGetValue(nameof(Km.KaeltemaschineAnlageDialog.Rueckkuehlung), out object? r) && r is Func<Km.RueckkuehlungGaben> f ? f() : null,
                Kopplung = gaben.TryGetValue(nameof(Km.KaeltemaschineAnlageDialog.Kopplung), out object? k) && k is Func<Km.KopplungGaben> fk ? fk() : null,
                Sorption = gaben.TryGetValue(nameof(Km.KaeltemaschineAnlageDialog.Sorption), out object? so) && so is Func<Km.SorptionAnlageGaben> fs ? fs() : null,
            };
        }

        /// <summary>Die Kachel eines Erzeugers; in der Kaskade mit Rang und den Pfeilen ihres Platzes.</summary>
        private static ErzeugerZeile Erzeugerzeile(int idAnlage, int typ, string art, string bezeichner, IReadOnlyList<string> kaskade)
        {
            int platz = kaskade.ToList().IndexOf(art);
            bool aufgenommen = platz >= 0;
            return new ErzeugerZeile
            {
                IdAnlage = idAnlage,
                IdType = typ,
                Bezeichner = bezeichner.Length > 0 ? bezeichner : art,
                DbWert = art,
                Verfuegbar = !aufgenommen,
                HatAnlage = idAnlage > 0,
                IstWaermepumpe = typ == KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE,
                Prioritaet = platz + 1,
                Kachel = new ErzeugerKachelDaten
                {
                    Schluessel = idAnlage > 0 ? "ERZEUGER_" + idAnlage.ToString(CultureInfo.InvariantCulture) : "KASKADE_" + art,
                    Rang = aufgenommen ? (platz + 1).ToString(CultureInfo.CurrentCulture) : "",
                    Titel = bezeichner.Length > 0 ? bezeichner : art,
                    Zustand = aufgenommen ? Kachelzustand.Aufgenommen : Kachelzustand.Verfuegbar,
                    Reihenfolge = aufgenommen,
                    AufMoeglich = platz > 0,
                    AbMoeglich = aufgenommen && platz < kaskade.Count - 1,
                    // Taking a kind in needs a free place of the four.
                    Umschaltbar = aufgenommen || kaskade.Count < KonfigurationCtrl.SPALTEN_KASKADE.Count,
                    Chips = Betriebschips(idAnlage, typ, platz + 1),
                },
                QuellenwahlMoeglich = idAnlage > 0 && QuellentypenZu(typ).Count > 0,
                WpTypAnzeige = WpBauart(idAnlage, typ),
                BauartGebunden = WpBauartGebunden(WpBauart(idAnlage, typ)),
            };
        }

        /// <summary>
        /// Die Wärmespeicher des Projekts (<c>Tab_Pufferspeicher</c>, alle Verwendungen außer Kälte)
        /// nach ID.
        /// </summary>
        private static IReadOnlyList<SpeicherKachelDaten> Konfigspeicher(int idProjekt)
        {
            var liste = new List<SpeicherKachelDaten>();
            if (!DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
                if (WaermesenkeClass.PufferLesen(Ganz(r[0])) is { } p && !WaermesenkeClass.IstKaelteVerwendung(WaermesenkeClass.WirksameVerwendung(p)))
                    liste.Add(Speicherkachel(idProjekt, p));
            return liste;
        }

        /// <summary>
        /// Die Kachel eines Wärmespeichers mit dem, was das Projekt zu ihm führt, gelesen wie im Eigenschaftenblatt:
        /// seine Lader (<see cref="PeLadereihenfolge"/>), als Abnehmer die Kanäle seiner Nutzung (mit seiner Stelle in
        /// ihrer Entladefolge, <see cref="PeEntladeposition"/>), den Kältebedarf, wenn er ihn als Kältespeicher wie im Lauf bedient
        /// (<see cref="SimulationControl.KaeltespeicherLesen"/>: mit Volumen, keine Kältequelle) und das Projekt einen hat (<see cref="Kaeltereihe"/>), und die Anlagen mit ihm als Wärmequelle, die Schichtzahl,
        /// die Schwellen (nachrangig ohne eigene wie die Abschaltschwelle) und Spreizung und Kapazität zum Temperaturpaar.
        /// </summary>
        private static SpeicherKachelDaten Speicherkachel(int idProjekt, WaermesenkeClass.PufferInfo p)
        {
            SpeicherKachelDaten kachel = Speicherkachel(p);
            if (PePufferLesen(idProjekt, p.ID) is not { } b) return kachel;
            var k = CultureInfo.CurrentCulture;
            var lader = PeLadereihenfolge(idProjekt, p.ID);
            IReadOnlyList<string> quelle = PeWaermequellen(p.ID);
            double nachrang = b.SchwelleAusNachrang ?? b.SchwelleAus;
            kachel.LaderAnzahl = lader.Count;
            bool kaeltebedarf = WaermesenkeClass.IstKaelteVerwendung(WaermesenkeClass.WirksameVerwendung(p)) && p.Gesamtvolumen > 0 && !Kaeltefolge.IstKaeltequelle(idProjekt, p.ID)
                && Kaeltereihe(idProjekt).Any(x => x > 0);
            kachel.AbnehmerAnzahl = new[] { b.Heizung, b.Brauchwasser, b.Prozess, kaeltebedarf }.Count(n => n) + quelle.Count;
            kachel.Schichtung = b.Schicht.Schichten > 1 ? string.Format(k, "{0} {1}", Resource.PSP_LABEL_SCHICHTEN, b.Schicht.Schichten) : "";
            kachel.Detailzeilen = lader.Select(l => string.Format(k, "{0}. {1} ({2}) · {3} · {4}", l.Nummer, l.Bezeichner, l.Erzeuger, l.Rolle, l.Obergrenze))
                .Append(PeEntladeposition(idProjekt, p.ID, b.Heizung, b.Brauchwasser, b.Prozess))
                .Concat(quelle)
                .Where(z => z.Length > 0).ToList();
            kachel.Schwellentext = string.Format(k, "{0} {1} % · {2} {3} % · {4} {5} %", Resource.PSP_LABEL_EINSCHALTSCHWELLE, b.SchwelleEin.ToString("0.#", k),
                Resource.PSP_LABEL_ABSCHALTSCHWELLE, b.SchwelleAus.ToString("0.#", k), Resource.PSP_LABEL_SCHWELLE_NACHRANGIG, nachrang.ToString("0.#", k));
            kachel.SchwelleAusNachrang = nachrang;
            if (p.Q_max > 0)
                kachel.TemperaturpaarHinweis = string.Format(k, "{0} {1} °C · {2} {3} °C · {4} K · {5:0.0} kWh", Resource.PSP_LABEL_VORLAUF, p.Vorlauf,
                    Resource.PSP_LABEL_RUECKLAUF, p.Ruecklauf, Math.Abs(p.Vorlauf - p.Ruecklauf), p.Q_max);
            return kachel;
        }

        private static SpeicherKachelDaten Speicherkachel(WaermesenkeClass.PufferInfo p) => new()
        {
            IdPuffer = p.ID,
            Bezeichner = p.Bezeichner,
            Verwendung = WaermesenkeClass.WirksameVerwendung(p),
            Volumen = p.Gesamtvolumen > 0 ? p.Gesamtvolumen.ToString("0", CultureInfo.CurrentCulture) + " l" : "",
            Temperaturpaar = p.Vorlauf != 0 || p.Ruecklauf != 0 ? string.Format(CultureInfo.CurrentCulture, "{0}/{1} °C", p.Vorlauf, p.Ruecklauf) : "",
            SchwelleEin = p.SchwelleEin,
            SchwelleAus = p.SchwelleAus,
            SchwelleAusNachrang = p.SchwelleAus,
        };

        /// <summary>
        /// Die Gebäude des Projekts (<c>Tab_Gebaeude</c>), je mit Namen, Zahl der Zonen, Nutzfläche und
        /// Rechenweg wie im Gebäudeeditor (<see cref="GebaeudezeileKenndaten"/>), der Übergabeart des
        /// Gebäudes (mit der Marke „Tagesbilanz“, wenn der Rechenweg sie nicht rechnet), Kühlung
        /// (<see cref="Konfigkuehlung"/>), dem Stand der Aufheizvorgabe aus der Projektkonfiguration des
        /// Gebäudeeditors (<see cref="Projektkonfiguration"/>) und ihrer Projektkopie.
        /// </summary>
        private static GebaeudeKonfigBlock Konfiggebaeude(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE_PROJ)) return new GebaeudeKonfigBlock();
            var k = CultureInfo.CurrentCulture;
            string stand = Projektkonfiguration(idProjekt)?.Aufheizen?.An == true ? Resource.SIMKONF_GEB_AUFH_AN : Resource.SIMKONF_GEB_AUFH_AUS;
            var zeilen = GebaeudeZeilen(idProjekt).Select(z => new GebaeudeKonfigZeile
            {
                IdZ = z.IdZ,
                Name = z.Name,
                Zonen = GebaeudeZonenweg(z.IdZ).Zonen.Count.ToString(k),
                Nutzflaeche = z.Wohnflaeche > 0 ? z.Wohnflaeche.ToString("N0", k) + " m²" : "",
                Rechenweg = z.Rechenweg,
                Uebergabe = new EPOS.UI.Dialoge.Bedarf.ZonenDialogTexte().UebergabeArtname(Text(DataRepository.ExecuteScalar(
                    "SELECT \"Uebergabe_Art\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("?", z.IdZ)))),
                UebergabeMarke = Gebaeuderechenweg.IstVdi6007(z.Rechenweg) ? "" : Resource.SIMKONF_GEB_UEB_TAGESBILANZ,
                Kuehlung = Konfigkuehlung(z),
                Stand = stand,
                KuehlungAktiv = z.KuehlungAktiv,
                HatProjektkopie = z.HatProjektkopie,
            }).ToList();
            return new GebaeudeKonfigBlock { Zeilen = zeilen, Zaehler = zeilen.Count.ToString(CultureInfo.CurrentCulture) };
        }

        /// <summary>
        /// Die Kühlung einer Gebäudezeile aus ihrer Projektkopie: aus, an mit der Art ihrer Kälteübergabe
        /// (<c>Kuehl_Uebergabe_Art</c>) oder an ohne Kälteübergabe.
        /// </summary>
        private static string Konfigkuehlung(EPOS.UI.Dialoge.Bedarf.GebaeudeProjektZeile z)
        {
            if (!z.KuehlungAktiv) return Resource.SIMKONF_GEB_KUEHL_AUS;
            var satz = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new EPOS.UI.Dialoge.Bedarf.GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name });
            return satz.KuehluebergabeAktiv
                ? string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_GEB_KUEHL_AN, Waermeuebergabevorgaben.KuehlAnzeigename(satz.KuehlUebergabeArt))
                : Resource.SIMKONF_GEB_KUEHL_AN_OHNE;
        }

        /// <summary>
        /// Der Kältebereich aus der Kältefolge (<see cref="Kaeltefolge.Lesen"/>): Stufen, Erzeuger
        /// nach ihrem Platz, Kältespeicher (gelesen wie ein Wärmespeicher, mit den Anlagen, die ihn als
        /// Senke „PufferKaelte“ laden, als Lader) und freie Kühlungen.
        /// </summary>
        private static KaeltebereichDaten Kaeltebereich(int idProjekt, IReadOnlyList<string> kaskade)
        {
            KaeltefolgeStand stand = Kaeltefolge.Lesen(idProjekt);
            int n = stand.Erzeuger.Count;
            return new KaeltebereichDaten
            {
                Kuehlbetrieb = stand.Kuehlbetrieb,
                Folge = stand.Stufen.Select(s => (KaelteStufe)(int)s).ToList(),
                Erzeuger = stand.Erzeuger.Select(e => new KaelteerzeugerZeile
                {
                    Kachel = new ErzeugerKachelDaten
                    {
                        Schluessel = "KERZEUGER_" + e.AnlagenId.ToString(CultureInfo.InvariantCulture),
                        Rang = e.Platz.ToString(CultureInfo.CurrentCulture),
                        Titel = e.Bezeichner,
                        Zustand = Kachelzustand.Aufgenommen,
                    },
                    IdAnlage = e.AnlagenId,
                    IdGeraet = e.IdGeraet,
                    Art = (KaelteStufe)(int)e.Art,
                    NachVornMoeglich = e.Platz > 1,
                    NachHintenMoeglich = e.Platz < n,
                    InWaermekaskade = e.Art == KaeltefolgeStufe.Waermepumpe && kaskade.Contains("Wärmepumpe"),
                    Kuehlbetrieb = e.Kuehlbetrieb,
                    Sperrgrund = e.Sperrgrund ?? "",
                    AnlagenJeKopie = e.AnlagenJeKopie,
                }).ToList(),
                Kaeltespeicher = stand.Kaeltespeicher.Select(p => Speicherkachel(idProjekt, p)).ToList(),
                FreieKuehlung = stand.FreieKuehlung.Select(f => new FreieKuehlungZeile((KaelteStufe)(int)f.Art, f.AnlagenId, f.Bezeichner, f.VorAllenErzeugern)).ToList(),
                FolgeGepflegt = stand.Gepflegt,
            };
        }

        /// <summary>
        /// Rückt den Kälteerzeuger in der Kältefolge einen Platz in der Richtung: die Folge wird mit
        /// den getauschten Plätzen neu gereiht (<see cref="KaeltefolgeCtrl"/>). <c>null</c> bei Erfolg
        /// oder am Rand, sonst die Meldung.
        /// </summary>
        internal static string? KaelteVerschieben(int idProjekt, int idAnlage, int richtung)
        {
            var folge = Kaeltefolge.Lesen(idProjekt).Erzeuger.OrderBy(e => e.Platz).Select(e => e.AnlagenId).ToList();
            int i = folge.IndexOf(idAnlage);
            int j = i + Math.Sign(richtung);
            if (i < 0) return Resource.KAELTEFOLGE_FEHLER_KEIN_KAELTEERZEUGER;
            if (j < 0 || j >= folge.Count || i == j) return null;
            (folge[i], folge[j]) = (folge[j], folge[i]);
            return KaeltefolgeCtrl.RangEntfernen(idProjekt, folge) ?? KaeltefolgeCtrl.RangAnhaengen(idProjekt, folge);
        }

        /// <summary>Nimmt alle Ränge aus der Kältefolge: es gilt wieder die Vorgabefolge der Stufen.</summary>
        internal static string? KaelteVorgabefolge(int idProjekt) =>
            KaeltefolgeCtrl.RangEntfernen(idProjekt, Kaeltefolge.RaengeLesen(idProjekt).Keys);

        /// <summary>
        /// Schreibt die Kaskade in die vier Plätze des Einstellungssatzes (leere Plätze werden
        /// geleert); legt den Satz an, wenn das Projekt keinen hat. <c>false</c>, wenn das nicht geht.
        /// </summary>
        internal static bool KaskadeSpeichern(int idProjekt, IReadOnlyList<string> kaskade)
        {
            if (!KonfigurationCtrl.EinstellungssatzSichern(idProjekt)) return false;
            var spalten = KonfigurationCtrl.SPALTEN_KASKADE;
            var werte = new List<DbParam>();
            for (int i = 0; i < spalten.Count; i++)
                werte.Add(new DbParam("?", i < kaskade.Count ? kaskade[i] : (object)DBNull.Value));
            werte.Add(new DbParam("?", idProjekt));
            string sql = "UPDATE \"Tab_Einstellungen\" SET " + string.Join(", ", spalten.Select(s => "\"" + s + "\" = ?"))
                + " WHERE \"ID\" = (SELECT MIN(\"ID\") FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ?)";
            return DataRepository.ExecuteNonQuery(sql, werte.ToArray()) == 1;
        }

        /// <summary>
        /// Die Laufparameter aus dem Einstellungssatz (<c>Tab_Einstellungen</c>): Kühlbetrieb, Stufe der
        /// Anlagenkopplung und unterste Leistungsgrenze (ohne Wert die Vorgabe
        /// <see cref="BhkwLeistungsgrenzeVorgabe.VORGABE_PROZENT"/>); die übrigen Parameter des Satzes
        /// ergänzt <see cref="SimulationParameterErgaenzen"/>.
        /// </summary>
        private static SimulationParameterDienste SimulationParameter(int idProjekt) => SimulationParameterErgaenzen(new()
        {
            Laden = () => SimulationParameterLaden(idProjekt),
            LeistungsgrenzeSchreiben = prozent => EinstellungSchreiben(idProjekt, BhkwLeistungsgrenzeVorgabe.SPALTE, prozent),
            KuehlbetriebSchreiben = an => EinstellungSchreiben(idProjekt, "Kuehlbetrieb", an ? 1 : 0),
            AnlagenkopplungSchreiben = stufe => Waermeuebergabevorgaben.StufeGebaut(stufe)
                && EinstellungSchreiben(idProjekt, KonfigurationCtrl.SPALTE_ANLAGENKOPPLUNG, string.IsNullOrEmpty(stufe) ? "AUS" : stufe),
            ErzeugerBetriebszeitenLaden = (idAnlage, _) => Betriebszeiten(idProjekt, idAnlage),
            WaermepumpeKonfigurationLaden = idAnlage => WaermepumpeKonfigurationMitKopplung(idProjekt, idAnlage)!,
            WaermepumpeKonfigurationSpeichern = (idAnlage, d) => WaermepumpeKonfigurationMitKopplungSchreiben(idProjekt, idAnlage, d),
            WaermepumpeKopplungGaben = idAnlage => WaermepumpeKopplungGabenLesen(idProjekt, idAnlage),
            WaermepumpeTraegerkatalog = WaermepumpeTraegerkatalog,
        }, idProjekt);

        /// <summary>
        /// Die Betriebszeiten einer Anlage des Projekts aus ihrer Zeile in <c>Tab_Energieanlagen</c>
        /// (Sperrung, Sperrzeit, Vorlauf) mit ihren Sperrfenstern (<c>Tab_Sperrfenster</c>) und ihrem Zeitprogramm; <c>null</c> ohne Zeile.
        /// </summary>
        private static EPOS.UI.Dialoge.Erzeuger.ErzeugerZeile? Betriebszeiten(int idProjekt, int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Bezeichner\", \"Sperrung\", \"Sperrzeit_von\", \"Sperrzeit_bis\", \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            return new EPOS.UI.Dialoge.Erzeuger.ErzeugerZeile
            {
                Id = idAnlage,
                Bezeichner = Text(r[0]),
                Sperrung = Ganz(r[1]) != 0,
                SperrzeitVon = r[2] is DBNull ? null : Ganz(r[2]),
                SperrzeitBis = r[3] is DBNull ? null : Ganz(r[3]),
                Vorlauf = Zahl(r[4]) is double v ? (int)Math.Round(v) : null,
                Sperrfenster = SperrfensterZeilen(idAnlage, Ganz(r[1]) != 0),
                Zeitprogramm = ZeitprogrammLesen(idAnlage),
            };
        }

        private static ParameterDaten SimulationParameterLaden(int idProjekt)
        {
            var daten = new ParameterDaten { UntersteLeistungsgrenze = BhkwLeistungsgrenzeVorgabe.VORGABE_PROZENT };
            if (!DataRepository.TabelleVorhanden(KonfigurationCtrl.TABLE)) return daten;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Kuehlbetrieb\", \"Leistungsgrenze\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return daten;
            daten.Kuehlbetrieb = Ganz(t.Rows[0][0]) == 1;
            if (Zahl(t.Rows[0][1]) is double grenze) daten.UntersteLeistungsgrenze = (int)Math.Round(grenze);
            daten.Anlagenkopplung = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt);
            return daten;
        }

        /// <summary>Schreibt einen Wert in den Einstellungssatz des Projekts (legt ihn an, wenn er fehlt).</summary>
        private static bool EinstellungSchreiben(int idProjekt, string spalte, object wert)
        {
            if (!KonfigurationCtrl.EinstellungssatzSichern(idProjekt)) return false;
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Einstellungen\" SET \"" + spalte + "\" = ? WHERE \"ID\" = (SELECT MIN(\"ID\") FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ?)",
                new DbParam("?", wert), new DbParam("?", idProjekt)) == 1;
        }

        /// <summary>
        /// Die Kaskade, wie die Ansicht sie gerade führt: Arten ohne Doppel, höchstens vier Plätze.
        /// </summary>
        private sealed class Kaskadenstand
        {
            private readonly List<string> _arten = new();

            public Kaskadenstand(IEnumerable<string> arten)
            {
                foreach (string art in arten) Aufnehmen(art);
            }

            public IReadOnlyList<string> Arten => _arten;

            /// <summary>Hängt die Art hinten an, wenn sie fehlt und ein Platz frei ist.</summary>
            public void Aufnehmen(string art)
            {
                if (string.IsNullOrWhiteSpace(art) || _arten.Contains(art) || _arten.Count >= KonfigurationCtrl.SPALTEN_KASKADE.Count) return;
                _arten.Add(art);
            }

            public void Entfernen(string art) => _arten.Remove(art);

            /// <summary>Tauscht die Art mit ihrem Nachbarn in der Richtung; am Rand bleibt sie stehen.</summary>
            public void Verschieben(string art, int richtung)
            {
                int i = _arten.IndexOf(art);
                int j = i + Math.Sign(richtung);
                if (i < 0 || j < 0 || j >= _arten.Count || i == j) return;
                (_arten[i], _arten[j]) = (_arten[j], _arten[i]);
            }
        }
    }
}
