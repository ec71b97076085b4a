using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Eigenschaftenblatt eines Pufferspeichers in der Pufferverwaltung
    /// (<see cref="PufferEigenschaftenGaben"/>, <see cref="PufferSpProjektDienste"/>): der Bestand aus
    /// <c>Tab_Pufferspeicher</c> (mit den Spalten von Schritt 373, <see cref="PufferEigenschaftenSchema"/>),
    /// die Stellen, die auf ihn verweisen, seine Lader (<c>Z_AnlageSenke</c>) in der Folge der Wärmekaskade,
    /// der Parallelverbund (<c>Z_AnlagePufferVerbund</c> am Speicher auf Rang 1 einer Anlage, dem
    /// Leitspeicher; ein Mitglied anderer Verwendung wird nicht mitgerechnet), die Entladefolge je Kanal, die
    /// Sorptionsmaschinen, die ein Antriebspuffer speist, die Prüfungen und die Systemvorgaben (Auslegungstemperaturen
    /// der Gebäude). Übernommene Eingaben werden vorgemerkt und mit OK der Verwaltung geschrieben; ein neuer
    /// Speicher wird beim Anlegen geschrieben.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Schichtzahl, auf die das Schreiben klemmt (<see cref="SimulationPufferspeicher.SCHICHTEN_MAX"/>).</summary>
        private const int PE_SCHICHTEN_MAX = SimulationPufferspeicher.SCHICHTEN_MAX;

        /// <summary>
        /// Die Eigenschaften-Gabe und das Speichern der Pufferverwaltung des Projekts: die vorgemerkten
        /// Eingaben je Puffer schreibt <c>Speichern</c> (OK der Verwaltung).
        /// </summary>
        private static (PufferEigenschaftenGaben Gaben, Func<PufferverwaltungErgebnis> Speichern) PufferEigenschaftenWege(int idProjekt)
        {
            var vorgemerkt = new Dictionary<int, PspEingaben>();
            var dienste = new PufferSpProjektDienste
            {
                PufferLesen = id => PePufferLesen(idProjekt, id),
                Referenzen = PeReferenzen,
                KlassenSetAnzeige = (h, b, p) => new PufferSpCtrl.KlassenSet(h, b, p).Verwendung,
                Ladereihenfolge = id => PeLadereihenfolge(idProjekt, id),
                Verbundladung = id => PeVerbund(id) is { } v
                    ? new PspVerbundladung(string.Format(CultureInfo.CurrentCulture, "{0} „{1}“ ({2})", Resource.PSP_ROLLE_VERBUNDMITGLIED,
                        WaermesenkeClass.PufferName(v.Leit), v.Anlage), PeLadereihenfolge(idProjekt, v.Leit), WaermesenkeClass.PufferName(v.Leit))
                    : null,
                Automatiktext = id => PeAutomatiktext(idProjekt, id),
                Sorptionsantrieb = KaeltemaschineSorptionCtrl.AntriebspufferAnzeige,
                // Ein Mitglied anderer Verwendung zählt im Verbund nicht mit (die Regel der Senkensumme).
                NichtMitgerechnet = id => PeVerbund(id) is { } v && SenkenVerbundanzeige(idProjekt, v.Leit, new[] { id }) is { NichtMitgerechnet.Count: > 0 }
                    ? string.Format(CultureInfo.CurrentCulture, "{0} ≠ {1} „{2}“", SpeicherVerwendung(idProjekt, id), SpeicherVerwendung(idProjekt, v.Leit), WaermesenkeClass.PufferName(v.Leit))
                    : null,
                Entladeposition = (id, h, b, p) => PeEntladeposition(idProjekt, id, h, b, p),
                KapazitaetImVerbund = (id, volumen) => PeVerbund(id) is { } v && WaermesenkeClass.PufferLesen(v.Leit) is { } leit
                    ? volumen * 1.16 * Math.Abs(leit.Vorlauf - leit.Ruecklauf) / 1000.0 : (double?)null,
                Kapazitaet = (liter, spreizung) => liter * 1.16 * spreizung / 1000.0,
                NachrangAutomatik = PeNachrangAutomatik,
                IstLeitspeicher = id => PeMitglieder(id).Count > 0,
                VerbundPruefen = PeVerbundPruefen,
                TemperaturenPruefen = PeTemperaturenPruefen,
                Systemvorgaben = () => PeSystemvorgaben(idProjekt),
                Klemmhinweis = (_, e) => e.Schicht.Schichten > PE_SCHICHTEN_MAX
                    ? string.Format(CultureInfo.CurrentCulture, "{0} {1} → {2}", Resource.PSP_LABEL_SCHICHTEN, e.Schicht.Schichten, PE_SCHICHTEN_MAX)
                    : null,
            };
            var gaben = new PufferEigenschaftenGaben
            {
                Dienste = dienste,
                SchwelleEinVorgabe = WaermesenkeClass.SCHWELLE_EIN_VORGABE,
                SchwelleAusVorgabe = WaermesenkeClass.SCHWELLE_AUS_VORGABE,
                Anlegen = e => PeAnlegen(idProjekt, e),
                Vormerken = (z, e) => { if (z.GeraetId > 0) vorgemerkt[z.GeraetId] = e; },
            };
            return (gaben, () =>
            {
                if (vorgemerkt.Count == 0) return PufferverwaltungErgebnis.OhneSchritte;
                try
                {
                    using DbVorgang v = DataRepository.Vorgang();
                    foreach (var (id, e) in vorgemerkt) PeSchreiben(v, idProjekt, id, e);
                    v.Commit();
                }
                catch (Exception ex)
                {
                    return new PufferverwaltungErgebnis(false, false, false, new[] { Resource.PSP_MELDUNG_SPEICHERN_FEHLER, ex.Message }, null);
                }
                vorgemerkt.Clear();
                return new PufferverwaltungErgebnis(true, true, false, Array.Empty<string>(), null);
            });
        }

        /// <summary>
        /// Der Bestand des Puffers, wenn er zum Projekt gehört. Ohne gesetzte Nutzung gilt seine wirksame
        /// Verwendung (<see cref="WaermesenkeClass.WirksameVerwendung"/>); ein Trinkwasserspeicher trägt das
        /// Kaltwasser und die Speichertemperatur des Projekts (<see cref="TrinkwasserspeicherVorbelegung"/>) und
        /// die Leistung des Wärmetauschers seines Katalogsatzes. Leere Schwellen gelten wie in der Simulation
        /// (10/95 %, Mindestfüllstand 0, nachrangig ohne eigene).
        /// </summary>
        private static PspPufferstand? PePufferLesen(int idProjekt, int idPuffer)
        {
            if (idPuffer <= 0) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idPuffer), new DbParam("?", idProjekt));
            if (t.Rows.Count == 0 || WaermesenkeClass.PufferLesen(idPuffer) is not { } info) return null;
            DataRow r = t.Rows[0];
            object Feld(string spalte) => StilleDb.Feld(r, spalte);
            PufferSpCtrl.KlassenSet set = PufferSpCtrl.KlassenSetAusZeile(r) ?? WaermesenkeClass.WirksameVerwendung(info) switch
            {
                SimulationPufferspeicher.VERWENDUNG_KAELTE => new PufferSpCtrl.KlassenSet(false, false, false, true),
                SimulationPufferspeicher.VERWENDUNG_KOMBI => new PufferSpCtrl.KlassenSet(true, true, false),
                SimulationPufferspeicher.VERWENDUNG_BRAUCHWASSER => new PufferSpCtrl.KlassenSet(false, true, false),
                _ => new PufferSpCtrl.KlassenSet(true, false, false),
            };
            DataRow? stamm = Ganz(Feld("ID_Stamm")) is int idStamm && idStamm > 0
                ? DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idStamm)).Rows.Cast<DataRow>().FirstOrDefault()
                : null;
            PspTrinkwasser? tws = null;
            if (PufferSpCtrl.IstTrinkwasserspeicher(Text(Feld("Speichertyp"))))
            {
                var kette = TrinkwasserspeicherVorbelegung.Ermitteln(idProjekt);
                tws = new PspTrinkwasser(kette.KaltwasserC, stamm != null ? WaermetauscherWerte.AusZeile(stamm)?.LeistungKw : null, kette.SpeicherC);
            }
            return new PspPufferstand
            {
                Id = idPuffer,
                Bezeichner = info.Bezeichner,
                Katalogherkunft = stamm != null ? Text(stamm["Bezeichner"]) : null,
                Trinkwasser = tws,
                Gesamtvolumen = (int)Math.Round(info.Gesamtvolumen, MidpointRounding.AwayFromZero),
                Bereitschaftsverluste = info.Bereitschaftsverluste,
                Heizung = set.Heizung,
                Brauchwasser = set.Brauchwasser,
                Prozess = set.Prozess,
                Kaelte = set.Kaelte,
                Vorlauf = info.Vorlauf,
                Ruecklauf = info.Ruecklauf,
                SchwelleEin = info.SchwelleEin,
                SchwelleAus = info.SchwelleAus,
                SchwelleAusNachrang = Zahl(Feld("Schwelle_Aus_Nachrang")),
                SchwelleReserve = Zahl(Feld("Schwelle_Reserve")) ?? 0,
                Entladeprio = Ganz(Feld("Entladeprio")),
                Schicht = new PspSchichtdaten(Math.Max(1, Ganz(Feld("Schichten_Anzahl"))), Zahl(Feld("Hoehe")), Zahl(Feld("Lambda_Eff")), Zahl(Feld("T_Nutz_BW")),
                    Zahl(Feld("Entnahme_Heizung")), Zahl(Feld("Entnahme_BW")), Zahl(Feld("Entnahme_Prozess")),
                    Zahl(Feld("Ladeleistung_Max")) ?? 0, Zahl(Feld("Entladeleistung_Max")) ?? 0, Feld("Bereitschaft_Weg") is { } weg ? Text(weg) : null,
                    Zahl(Feld("Aufstellraum_Temperatur_C")), Feld("Schicht_Anteile") is { } anteile ? Text(anteile) : null,
                    Ganz(Feld("Frischwassermodul")) != 0, Zahl(Feld("FWM_Graedigkeit_K"))),
            };
        }

        /// <summary>
        /// Schreibt die Eingaben in den Puffer des Projekts (die Schichtzahl geklemmt auf
        /// <see cref="PE_SCHICHTEN_MAX"/>) und benennt seine Anlage mit; die Verwendung ist der abgeleitete
        /// Altwert des Klassen-Sets, nur ein Quellspeicher behält seine. Ein fremder Puffer ist ein Fehler.
        /// </summary>
        private static void PeSchreiben(DbVorgang v, int idProjekt, int idPuffer, PspEingaben e)
        {
            PspSchichtdaten s = e.Schicht;
            object Wert(object? w) => w ?? DBNull.Value;
            int n = v.Ausfuehren("UPDATE \"Tab_Pufferspeicher\" SET \"Bezeichner\" = ?, \"Gesamtvolumen\" = ?, \"Bereitschaftsverluste\" = ?, \"Vorlauf\" = ?, \"Ruecklauf\" = ?, "
                + "\"Verwendung\" = CASE WHEN \"Verwendung\" = ? THEN \"Verwendung\" ELSE ? END, \"Nutzung_Heizung\" = ?, \"Nutzung_Brauchwasser\" = ?, \"Nutzung_Prozess\" = ?, "
                + "\"Schwelle_Ein\" = ?, \"Schwelle_Aus\" = ?, \"Schwelle_Aus_Nachrang\" = ?, \"Schwelle_Reserve\" = ?, \"Entladeprio\" = ?, "
                + "\"Schichten_Anzahl\" = ?, \"Hoehe\" = ?, \"Lambda_Eff\" = ?, \"T_Nutz_BW\" = ?, \"Entnahme_Heizung\" = ?, \"Entnahme_BW\" = ?, \"Entnahme_Prozess\" = ?, "
                + "\"Ladeleistung_Max\" = ?, \"Entladeleistung_Max\" = ?, \"Bereitschaft_Weg\" = ?, \"Aufstellraum_Temperatur_C\" = ?, \"Schicht_Anteile\" = ?, "
                + "\"Frischwassermodul\" = ?, \"FWM_Graedigkeit_K\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", e.Bezeichner), new DbParam("?", e.Volumen), new DbParam("?", e.Verluste), new DbParam("?", Wert(e.Vorlauf)), new DbParam("?", Wert(e.Ruecklauf)),
                new DbParam("?", SimulationPufferspeicher.VERWENDUNG_QUELLE), new DbParam("?", new PufferSpCtrl.KlassenSet(e.Heizung, e.Brauchwasser, e.Prozess, e.Kaelte).Verwendung),
                new DbParam("?", e.Heizung && !e.Kaelte ? 1 : 0), new DbParam("?", e.Brauchwasser && !e.Kaelte ? 1 : 0), new DbParam("?", e.Prozess && !e.Kaelte ? 1 : 0),
                new DbParam("?", e.SchwelleEin), new DbParam("?", e.SchwelleAus), new DbParam("?", Wert(e.SchwelleNachrang)), new DbParam("?", e.SchwelleReserve), new DbParam("?", e.Entladeprio),
                new DbParam("?", Math.Min(Math.Max(1, s.Schichten), PE_SCHICHTEN_MAX)), new DbParam("?", Wert(s.Hoehe)), new DbParam("?", Wert(s.LambdaEff)), new DbParam("?", Wert(s.TNutzBW)),
                new DbParam("?", Wert(s.EntnahmeHeizung)), new DbParam("?", Wert(s.EntnahmeBW)), new DbParam("?", Wert(s.EntnahmeProzess)),
                new DbParam("?", s.LadeleistungMax), new DbParam("?", s.EntladeleistungMax), new DbParam("?", Wert(s.BereitschaftWeg)), new DbParam("?", Wert(s.AufstellraumC)),
                new DbParam("?", Wert(s.SchichtAnteile)), new DbParam("?", s.Frischwassermodul ? 1 : 0), new DbParam("?", Wert(s.FwmGraedigkeitK)),
                new DbParam("?", idPuffer), new DbParam("?", idProjekt));
            if (n == 0) throw new InvalidOperationException(e.Bezeichner);
            if (DataRepository.TabelleVorhanden("Tab_Energieanlagen"))
                v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Bezeichner\" = ? WHERE \"ID_PUFFER\" = ? AND \"ID_Type\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("?", e.Bezeichner), new DbParam("?", idPuffer), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher), new DbParam("?", idProjekt));
        }

        /// <summary>Legt einen neuen Puffer ohne Katalogsatz mit den Eingaben an, wie die Aufnahme mit seiner Anlage.</summary>
        private static ErzeugerZeile PeAnlegen(int idProjekt, PspEingaben e)
        {
            using DbVorgang v = DataRepository.Vorgang();
            int id = v.EinfuegenUndId("INSERT INTO \"Tab_Pufferspeicher\" (\"ID_Projekt\", \"Bezeichner\") VALUES (?, ?)",
                new DbParam("?", idProjekt), new DbParam("?", e.Bezeichner));
            if (DataRepository.TabelleVorhanden("Tab_Energieanlagen"))
                v.Ausfuehren("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"ID_PUFFER\", \"Bezeichner\") VALUES (?, ?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher), new DbParam("?", id), new DbParam("?", e.Bezeichner));
            PeSchreiben(v, idProjekt, id, e);
            v.Commit();
            return Pufferzeilen(idProjekt, id).Single();
        }

        /// <summary>Die Stellen, die auf den Puffer verweisen: Senken, Verbundmitgliedschaften und Wärmequellen der Anlagen, je „Anlage: Rolle“.</summary>
        private static IReadOnlyList<string> PeReferenzen(int idPuffer)
        {
            var stellen = new List<string>();
            string Zeile(object anlage, string rolle) => string.Format(CultureInfo.CurrentCulture, "{0}: {1}", Text(anlage), rolle);
            foreach (DataRow r in DataRepository.GetDataTable("SELECT a.\"Bezeichner\", s.\"Rang\" FROM \"Z_AnlageSenke\" s JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = s.\"ID_Anlage\" "
                         + "WHERE s.\"ID_Puffer\" = ? ORDER BY a.\"ID\", s.\"Rang\"", new DbParam("?", idPuffer)).Rows)
                stellen.Add(Zeile(r[0], Ganz(r[1]) == 1 ? Resource.PSP_ROLLE_HAUPTSENKE : Resource.PSP_ROLLE_SENKENSPEICHER));
            foreach (DataRow r in DataRepository.GetDataTable("SELECT a.\"Bezeichner\" FROM \"Z_AnlagePufferVerbund\" v JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = v.\"ID_Anlage\" "
                         + "WHERE v.\"ID_Puffer\" = ? ORDER BY a.\"ID\"", new DbParam("?", idPuffer)).Rows)
                stellen.Add(Zeile(r[0], Resource.PSP_ROLLE_VERBUNDMITGLIED));
            stellen.AddRange(PeWaermequellen(idPuffer));
            return stellen;
        }

        /// <summary>Die Anlagen mit dem Puffer als Wärmequelle (<c>WQ_ID_Puffer</c>), je „Anlage: Wärmequelle“.</summary>
        private static IReadOnlyList<string> PeWaermequellen(int idPuffer) =>
            DataRepository.GetDataTable("SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"WQ_Typ\" = ? AND \"WQ_ID_Puffer\" = ? ORDER BY \"ID\"",
                    new DbParam("?", WQ_PUFFER), new DbParam("?", idPuffer)).Rows.Cast<DataRow>()
                .Select(r => string.Format(CultureInfo.CurrentCulture, "{0}: {1}", Text(r[0]), Resource.PSP_ROLLE_WAERMEQUELLE)).ToList();

        /// <summary>
        /// Die Lader des Puffers (Anlagen mit ihm als Senke) in der Folge ihrer Art in der Wärmekaskade des
        /// Projekts (Ladeprio = Platz; Arten außerhalb der Kaskade zuletzt, ohne Prio), sonst nach Anlage.
        /// Der erste lädt bis zur Abschaltschwelle, die nachrangigen bis zu ihrer eigenen Schwelle, ohne
        /// eigene bis zur Abschaltschwelle. Ein Kältespeicher nennt bei einer Kältemaschine ihre Art (Sorption
        /// oder Kältemaschine wie im Reiter Kälteanlage), und jeder Lader lädt ihn wie im Lauf bis zur Ladegrenze
        /// seiner Kältelieferzeile „PufferKaelte“ (<see cref="KaelteversorgungCtrl.ZielspeicherSetzen"/>, ohne sie bis voll).
        /// </summary>
        private static IReadOnlyList<PspLadezeile> PeLadereihenfolge(int idProjekt, int idPuffer)
        {
            if (WaermesenkeClass.PufferLesen(idPuffer) is not { } p) return Array.Empty<PspLadezeile>();
            IReadOnlyList<string> kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt);
            double? nachrang = Zahl(DataRepository.ExecuteScalar("SELECT \"Schwelle_Aus_Nachrang\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", idPuffer)));
            bool kaelte = WaermesenkeClass.IstKaelteVerwendung(WaermesenkeClass.WirksameVerwendung(p));
            List<Z_AnlageSenkeModel> lieferzeilen = kaelte ? KaelteversorgungCtrl.Lieferzeilen(idProjekt) : new List<Z_AnlageSenkeModel>();
            var lader = DataRepository.GetDataTable("SELECT a.\"ID\", a.\"Bezeichner\", a.\"ID_Type\", s.\"Rang\", a.\"ID_Kaeltemaschine\" FROM \"Z_AnlageSenke\" s JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = s.\"ID_Anlage\" "
                    + "WHERE s.\"ID_Puffer\" = ? AND a.\"ID_Projekt\" = ? ORDER BY a.\"ID\"", new DbParam("?", idPuffer), new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                .Select(r =>
                {
                    string art = KASKADENART.TryGetValue(Ganz(r[2]), out string? a) ? a : "";
                    int platz = art.Length > 0 ? kaskade.ToList().IndexOf(art) + 1 : 0;
                    if (kaelte && Ganz(r[2]) == KaeltemaschineAnlageCtrl.ANLAGENART)
                        art = KaeltemaschineCtrl.LadenStill(Ganz(r[4]))?.Sorption != null ? Resource.SIMERG_KAELTE_ART_SORPTION : Resource.SIMERG_KAELTE_ART_KM;
                    double grenze = lieferzeilen.FirstOrDefault(z => z.ID_Anlage == Ganz(r[0]) && z.ID_Puffer == idPuffer
                        && string.Equals((z.Ziel ?? "").Trim(), "PufferKaelte", StringComparison.Ordinal))?.Ladegrenze ?? 0;
                    return (Id: Ganz(r[0]), Name: Text(r[1]), Art: art, Platz: platz, Rang: Ganz(r[3]), Grenze: grenze > 0 ? grenze : 100);
                })
                .OrderBy(l => l.Platz > 0 ? l.Platz : int.MaxValue).ThenBy(l => l.Id).ToList();
            var k = CultureInfo.CurrentCulture;
            return lader.Select((l, i) => new PspLadezeile((i + 1).ToString(k), l.Name, l.Art,
                l.Rang == 1 ? Resource.PSP_ROLLE_HAUPTSENKE : Resource.PSP_ROLLE_SENKENSPEICHER,
                l.Platz > 0 ? l.Platz.ToString(k) : "",
                ((kaelte ? l.Grenze : i == 0 ? p.SchwelleAus : nachrang ?? p.SchwelleAus).ToString("0.#", k)) + " %")).ToList();
        }

        /// <summary>
        /// Der Verbund, in dem der Puffer Mitglied ist: die Anlage und ihr Leitspeicher (ihr Speicher auf
        /// Rang 1); <c>null</c>, wenn er in keinem Verbund unter einem anderen Leitspeicher steht.
        /// </summary>
        private static (string Anlage, int Leit)? PeVerbund(int idPuffer)
        {
            DataTable t = DataRepository.GetDataTable("SELECT a.\"Bezeichner\", s.\"ID_Puffer\" FROM \"Z_AnlagePufferVerbund\" v "
                + "JOIN \"Z_AnlageSenke\" s ON s.\"ID_Anlage\" = v.\"ID_Anlage\" AND s.\"Rang\" = 1 JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = v.\"ID_Anlage\" "
                + "WHERE v.\"ID_Puffer\" = ? AND s.\"ID_Puffer\" > 0 AND s.\"ID_Puffer\" <> ? ORDER BY v.\"ID\" LIMIT 1",
                new DbParam("?", idPuffer), new DbParam("?", idPuffer));
            return t.Rows.Count == 0 ? null : (Text(t.Rows[0][0]), Ganz(t.Rows[0][1]));
        }

        /// <summary>Die Mitglieder der Verbünde, deren Leitspeicher der Puffer ist (Rang 1 einer Anlage mit Verbund); leer, wenn er keiner ist.</summary>
        private static IReadOnlyList<int> PeMitglieder(int idPuffer) =>
            DataRepository.GetDataTable("SELECT DISTINCT v.\"ID_Puffer\" FROM \"Z_AnlageSenke\" s JOIN \"Z_AnlagePufferVerbund\" v ON v.\"ID_Anlage\" = s.\"ID_Anlage\" "
                    + "WHERE s.\"Rang\" = 1 AND s.\"ID_Puffer\" = ? AND v.\"ID_Puffer\" > 0 AND v.\"ID_Puffer\" <> ? ORDER BY v.\"ID_Puffer\"",
                    new DbParam("?", idPuffer), new DbParam("?", idPuffer))
                .Rows.Cast<DataRow>().Select(r => Ganz(r[0])).ToList();

        /// <summary>
        /// Prüft die Eingaben gegen den Verbund: im Parallelverbund tragen alle Speicher die Nutzung des
        /// Leitspeichers. Ein Mitglied darf keine andere wählen; ein Leitspeicher keine, die seine Mitglieder
        /// nicht tragen. Leer, wenn es passt.
        /// </summary>
        private static string? PeVerbundPruefen(int idPuffer, PspEingaben e)
        {
            string neu = new PufferSpCtrl.KlassenSet(e.Heizung, e.Brauchwasser, e.Prozess, e.Kaelte).Verwendung;
            var k = CultureInfo.CurrentCulture;
            if (PeVerbund(idPuffer) is { } v && WaermesenkeClass.PufferLesen(v.Leit) is { } leit
                && !string.Equals(WaermesenkeClass.WirksameVerwendung(leit), neu, StringComparison.OrdinalIgnoreCase))
                return string.Format(k, "{0}: {1} ≠ {2} „{3}“", Resource.PSP_FEHLER_VERWENDUNG_IM_VERBUND, neu, WaermesenkeClass.WirksameVerwendung(leit), leit.Bezeichner);
            var fremd = PeMitglieder(idPuffer).Select(WaermesenkeClass.PufferLesen).Where(m => m != null
                && !string.Equals(WaermesenkeClass.WirksameVerwendung(m), neu, StringComparison.OrdinalIgnoreCase)).ToList();
            return fremd.Count == 0 ? null
                : string.Format(k, "{0}: {1} ≠ {2}", Resource.PSP_FEHLER_LEIT_VERBUND, neu,
                    string.Join(", ", fremd.Select(m => string.Format(k, "„{0}“ {1}", m!.Bezeichner, WaermesenkeClass.WirksameVerwendung(m)))));
        }

        /// <summary>
        /// Die Entladefolge eines Kanals: die Wärmespeicher des Projekts mit der Nutzung, zuerst die mit
        /// gesetzter Entladepriorität (kleinere zuerst), dann die automatischen nach Id. Der Puffer selbst
        /// zählt mit, wenn er die Nutzung wählt.
        /// </summary>
        private static List<(int Id, int Prio)> PeEntladefolge(int idProjekt, int idPuffer, bool mitPuffer, Func<DataRow, bool> nutzt)
        {
            var folge = new List<(int Id, int Prio)>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt)).Rows)
            {
                int id = Ganz(r["ID"]);
                if (id == idPuffer ? mitPuffer : nutzt(r)) folge.Add((id, Ganz(StilleDb.Feld(r, "Entladeprio"))));
            }
            return folge.OrderBy(f => f.Prio > 0 ? f.Prio : int.MaxValue).ThenBy(f => f.Id).ToList();
        }

        /// <summary>Die Stelle des Puffers in der Entladefolge je gewähltem Kanal (Heizung, Brauchwasser, Prozess), je „Kanal: Stelle/Zahl“.</summary>
        private static string PeEntladeposition(int idProjekt, int idPuffer, bool heizung, bool brauchwasser, bool prozess)
        {
            var k = CultureInfo.CurrentCulture;
            var teile = new List<string>();
            foreach (var (an, kanal, spalte) in new[]
                     {
                         (heizung, Resource.PSP_ENTLADE_POSITION_KANAL_HEIZUNG, "Nutzung_Heizung"),
                         (brauchwasser, Resource.PSP_ENTLADE_POSITION_KANAL_WARMWASSER, "Nutzung_Brauchwasser"),
                         (prozess, Resource.PSP_NUTZUNG_KURZ_PROZESS, "Nutzung_Prozess"),
                     })
            {
                if (!an) continue;
                var folge = PeEntladefolge(idProjekt, idPuffer, true, r => Ganz(StilleDb.Feld(r, spalte)) != 0
                    && !WaermesenkeClass.IstKaelteVerwendung(Text(StilleDb.Feld(r, "Verwendung"))));
                teile.Add(string.Format(k, "{0}: {1}/{2}", kanal, folge.FindIndex(f => f.Id == idPuffer) + 1, folge.Count));
            }
            return teile.Count == 0 ? "" : Resource.PSP_ENTLADE_POSITION + " " + string.Join("; ", teile);
        }

        /// <summary>
        /// Bei automatischer Entladepriorität (0) die Stelle, an die der Puffer unter den automatischen
        /// Speichern seines Projekts fällt (nach Id, hinter den gesetzten); leer bei gesetzter Priorität.
        /// </summary>
        private static string PeAutomatiktext(int idProjekt, int idPuffer)
        {
            var alle = PeEntladefolge(idProjekt, idPuffer, true, r => !WaermesenkeClass.IstKaelteVerwendung(Text(StilleDb.Feld(r, "Verwendung"))));
            int stelle = alle.FindIndex(f => f.Id == idPuffer);
            if (stelle < 0 || alle[stelle].Prio > 0) return "";
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1}/{2}", Resource.PSP_PRIO_AUTOMATISCH_WERT, stelle + 1, alle.Count);
        }

        /// <summary>
        /// Ohne eigene Abschaltschwelle der nachrangigen Erzeuger laden sie bis zur Abschaltschwelle
        /// (<see cref="SimulationPufferspeicher.SchwelleAusNachrang"/> wie <c>SchwelleAus</c>); leer, wenn der Puffer eine eigene führt.
        /// </summary>
        private static string PeNachrangAutomatik(int idPuffer, double schwelleAus)
        {
            if (idPuffer > 0 && Zahl(DataRepository.ExecuteScalar("SELECT \"Schwelle_Aus_Nachrang\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", idPuffer))) != null)
                return "";
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1} % ({2})", Resource.PSP_ANZEIGE_NACHRANG_AUTOMATIK,
                schwelleAus.ToString("0.#", CultureInfo.CurrentCulture), Resource.PSP_NACHRANG_GRUND_ABSCHALTSCHWELLE);
        }

        /// <summary>
        /// Prüft Vor- und Rücklauf eines Wärmespeichers: was eingetragen ist, ist eine ganze Zahl über 0, und
        /// mit beiden liegt der Rücklauf unter dem Vorlauf. <c>null</c>, wenn es passt.
        /// </summary>
        private static string? PeTemperaturenPruefen(string vorlauf, string ruecklauf)
        {
            int? Lesen(string s) => int.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int w) ? w : null;
            int? vl = Lesen(vorlauf), rl = Lesen(ruecklauf);
            if ((!string.IsNullOrWhiteSpace(vorlauf) && vl is not > 0) || (!string.IsNullOrWhiteSpace(ruecklauf) && rl is not > 0))
                return Resource.PSP_MSG_ZAHLENWERTE;
            if (vl != null && rl != null && rl >= vl)
                return string.Format(CultureInfo.CurrentCulture, "{0} {1} °C ≥ {2} {3} °C", Resource.PSP_LABEL_RUECKLAUF, rl, Resource.PSP_LABEL_VORLAUF, vl);
            return null;
        }

        /// <summary>
        /// Vor- und Rücklauf, die das Heizsystem des Projekts einem neuen Puffer vorgibt: das
        /// Auslegungspaar des Gebäudes mit dem höchsten Auslegungsvorlauf (<c>Tab_Gebaeude</c>); ohne
        /// gültiges Paar beide leer.
        /// </summary>
        private static (int? Vorlauf, int? Ruecklauf) PeSystemvorgaben(int idProjekt)
        {
            DataTable t = DataRepository.GetDataTable("SELECT \"Auslegung_Vorlauf\", \"Auslegung_Ruecklauf\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ? "
                + "AND \"Auslegung_Vorlauf\" > \"Auslegung_Ruecklauf\" AND \"Auslegung_Ruecklauf\" > 0 ORDER BY \"Auslegung_Vorlauf\" DESC, \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return (null, null);
            return ((int)Math.Round(Zahl(t.Rows[0][0]) ?? 0, MidpointRounding.AwayFromZero), (int)Math.Round(Zahl(t.Rows[0][1]) ?? 0, MidpointRounding.AwayFromZero));
        }
    }
}
