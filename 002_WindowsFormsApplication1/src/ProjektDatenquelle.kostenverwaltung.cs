using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Kosten;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kostenverwaltung eines Projekts (<see cref="KostenKomponenteDialog"/> von der
    /// Kostenseite): je Anlage und Kategorie (Investition 1, Betrieb 2) die Positionen in
    /// <c>Tab_ProjektWerte</c> zum Bearbeiten (Bemessung und Satz), Anlegen (Name im Kostenfaktor,
    /// <see cref="KostenProjektPositionenCtrl.Neu"/>) und Löschen. Eine Anlage ohne Investition
    /// erhält beim ersten Öffnen die Sätze ihres Katalogs als Positionen: die Vorlage ihrer
    /// Projektkopie (<see cref="KatalogkostensatzCtrl.Satz"/>), sonst die Gerätekosten der Kopie
    /// oder ihres Katalogsatzes (<see cref="KatalogkostenSaatSchema.GEWERKE"/>, etwa die
    /// Modulkosten der PV je kWp mal der Leistung der Anlage, Module mal Modulleistung wie in der Simulation);
    /// ein Satz je kW gilt der Leistung des Geräts (Wärmepumpe, Kessel, BHKW elektrisch, Kältemaschine, Stromspeicher),
    /// ein Satz je kWh Kapazität der des Stromspeichers.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Bemessungen, die die Verwaltung anbietet (Kennung 1…n nach ihrer Stelle).</summary>
        private static readonly string[] KV_BEMESSUNGEN = { "BETRAG", "JAHRESBETRAG", "EUR_PRO_KWP", "EUR_PRO_KW_LEISTUNG", "EUR_PRO_KWH_KAPAZITAET", "EUR_PRO_M2_KOLLEKTOR" };

        /// <summary>Die Gerätespalte einer Anlage je Gewerk (Komponente der Kostenpositionen).</summary>
        private static readonly (string Spalte, int Komponente)[] KV_GERAETE =
        {
            ("ID_WP", 1), ("ID_Kessel", 2), ("ID_PV", 3), ("ID_Solar", 4), ("ID_SP", 5), ("ID_PUFFER", 6), ("ID_BHKW", 7), ("ID_Kaeltemaschine", 11),
        };

        /// <summary>Die Leistung des Geräts je Komponente (Tabelle der Projektkopie und Spalte in kW): Bezugsgröße der Sätze je kW.</summary>
        private static readonly (int Komponente, string Tabelle, string Spalte)[] KV_LEISTUNG =
        {
            (1, "Tab_WP", "Nennleistung"), (2, "Tab_Heizkessel", "Ptherm"), (5, "Tab_Stromspeicher", "Leistung"), (7, "Tab_BHKW", "Pel"), (11, "Tab_Kaeltemaschine", "Nennkaelteleistung_kW"),
        };

        /// <summary>
        /// Eine Anlage mit ihrem Gewerk, ihrem Gerät (Projektkopie) und ihrer Bezugsgröße (kWp der PV, sonst die Leistung des Geräts in kW),
        /// beim Stromspeicher dazu seine Kapazität in kWh.
        /// </summary>
        private sealed record KvAnlage(int Id, string Name, int Komponente, int Geraet, double? KWp, double? KWh = null)
        {
            /// <summary>Die Menge einer Bemessung: die Bezugsgröße; beim Stromspeicher je kWh Kapazität seine Kapazität, je kW seine Leistung, sonst keine.</summary>
            public double? Menge(string bemessung) => Komponente != 5 ? KWp
                : bemessung == "EUR_PRO_KWH_KAPAZITAET" ? KWh : bemessung == "EUR_PRO_KW_LEISTUNG" ? KWp : null;
        }

        private static KvAnlage? KvAnlageLesen(int idProjekt, int idAnlage)
        {
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"Bezeichner\", " + string.Join(", ", KV_GERAETE.Select(g => "\"" + g.Spalte + "\"")) + ", \"PV_Leistung\" "
                + "FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", idAnlage), new DbParam("?", idProjekt));
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            // Like the simulation, PV_Leistung counts modules of the module power Tab_PV.Leistung [W];
            // without a module power it is taken as kWp.
            double? kwp = Zahl(r[KV_GERAETE.Length + 1]);
            int idPv = Ganz(r[Array.FindIndex(KV_GERAETE, g => g.Spalte == "ID_PV") + 1]);
            if (idPv > 0 && kwp is double anzahl && Zahl(DataRepository.ExecuteScalar("SELECT \"Leistung\" FROM \"Tab_PV\" WHERE \"ID\" = ?", new DbParam("?", idPv))) is double watt && watt > 0)
                kwp = anzahl * watt / 1000.0;
            for (int i = 0; i < KV_GERAETE.Length; i++)
                if (Ganz(r[i + 1]) > 0)
                {
                    int komponente = KV_GERAETE[i].Komponente, geraet = Ganz(r[i + 1]);
                    // The heat pump, boiler, CHP (electric), battery and chiller are rated by the power of their device.
                    foreach (var l in KV_LEISTUNG.Where(l => l.Komponente == komponente && DataRepository.SpalteVorhanden(l.Tabelle, l.Spalte)))
                        kwp = Zahl(DataRepository.ExecuteScalar("SELECT \"" + l.Spalte + "\" FROM \"" + l.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", geraet)));
                    double? kwh = komponente == 5 ? Zahl(DataRepository.ExecuteScalar("SELECT \"Energie\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = ?", new DbParam("?", geraet))) : null;
                    return new KvAnlage(idAnlage, Text(r[0]), komponente, geraet, kwp, kwh);
                }
            return new KvAnlage(idAnlage, Text(r[0]), kwp > 0 ? 3 : 0, 0, kwp);
        }

        /// <summary>
        /// Die Gaben der Kostenverwaltung des Projekts, die gewählte Zeile der Kostenseite vorgewählt
        /// (eine Anlage; sonst die erste). Die geladenen Zeilen ändert der Dialog an Ort und Stelle;
        /// <c>Speichern</c> schreibt sie.
        /// </summary>
        internal static IReadOnlyDictionary<string, object> KostenverwaltungProjektGaben(int idProjekt, int? idAnlage)
        {
            var eintraege = Kostenanlagen(idProjekt).Select(a => (a.Id, a.Name)).ToList();
            var geladen = new List<(KostenPositionZeile Zeile, double? Menge)>();
            KostenKomponenteKontext? kontext = null;
            KostenKomponenteStand Laden(KostenKomponenteKontext k)
            {
                geladen.Clear();
                if (k?.EintragId is not int id || KvAnlageLesen(idProjekt, id) is not { } anlage) return new KostenKomponenteStand();
                int kategorie = k.Invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB;
                if (k.Invest) KatalogpositionenAnlegen(idProjekt, anlage);
                foreach (DataRow r in DataRepository.GetDataTable(
                             "SELECT w.\"ID\", f.\"Bezeichnung\", w.\"Bemessung\", w.\"Einheitpreis\", w.\"EingegebenerWert\", w.\"Menge\", w.\"IstErloes\" "
                             + "FROM \"Tab_ProjektWerte\" w LEFT JOIN (SELECT \"StammID\", MAX(\"Bezeichnung\") AS \"Bezeichnung\" FROM \"Tab_Kostenfaktor\" GROUP BY \"StammID\") f "
                             + "ON f.\"StammID\" = w.\"StammID\" WHERE w.\"ProjektID\" = ? AND w.\"ID_Anlage\" = ? AND w.\"KategorieID\" = ? ORDER BY w.\"ID\"",
                             new DbParam("?", idProjekt), new DbParam("?", id), new DbParam("?", kategorie)).Rows)
                {
                    string bemessung = Text(r[2]).Length > 0 ? Text(r[2]) : "BETRAG";
                    bool absolut = BemessungKatalog.Finde(bemessung)?.Absolut ?? true;
                    double? menge = Zahl(r[5]) ?? anlage.Menge(bemessung);
                    double betrag = BetriebskostenCtrl.Betrag(bemessung, Zahl(r[4]) ?? 0, menge, Zahl(r[3]), Ganz(r[6]) != 0);
                    int stelle = Array.IndexOf(KV_BEMESSUNGEN, bemessung);
                    var zeile = new KostenPositionZeile
                    {
                        Id = Ganz(r[0]),
                        Bezeichnung = Text(r[1]),
                        BemessungId = stelle >= 0 ? stelle + 1 : null,
                        Satz = absolut ? Zahl(r[4]) : Zahl(r[3]),
                        Einheit = BemessungKatalog.Finde(bemessung)?.Einheit ?? "€",
                        BetragText = Euro(betrag),
                        Schreibbar = true,
                    };
                    geladen.Add((zeile, menge));
                }
                var ersatz = k.Invest ? KvErsatzRestwert(idProjekt, id) : (Array.Empty<ErsatzRestwertZeile>(), null, "Restwert");
                return new KostenKomponenteStand
                {
                    Titel = anlage.Name,
                    Zeilen = geladen.Select(g => g.Zeile).ToList(),
                    Bemessungen = KV_BEMESSUNGEN.Select((b, i) => (i + 1, b + " (" + (BemessungKatalog.Finde(b)?.Einheit ?? "") + ")")).ToList(),
                    PositionNeuMoeglich = true,
                    Summen = KvSummen(geladen),
                    // Beim Stromspeicher die Sätze seiner Vorlagen (Projektkopie, Katalog) zur Kategorie und die Lesezeile des Verschleißes.
                    Satzvorlagen = KatalogkostensatzCtrl.StromspeicherVorlagenzeilen(id).Where(v => v.Kategorie == kategorie)
                        .Select(v => new SatzvorlageZeile(v.Satz, KatalogkostensatzCtrl.VorlagenzeileText(v, CultureInfo.CurrentCulture), !v.Ueberdeckt)).ToList(),
                    CVerLesezeile = Speicherverschleiss.CVerLesezeile(id, CultureInfo.CurrentCulture),
                    ErsatzRestwert = ersatz.Zeilen,
                    ErsatzRestwertHinweis = ersatz.Hinweis,
                    SpalteRestwert = ersatz.Spalte,
                };
            }
            var gaben = new Dictionary<string, object>
            {
                [nameof(KostenKomponenteDialog.Eintraege)] = eintraege,
                [nameof(KostenKomponenteDialog.EintragVorwahl)] = (int?)(idAnlage is int a && eintraege.Any(e => e.Id == a) ? a : eintraege.Select(e => (int?)e.Id).FirstOrDefault()),
                [nameof(KostenKomponenteDialog.Laden)] = (Func<KostenKomponenteKontext, KostenKomponenteStand>)(k =>
                {
                    kontext = k;
                    return Laden(k);
                }),
                [nameof(KostenKomponenteDialog.Speichern)] = (Func<bool>)(() => geladen.All(g => KvZeileSchreiben(g.Zeile, g.Menge))),
                [nameof(KostenKomponenteDialog.Summen)] = (Func<IReadOnlyList<(string Bezeichnung, bool Faehig)>>)(() => KvSummen(geladen)),
                [nameof(KostenKomponenteDialog.PositionNeu)] = (Func<string, int>)(name =>
                {
                    if (kontext?.EintragId is not int id || KvAnlageLesen(idProjekt, id) is not { } anlage) return 0;
                    return KostenProjektPositionenCtrl.Neu(idProjekt, anlage.Komponente > 0 ? anlage.Komponente : 1,
                        kontext.Invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB, name,
                        kontext.Invest ? "KAPITALGEBUNDEN" : "BETRIEBSGEBUNDEN", "BETRAG", id);
                }),
                [nameof(KostenKomponenteDialog.SatzvorlageUebernehmen)] = (Func<string, SatzvorlageUebernahme>)(satz =>
                {
                    KatalogkostensatzCtrl.Uebernahme u = KatalogkostensatzCtrl.AlsProjektpositionUebernehmen(idProjekt, kontext?.EintragId ?? 0, satz);
                    return new SatzvorlageUebernahme(u.PositionId, u.Meldung);
                }),
                [nameof(KostenKomponenteDialog.PositionLoeschen)] = (Func<KostenPositionZeile, bool>)(z =>
                    z != null && DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_ProjektWerte\" WHERE \"ID\" = ? AND \"ProjektID\" = ?",
                        new DbParam("?", z.Id), new DbParam("?", idProjekt)) > 0),
            };
            KostenverwaltungErgaenzen(gaben!, idProjekt, () => kontext);
            return gaben;
        }

        /// <summary>Die Summenzeile: Investition bzw. Betrieb der geladenen Positionen.</summary>
        private static IReadOnlyList<(string, bool)> KvSummen(IEnumerable<(KostenPositionZeile Zeile, double? Menge)> zeilen)
        {
            double summe = zeilen.Sum(g => KvBetrag(g.Zeile, g.Menge));
            return new[] { (MyResource.Resource.BK_KOSTEN_SUMME, true), (Euro(summe), true) };
        }

        private static string KvBemessung(KostenPositionZeile z) =>
            z.BemessungId is int b && b >= 1 && b <= KV_BEMESSUNGEN.Length ? KV_BEMESSUNGEN[b - 1] : "BETRAG";

        /// <summary>Der Betrag einer Zeile: absolut der Satz, sonst Satz mal Bezugsgröße der Anlage.</summary>
        private static double KvBetrag(KostenPositionZeile z, double? menge)
        {
            string bemessung = KvBemessung(z);
            bool absolut = BemessungKatalog.Finde(bemessung)?.Absolut ?? true;
            return absolut ? z.Satz ?? 0.0 : BetriebskostenCtrl.Betrag(bemessung, 0, menge, z.Satz, false);
        }

        /// <summary>Schreibt Bemessung und Satz einer Zeile (absolut als Betrag, sonst als Einheitpreis mit der Menge).</summary>
        private static bool KvZeileSchreiben(KostenPositionZeile z, double? menge)
        {
            string bemessung = KvBemessung(z);
            bool absolut = BemessungKatalog.Finde(bemessung)?.Absolut ?? true;
            string? kostenart = Text(DataRepository.ExecuteScalar("SELECT \"Kostenart\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = ?", new DbParam("?", z.Id)));
            return KostenPositionCtrl.SetzeBetragMitZusatz(z.Id, KvBetrag(z, menge), new KostenPositionCtrl.Zusatz
            {
                Kostenart = kostenart,
                Bemessung = bemessung,
                Menge = absolut ? null : menge,
                Einheitpreis = absolut ? null : z.Satz,
            });
        }

        /// <summary>
        /// Legt für eine Anlage ohne Investitionsposition die Investitionssätze ihres Katalogs an
        /// (<see cref="KatalogkostenSaatSchema.GEWERKE"/>): der Satz der Vorlage der Projektkopie,
        /// sonst die Gerätekostenspalte der Kopie, sonst die ihres Katalogsatzes; mit Bezugsgröße
        /// (kWp der PV, kW des Geräts) als Einheitpreis, absolut als Betrag. Ohne Satz wird nichts angelegt.
        /// </summary>
        private static void KatalogpositionenAnlegen(int idProjekt, KvAnlage anlage)
        {
            if (anlage.Geraet <= 0 || Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"Tab_ProjektWerte\" WHERE \"ProjektID\" = ? AND \"ID_Anlage\" = ? AND \"KategorieID\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", anlage.Id), new DbParam("?", KATEGORIE_INVESTITION))) > 0) return;
            Katalogkostengewerk? gewerk = KatalogkostenSaatSchema.GEWERKE.FirstOrDefault(g => g.KomponentenId == anlage.Komponente);
            if (gewerk == null) return;
            double? vorlage = KatalogkostensatzCtrl.Satz(gewerk.Kopie, anlage.Geraet);
            foreach (Katalogkostenfeld f in gewerk.Felder.Where(f => f.Kategorie == KATEGORIE_INVESTITION))
            {
                double? satz = vorlage ?? Geraetekosten(gewerk, f.Spalte, anlage.Geraet);
                if (!(satz > 0)) continue;
                vorlage = null;
                bool absolut = BemessungKatalog.Finde(f.Bemessung)?.Absolut ?? true;
                double? menge = absolut ? null : anlage.Menge(f.Bemessung);
                if (!absolut && !(menge > 0)) continue;
                int id = KostenProjektPositionenCtrl.Neu(idProjekt, anlage.Komponente, KATEGORIE_INVESTITION, f.Bezeichnung, f.Kostenart, f.Bemessung, anlage.Id);
                if (id <= 0) continue;
                KostenPositionCtrl.SetzeBetragMitZusatz(id, absolut ? satz : satz * menge, new KostenPositionCtrl.Zusatz
                {
                    Kostenart = f.Kostenart, Bemessung = f.Bemessung, Menge = menge, Einheitpreis = absolut ? null : satz,
                });
            }
        }

        // ---- Ersatz und Restwert ------------------------------------------------------------

        /// <summary>
        /// Die Tafel „Ersatz und Restwert“ einer Anlage: je Investitionsposition (ohne Zuschüsse) ihr Betrag,
        /// ihre Nutzungsdauer, die Ersatzbeschaffungen im Betrachtungszeitraum und ihr Restwert an dessen Ende
        /// (<see cref="KapitalwertRechner.ErsatzUndRestwert"/>, mit den Vorgaben des Szenarios Erwartet), je mit
        /// Barwert, und die Positionsart, aus der die Nutzungsdauer kommt; darunter die Summe. Der Hinweis nennt die
        /// Vorgaben und die Positionen ohne Nutzungsdauer.
        /// </summary>
        private static (IReadOnlyList<ErsatzRestwertZeile> Zeilen, string? Hinweis, string Spalte) KvErsatzRestwert(int idProjekt, int idAnlage)
        {
            WirtschaftlichkeitParameter p = WirtParameter(idProjekt).FuerSzenario(WirtschaftlichkeitSzenario.ERWARTET);
            CultureInfo c = CultureInfo.CurrentCulture;
            var posten = KostenpostenLesen(idProjekt).Where(k => k.IdAnlage == idAnlage && k.Kategorie == KATEGORIE_INVESTITION && !k.Zuschuss).ToList();
            var zeilen = new List<ErsatzRestwertZeile>();
            double betrag = 0, ersatz = 0, ersatzBw = 0, restwert = 0, restwertBw = 0;
            foreach (Kostenposten k in posten)
            {
                KapitalwertRechner.Ersatzposten ep = Ersatzposten(k, null);
                KapitalwertRechner.ErsatzRestwert e = KapitalwertRechner.ErsatzUndRestwert(ep, p);
                var jahre = Enumerable.Range(1, e.ErsatzJeJahr.Length - 1).Where(t => e.ErsatzJeJahr[t] != 0).ToList();
                string ersatzText = ep.Nutzungsdauer <= 0 ? "—" : !k.ErsatzFuehren ? "nicht geführt"
                    : jahre.Count == 0 ? "keine im Zeitraum" : string.Join(", ", jahre.Select(t => string.Format(c, "Jahr {0}: {1}", t, Euro(e.ErsatzJeJahr[t]))));
                string restwertText = ep.Nutzungsdauer <= 0 ? "—" : !k.RestwertAnsetzen ? "nicht angesetzt" : Euro(e.Restwert);
                zeilen.Add(new ErsatzRestwertZeile(k.Name, Euro(k.Betrag), ep.Nutzungsdauer > 0 ? ep.Nutzungsdauer.ToString(c) + " a" : "—",
                    ersatzText, jahre.Count > 0 ? " Barwert " + Euro(e.ErsatzBarwert) : null,
                    restwertText, e.Restwert != 0 ? " Barwert " + Euro(e.RestwertBarwert) : null,
                    k.Positionsart.Length > 0 ? "Positionsart „" + k.Positionsart + "“" : "ohne Nutzungsdauer"));
                (betrag, ersatz, ersatzBw, restwert, restwertBw) = (betrag + k.Betrag, ersatz + e.ErsatzJeJahr.Sum(), ersatzBw + e.ErsatzBarwert, restwert + e.Restwert, restwertBw + e.RestwertBarwert);
            }
            if (zeilen.Count > 0)
                zeilen.Add(new ErsatzRestwertZeile(MyResource.Resource.BK_KOSTEN_SUMME, Euro(betrag), "", Euro(ersatz), " Barwert " + Euro(ersatzBw),
                    Euro(restwert), " Barwert " + Euro(restwertBw), "", true));
            var ohne = posten.Where(k => !(k.Nutzungsdauer > 0)).Select(k => k.Name).ToList();
            string hinweis = string.Format(c, "Betrachtungszeitraum {0} a, Zinssatz {1:N2} %, Preissteigerung Investition/Ersatz {2:N2} %/a.",
                    p.Betrachtungszeitraum, p.Zinssatz, p.PreisInvestWirksam)
                + (ohne.Count > 0 ? " Ohne Nutzungsdauer (Positionsart im Positionseditor) weder Ersatz noch Restwert: " + string.Join(", ", ohne) + "." : "");
            return (zeilen, hinweis, string.Format(c, "Restwert Jahr {0}", p.Betrachtungszeitraum));
        }

        /// <summary>Die Gerätekostenspalte der Projektkopie, sonst ihres Katalogsatzes (über <c>ID_Stamm</c>); <c>null</c> ohne Spalte oder Wert.</summary>
        private static double? Geraetekosten(Katalogkostengewerk g, string spalte, int idKopie)
        {
            if (DataRepository.SpalteVorhanden(g.Kopie, spalte)
                && Zahl(DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"" + g.Kopie + "\" WHERE \"ID\" = ?", new DbParam("?", idKopie))) is double eigen && eigen > 0)
                return eigen;
            if (!DataRepository.SpalteVorhanden(g.Katalog, spalte) || !DataRepository.SpalteVorhanden(g.Kopie, "ID_Stamm")) return null;
            return Zahl(DataRepository.ExecuteScalar(
                "SELECT k.\"" + spalte + "\" FROM \"" + g.Katalog + "\" k INNER JOIN \"" + g.Kopie + "\" p ON p.\"ID_Stamm\" = k.\"ID\" WHERE p.\"ID\" = ?",
                new DbParam("?", idKopie)));
        }
    }
}
