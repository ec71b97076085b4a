using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Berichte;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Reiters „Berichte und Kosten“ (<see cref="BerichteKostenSeite"/>): je Seite
    /// die Lesewege aus der Datenbank des Programms. Die Kostenseite liest die Kostenpositionen
    /// des Projekts (<c>Tab_ProjektWerte</c>) je Anlage (<c>Tab_Energieanlagen</c>) und löscht
    /// Positionen, deren Anlage es nicht mehr gibt; die Wirtschaftlichkeit liest und speichert die
    /// Parameter des Projekts (<c>Tab_ProjektWirtschaftlichkeit</c>); der Bericht bietet die
    /// Bausteine zur Wahl. Übersicht, Energie und die Kennzahlen der Wirtschaftlichkeit lesen das
    /// zuletzt gespeicherte Ergebnis (<see cref="ErgebnisCtrl"/>); ohne es zeigen die Seiten ihren
    /// Stand „nicht simuliert“. Übersicht und Bericht führen Stamm und Varianten als Versionen
    /// (ProjektDatenquelle.varianten.cs); die übrigen Seiten führen das Projekt allein als Stamm. Kosten- und Wirtschaftlichkeitsseite rechnen
    /// Barwert und Annuität (<see cref="KapitalwertRechner"/>) und schreiben sie nach
    /// <c>Tab_ErgebnisWirtschaftlichkeit</c>; der Bericht schreibt Word und Excel
    /// (ProjektDatenquelle.berichterstellung.cs).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Kostenkategorie der Investitionen in <c>Tab_ProjektWerte</c>.</summary>
        private const int KATEGORIE_INVESTITION = 1;

        /// <summary>Die Kostenkategorie der Betriebskosten in <c>Tab_ProjektWerte</c>.</summary>
        private const int KATEGORIE_BETRIEB = 2;

        /// <summary>Der Schlüssel der Zeile mit den Positionen ohne Anlage des Projekts.</summary>
        private const int ZEILE_OHNE_ZUORDNUNG = 0;

        /// <summary>Der Schlüssel der Summenzeile.</summary>
        private const int ZEILE_SUMME = int.MinValue;

        /// <summary>Die Berichtsbausteine in ihrer Reihenfolge im Bericht, mit ihrer Lage in Excel.</summary>
        private static readonly (string Schluessel, Func<string> Titel, bool InExcel)[] BAUSTEINE =
        {
            ("DECKBLATT", () => Resource.BK_BER_BAUSTEIN_DECKBLATT, false),
            ("INHALTSVERZEICHNIS", () => Resource.BK_BER_BAUSTEIN_INHALTSVERZEICHNIS, false),
            ("PROJEKTBESCHREIBUNG", () => Resource.BK_BER_BAUSTEIN_PROJEKTBESCHREIBUNG, false),
            ("KOMPONENTEN", () => Resource.BK_BER_BAUSTEIN_KOMPONENTEN, true),
            ("ERGEBNISSE", () => Resource.BK_BER_BAUSTEIN_ERGEBNISSE, true),
            ("VERGLEICH", () => Resource.BK_BER_BAUSTEIN_VERGLEICH, true),
            (BAUSTEIN_WIRTSCHAFT, () => Resource.BK_BER_BAUSTEIN_WIRTSCHAFTLICHKEIT, true),
            ("ANHANG", () => Resource.BK_BER_BAUSTEIN_ANHANG, false),
        };

        /// <summary>Der Baustein der Wirtschaftlichkeit; die Wirtschaftlichkeitsseite belegt ihn vor.</summary>
        private const string BAUSTEIN_WIRTSCHAFT = "WIRTSCHAFTLICHKEIT";

        /// <summary>
        /// Die Gaben des Reiters zum Projekt: die Gaben je Seite und der Name des Stammprojekts (bei einer Variante ihr Stamm).
        /// Ohne Projekt (Id 0) oder für ein unbekanntes liefern die Seitengaben <c>null</c>; der
        /// Reiter zeigt dann seinen Hinweis, dass ein Stammprojekt fehlt. Ohne Datenbank <c>null</c>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? BerichteKostenGaben(int idProjekt)
        {
            if (!DataRepository.DatenbankVorhanden()) return null;
            return new Dictionary<string, object?>
            {
                [nameof(BerichteKostenSeite.SeitenGaben)] = (Func<string, IReadOnlyDictionary<string, object>>)(seite => SeitenGabenErgaenzt(idProjekt, seite, SeitenGaben(idProjekt, seite))),
                [nameof(BerichteKostenSeite.Stamm)] = (Func<string>)(() => idProjekt > 0 ? VariantenStamm(idProjekt)?.Name ?? "" : ""),
            };
        }

        /// <summary>Die Gaben einer Seite des Reiters; <c>null</c> ohne bestehendes Projekt.</summary>
        private IReadOnlyDictionary<string, object> SeitenGaben(int idProjekt, string seite)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)
                || Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))) == 0)
                return null!;
            switch (seite)
            {
                case BerichteKostenSeite.SEITE_KOSTEN:
                    return new Dictionary<string, object>
                    {
                        [nameof(KostenSeite.Laden)] = (Func<KostenStand>)(() => KostenLaden(idProjekt)),
                        [nameof(KostenSeite.LoeschFrage)] = (Func<KostenZeile, string>)(z => LosePositionenFrage(idProjekt)),
                        [nameof(KostenSeite.LoeschNichts)] = (Func<KostenZeile, string>)(z => Resource.BK_KOSTEN_LOSE_KEINE),
                        [nameof(KostenSeite.Loeschen)] = (Func<KostenZeile, string>)(z => LosePositionenLoeschen(idProjekt)),
                        [nameof(KostenSeite.VerwaltungGaben)] = (Func<KostenZeile, IReadOnlyDictionary<string, object>>)(z =>
                            KostenverwaltungProjektGaben(idProjekt, z?.Schluessel > 0 ? z.Schluessel : null)),
                        [nameof(KostenSeite.TraegerGaben)] = (Func<KostenZeile, IReadOnlyDictionary<string, object>>)(z => EnergietraegerGaben(idProjekt)),
                        [nameof(KostenSeite.Berechnen)] = (Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)((ids, melden) => WirtschaftlichkeitBerechnen(idProjekt, ids, melden)),
                        [nameof(KostenSeite.Abbrechen)] = (Action)WirtschaftlichkeitAbbrechen,
                    };
                case BerichteKostenSeite.SEITE_WIRTSCHAFT:
                    return new Dictionary<string, object>
                    {
                        [nameof(WirtschaftlichkeitSeite.Laden)] = (Func<WirtschaftlichkeitStand>)(() => WirtschaftlichkeitLaden(idProjekt)),
                        [nameof(WirtschaftlichkeitSeite.Anzeigen)] = (Func<int, ErgebnisAnsicht>)(szenario => WirtAnsicht(idProjekt, szenario)),
                        [nameof(WirtschaftlichkeitSeite.Gaben)] = (Func<WirtschaftlichkeitSeite.Unterdialog, IReadOnlyDictionary<string, object>>)(art => WirtschaftUnterdialog(idProjekt, art)),
                        [nameof(WirtschaftlichkeitSeite.Berechnen)] = (Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)((ids, melden) => WirtschaftlichkeitBerechnen(idProjekt, ids, melden)),
                        [nameof(WirtschaftlichkeitSeite.Abbrechen)] = (Action)WirtschaftlichkeitAbbrechen,
                        [nameof(WirtschaftlichkeitSeite.CsvSpeichern)] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
                        [nameof(WirtschaftlichkeitSeite.Verlauf)] = WirtVerlauf(idProjekt),
                    };
                case BerichteKostenSeite.SEITE_BERICHT:
                    return new Dictionary<string, object>
                    {
                        [nameof(BerichtSeite.Laden)] = (Func<BerichtStand>)(() => BerichtLaden(idProjekt)),
                        [nameof(BerichtSeite.BausteinWirtschaft)] = BAUSTEIN_WIRTSCHAFT,
                        [nameof(BerichtSeite.Erstellen)] = (Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>)((auftrag, melden) => BerichtErstellen(idProjekt, auftrag, melden)),
                        [nameof(BerichtSeite.OrdnerWaehler)] = (Func<string, Task<string>>)(titel => Dienste.Datei.OrdnerWaehlen(titel)),
                    };
                case BerichteKostenSeite.SEITE_UEBERSICHT:
                    return new Dictionary<string, object>
                    {
                        [nameof(UebersichtSeite.Laden)] = (Func<UebersichtStand>)(() => UebersichtLaden(idProjekt)),
                        [nameof(UebersichtSeite.VarianteAnlegen)] = (Func<int, string, VariantenAktionErgebnis>)UebersichtVarianteAnlegen,
                        [nameof(UebersichtSeite.Zielname)] = (Func<int, string, string>)((id, b) => UebersichtZielname(idProjekt, id, b)),
                        [nameof(UebersichtSeite.Simulation)] = (Func<Action<Laufschritt>, Task<LaufErgebnis>>)(melden => UebersichtSimulieren(idProjekt, melden)),
                        [nameof(UebersichtSeite.FilterGewechselt)] = (Action<bool>)(an => ErgebnisMerken(MERK_NUR_STAEMME, an ? "1" : "0")),
                    };
                case BerichteKostenSeite.SEITE_ENERGIE:
                    return new Dictionary<string, object>
                    {
                        [nameof(EnergieSeite.Laden)] = (Func<UebersichtStand>)(() => UebersichtLaden(idProjekt)),
                        [nameof(EnergieSeite.ZusammenfassungLaden)] = (Func<UebersichtStand, EnergieZusammenfassung>)(stand => EnergieLaden(idProjekt, stand)),
                        [nameof(EnergieSeite.ErgebnisGaben)] = new Dictionary<string, object>
                        {
                            [nameof(UebersichtErgebnisse.Laden)] = (Func<UebersichtStand, UebersichtErgebnisStand>)(stand => ErgebnisvergleichLaden(idProjekt)),
                        },
                    };
                default:
                    return new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// Das Projekt als Stamm der Versionswahl, mit dem Zeitpunkt seines letzten gespeicherten
        /// Ergebnisses; ohne Ergebnis sagt der Stand, dass nicht simuliert ist.
        /// </summary>
        private static VarianteZeile Stammzeile(int idProjekt)
        {
            string name = Projektbenennung(idProjekt);
            string zeitpunkt = Simulationszeitpunkt(idProjekt);
            return new VarianteZeile
            {
                IdProjekt = idProjekt,
                IstStamm = true,
                Art = Resource.BK_ART_STAMMPROJEKT,
                Bezeichner = name,
                Projektname = name,
                SimStand = zeitpunkt ?? Resource.BK_ERG_KEINE_SIMULATION,
                SimZeitpunkt = zeitpunkt ?? "",
            };
        }

        /// <summary>
        /// Der Zeitpunkt des letzten gespeicherten Ergebnisses (<see cref="ErgebnisCtrl.LetzteErgebnisId"/>);
        /// leer, wenn es keinen trägt; <c>null</c> ohne Ergebnis.
        /// </summary>
        private static string? Simulationszeitpunkt(int idProjekt)
        {
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            if (id <= 0) return null;
            string roh = Text(DataRepository.ExecuteScalar("SELECT \"Zeitstempel\" FROM \"Tab_Ergebnis\" WHERE \"ID\" = ?", new DbParam("?", id)));
            return DateTime.TryParse(roh, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime t)
                ? t.ToString("g", CultureInfo.CurrentCulture) : roh;
        }

        /// <summary>Die Szenarien der Wirtschaftlichkeit (Erwartet, Best, Worst) mit ihrem Anzeigenamen.</summary>
        private static IReadOnlyList<(int Id, string Name)> Szenarien() =>
            WirtschaftlichkeitSzenario.Alle.Select((s, i) => (i, WirtschaftlichkeitSzenario.Name(s, CultureInfo.CurrentUICulture))).ToList();

        private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

        // ---- Kosten ----------------------------------------------------------------------

        /// <summary>
        /// Eine Kostenposition des Projekts mit ihrem wirksamen Betrag; dazu Name, Nutzungsdauer (Jahre)
        /// und Positionsart, aus der sie kommt, und die Kennzeichen für Ersatz und Restwert.
        /// </summary>
        private sealed record Kostenposten(int IdKomponente, int Kategorie, int IdAnlage, double Betrag, bool Zuschuss, int StartJahr,
            int Id = 0, string Name = "", double? Nutzungsdauer = null, string Positionsart = "", bool ErsatzFuehren = true, bool RestwertAnsetzen = true);

        /// <summary>
        /// Die Positionen des Projekts aus <c>Tab_ProjektWerte</c>; der Betrag folgt der Bemessung
        /// (<see cref="BetriebskostenCtrl.Betrag(string, double, double?, double?, bool)"/>), ein Erlös mindert;
        /// eine Betriebsposition mit Wiederholperiode zählt im Mittel je Jahr (<see cref="WiederholAnteil"/>).
        /// Die Nutzungsdauer kommt aus der Positionsart der Position, sonst aus der der gleichnamigen
        /// Position ihrer Vorlage, sonst aus der gleichnamigen Nutzungsdauer (<see cref="NutzungsdauerSchema"/>);
        /// ein leeres Kennzeichen für Ersatz und Restwert folgt der Vorlagenposition, ohne sie gilt es.
        /// </summary>
        private static List<Kostenposten> KostenpostenLesen(int idProjekt)
        {
            var liste = new List<Kostenposten>();
            if (!DataRepository.TabelleVorhanden(KostenPositionCtrl.TABLE)) return liste;
            int zeitraum = Parameter(idProjekt).Betrachtungszeitraum;
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT w.\"KomponentenID\", w.\"KategorieID\", w.\"ID_Anlage\", w.\"EingegebenerWert\", w.\"Bemessung\", w.\"Menge\", w.\"Einheitpreis\", w.\"IstErloes\", w.\"Kostenart\", w.\"StartJahr\", w.\"Wiederholperiode\", "
                         + "w.\"ID\", f.\"Bezeichnung\", n.\"Jahre\", n.\"Bezeichnung\", COALESCE(w.\"ErsatzFuehren\", v.\"ErsatzFuehren\"), COALESCE(w.\"RestwertAnsetzen\", v.\"RestwertAnsetzen\") "
                         + "FROM \"Tab_ProjektWerte\" w LEFT JOIN (SELECT \"StammID\", MAX(\"Bezeichnung\") AS \"Bezeichnung\" FROM \"Tab_Kostenfaktor\" GROUP BY \"StammID\") f ON f.\"StammID\" = w.\"StammID\" "
                         + "LEFT JOIN \"Tab_KostenVorlagePosition\" v ON v.\"ID\" = (SELECT MIN(x.\"ID\") FROM \"Tab_KostenVorlagePosition\" x WHERE x.\"VorlageID\" = w.\"VorlageID\" AND x.\"Bezeichnung\" = f.\"Bezeichnung\") "
                         + "LEFT JOIN \"Tab_Nutzungsdauer\" n ON n.\"ID\" = COALESCE(w.\"NutzungsdauerID\", v.\"NutzungsdauerID\", (SELECT MIN(y.\"ID\") FROM \"Tab_Nutzungsdauer\" y WHERE y.\"Bezeichnung\" = f.\"Bezeichnung\")) "
                         + "WHERE w.\"ProjektID\" = ? ORDER BY w.\"ID\"", new DbParam("?", idProjekt)).Rows)
            {
                double betrag = BetriebskostenCtrl.Betrag(Text(r[4]), Zahl(r[3]) ?? 0, Zahl(r[5]), Zahl(r[6]), Ganz(r[7]) != 0);
                if (Ganz(r[1]) == KATEGORIE_BETRIEB) betrag *= WiederholAnteil(Ganz(r[10]), zeitraum);
                liste.Add(new Kostenposten(Ganz(r[0]), Ganz(r[1]), Ganz(r[2]), betrag,
                    string.Equals(Text(r[8]), "ZUSCHUSS", StringComparison.Ordinal), Ganz(r[9]),
                    Ganz(r[11]), Text(r[12]), Zahl(r[13]), Text(r[14]), r[15] == DBNull.Value || Ganz(r[15]) != 0, r[16] == DBNull.Value || Ganz(r[16]) != 0));
            }
            return liste;
        }

        /// <summary>
        /// Die Positionen, die das Projekt zählt (Kostenseite, ihr Versionsvergleich und die
        /// Wirtschaftlichkeit): die ohne Anlage und die an Anlagen des Projekts; Positionen an
        /// Anlagen, die es nicht mehr gibt („nicht verbaut“), zählen nicht.
        /// </summary>
        private static List<Kostenposten> KostenpostenVerbaut(int idProjekt)
        {
            var anlagen = new HashSet<int>(Kostenanlagen(idProjekt).Select(a => a.Id));
            return KostenpostenLesen(idProjekt).Where(p => Verbaut(p, anlagen)).ToList();
        }

        /// <summary>Ob eine Position zählt: ohne Anlage oder an einer der <paramref name="anlagen"/> des Projekts.</summary>
        private static bool Verbaut(Kostenposten p, ISet<int> anlagen) => p.IdAnlage <= 0 || anlagen.Contains(p.IdAnlage);

        /// <summary>Die Anlagen des Projekts (<c>Tab_Energieanlagen</c>) nach Id.</summary>
        private static List<(int Id, string Name, int IdTraeger)> Kostenanlagen(int idProjekt)
        {
            var liste = new List<(int, string, int)>();
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return liste;
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID\", \"Bezeichner\", \"ID_Carrier\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
                liste.Add((Ganz(r[0]), Text(r[1]), Ganz(r[2])));
            return liste;
        }

        /// <summary>Investition (ohne Zuschüsse) und Betrieb je Jahr einer Gruppe von Positionen.</summary>
        private static (double Invest, double Betrieb) Summen(IEnumerable<Kostenposten> posten) =>
            (posten.Where(p => p.Kategorie == KATEGORIE_INVESTITION && !p.Zuschuss).Sum(p => p.Betrag),
             posten.Where(p => p.Kategorie == KATEGORIE_BETRIEB).Sum(p => p.Betrag));

        /// <summary>
        /// Der Stand der Kostenseite: je Anlage des Projekts ihre Investition und ihre Betriebskosten
        /// (ohne Position als solche gekennzeichnet), dann die Positionen ohne Anlage je Komponente,
        /// die Positionen an Anlagen, die es nicht mehr gibt (löschbar), und die Summe ohne diese;
        /// dazu die Kennzahlkacheln und die Energieträger des Projekts.
        /// </summary>
        internal static KostenStand KostenLaden(int idProjekt)
        {
            List<Kostenposten> posten = KostenpostenLesen(idProjekt);
            var anlagen = Kostenanlagen(idProjekt);
            var anlagenIds = new HashSet<int>(anlagen.Select(a => a.Id));
            var zeilen = new List<KostenZeile>();
            var gezaehlt = new List<Kostenposten>();

            foreach (var a in anlagen)
            {
                var eigene = posten.Where(p => p.IdAnlage == a.Id).ToList();
                gezaehlt.AddRange(eigene);
                var (invest, betrieb) = Summen(eigene);
                zeilen.Add(new KostenZeile
                {
                    Schluessel = a.Id,
                    Art = eigene.Count > 0 ? ZeilenArt.Normal : ZeilenArt.OhnePosition,
                    Anzeige = a.Name,
                    Summe = eigene.Count > 0 ? Euro(invest) : "",
                    Betrieb = eigene.Count > 0 ? Euro(betrieb) : "",
                    Kurztext = eigene.Count > 0 ? "" : Resource.BK_KOSTEN_OHNE_POSITION_HINT,
                    TraegerId = a.IdTraeger,
                });
            }

            // Positions without a plant belong to their component as a whole; a negative key keeps
            // them apart from the plant ids.
            var komponenten = Kostenkomponenten();
            foreach (var gruppe in posten.Where(p => p.IdAnlage <= 0).GroupBy(p => p.IdKomponente).OrderBy(g => g.Key))
            {
                gezaehlt.AddRange(gruppe);
                var (invest, betrieb) = Summen(gruppe);
                zeilen.Add(new KostenZeile
                {
                    Schluessel = -(gruppe.Key + 2),
                    Art = ZeilenArt.Normal,
                    Anzeige = komponenten.TryGetValue(gruppe.Key, out string? name) ? name : Resource.BK_KOSTEN_PROJEKT,
                    Summe = Euro(invest),
                    Betrieb = Euro(betrieb),
                });
            }

            var lose = posten.Where(p => !Verbaut(p, anlagenIds)).ToList();
            if (lose.Count > 0)
            {
                var (invest, betrieb) = Summen(lose);
                zeilen.Add(new KostenZeile
                {
                    Schluessel = ZEILE_OHNE_ZUORDNUNG,
                    Art = ZeilenArt.OhneZuordnung,
                    Anzeige = Resource.BK_KOSTEN_NICHT_VERBAUT,
                    Summe = Euro(invest),
                    Betrieb = Euro(betrieb),
                    Kurztext = Resource.BK_KOSTEN_NICHT_VERBAUT_HINT,
                    Loeschbar = true,
                });
            }

            var (investGesamt, betriebGesamt) = Summen(gezaehlt);
            zeilen.Add(new KostenZeile
            {
                Schluessel = ZEILE_SUMME,
                Art = ZeilenArt.Summe,
                Anzeige = Resource.BK_KOSTEN_SUMME,
                Summe = Euro(investGesamt),
                Betrieb = Euro(betriebGesamt),
            });

            var (spalten, traeger) = Kostentraeger(idProjekt, anlagen.Select(a => a.IdTraeger));
            return new KostenStand
            {
                Projektzeile = Projektbenennung(idProjekt),
                Bedienbar = true,
                Versionen = new[] { Stammzeile(idProjekt) },
                GewaehlteVarianten = new[] { idProjekt },
                Kacheln = new[]
                {
                    new Berichtskachel(Resource.BK_KOSTEN_INVEST, Euro(investGesamt)),
                    new Berichtskachel(Resource.BK_KOSTEN_BETRIEB, Euro(betriebGesamt)),
                },
                Komponenten = zeilen,
                TraegerSpalten = spalten,
                Traeger = traeger,
            };
        }

        /// <summary>Die Namen der Kostenkomponenten (<c>Tab_KostenKomponente</c>).</summary>
        private static Dictionary<int, string> Kostenkomponenten()
        {
            var namen = new Dictionary<int, string>();
            if (!DataRepository.TabelleVorhanden("Tab_KostenKomponente")) return namen;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Komponente\" FROM \"Tab_KostenKomponente\"").Rows)
                namen[Ganz(r[0])] = Text(r[1]);
            return namen;
        }

        /// <summary>
        /// Die Energieträger des Projekts (seine Einstellungen in <c>energy_project_settings</c> und
        /// die Träger seiner Anlagen) mit ihren Preisen im Projekt (<see cref="KostenEmissionRechner.PreisSatz"/>:
        /// der eigene Preisstand, sonst der Katalog), nach Namen.
        /// </summary>
        private static (IReadOnlyList<string> Spalten, IReadOnlyList<TraegerZeile> Zeilen) Kostentraeger(int idProjekt, IEnumerable<int> anlagentraeger)
        {
            var spalten = new[] { Resource.BK_KOSTEN_SP_TRAEGER, Resource.BK_KOSTEN_SP_ARBEITSPREIS, Resource.BK_KOSTEN_SP_GRUNDPREIS, Resource.BK_KOSTEN_SP_LEISTUNGSPREIS };
            var zeilen = new List<TraegerZeile>();
            if (!DataRepository.TabelleVorhanden("energy_carrier")) return (spalten, zeilen);
            var ids = new HashSet<int>(anlagentraeger.Where(id => id > 0));
            if (DataRepository.TabelleVorhanden("energy_project_settings"))
                foreach (DataRow r in DataRepository.GetDataTable(
                             "SELECT \"ID_Energieträger\" FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)).Rows)
                    if (Ganz(r[0]) > 0) ids.Add(Ganz(r[0]));
            var kultur = CultureInfo.CurrentCulture;
            string Preis(double? w) => w is double d ? d.ToString("N4", kultur) : "";
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"id\", \"name\", \"einheit\", \"price_work\", \"price_base\", \"price_power\" FROM \"energy_carrier\" ORDER BY \"name\", \"id\"").Rows)
            {
                int id = Ganz(r[0]);
                if (!ids.Contains(id)) continue;
                string einheit = Text(r[2]);
                // The project's own price stands before the catalogue price, as the economics read it.
                KostenEmissionRechner.PreisSatz(idProjekt, id, WirtschaftlichkeitSzenario.ERWARTET, out double? arbeit, out double? grund, out double? leistung);
                zeilen.Add(new TraegerZeile
                {
                    TraegerId = id,
                    Art = ZeilenArt.Normal,
                    Zellen = new[] { Text(r[1]), Preis(arbeit) + (einheit.Length > 0 && arbeit != null ? " €/" + einheit : ""), Preis(grund), Preis(leistung) },
                });
            }
            return (spalten, zeilen);
        }

        /// <summary>Die Bedingung der Positionen, deren Anlage nicht (mehr) zum Projekt gehört.</summary>
        private const string LOSE_POSITIONEN = "\"ProjektID\" = ? AND \"ID_Anlage\" > 0 AND \"ID_Anlage\" NOT IN "
            + "(SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?)";

        /// <summary>Die Rückfrage vor dem Löschen der Positionen ohne Anlage; leer, wenn es keine gibt.</summary>
        private static string LosePositionenFrage(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(KostenPositionCtrl.TABLE) || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return "";
            int anzahl = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_ProjektWerte\" WHERE " + LOSE_POSITIONEN,
                new DbParam("?", idProjekt), new DbParam("?", idProjekt)));
            return anzahl == 0 ? "" : string.Format(CultureInfo.CurrentCulture, Resource.BK_KOSTEN_LOSE_LOESCHEN_SUMME, anzahl);
        }

        /// <summary>Löscht die Positionen des Projekts ohne bestehende Anlage; die Meldung nennt ihre Zahl.</summary>
        private static string LosePositionenLoeschen(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(KostenPositionCtrl.TABLE) || !DataRepository.TabelleVorhanden("Tab_Energieanlagen"))
                return Resource.BK_KOSTEN_LOSE_KEINE;
            int n = DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_ProjektWerte\" WHERE " + LOSE_POSITIONEN,
                new DbParam("?", idProjekt), new DbParam("?", idProjekt));
            return n == 0 ? Resource.BK_KOSTEN_LOSE_KEINE : string.Format(CultureInfo.CurrentCulture, Resource.BK_KOSTEN_LOSE_GELOESCHT, n);
        }

        // ---- Wirtschaftlichkeit ----------------------------------------------------------

        /// <summary>
        /// Der Stand der Wirtschaftlichkeitsseite: das Projekt als Referenz, die Szenarien (Erwartet
        /// zuerst) und die Parameter als Herleitungszeile; passt seine letzte Rechnung nicht mehr
        /// (<see cref="WirtVeraltet"/>), bittet die Statuszeile mit „⚠“ um „Berechnen“.
        /// </summary>
        internal static WirtschaftlichkeitStand WirtschaftlichkeitLaden(int idProjekt)
        {
            // Die Szenarien einmal gerechnet: die Prüfung auf „veraltet“ und die Ansicht lesen dieselben Rechnungen.
            var rechnungen = WirtErgebnis(idProjekt) != null ? WirtRechnungen(idProjekt) : null;
            bool veraltet = WirtVeraltet(new[] { idProjekt }, rechnungen?[0].Ergebnis);
            return new WirtschaftlichkeitStand
            {
                Statuszeile = veraltet ? "⚠ " + Resource.WIRT_BAND_NACHRECHNEN_KOSTEN : "",
                NachrechnenGrund = veraltet ? Ergebnisveraltung.Kosten : Ergebnisveraltung.Keine,
                Varianten = new[] { Stammzeile(idProjekt) },
                GewaehlteVarianten = new[] { idProjekt },
                Szenarien = Szenarien(),
                Parameterzeile = WirtParameter(idProjekt).Nachweis(CultureInfo.CurrentCulture),
                Nutzungsdauerhinweise = Nutzungsdauerhinweise(idProjekt),
                Ansicht = WirtAnsicht(idProjekt, 0, rechnungen),
                HatErgebnisse = WirtErgebnis(idProjekt) != null,
                MitBhkw = new ProjektDatenquelle().BhkwDaten(idProjekt) != null,
                MitPhotovoltaik = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_PV\" IS NOT NULL", new DbParam("?", idProjekt))) > 0,
            };
        }

        /// <summary>
        /// Die Gaben eines Unterdialogs der Wirtschaftlichkeit: die Parameter des Projekts (mit dem
        /// Gesetzeskatalog), die BHKW-Wirtschaftlichkeit (<see cref="BhkwUnterdialog"/>), die
        /// PV-Einspeisevergütung (<see cref="PvVerguetungGaben"/>) und die Tarifstruktur beider (<see cref="TarifGaben"/>).
        /// </summary>
        private static IReadOnlyDictionary<string, object> WirtschaftUnterdialog(int idProjekt, WirtschaftlichkeitSeite.Unterdialog art)
        {
            if (art == WirtschaftlichkeitSeite.Unterdialog.Bhkw) return BhkwUnterdialog(idProjekt);
            if (art == WirtschaftlichkeitSeite.Unterdialog.Photovoltaik) return PvVerguetungGaben(idProjekt);
            if (art is WirtschaftlichkeitSeite.Unterdialog.TarifBhkw or WirtschaftlichkeitSeite.Unterdialog.TarifPv)
                return TarifGaben(idProjekt, art == WirtschaftlichkeitSeite.Unterdialog.TarifBhkw ? EPOS.UI.Dialoge.Wirtschaftlichkeit.TarifSicht.Bhkw : EPOS.UI.Dialoge.Wirtschaftlichkeit.TarifSicht.Photovoltaik);
            if (art != WirtschaftlichkeitSeite.Unterdialog.Parameter) return null!;
            WirtschaftlichkeitParameter p = WirtParameter(idProjekt);
            bool bhkw = DataRepository.TabelleVorhanden("Tab_BHKW") && Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_BHKW\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))) > 0;
            return new Dictionary<string, object>
            {
                ["Parameter"] = p,
                ["Speichern"] = (Func<bool>)(() => WirtParameterSpeichern(p)),
                ["Katalog"] = (Func<string, int, GesetzParameter>)new GesetzKatalog().Fuer,
                ["HatBhkw"] = bhkw,
                ["HatBrennstoff"] = bhkw || HatHeizkessel(idProjekt),
                ["GesetzeGaben"] = (Func<IReadOnlyDictionary<string, object>>)(() => new ProjektDatenquelle().GesetzeskatalogGaben()!.ToDictionary(e => e.Key, e => e.Value!)),
            };
        }

        /// <summary>Die Preissteigerungen der Parameter in <c>Tab_ProjektWirtschaftlichkeit</c>.</summary>
        private static readonly string[] PREISSTEIGERUNGEN = { "Preissteigerung_Energie", "Preissteigerung_Betrieb", "Preissteigerung_Investition" };

        /// <summary>
        /// Die Parameter des Projekts: Zins und Zeitraum (<see cref="Parameter"/>), die Vorgaben, Risiko, CO₂-Preis und Bilanz
        /// (<see cref="WirtParameterZusatzLesen"/>) und die Preissteigerungen; eine leere Steigerung der Investition folgt dem Betrieb.
        /// </summary>
        internal static WirtschaftlichkeitParameter WirtParameter(int idProjekt)
        {
            WirtschaftlichkeitParameter p = Parameter(idProjekt);
            WirtVorgabenLesen(p, idProjekt);
            WirtParameterZusatzLesen(p, idProjekt);
            if (!PREISSTEIGERUNGEN.All(s => DataRepository.SpalteVorhanden("Tab_ProjektWirtschaftlichkeit", s))) return p;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"Preissteigerung_Energie\", \"Preissteigerung_Betrieb\", \"Preissteigerung_Investition\" FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt));
            if (dt.Rows.Count == 0) return p;
            p.PreissteigerungEnergie = Zahl(dt.Rows[0][0]) ?? p.PreissteigerungEnergie;
            p.PreissteigerungBetrieb = Zahl(dt.Rows[0][1]) ?? p.PreissteigerungBetrieb;
            p.PreissteigerungInvestition = Zahl(dt.Rows[0][2]);
            return p;
        }

        /// <summary>Schreibt Zins, Zeitraum (<see cref="SpeichereVorgaben"/>), Einspeisevergütungen, Szenariosätze, Risiko, CO₂-Preis, Bilanz und die Preissteigerungen des Projekts.</summary>
        internal static bool WirtParameterSpeichern(WirtschaftlichkeitParameter p)
        {
            if (!SpeichereVorgaben(p) || !WirtVorgabenSchreiben(p) || !WirtParameterZusatzSchreiben(p)) return false;
            if (!PREISSTEIGERUNGEN.All(s => DataRepository.SpalteVorhanden("Tab_ProjektWirtschaftlichkeit", s))) return true;
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_ProjektWirtschaftlichkeit\" SET \"Preissteigerung_Energie\" = ?, \"Preissteigerung_Betrieb\" = ?, \"Preissteigerung_Investition\" = ? WHERE \"ID_Projekt\" = ?",
                new DbParam("?", p.PreissteigerungEnergie), new DbParam("?", p.PreissteigerungBetrieb),
                new DbParam("?", (object?)p.PreissteigerungInvestition ?? DBNull.Value), new DbParam("?", p.IdStamm)) > 0;
        }

        /// <summary>
        /// Barwert und Annuität zum letzten gespeicherten Ergebnis (<c>Tab_ErgebnisWirtschaftlichkeit</c>);
        /// ohne Simulationsergebnis die Rechnung des Projekts allein aus den Kosten (ohne
        /// <c>ID_Ergebnis</c>). <c>null</c>, solange keine gerechnet ist.
        /// </summary>
        private static (double? Barwert, double? Annuitaet)? WirtErgebnis(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(ErgebnisWirtschaftlichkeitSpaltenSchema.TABELLE)) return null;
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"Barwert\", \"Annuitaet\" FROM \"Tab_ErgebnisWirtschaftlichkeit\" WHERE "
                + WirtErgebnisBedingung(id) + " ORDER BY \"ID\" DESC LIMIT 1",
                new DbParam("?", id > 0 ? id : idProjekt));
            if (dt.Rows.Count == 0) return null;
            return (Zahl(dt.Rows[0][0]), Zahl(dt.Rows[0][1]));
        }

        /// <summary>
        /// Ob die letzte Rechnung eines der Projekte nicht mehr gilt: ihr Barwert (<see cref="WirtErgebnis"/>) weicht von dem ab,
        /// den das erwartete Szenario mit den Kosten, Preisen und Vorgaben von jetzt rechnet (<see cref="Zahlungsrechnung"/>;
        /// für ein einzelnes Projekt reicht der Aufrufer diese Rechnung als <paramref name="erwartet"/>, wenn er sie schon hat).
        /// </summary>
        private static bool WirtVeraltet(IEnumerable<int> ids, WirtschaftlichkeitErgebnis? erwartet = null) => ids.Any(id => WirtErgebnis(id) is { Barwert: double b }
            && Math.Abs(b - ((erwartet ?? Zahlungsrechnung(id, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis).Kapitalwert ?? 0.0)) >= 0.005);

        // ---- Rechenlauf der Wirtschaftlichkeit ---------------------------------------------

        /// <summary>Der laufende Rechenlauf; <c>null</c>, wenn keiner läuft.</summary>
        private CancellationTokenSource? _wirtLauf;

        /// <summary>
        /// Die Zeilen von <c>Tab_ErgebnisWirtschaftlichkeit</c> zu einem Ergebnis (Parameter: seine Id)
        /// oder, ohne Ergebnis, die des Projekts ohne Ergebnis (Parameter: die Projekt-Id).
        /// </summary>
        private static string WirtErgebnisBedingung(int idErgebnis) =>
            idErgebnis > 0 ? "\"ID_Ergebnis\" = ?" : "\"ID_Ergebnis\" IS NULL AND \"ID_Projekt\" = ?";

        /// <summary>
        /// Der Rechenlauf der Kosten- und Wirtschaftlichkeitsseite: rechnet das Projekt und die
        /// übergebenen Varianten nacheinander (<see cref="WirtschaftlichkeitRechnen"/>), meldet je
        /// Projekt einen Schritt und gibt zwischen den Schritten die Bedienung frei, damit
        /// <see cref="WirtschaftlichkeitAbbrechen"/> greift; ein abgebrochener Lauf schreibt keine
        /// weiteren Ergebnisse.
        /// </summary>
        internal async Task<LaufErgebnis> WirtschaftlichkeitBerechnen(int idProjekt, IReadOnlyList<int> varianten, Action<Laufschritt> melden)
        {
            var ids = new[] { idProjekt }.Concat(varianten ?? Array.Empty<int>()).Where(id => id > 0).Distinct().ToList();
            using var lauf = new CancellationTokenSource();
            _wirtLauf = lauf;
            try
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    melden?.Invoke(new Laufschritt(i + 1, ids.Count, Projektbenennung(ids[i])));
                    await Task.Yield();
                    if (lauf.IsCancellationRequested) return new LaufErgebnis { Abgebrochen = true };
                    WirtschaftlichkeitRechnen(ids[i]);
                }
                return new LaufErgebnis { Erfolg = true };
            }
            finally
            {
                _wirtLauf = null;
            }
        }

        /// <summary>Bittet den laufenden Rechenlauf um Abbruch; ohne Lauf geschieht nichts.</summary>
        private void WirtschaftlichkeitAbbrechen() => _wirtLauf?.Cancel();

        /// <summary>
        /// Rechnet Barwert und Annuität eines Projekts im erwarteten Szenario
        /// (<see cref="Zahlungsrechnung"/>: Kostenpositionen, Energiekosten und Einspeiseerlös
        /// des letzten gespeicherten Ergebnisses) und schreibt sie an dieses Ergebnis (ohne
        /// Ergebnis an das Projekt); eine frühere Rechnung desselben Ergebnisses wird ersetzt.
        /// </summary>
        internal static (double Barwert, double Annuitaet) WirtschaftlichkeitRechnen(int idProjekt)
        {
            int idErgebnis = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            WirtschaftlichkeitErgebnis e = Zahlungsrechnung(idProjekt, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis;
            double barwert = e.Kapitalwert ?? 0.0;
            double annuitaet = e.AnnuitaetKW ?? 0.0;

            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"Tab_ErgebnisWirtschaftlichkeit\" WHERE " + WirtErgebnisBedingung(idErgebnis),
                new DbParam("?", idErgebnis > 0 ? idErgebnis : idProjekt));
            v.Ausfuehren("INSERT INTO \"Tab_ErgebnisWirtschaftlichkeit\" (\"ID_Ergebnis\", \"ID_Projekt\", \"Barwert\", \"Annuitaet\") VALUES (?, ?, ?, ?)",
                new DbParam("?", idErgebnis > 0 ? (object)idErgebnis : DBNull.Value), new DbParam("?", idProjekt),
                new DbParam("?", barwert), new DbParam("?", annuitaet));
            v.Commit();
            return (barwert, annuitaet);
        }

        // ---- Übersicht und Energie -------------------------------------------------------

        /// <summary>
        /// Der Vergleichsstand: die Stammprojekte zur Wahl, Stamm und Varianten als Versionen
        /// (<see cref="Versionszeilen"/>), gewählt die Versionen des Vergleichs (<see cref="Vergleichswahl"/>)
        /// mit ihren Komponenten je Gewerk (<see cref="Komponentengewerke"/>). Der Filter „nur
        /// Stammprojekte“ (gemerkt in <c>Einstellungen.json</c>, ohne Wahl an) lässt die Varianten aus
        /// der Stammwahl; simulieren lässt sich, wenn eine gewählte Version nichts sperrt (<see cref="SimulationSperrgrund"/>).
        /// </summary>
        internal UebersichtStand UebersichtLaden(int idProjekt)
        {
            VarianteZeile stamm = Stammzeile(idProjekt);
            var bindungen = Variantenbindungen();
            var versionen = Vergleichswahl(idProjekt);
            bool nurStaemme = ErgebnisMerk(MERK_NUR_STAEMME, "1") == "1";
            return new UebersichtStand
            {
                Staemme = Projekte().Where(p => !nurStaemme || !bindungen.ContainsKey(p.Id)).Select(p => (p.Id, p.Name)).ToList(),
                NurStaemme = nurStaemme,
                SimulierenMoeglich = versionen.Any(id => SimulationSperrgrund(id, KonfigurationCtrl.KaskadeLesen(id)).Length == 0),
                KomponentenTitel = versionen.Count > 1 ? Resource.BK_LBL_KOMPONENTEN_VERGLEICH : Resource.BK_LBL_KOMPONENTEN_STAMM,
                StammId = VariantenStamm(idProjekt)?.Id ?? idProjekt,
                Zeilen = Versionszeilen(idProjekt),
                MarkierteId = idProjekt,
                GewaehlteVarianten = versionen,
                AnlegenMoeglich = DataRepository.TabelleVorhanden(TAB_PROJEKTVARIANTE),
                Versionsspalten = versionen.Select(id => Stammzeile(id)).Select(z => new VersionsSpalte(z.Projektname, z.SimStand)).ToList(),
                Gewerke = Komponentengewerke(versionen),
            };
        }

        /// <summary>Der Schlüssel des Filters „nur Stammprojekte“ der Übersicht in <c>Einstellungen.json</c>.</summary>
        private const string MERK_NUR_STAEMME = "Uebersicht.NurStaemme";

        /// <summary>
        /// „Simulation starten“ der Übersicht: simuliert jede gewählte Version (<see cref="Vergleichswahl"/>)
        /// nacheinander, ein Schritt je Version; eine gesperrte Version (<see cref="SimulationSperrgrund"/>)
        /// behält ihr letztes Ergebnis, die Statuszeile nennt den Grund. Solange eine andere Simulation läuft, meldet der Lauf den Fehler.
        /// </summary>
        internal async Task<LaufErgebnis> UebersichtSimulieren(int idProjekt, Action<Laufschritt> melden)
        {
            var versionen = Vergleichswahl(idProjekt);
            var gesperrt = new List<string>();
            var lauf = new object();
            if (!ErgebnisLaufsperre.Anmelden(lauf)) return new LaufErgebnis { Fehler = Resource.SIMERG_LAUF_LAEUFT, Meldung = Resource.SIMERG_LAUF_LAEUFT };
            try
            {
                for (int i = 0; i < versionen.Count; i++)
                {
                    int id = versionen[i];
                    melden?.Invoke(new Laufschritt(i + 1, versionen.Count, Projektbenennung(id)));
                    string grund = SimulationSperrgrund(id, KonfigurationCtrl.KaskadeLesen(id));
                    if (grund.Length > 0) gesperrt.Add(Projektbenennung(id) + ": " + grund);
                    else await Task.Run(() => new SimulationControl().Rechnen(id, null!, CancellationToken.None));
                }
            }
            finally
            {
                ErgebnisLaufsperre.Abmelden(lauf);
            }
            return new LaufErgebnis { Erfolg = true, Statuszeile = string.Join(", ", gesperrt) };
        }

        /// <summary>
        /// Die Energiekennzahlen (<see cref="KennzahlenKatalog"/>, Gruppe „Energie“) des letzten
        /// gespeicherten Ergebnisses (<see cref="ErgebnisCtrl.Load"/>), je mit Wert; leer ohne Ergebnis.
        /// </summary>
        private static List<(Kennzahl Kennzahl, double Wert)> Energiekennzahlen(int idProjekt)
        {
            var liste = new List<(Kennzahl, double)>();
            ErgebnisModel ergebnis = new ErgebnisCtrl().Load(idProjekt);
            if (ergebnis == null) return liste;
            var v = new VariantenDaten { IdProjekt = idProjekt, IstStamm = true, Ergebnis = ergebnis };
            foreach (Kennzahl k in KennzahlenKatalog.Alle())
                if (k.Gruppe == "Energie" && k.Wert(v) is double w) liste.Add((k, w));
            return liste;
        }

        private static ErgebnisVergleichZelle Zelle(Kennzahl k, double wert) =>
            new ErgebnisVergleichZelle { Wert = wert, Text = wert.ToString(k.Format, CultureInfo.CurrentCulture) + " " + k.Einheit };

        /// <summary>
        /// Die Energiematrix der gewählten Versionen des Stands (<see cref="Vergleichsstaende"/>: der Stamm als
        /// Referenz zuerst, dann jede gewählte Version), je Energiekennzahl mit Wert eine Zeile, eine Zelle vom
        /// Stamm abweichend mit ihrer Abweichung; ohne Ergebnis in allen Versionen ohne Zeilen (die Seite zeigt dann keine Matrix).
        /// </summary>
        internal static EnergieZusammenfassung EnergieLaden(int idProjekt, UebersichtStand? stand = null)
        {
            var staende = Vergleichsstaende(idProjekt, stand);
            var simuliert = staende.Select(s => s.Daten.Ergebnis != null).ToList();
            if (!simuliert.Contains(true)) return new EnergieZusammenfassung();
            return new EnergieZusammenfassung
            {
                Versionsspalten = staende.Select(s => new VersionsSpalte(s.Name, Simulationszeitpunkt(s.Id) ?? Resource.BK_ERG_KEINE_SIMULATION)).ToList(),
                Zeilen = KennzahlenKatalog.Alle().Where(k => k.Gruppe == "Energie")
                    .Select(k => (Kennzahl: k, Werte: staende.Select(s => s.Daten.Ergebnis == null ? null : Kennwert(k, s.Daten)).ToList()))
                    .Where(z => z.Werte.Any(w => w != null))
                    .Select(z => new EnergieMatrixZeile
                    {
                        Schluessel = z.Kennzahl.Schluessel,
                        Titel = z.Kennzahl.LabelDe,
                        Zellen = Vergleichszellen(z.Kennzahl, z.Werte, simuliert, CultureInfo.CurrentCulture),
                    }).ToList(),
            };
        }

        /// <summary>
        /// Der Ergebnisvergleich unter der Energiematrix: ohne gespeichertes Ergebnis
        /// <see cref="UebersichtErgebnisStand.KeineSimulation"/>, sonst eine Gruppe der Energiekennzahlen.
        /// </summary>
        internal static UebersichtErgebnisStand ErgebnisvergleichLaden(int idProjekt)
        {
            var kennzahlen = Energiekennzahlen(idProjekt);
            VarianteZeile stamm = Stammzeile(idProjekt);
            var spalten = new[] { new VersionsSpalte(stamm.Projektname, stamm.SimStand) };
            // The comparison renders only with its version column, also to say that nothing is simulated.
            if (kennzahlen.Count == 0) return new UebersichtErgebnisStand { KeineSimulation = true, Versionsspalten = spalten, Simuliert = new[] { false } };
            return new UebersichtErgebnisStand
            {
                Versionsspalten = spalten,
                Simuliert = new[] { true },
                Gruppen = new[]
                {
                    new ErgebnisVergleichGruppe
                    {
                        Schluessel = "Energie",
                        Titel = kennzahlen[0].Kennzahl.Gruppe,
                        Zeilen = kennzahlen.Select(e => new ErgebnisVergleichZeile
                        {
                            Schluessel = e.Kennzahl.Schluessel,
                            Bezeichnung = e.Kennzahl.LabelDe,
                            Kennzahl = e.Kennzahl.LabelDe,
                            Einheit = e.Kennzahl.Einheit,
                            Zellen = new[] { Zelle(e.Kennzahl, e.Wert) },
                        }).ToList(),
                    },
                },
            };
        }

        // ---- Bericht ---------------------------------------------------------------------

        /// <summary>
        /// Die Berichtsauswahl: Word, das erwartete Szenario, Stamm und Varianten des Projekts
        /// (<see cref="Versionszeilen"/>; gewählt der Stamm und das Projekt), alle Bausteine gewählt
        /// und als Zielordner <c>Berichte</c> in der Ablage des Anwenders.
        /// </summary>
        internal static BerichtStand BerichtLaden(int idProjekt)
        {
            var versionen = Versionszeilen(idProjekt);
            return new BerichtStand
            {
                Varianten = versionen,
                GewaehlteVarianten = new[] { versionen[0].IdProjekt, idProjekt }.Distinct().ToList(),
                Bausteine = BAUSTEINE.Select(b => new BausteinZeile { Schluessel = b.Schluessel, Titel = b.Titel(), InExcel = b.InExcel }).ToList(),
                AktiveBausteine = BAUSTEINE.Select(b => b.Schluessel).ToList(),
                Szenarien = Szenarien(),
                Zielordner = Berichtsordner(),
            };
        }
    }
}
