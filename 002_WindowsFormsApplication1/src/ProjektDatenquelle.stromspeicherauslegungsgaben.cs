using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Simulation;
using EPOS.UI.Seiten.Strom;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Stromspeicherauslegung (<see cref="StromspeicherAuslegungSeite"/>): die
    /// Stromspeicher des Projekts (<c>Tab_Energieanlagen</c> mit <c>Tab_Stromspeicher</c>) und des
    /// Katalogs (<c>Tab_Stromspeicher_STAMM</c>) als Flotteneinheiten, der Leistungspreis des
    /// Stromträgers (<see cref="KostenEmissionRechner"/>), die Flottenrechnung des Kerns
    /// (<see cref="FlottenWirtschaftlichkeit"/>, <see cref="FlottenOptimierer"/>) über dem
    /// Strombedarf des Projekts (<c>Tab_Stromganglinie</c>), die Übernahme in die Anlagen und die
    /// Ablage der Eingaben (<c>Tab_StromspeicherAuslegung</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Stromspeicherauslegung des Projekts: Projekttext und Dienste. Ohne Projekt <c>null</c>.
        /// Vorprüfung, Peakziel-Vorschlag und -Bestimmung, Reihenvorschau, Projektflotte, Simulationslauf und
        /// Leistungspreis-Rückschrieb stehen in <c>ProjektDatenquelle.stromspeicherauslegung.cs</c>; die CSV der
        /// Kandidaten und des Vergleichs schreibt <see cref="ExporttextSpeichern"/>. Einspeisegrenze, Schreibschutz
        /// und Farben bleiben aus: der Kern trägt sie nicht.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? StromspeicherAuslegungGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden()) return null;
            CancellationTokenSource? lauf = null;
            var dienste = new StromspeicherAuslegungDienste
            {
                Vorgaben = () => SpeicherVorgaben(idProjekt),
                EinstellungenSpeichern = e => Task.FromResult(EingabenAblegen(idProjekt, "", e)),
                ProfilSpeichern = (e, name) =>
                {
                    string fehler = string.IsNullOrWhiteSpace(name) ? Resource.FLOTTE_DLG_MSG_KEINE_PROFILABLAGE : EingabenAblegen(idProjekt, name.Trim(), e);
                    if (fehler.Length > 0) throw new InvalidOperationException(fehler);
                    return Task.FromResult(SpeicherVorgaben(idProjekt));
                },
                FlotteRechnen = (e, melden) =>
                {
                    var quelle = new CancellationTokenSource();
                    lauf = quelle;
                    return Task.Run(() => FlotteRechnen(idProjekt, e, melden, quelle.Token));
                },
                Abbrechen = () => lauf?.Cancel(),
                Projektanlagen = () => Speicheranlagen(idProjekt).Select(a => a.Kandidat).ToList(),
                EinheitAusProjektanlage = anlage => Speicheranlagen(idProjekt).FirstOrDefault(a => a.Kandidat.AnlageId == anlage).Einheit!,
                Katalogzeilen = Speicherkatalog,
                Katalogprofil = Katalogfilterprofil.Finde(Anlagenart.Stromspeicher, s => Resource.ResourceManager.GetString(s) ?? s),
                EinheitAusKatalog = EinheitAusStamm,
                EinheitenUebernehmen = (einheiten, stueck) => EinheitenUebernehmen(idProjekt, einheiten, stueck),
                AuslegungUebernehmen = (kwh, kw) => AuslegungUebernehmen(idProjekt, kwh, kw),
                DateiWaehlen = SpeicherCsvWaehlen,
                CsvSpeichern = GanglinienCsvSpeichern,
                GeraetebestandAuffrischen = _ => Geraetebestand(idProjekt),
                Vorpruefen = e => SpeicherVorpruefung(idProjekt, e, true),
                VorpruefenSchnell = e => SpeicherVorpruefung(idProjekt, e, false),
                PeakZielVorschlag = e => PeakZielVorschlagRechnen(idProjekt, e),
                PeakZielBestimmen = (e, melden) =>
                {
                    var quelle = new CancellationTokenSource();
                    lauf = quelle;
                    return Task.Run(() => PeakZielBestimmenRechnen(idProjekt, e, melden, quelle.Token));
                },
                ZeitreiheVorschau = (e, rolle) => SpeicherReihenvorschauBilden(idProjekt, e, rolle),
                Csv = async text =>
                {
                    var ergebnis = await ExporttextSpeichern(text, "Stromspeicher.csv");
                    return new Rueckmeldung(ergebnis.Erfolg, ergebnis.Erfolg ? Resource.KEXP_MSG_GESPEICHERT + " " + ergebnis.Text
                        : ergebnis.Abbruch ? "" : Resource.KEXP_MSG_FEHLER + " " + ergebnis.Text);
                },
                Simulationslauf = async melden =>
                {
                    var quelle = new CancellationTokenSource();
                    lauf = quelle;
                    return await SpeicherSimulationslauf(idProjekt, melden, quelle.Token);
                },
                LaufVorhanden = () => ErgebnisCtrl.LetzteErgebnisId(idProjekt) > 0,
                ProjektflotteAktiv = () => ProjektflotteLesen(idProjekt) != null,
                ProjektflotteAktivieren = e => Task.FromResult(ProjektflotteAblegen(idProjekt, e?.Konfiguration)),
                ProjektflotteDeaktivieren = () => Task.FromResult(ProjektflotteEntfernen(idProjekt)),
                BesteVarianteUebernehmen = e => Task.FromResult(BesteVarianteAblegen(idProjekt, e)),
                LeistungspreisSchreiben = wert => LeistungspreisZurueckschreiben(idProjekt, wert),
            };
            return new Dictionary<string, object?>
            {
                ["Dienste"] = dienste,
                ["ProjektText"] = Projektbenennung(idProjekt),
            };
        }

        /// <summary>Die CSV-Datei der Zeitreihen über die Dateiwahl des Programms; <c>null</c> ohne Wahl.</summary>
        private static async Task<SpeicherImportDatei> SpeicherCsvWaehlen()
        {
            string? pfad = await Dienste.Datei.Oeffnen(Resource.FLOTTE_DLG_DATEI_TITEL, "CSV (*.csv)|*.csv");
            return string.IsNullOrEmpty(pfad) ? null! : new SpeicherImportDatei { Dateiname = System.IO.Path.GetFileName(pfad), Inhalt = System.IO.File.ReadAllBytes(pfad) };
        }

        /// <summary>Die Tabelle der abgelegten Eingaben: je Projekt die Einstellung (Name leer) und benannte Profile.</summary>
        private const string AUSLEGUNG_TABELLE = "Tab_StromspeicherAuslegung";

        private static readonly JsonSerializerOptions AuslegungJson = new() { IncludeFields = true };

        /// <summary>
        /// Die Vorgaben: die abgelegte Einstellung des Projekts, sonst Standardeingaben mit dem
        /// Leistungspreis des Stromträgers; die benannten Profile und der Leistungspreis als Quelle.
        /// </summary>
        private static SpeicherOptimierungVorgaben SpeicherVorgaben(int idProjekt)
        {
            var quellen = Leistungspreisquellen(idProjekt);
            var abgelegt = AbgelegteEingaben(idProjekt);
            var eingaben = abgelegt.FirstOrDefault(p => p.Name.Length == 0)?.Eingaben
                           ?? new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = quellen.Count > 0 ? quellen[0].WertEurProKwA : 0 };
            return new SpeicherOptimierungVorgaben
            {
                Eingaben = eingaben,
                Auslegungsprofile = abgelegt.Where(p => p.Name.Length > 0).ToList(),
                Leistungspreisquellen = quellen,
            };
        }

        /// <summary>Der Leistungspreis des Stromträgers des Projekts (Projektpreis vor Katalogpreis); leer ohne Träger oder Preis.</summary>
        private static IReadOnlyList<SpeicherOptimierungLeistungspreisQuelle> Leistungspreisquellen(int idProjekt)
        {
            int traeger = KostenEmissionRechner.StromTraegerId(idProjekt);
            if (traeger <= 0) return Array.Empty<SpeicherOptimierungLeistungspreisQuelle>();
            KostenEmissionRechner.PreisSatz(idProjekt, traeger, "Erwartet", out _, out _, out double? leistungspreis);
            if (leistungspreis is not double wert) return Array.Empty<SpeicherOptimierungLeistungspreisQuelle>();
            string name = Text(DataRepository.ExecuteScalar("SELECT \"name\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", traeger)));
            return new[] { new SpeicherOptimierungLeistungspreisQuelle(name, wert) };
        }

        /// <summary>Die abgelegten Eingaben des Projekts nach Namen; eine unlesbare Ablage fällt weg.</summary>
        private static List<SpeicherAuslegungProfil> AbgelegteEingaben(int idProjekt)
        {
            var liste = new List<SpeicherAuslegungProfil>();
            if (!DataRepository.TabelleVorhanden(AUSLEGUNG_TABELLE)) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Name\", \"Eingaben\" FROM \"Tab_StromspeicherAuslegung\" WHERE \"ID_Projekt\" = ? ORDER BY \"Name\", \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
            {
                SpeicherOptimierungEingaben? e;
                try { e = JsonSerializer.Deserialize<SpeicherOptimierungEingaben>(Text(r[1]), AuslegungJson); }
                catch (JsonException) { continue; }
                if (e != null) liste.Add(new SpeicherAuslegungProfil { Name = Text(r[0]), Eingaben = e });
            }
            return liste;
        }

        /// <summary>Legt die Eingaben unter dem Namen ab (eine vorhandene Ablage wird ersetzt); leer bei Erfolg, sonst der Fehler.</summary>
        private static string EingabenAblegen(int idProjekt, string name, SpeicherOptimierungEingaben eingaben)
        {
            if (eingaben == null) return Resource.FLOTTE_DLG_MSG_KEINE_ABLAGE;
            string json = JsonSerializer.Serialize(eingaben, AuslegungJson);
            try
            {
                int n = DataRepository.ExecuteNonQuery("UPDATE \"Tab_StromspeicherAuslegung\" SET \"Eingaben\" = ? WHERE \"ID_Projekt\" = ? AND \"Name\" = ?",
                    new DbParam("?", json), new DbParam("?", idProjekt), new DbParam("?", name));
                if (n == 0)
                    DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromspeicherAuslegung\" (\"ID_Projekt\", \"Name\", \"Eingaben\") VALUES (?, ?, ?)",
                        new DbParam("?", idProjekt), new DbParam("?", name), new DbParam("?", json));
                return "";
            }
            catch (Exception ausnahme)
            {
                return ausnahme.Message;
            }
        }

        /// <summary>Eine Stromspeicheranlage des Projekts als Kandidat und als Flotteneinheit.</summary>
        private readonly record struct Speicheranlage(SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat Kandidat, FlottenEinheit Einheit);

        /// <summary>
        /// Die Stromspeicheranlagen des Projekts: die Energieanlagen der Art Stromspeicher mit ihrer
        /// Projektkopie (<c>ID_SP</c>); Wirkungsgrad und Bereitschaftsverbrauch aus der Kopie, wie der Lauf.
        /// </summary>
        private static List<Speicheranlage> Speicheranlagen(int idProjekt)
        {
            var liste = new List<Speicheranlage>();
            var plan = KomponentenUebernahmeCtrl.Leseplan("Stromspeicher");
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen") || !DataRepository.TabelleVorhanden("Tab_Stromspeicher")) return liste;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT a.\"ID\", a.\"Bezeichner\", s.\"Bezeichner\" AS \"Speicher\", s.\"Firma\", s.\"Energie\", s.\"Leistung\", s.\"ID\" AS \"ID_Kopie\", "
                + "s.\"Wirkungsgrad_RT\", s.\"Standby_Verbrauch\" FROM \"Tab_Energieanlagen\" a "
                + "JOIN \"Tab_Stromspeicher\" s ON s.\"ID\" = a.\"" + plan.AnlagenFk + "\" "
                + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                new DbParam("?", idProjekt), new DbParam("?", plan.AnlagenTypen[0]));
            foreach (DataRow r in dt.Rows)
            {
                string id = Ganz(r["ID"]).ToString(CultureInfo.InvariantCulture);
                string name = Text(r["Bezeichner"]).Length > 0 ? Text(r["Bezeichner"]) : Text(r["Speicher"]);
                FlottenEinheit e = Einheit(r, name, KatalogkostensatzCtrl.Stromspeicher("Tab_Stromspeicher", Ganz(r["ID_Kopie"]), Ganz(r["ID"])));
                e.AnlageId = id;
                liste.Add(new Speicheranlage(new SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat(id, name, e.KapazitaetKWh, e.EntladeleistungKw), e));
            }
            return liste;
        }

        /// <summary>
        /// Setzt die Gerätequelle der Größensuche (<see cref="FlottenGeraetewahl.Katalog"/>): die
        /// Stromspeicheranlagen des Projekts und die Sätze des Katalogs, gelesen zum Zeitpunkt des Auffrischens.
        /// </summary>
        private static void Geraetebestand(int idProjekt)
        {
            IReadOnlyList<FlottenEinheit> projekt = Speicheranlagen(idProjekt).Select(a => a.Einheit).ToList();
            IReadOnlyList<FlottenEinheit> stamm = Speicherkatalog().Select(z => EinheitAusStamm(z.Id)).Where(e => e != null).ToList();
            FlottenGeraetewahl.Katalog = quelle => quelle == FlottenKandidatenquelle.Projekt ? projekt : stamm;
        }

        /// <summary>Die Sätze des Stromspeicherkatalogs als Katalogzeilen.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Speicherkatalog()
        {
            var liste = new List<Katalogfilterzeile>();
            if (!DataRepository.TabelleVorhanden(StromspeicherStammCtrl.TABLE)) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Typ\", \"Energie\", \"Leistung\", \"ReadOnly\" "
                         + "FROM \"Tab_Stromspeicher_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
            {
                string name = Text(r[1]);
                liste.Add(new Katalogfilterzeile(Ganz(r[0]), name) { Schluessel = name, Geschuetzt = Ganz(r[6]) != 0 }
                    .MitText("BEZEICHNER", name)
                    .MitText("HERSTELLER", Text(r[2]))
                    .MitText("TYP", Text(r[3]))
                    .MitZahl("KAPAZITAET", Zahl(r[4]), 1)
                    .MitZahl("LEISTUNG", Zahl(r[5]), 1));
            }
            return liste;
        }

        /// <summary>Die Einheit aus dem Katalogsatz; <c>null</c>, wenn es ihn nicht gibt.</summary>
        private static FlottenEinheit EinheitAusStamm(int id)
        {
            DataTable dt = DataRepository.GetDataTable("SELECT \"Bezeichner\", \"Energie\", \"Leistung\", \"Wirkungsgrad_RT\", \"Standby_Verbrauch\" "
                + "FROM \"Tab_Stromspeicher_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            return dt.Rows.Count == 0 ? null! : Einheit(dt.Rows[0], Text(dt.Rows[0]["Bezeichner"]), KatalogkostensatzCtrl.Stromspeicher(StromspeicherStammCtrl.TABLE, id));
        }

        /// <summary>
        /// Eine Flotteneinheit aus einem Speichersatz: Energie als Kapazität, Leistung für Laden und
        /// Entladen, der Round-Trip-Wirkungsgrad je zur Hälfte (Wurzel) auf Laden und Entladen,
        /// Bereitschaftsverbrauch W als Hilfsverbrauch kW. Kapazitäts-, Leistungs-, Fix- und
        /// Verschleißkosten kommen seit Schritt 229 aus den Satzvorlagen (<paramref name="saetze"/>)
        /// und gelten als eigene Kosten, sobald einer davon über 0 liegt.
        /// </summary>
        private static FlottenEinheit Einheit(DataRow r, string name, KatalogkostensatzCtrl.Stromspeichersaetze saetze)
        {
            double leistung = Zahl(r["Leistung"]) ?? 0;
            var e = new FlottenEinheit
            {
                Name = name,
                KapazitaetKWh = Zahl(r["Energie"]) ?? 0,
                LadeleistungKw = leistung,
                EntladeleistungKw = leistung,
                HilfsverbrauchKw = (Zahl(r["Standby_Verbrauch"]) ?? 0) / 1000.0,
                InvestitionEuroProKWh = saetze.CCapEurProKwh ?? 0,
                InvestitionEuroProKw = saetze.CPowEurProKw ?? 0,
                InvestitionEuro = saetze.IFixEur ?? 0,
                DurchsatzkostenEuroProKWhEntladung = saetze.CVerEurProKwh ?? 0,
            };
            if (Zahl(r["Wirkungsgrad_RT"]) is double rt && rt > 0 && rt <= 1)
                e.Ladewirkungsgrad = e.Entladewirkungsgrad = Math.Sqrt(rt);
            e.EigeneKosten = e.InvestitionEuroProKWh > 0 || e.InvestitionEuroProKw > 0 || e.InvestitionEuro > 0 || e.DurchsatzkostenEuroProKWhEntladung > 0;
            return e;
        }

        /// <summary>
        /// Übernimmt die Einheiten als Stromspeicheranlagen des Projekts nach der Vorschau von
        /// <see cref="SpeicherFlottenStudieCtrl"/>: eine Einheit aus einer Anlage des Projekts
        /// ändert deren Speicher (Energie, Leistung) und Stückzahl, jede andere legt Speicher und
        /// Energieanlage an; ohne Stromträger bekommt das Projekt den des Katalogs (<see cref="StromtraegerZuordnen"/>).
        /// Alles oder nichts; eine fremde Anlage bricht die Übernahme ab.
        /// </summary>
        private static FlottenUebernahmeErgebnis EinheitenUebernehmen(int idProjekt, IReadOnlyList<FlottenEinheit> einheiten, IReadOnlyList<int> stueckzahlen)
        {
            FlottenUebernahmeErgebnis plan = SpeicherFlottenStudieCtrl.Vorschau(einheiten, stueckzahlen);
            if (!plan.Erfolg)
                return new FlottenUebernahmeErgebnis { Meldung = Resource.FLOTTE_UEBERNAHME_KEINE_EINHEIT, Hinweise = plan.Hinweise };
            var typ = KomponentenUebernahmeCtrl.Leseplan("Stromspeicher");
            var angelegt = new List<FlottenUebernommeneAnlage>();
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (FlottenUebernommeneAnlage a in plan.Anlagen)
                    {
                        FlottenEinheit e = einheiten.First(x => x != null && (x.Id ?? "") == a.EinheitId);
                        double leistung = Math.Max(e.LadeleistungKw, e.EntladeleistungKw);
                        if (a.AnlageId > 0)
                        {
                            int sp = Ganz(v.Skalar("SELECT \"" + typ.AnlagenFk + "\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                                new DbParam("?", a.AnlageId), new DbParam("?", idProjekt)));
                            if (sp <= 0)
                            {
                                v.Rollback();
                                return new FlottenUebernahmeErgebnis { Meldung = Resource.FLOTTE_UEBERNAHME_FEHLER };
                            }
                            v.Ausfuehren("UPDATE \"Tab_Stromspeicher\" SET \"Energie\" = ?, \"Leistung\" = ? WHERE \"ID\" = ?",
                                new DbParam("?", e.KapazitaetKWh), new DbParam("?", leistung), new DbParam("?", sp));
                            v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Anzahl\" = ? WHERE \"ID\" = ?", new DbParam("?", a.Stueck), new DbParam("?", a.AnlageId));
                            angelegt.Add(a);
                            continue;
                        }
                        string name = string.IsNullOrWhiteSpace(e.Name) ? e.Id ?? "" : e.Name;
                        int speicher = v.EinfuegenUndId("INSERT INTO \"Tab_Stromspeicher\" (\"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (?, ?, ?, ?)",
                            new DbParam("?", idProjekt), new DbParam("?", name), new DbParam("?", e.KapazitaetKWh), new DbParam("?", leistung));
                        int anlage = v.EinfuegenUndId("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"" + typ.AnlagenFk + "\") "
                            + "VALUES (?, ?, ?, ?, ?)", new DbParam("?", idProjekt), new DbParam("?", typ.AnlagenTypen[0]), new DbParam("?", name),
                            new DbParam("?", a.Stueck), new DbParam("?", speicher));
                        angelegt.Add(a with { AnlageId = anlage });
                    }
                    v.Commit();
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    return new FlottenUebernahmeErgebnis { Meldung = Resource.FLOTTE_UEBERNAHME_FEHLER + " " + ausnahme.Message };
                }
            }
            StromtraegerZuordnen(idProjekt);
            return new FlottenUebernahmeErgebnis
            {
                Erfolg = true, Angelegt = plan.Angelegt, Geaendert = plan.Geaendert, Hinweise = plan.Hinweise, Anlagen = angelegt,
            };
        }

        /// <summary>
        /// Schreibt Kapazität und Leistung in den Speicher der einen Stromspeicheranlage des
        /// Projekts; keine oder mehrere Anlagen, eine Kapazität nicht über 0 oder eine negative
        /// Leistung schreiben nichts.
        /// </summary>
        private static Rueckmeldung AuslegungUebernehmen(int idProjekt, double kapazitaetKWh, double leistungKw)
        {
            if (!(kapazitaetKWh > 0) || !(leistungKw >= 0) || double.IsInfinity(kapazitaetKWh) || double.IsInfinity(leistungKw))
                return new Rueckmeldung(false, Resource.OPT_MSG_UEBERNAHME_FEHLER);
            var anlagen = Speicheranlagen(idProjekt);
            if (anlagen.Count == 0) return new Rueckmeldung(false, Resource.OPT_MSG_UEBERNAHME_FEHLER);
            if (anlagen.Count > 1) return new Rueckmeldung(false, Resource.OPT_MSG_MEHRERE_ANLAGEN);
            var typ = KomponentenUebernahmeCtrl.Leseplan("Stromspeicher");
            int n = DataRepository.ExecuteNonQuery("UPDATE \"Tab_Stromspeicher\" SET \"Energie\" = ?, \"Leistung\" = ? WHERE \"ID\" = "
                + "(SELECT \"" + typ.AnlagenFk + "\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?)",
                new DbParam("?", kapazitaetKWh), new DbParam("?", leistungKw), new DbParam("?", int.Parse(anlagen[0].Kandidat.AnlageId, CultureInfo.InvariantCulture)));
            return n > 0 ? new Rueckmeldung(true, Resource.OPT_MSG_UEBERNOMMEN) : new Rueckmeldung(false, Resource.OPT_MSG_UEBERNAHME_FEHLER);
        }

        /// <summary>
        /// Rechnet die Flotte der Eingaben über die Projektjahre: mit Größensuche
        /// (<see cref="SpeicherAuslegungKonfiguration.FlottenGroessenOptimieren"/>) erst die
        /// Auslegung, dann die Studie der besten Flotte; sonst die Studie der eingestellten Flotte.
        /// Der Leistungspreis der Eingaben gilt im Tarif, die Kostensätze des Schritts Quellen und
        /// Kosten (<see cref="SpeicherAuslegungKonfiguration.DirekteKosten"/>) für jede Einheit ohne
        /// eigene Kosten. Ohne Lastreihe oder ohne Einheit (ohne Suche) ein Fehlschlag mit Meldung;
        /// ein Abbruch meldet sich als abgebrochen.
        /// </summary>
        internal static SpeicherFlottenErgebnis FlotteRechnen(int idProjekt, SpeicherOptimierungEingaben eingaben, Action<double?, string>? melden, CancellationToken abbruch)
        {
            var auslegung = eingaben?.Auslegung ?? new SpeicherAuslegungKonfiguration();
            FlottenStudieKonfiguration k = auslegung.Flotte == null ? new FlottenStudieKonfiguration() : SpeicherAuslegungKopie.Von(auslegung.Flotte);
            k.Einheiten ??= new List<FlottenEinheit>();
            k.Tarif ??= new FlottenTarif();
            k.Auslegung ??= new FlottenAuslegungEingang();
            k.Tarif.LeistungspreisEuroProKw = eingaben?.LeistungspreisEurProKwA ?? 0;
            bool suchen = auslegung.FlottenGroessenOptimieren;
            if (suchen && k.Auslegung.Suchmethode == FlottenSuchmethode.Keine) k.Auslegung.Suchmethode = FlottenSuchmethode.HookeJeeves;
            var jahre = Projektjahre(idProjekt, auslegung);
            if (jahre.Count == 0 || jahre.All(j => j.Intervalle == 0))
                return new SpeicherFlottenErgebnis { Meldung = Resource.FLOTTE_MSG_PROJEKT_UNVOLLSTAENDIG, Konfiguration = k };
            if (!suchen && k.Einheiten.Count == 0)
                return new SpeicherFlottenErgebnis { Meldung = Resource.FLOTTE_MSG_KEINE_EINHEITEN, Konfiguration = k };
            var prognosen = auslegung.FlottenPrognosen;
            try
            {
                melden?.Invoke(null, Resource.FLOTTE_DLG_MSG_LAEUFT);
                FlottenAuslegungErgebnis? gesucht = null;
                FlottenStudieKonfiguration gerechnet = k;
                if (suchen)
                {
                    DirekteKostenSetzen(k, auslegung);
                    gesucht = FlottenOptimierer.Auslegen(k, jahre, prognosen, abbruch);
                    gerechnet = gesucht.BesteKonfiguration ?? k;
                }
                DirekteKostenSetzen(gerechnet, auslegung);
                abbruch.ThrowIfCancellationRequested();
                FlottenStudienErgebnis studie = FlottenWirtschaftlichkeit.Rechnen(gerechnet, jahre, prognosen);
                melden?.Invoke(1, "");
                return new SpeicherFlottenErgebnis { Erfolg = true, Konfiguration = gerechnet, Studie = studie, Auslegung = gesucht };
            }
            catch (OperationCanceledException)
            {
                return new SpeicherFlottenErgebnis { Abgebrochen = true, Meldung = Resource.FLOTTE_DLG_MSG_ABGEBROCHEN, Konfiguration = k };
            }
        }

        /// <summary>
        /// Die im Dialog eingetragenen Kostensätze (Quelle Dialog, eingetragen) als Kosten jeder
        /// Einheit, die keine eigenen trägt: Investition je kW und kWh, Betrieb je kW und kWh im
        /// Jahr und je entladene kWh. Einheiten mit eigenen Kosten behalten sie. Dazu die Vorlagen
        /// der Auslegungsachsen, aus denen die Größensuche jeden Kandidaten baut; ohne sie rechnete
        /// ein Kandidat ohne Investition.
        /// </summary>
        internal static void DirekteKostenSetzen(FlottenStudieKonfiguration k, SpeicherAuslegungKonfiguration a)
        {
            SpeicherKostensaetze? s = a.DirekteKosten;
            if (s == null) return;
            bool invest = a.Investitionsquelle == SpeicherKostenQuelle.Direkt && s.InvestVorhanden;
            bool betrieb = a.Betriebsquelle == SpeicherKostenQuelle.Direkt && s.BetriebVorhanden;
            if (!invest && !betrieb) return;
            foreach (FlottenEinheit e in (k.Einheiten ?? new List<FlottenEinheit>())
                         .Concat((k.Auslegung?.Achsen ?? new List<FlottenAuslegungsAchse>()).Select(a => a?.Vorlage)))
            {
                if (e == null || e.EigeneKosten) continue;
                e.EigeneKosten = true;
                if (invest)
                {
                    e.InvestitionEuroProKw = s.InvestEurProKw;
                    e.InvestitionEuroProKWh = s.InvestEurProKwh;
                }
                if (betrieb)
                {
                    e.JaehrlicheOpexEuroProKw = s.BetriebEurProKwJahr;
                    e.JaehrlicheOpexEuroProKWhKapazitaet = s.BetriebEurProKwhJahr;
                    e.DurchsatzkostenEuroProKWhEntladung = s.BetriebEurProKwhEntladen;
                }
            }
        }

        /// <summary>
        /// Die Projektjahre der Rechnung: die eingelesenen Jahre, wenn es welche gibt; sonst ein
        /// Jahr aus Last, PV und Bezugspreis nach ihren Quellen. Die Last des Projekts ist die
        /// Summe seiner Stromganglinien je Stunde, der Preis der Arbeitspreis seines Stromträgers;
        /// mit der Quelle Profil je Stunde mal dem Monats- und Wochentagsfaktor des bearbeiteten
        /// Strompreisprofils. Eine PV-Reihe des Projekts führt der Kern nicht: PV nur aus einer Datei.
        /// Ohne Lastdatei rechnen die Reihen des Projekts im Modelljahr (Jahr 1, ohne Zeitachse), mit
        /// <see cref="SpeicherAuslegungKonfiguration.EposModelljahrZuordnen"/> im Jahr der PV- oder Preisdatei.
        /// </summary>
        internal static List<FlottenProjektjahr> Projektjahre(int idProjekt, SpeicherAuslegungKonfiguration a)
        {
            if (a.FlottenProjektjahre is { Count: > 0 } eingelesen) return eingelesen;
            double[] last;
            double stunden = 1;
            DateTimeOffset[] zeiten = Array.Empty<DateTimeOffset>();
            if (a.Lastquelle == SpeicherAuslegungQuelle.Datei)
            {
                last = a.LastDatei?.Werte ?? Array.Empty<double>();
                zeiten = a.LastDatei?.ZeitstempelUtc ?? zeiten;
                stunden = SpeicherZeitreihenImport.Intervall(zeiten).TotalHours;
            }
            else last = Projektlast(idProjekt);
            // „EPOS-Modelljahr zuordnen“: die Reihen des Projekts bekommen die Zeitachse (und das Jahr) der eingelesenen PV- oder Preisdatei.
            if (a.Lastquelle != SpeicherAuslegungQuelle.Datei && a.EposModelljahrZuordnen)
                zeiten = new[] { a.PvQuelle == SpeicherAuslegungQuelle.Datei ? a.PvDatei : null, a.Preisquelle == SpeicherAuslegungQuelle.Datei ? a.PreisDatei : null }
                    .FirstOrDefault(d => d?.ZeitstempelUtc is { Length: > 0 })?.ZeitstempelUtc ?? zeiten;
            if (last.Length == 0) return new List<FlottenProjektjahr>();
            double[] pv = a.PvQuelle == SpeicherAuslegungQuelle.Datei ? a.PvDatei?.Werte ?? Array.Empty<double>() : Array.Empty<double>();
            double[] preis;
            if (a.Preisquelle == SpeicherAuslegungQuelle.Datei) preis = a.PreisDatei?.Werte ?? Array.Empty<double>();
            else
            {
                int traeger = KostenEmissionRechner.StromTraegerId(idProjekt);
                double arbeitspreis = traeger > 0 ? KostenEmissionRechner.ArbeitspreisJeKwh(idProjekt, traeger) ?? 0 : 0;
                preis = a.Preisquelle == SpeicherAuslegungQuelle.Profil && a.Strompreisprofil != null
                    ? Profilpreise(a.Strompreisprofil, arbeitspreis, last.Length, stunden, zeiten)
                    : Enumerable.Repeat(arbeitspreis, last.Length).ToArray();
            }
            return new List<FlottenProjektjahr>
            {
                new FlottenProjektjahr
                {
                    Jahr = zeiten.Length > 0 ? zeiten[0].Year : 1, ZeitstempelUtc = zeiten, IntervallStunden = stunden,
                    LastKw = last, PvKw = pv, BezugspreisEuroProKWh = preis,
                },
            };
        }

        /// <summary>
        /// Der Preis je Intervall aus dem Strompreisprofil: der Arbeitspreis mal dem Faktor des
        /// Monats und des Wochentags (Montag zuerst); ein fehlender Faktor ist 1. Ohne Zeitachse
        /// beginnt die Reihe am 1. Januar eines Jahres, das mit einem Montag beginnt.
        /// </summary>
        internal static double[] Profilpreise(KostenprofilModel profil, double arbeitspreis, int anzahl, double stunden, DateTimeOffset[] zeiten)
        {
            double[] Faktoren(string text) => (text ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 1).ToArray();
            double[] monate = Faktoren(profil.Monatswerte), woche = Faktoren(profil.Wochenwerte);
            var beginn = new DateTime(1, 1, 1);
            var preis = new double[anzahl];
            for (int i = 0; i < anzahl; i++)
            {
                DateTime t = i < zeiten.Length ? zeiten[i].UtcDateTime : beginn.AddHours(i * stunden);
                int tag = ((int)t.DayOfWeek + 6) % 7;
                preis[i] = arbeitspreis * (t.Month - 1 < monate.Length ? monate[t.Month - 1] : 1) * (tag < woche.Length ? woche[tag] : 1);
            }
            return preis;
        }

        /// <summary>Der Strombedarf des Projekts in kW je Stunde: die Summe seiner Stromganglinien.</summary>
        private static double[] Projektlast(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Stromganglinie") || !DataRepository.TabelleVorhanden("Tab_StromganglinieDaten")) return Array.Empty<double>();
            return DataRepository.GetDataTable("SELECT SUM(d.\"Wert\") FROM \"Tab_StromganglinieDaten\" d JOIN \"Tab_Stromganglinie\" g ON g.\"ID\" = d.\"ID_Ganglinie\" "
                    + "WHERE g.\"ID_Projekt\" = ? GROUP BY d.\"Stunde\" ORDER BY d.\"Stunde\"", new DbParam("?", idProjekt))
                .Rows.Cast<DataRow>().Select(r => Zahl(r[0]) ?? 0.0).ToArray();
        }
    }
}
