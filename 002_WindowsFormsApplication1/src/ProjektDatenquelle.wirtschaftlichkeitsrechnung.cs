using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using EPOS.UI.Seiten.Berichte;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Rechnung der Wirtschaftlichkeit eines Projekts je Szenario: die Energiekosten aus dem
    /// letzten gespeicherten Ergebnis (Brennstoff der Kessel, Strom der Wärmepumpen und Heizstäbe
    /// abzüglich des selbst genutzten PV-Stroms, Grundpreise der genutzten Träger), der Erlös des
    /// eingespeisten PV-Stroms, das Zahlungsbild (<see cref="KapitalwertRechner"/>) und daraus die
    /// Ansicht der Seite mit Bestandteilen, Bandbreite der Szenarien und Kapitalwertverlauf.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Energiemengen und -kosten des ersten Jahres aus einem gespeicherten Ergebnis.</summary>
        internal sealed class Energierechnung
        {
            /// <summary>Strom der Wärmepumpen und Heizstäbe in MWh.</summary>
            public double WaermestromMWh;
            /// <summary>Der Teil davon, den die PV-Anlagen vor Ort decken, in MWh.</summary>
            public double PvEigenMWh;
            /// <summary>Der Teil, den die BHKW vor Ort decken (nach der PV), in MWh.</summary>
            public double BhkwEigenMWh;
            /// <summary>Eingespeister PV-Strom in MWh.</summary>
            public double PvEinspeisungMWh;
            /// <summary>Arbeitspreis des Netzstroms in €/kWh; <c>null</c> ohne Preis.</summary>
            public double? Strompreis;
            /// <summary>Netzstrom zum Arbeitspreis und PV-Strom zum Einspeisepreis (entgangener Erlös), in €.</summary>
            public double StromEur;
            /// <summary>Brennstoffe der Kessel und BHKW zu ihrem Arbeitspreis mit der CO₂-Abgabe, in €.</summary>
            public double BrennstoffEur;
            /// <summary>Die CO₂-Abgabe darin (<see cref="Co2AbgabeJeMWh"/>), in €.</summary>
            public double Co2AbgabeEur;
            /// <summary>Die Grundpreise der genutzten Träger je Jahr, in €.</summary>
            public double GrundpreisEur;
            /// <summary>Der Leistungspreis auf die Spitze des Netzbezugs je Jahr, in € (<see cref="Leistungskosten"/>).</summary>
            public double LeistungspreisEur;
            /// <summary>Erlös des eingespeisten PV-Stroms zur Einspeisevergütung, in € (mit PV-Vergütung der des ersten Jahres).</summary>
            public double EinspeiseerloesEur;
            /// <summary>Mit eingeschalteter PV-Vergütung ihr Erlös je Jahr ab Jahr 1, in €; sonst <c>null</c>.</summary>
            public double[]? PvErloesJeJahr;
            /// <summary>Mit eingeschalteter PV-Vergütung ihre Rechnung (anzulegender Wert, Marktprämie, Ausfall, § 51a, Kappung); sonst <c>null</c>.</summary>
            public PvErloesErgebnis? PvErloes;

            /// <summary>Die Rechnungen späterer Preisstände je mit dem Jahr t, ab dem sie gelten (<see cref="Zahlungsrechnung"/>); leer ohne.</summary>
            public List<(int AbJahr, Energierechnung Rechnung)> Preisstaende = new();

            /// <summary>Die Energiekosten des ersten Jahres ohne Erlös.</summary>
            public double KostenEur => StromEur + BrennstoffEur + GrundpreisEur + LeistungspreisEur;
        }

        /// <summary>
        /// Die Energiekosten des ersten Jahres aus einem gespeicherten Ergebnis (Mengen in MWh,
        /// Preise in €/kWh): je Kessel sein Einsatz (<c>Tab_ErgebnisHeizkesselModul.Verbrauch</c>)
        /// zum Arbeitspreis des Trägers seiner Anlage, ebenso der Brennstoff der BHKW
        /// (<c>Tab_ErgebnisBHKW.Gasverbrauch</c>) zum Preis ihres Trägers, beide mit der CO₂-Abgabe nach dem CO₂-Preis der Parameter
        /// (<see cref="Co2AbgabeJeMWh"/>); der Strom der Wärmepumpen und Heizstäbe, von
        /// dem der selbst genutzte PV-Strom (direkt genutzt und aus den Stromspeichern entladen) im Verhältnis dieses Stroms zum ganzen Strombedarf
        /// (höchstens der Strom selbst, <see cref="WaermegestehungPvStrom.Klemme"/>) zum
        /// Einspeisepreis zählt, der selbst genutzte BHKW-Strom im selben Verhältnis nichts (sein
        /// Brennstoff ist schon bezahlt) und der Rest zum Arbeitspreis des Trägers der Wärmepumpenanlage, ohne ihn des Stromträgers des Projekts (nach Menge gemittelt),
        /// beim Stromträger des Projekts mit Tarifstruktur oder Stundenpreisen zu <see cref="NetzpreisJeKwh"/>
        /// (<see cref="KopplungKostenNachweis.KostenMitPvEur"/>); die Grundpreise der genutzten
        /// Träger und der Leistungspreis (<see cref="Leistungskosten"/>); der eingespeiste PV-Strom zur Einspeisevergütung (mit Tarifstruktur
        /// zu ihrem Einspeisepreis) als Erlös, mit eingeschalteter
        /// PV-Vergütung des Projekts (<see cref="PvStandLesen"/>) ihr Erlös je Jahr (<see cref="PvErloesRechner"/>, mit der stündlichen
        /// Einspeisung des Laufs und der Spotpreisreihe des Stromträgers; „Bezug aus Preisreihe“ bewertet den Bezug mit ihr).
        /// Die Menge des Szenarios (%) ändert alle Mengen, sein Ertrag (%) den Erlös. Ein Träger ohne Preis kostet nichts.
        /// Mit <paramref name="stichtag"/> gelten die Preisstände dieses Tages.
        /// </summary>
        internal static Energierechnung Energiekosten(int idProjekt, int idErgebnis, WirtschaftlichkeitParameter p, SzenarioSatz? satz = null, string? stichtag = null)
        {
            var r = new Energierechnung();
            if (idErgebnis <= 0) return r;
            double menge = 1.0 + (satz?.Menge ?? 0.0) / 100.0;
            var traeger = new HashSet<int>();
            foreach (DataRow z in DataRepository.GetDataTable(
                         "SELECT a.\"ID_Carrier\", SUM(k.\"Verbrauch\") FROM \"Tab_ErgebnisHeizkesselModul\" k "
                         + "INNER JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = k.\"ID_Anlage\" WHERE k.\"ID_Ergebnis\" = ? GROUP BY a.\"ID_Carrier\"",
                         new DbParam("?", idErgebnis)).Rows)
            {
                int id = Ganz(z[0]);
                double mwh = (Zahl(z[1]) ?? 0.0) * menge;
                if (id > 0 && mwh > 0) traeger.Add(id);
                r.BrennstoffEur += mwh * 1000.0 * (KostenEmissionRechner.ArbeitspreisJeKwh(idProjekt, id, stichtag) ?? 0.0);
                r.Co2AbgabeEur += mwh * Co2AbgabeJeMWh(idProjekt, id, p.CO2Preis);
            }
            // The CHP fuel is stored as one sum per result; it is priced at the carrier of the CHP plants.
            double bhkwGas = (Zahl(DataRepository.ExecuteScalar(
                "SELECT SUM(IFNULL(\"Gasverbrauch\", 0)) FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", idErgebnis))) ?? 0.0) * menge;
            int bhkwTraeger = Ganz(DataRepository.ExecuteScalar(
                "SELECT MIN(\"ID_Carrier\") FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_BHKW\" > 0 AND \"ID_Carrier\" > 0", new DbParam("?", idProjekt)));
            if (bhkwGas > 0 && bhkwTraeger > 0)
            {
                traeger.Add(bhkwTraeger);
                r.BrennstoffEur += bhkwGas * 1000.0 * (KostenEmissionRechner.ArbeitspreisJeKwh(idProjekt, bhkwTraeger, stichtag) ?? 0.0);
                r.Co2AbgabeEur += bhkwGas * Co2AbgabeJeMWh(idProjekt, bhkwTraeger, p.CO2Preis);
            }
            r.BrennstoffEur += r.Co2AbgabeEur;

            r.WaermestromMWh = (Zahl(DataRepository.ExecuteScalar(
                "SELECT SUM(IFNULL(\"Stromverbrauch\", 0) + IFNULL(\"Heizstab\", 0)) FROM \"Tab_ErgebnisWaermepumpeModul\" WHERE \"ID_Ergebnis\" = ?",
                new DbParam("?", idErgebnis))) ?? 0.0) * menge;
            double pvEigen = 0.0, pvVerbraucher = 0.0, entladungPv = 0.0;
            if (DataRepository.TabelleVorhanden("Tab_ErgebnisPhotovoltaik"))
            {
                DataTable pv = DataRepository.GetDataTable(
                    "SELECT SUM(IFNULL(\"Eigenverbrauch\", 0)), SUM(IFNULL(\"Einspeisung\", 0)), SUM(IFNULL(\"Speicherladung_PV_MWh\", 0)) FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = ?",
                    new DbParam("?", idErgebnis));
                if (pv.Rows.Count > 0)
                {
                    pvEigen = (Zahl(pv.Rows[0][0]) ?? 0.0) * menge;
                    r.PvEinspeisungMWh = (Zahl(pv.Rows[0][1]) ?? 0.0) * menge;
                    // An die Verbraucher kommt der direkt genutzte PV-Strom und, was die Stromspeicher von ihrer
                    // PV-Ladung abgeben (ihre Entladung im Anteil der PV an ihrer Ladung); ihre Verluste nicht.
                    entladungPv = Zahl(DataRepository.ExecuteScalar(
                        "SELECT SUM(CASE WHEN \"Ladung_Gesamt\" > 0 THEN \"Entladung\" * IFNULL(\"Ladung_PV\", 0) / \"Ladung_Gesamt\" ELSE 0 END) "
                        + "FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", idErgebnis))) ?? 0.0;
                    pvVerbraucher = pvEigen - ((Zahl(pv.Rows[0][2]) ?? 0.0) - entladungPv) * menge;
                }
            }
            double strombedarf = (Zahl(DataRepository.ExecuteScalar(
                "SELECT SUM(IFNULL(\"" + ErgebnisStrombilanzSchema.SPALTE + "\", 0)) FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ?",
                new DbParam("?", idErgebnis))) ?? 0.0) * menge;
            double anteil = strombedarf > 0 ? Math.Min(1.0, r.WaermestromMWh / strombedarf) : 1.0;
            // Der Lauf schreibt den direkt genutzten PV-Anteil je Wärmepumpe und Heizstab (Schritt 490), dazu kommt ihr Anteil an
            // der PV-Entladung der Stromspeicher; ein Ergebnis ohne ihn teilt nach dem Anteil am Strombedarf.
            ErgebnisModel ergebnis = new ErgebnisCtrl().Load(idProjekt);
            r.PvEigenMWh = WaermegestehungPvStrom.Klemme(ergebnis?.Waermepumpe?.Module.Any(m => m.Heizstrom_PV_MWh != null) == true
                ? (WaermegestehungPvStrom.WaermestromPvMWh(ergebnis, Array.Empty<string>()) + entladungPv * anteil) * menge
                : pvVerbraucher * anteil, r.WaermestromMWh);
            // The CHP power used on site covers its share in the same proportion; its fuel is
            // already priced above, so this share costs nothing more.
            DataTable kwk = DataRepository.GetDataTable(
                "SELECT SUM(IFNULL(\"Stromproduktion\", 0)), SUM(IFNULL(\"Stromeinspeisung\", 0)) FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?",
                new DbParam("?", idErgebnis));
            double kwkEigen = kwk.Rows.Count > 0 ? Math.Max(0.0, (Zahl(kwk.Rows[0][0]) ?? 0.0) - (Zahl(kwk.Rows[0][1]) ?? 0.0)) * menge : 0.0;
            r.BhkwEigenMWh = WaermegestehungPvStrom.Klemme(kwkEigen * anteil, r.WaermestromMWh - r.PvEigenMWh);

            // Jede Wärmepumpe zahlt ihren Strom (mit Heizstab) zum Preis des Trägers ihrer Anlage, ohne eigenen zu dem des
            // Stromträgers des Projekts; der Preis des Wärmestroms ist das Mittel nach Menge.
            int strom = KostenEmissionRechner.StromTraegerId(idProjekt);
            double wpMWh = 0.0, wpEur = 0.0;
            bool wpPreis = false;
            foreach (DataRow z in DataRepository.GetDataTable(
                         "SELECT a.\"ID_Carrier\", SUM(IFNULL(m.\"Stromverbrauch\", 0) + IFNULL(m.\"Heizstab\", 0)) FROM \"Tab_ErgebnisWaermepumpeModul\" m "
                         + "LEFT JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = m.\"ID_Anlage\" WHERE m.\"ID_Ergebnis\" = ? GROUP BY a.\"ID_Carrier\"",
                         new DbParam("?", idErgebnis)).Rows)
            {
                int id = Ganz(z[0]) > 0 ? Ganz(z[0]) : strom;
                double mwh = Zahl(z[1]) ?? 0.0;
                if (id <= 0 || !(mwh > 0)) continue;
                traeger.Add(id);
                double? preis = (id == strom ? NetzpreisJeKwh(idProjekt, idErgebnis, strom) : null) ?? KostenEmissionRechner.ArbeitspreisJeKwh(idProjekt, id, stichtag);
                wpMWh += mwh;
                wpEur += mwh * (preis ?? 0.0);
                wpPreis |= preis.HasValue;
            }
            if (r.WaermestromMWh > 0.0 && wpMWh > 0)
            {
                var nachweis = new KopplungKostenNachweis
                {
                    StromMWh = r.WaermestromMWh - r.BhkwEigenMWh,
                    PvMWh = r.PvEigenMWh,
                    PreisJeKwh = wpPreis ? wpEur / wpMWh : null,
                };
                r.Strompreis = nachweis.PreisJeKwh;
                r.StromEur = nachweis.KostenMitPvEur(p.Einspeiseverguetung) ?? r.PvEigenMWh * 1000.0 * p.Einspeiseverguetung;
            }
            foreach (int id in traeger)
            {
                KostenEmissionRechner.PreisSatz(idProjekt, id, satz?.Szenario ?? WirtschaftlichkeitSzenario.ERWARTET, out _, out double? grund, out _, stichtag);
                r.GrundpreisEur += grund ?? 0.0;
            }
            Leistungskosten(idProjekt, idErgebnis, strom, menge, r, stichtag);
            double ertrag = 1.0 + (satz?.ErtragAenderung ?? 0.0) / 100.0;
            r.EinspeiseerloesEur = r.PvEinspeisungMWh * 1000.0 * (TarifLesen(idProjekt) is { Wirksam: true, Einspeisung.ArbeitspreisEurKWh: double tarif } ? tarif : p.Einspeiseverguetung) * ertrag;
            if (PvStandLesen(idProjekt).Modell is { Aktiv: true } modell)
            {
                var katalog = new GesetzKatalog();
                double[]? spot = Spotpreise(idProjekt, strom);
                r.PvErloes = PvErloesRechner.Rechne(modell, PvAnlagen(idProjekt).Sum(a => a.KWp ?? 0.0), r.PvEinspeisungMWh, PvEinspeisungStunden(idErgebnis)!, spot!, p.Betrachtungszeitraum,
                        (s, jahr) => katalog.Fuer(s, jahr)?.Wert, jahr => katalog.Fuer(SCHLUESSEL_MARKTWERT, jahr)?.Wert, CultureInfo.CurrentCulture,
                        pvEigen * 1000.0, (modell.BezugAusPreisreihe ? AufNetzbezug(spot?.Select(ct => ct / 100.0).ToArray(), idErgebnis) : null) ?? r.Strompreis ?? 0.0);
                r.PvErloesJeJahr = r.PvErloes.JeJahr.Select(w => w * ertrag).ToArray();
                r.EinspeiseerloesEur = r.PvErloesJeJahr[0];
            }
            return r;
        }

        /// <summary>
        /// Die Rechnung eines Szenarios (<see cref="WirtschaftlichkeitSzenario"/>): die Parameter des
        /// Szenarios (<see cref="WirtschaftlichkeitParameter.FuerSzenario"/>), aus den Positionen, die die
        /// Kostenseite zählt (<see cref="KostenpostenVerbaut"/>), die Investition
        /// (geändert um die Abweichung des Szenarios, %) abzüglich der Zuschüsse im Jahr 0, die
        /// Betriebskosten ab ihrem Startjahr, die Energiekosten (<see cref="Energiekosten"/>) mit
        /// der Preissteigerung Energie (ab dem Jahr eines späteren Preisstands mit dessen Preisen), der erwartete Verlust des
        /// Risikos (<see cref="KapitalwertRechner.Zahlungsbild.RisikoJeJahr"/>) und der Einspeiseerlös (PV und KWK) in gleicher Höhe je Jahr
        /// (mit PV-Vergütung deren Erlös des Jahres),
        /// der KWKG-Zuschlag der BHKW je Jahr (<see cref="BhkwErloese"/>, Reihe „KWKG_ZUSCHLAG“), ihre
        /// Steuerentlastungen (<see cref="BhkwSteuern"/>), Ersatz
        /// und Restwert der Investitionspositionen (<see cref="Ersatzposten"/>); dazu
        /// Kapitalwert, Annuität, die Beträge des ersten Jahres und die Barwerte der Ausgaben und
        /// Einnahmen.
        /// </summary>
        internal static (WirtschaftlichkeitErgebnis Ergebnis, KapitalwertRechner.Zahlungsbild Bild, Energierechnung Energie) Zahlungsrechnung(int idProjekt, string szenario)
        {
            WirtschaftlichkeitParameter vorgaben = WirtParameter(idProjekt);
            WirtschaftlichkeitParameter p = vorgaben.FuerSzenario(szenario);
            SzenarioSatz? satz = vorgaben.SatzFuer(szenario);
            List<Kostenposten> posten = KostenpostenVerbaut(idProjekt);
            double invest = posten.Where(k => k.Kategorie == KATEGORIE_INVESTITION && !k.Zuschuss).Sum(k => k.Betrag)
                            * (1.0 + (satz?.InvestWirksam ?? 0.0) / 100.0);
            double zuschuss = posten.Where(k => k.Kategorie == KATEGORIE_INVESTITION && k.Zuschuss).Sum(k => k.Betrag);
            var topfe = new WirtschaftlichkeitCtrl.BetriebsTopfe();
            foreach (Kostenposten k in posten.Where(k => k.Kategorie == KATEGORIE_BETRIEB))
            {
                if (k.StartJahr > 1) topfe.BetriebAbJahr.Add(new KeyValuePair<double, int>(k.Betrag, k.StartJahr));
                else topfe.BetriebSofort += k.Betrag;
            }
            int idErgebnis = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            Energierechnung energie = Energiekosten(idProjekt, idErgebnis, p, satz);
            KapitalwertRechner.Zahlungsbild bild = KapitalwertRechner.Rechne(invest, zuschuss, topfe, energie.KostenEur, p,
                posten.Where(k => k.Kategorie == KATEGORIE_INVESTITION && !k.Zuschuss).Select(k => Ersatzposten(k, satz)));
            // Ein Preisstand, der erst in einem späteren Jahr gilt, gilt ab diesem Jahr (Jahr t ist das laufende Jahr + t − 1)
            // und steigt von da an mit der Preissteigerung Energie.
            int jahr1 = DateTime.Today.Year;
            foreach (int jahr in KostenEmissionRechner.Standjahre(idProjekt, jahr1 + p.Betrachtungszeitraum - 1))
            {
                Energierechnung stand = Energiekosten(idProjekt, idErgebnis, p, satz, jahr.ToString(CultureInfo.InvariantCulture) + "-01-01");
                energie.Preisstaende.Add((jahr - jahr1 + 1, stand));
                double kosten = stand.KostenEur;
                for (int t = jahr - jahr1 + 1; t < bild.EnergieJeJahr.Length; t++)
                {
                    bild.NominalReihe[t] += bild.EnergieJeJahr[t];
                    bild.EnergieJeJahr[t] = kosten * Math.Pow(1.0 + p.PreissteigerungEnergie / 100.0, t - (jahr - jahr1));
                    bild.NominalReihe[t] -= bild.EnergieJeJahr[t];
                }
            }
            // Das Risiko der Art „Abzug“ zählt seinen erwarteten Verlust in jedem Jahr (RisikoModul.ErwarteterVerlust).
            double risiko = RisikoModul.ErwarteterVerlust(p);
            if (risiko > 0) bild.RisikoJeJahr = Enumerable.Range(0, bild.NominalReihe.Length).Select(t => t > 0 ? risiko : 0.0).ToArray();
            var ergebnis = new WirtschaftlichkeitErgebnis { IdProjekt = idProjekt, IdErgebnis = idErgebnis };
            Dictionary<int, KwkgAnlagenAngabe> anlagen = idErgebnis > 0 ? BhkwAnlagenangaben(idProjekt) : new Dictionary<int, KwkgAnlagenAngabe>();
            double[] kwkg = BhkwErloese(anlagen, ergebnis, p, bild.NominalReihe.Length);
            if (ergebnis.KwkgModule.Count > 0) bild.Reihen.Add(new KapitalwertRechner.ErloesReihe("KWKG_ZUSCHLAG", kwkg));
            double[] steuern = BhkwSteuern(anlagen, ergebnis, p, energie, bild);
            double einspeisung = energie.EinspeiseerloesEur + ergebnis.EinspeiseerloesKwkJahr;
            double q = 1.0 + p.Zinssatz / 100.0;
            double barwertAusgaben = bild.Investition, barwertEinnahmen = 0.0;
            for (int t = 1; t < bild.NominalReihe.Length; t++)
            {
                double abzins = Math.Pow(q, t);
                double jahr = energie.PvErloesJeJahr is { } pv && t - 1 < pv.Length ? pv[t - 1] + ergebnis.EinspeiseerloesKwkJahr : einspeisung;
                bild.EinspeiseerloesJeJahr[t] = jahr;
                bild.NominalReihe[t] += jahr + kwkg[t] + steuern[t] - (bild.RisikoJeJahr?[t] ?? 0.0);
                bild.BarwertReihe[t] = bild.NominalReihe[t] / abzins;
                barwertAusgaben += (bild.BetriebJeJahr[t] + bild.EnergieJeJahr[t] + bild.ErsatzJeJahr[t] + (bild.RisikoJeJahr?[t] ?? 0.0)) / abzins;
                barwertEinnahmen += (jahr + kwkg[t] + steuern[t]) / abzins;
            }
            double kapitalwert = KapitalwertRechner.Kapitalwert(bild);
            ergebnis.IstStamm = true;
            ergebnis.Szenario = szenario;
            ergebnis.Anzeige = Projektbenennung(idProjekt);
            ergebnis.Investition = invest;
            ergebnis.Zuschuss = zuschuss;
            ergebnis.BetriebskostenJahr = topfe.BetriebSofort;
            ergebnis.EnergiekostenJahr = energie.KostenEur;
            ergebnis.CO2AbgabeJahr = energie.Co2AbgabeEur;
            ergebnis.EinspeiseerloesJahr = einspeisung;
            ergebnis.EinspeiseerloesPvJahr = energie.EinspeiseerloesEur;
            if (energie.PvErloes is { } pvErloes)
            {
                ergebnis.PvAnzulegenderWert = pvErloes.AwMixCt;
                ergebnis.PvMarktpraemie = pvErloes.MarktpraemieEurJahr1;
                ergebnis.PvVerguetungsausfallKwh = pvErloes.VerguetungsausfallKwh;
                ergebnis.PvVerguetungsausfall = pvErloes.VerguetungsausfallEur;
                ergebnis.PvKompensation51a = pvErloes.Kompensation51aEur;
                ergebnis.PvKappungsverlustKwh = pvErloes.KappungsverlustKwh;
            }
            ergebnis.BarwertAusgaben = barwertAusgaben;
            ergebnis.BarwertEinnahmen = barwertEinnahmen + bild.RestwertBarwert;
            ergebnis.ErsatzBarwert = Barwert(bild.ErsatzJeJahr, p.Zinssatz);
            ergebnis.RestwertBarwert = bild.RestwertBarwert;
            ergebnis.Kapitalwert = kapitalwert;
            ergebnis.AnnuitaetKW = kapitalwert * KapitalwertRechner.Annuitaetsfaktor(p.Zinssatz, p.Betrachtungszeitraum);
            ergebnis.PvVermiedenerBezug = energie.Strompreis is double netz ? energie.PvEigenMWh * 1000.0 * netz : null;
            ergebnis.Fehlgrund = idErgebnis > 0 ? null : Resource.BV_GRUND_KEIN_ERGEBNIS;
            return (ergebnis, bild, energie);
        }

        /// <summary>
        /// Die Rechnung einer Version gegen ihre Referenz im Szenario: ihr Ergebnis <paramref name="e"/> und Zahlungsbild (<see cref="Zahlungsrechnung"/>)
        /// mit der statischen Amortisation (<see cref="KapitalwertRechner.Amortisation"/>) und dem internen Zinsfuß
        /// (<see cref="KapitalwertRechner.InternerZinsfuss"/>) der Differenz ihrer Zahlungsreihe zu der der Referenz
        /// <paramref name="bezug"/> (nominal je Jahr, für den Zinsfuß mit dem Restwert am Ende des Zeitraums).
        /// </summary>
        internal static WirtschaftlichkeitErgebnis GegenReferenz(WirtschaftlichkeitErgebnis e, KapitalwertRechner.Zahlungsbild bild,
            KapitalwertRechner.Zahlungsbild bezug, int idProjekt, int idReferenz, string szenario)
        {
            double Wert(KapitalwertRechner.Zahlungsbild b, int t) => t < b.NominalReihe.Length ? b.NominalReihe[t] : 0.0;
            double Restwert(KapitalwertRechner.Zahlungsbild b, int id) =>
                b.RestwertBarwert * Math.Pow(1.0 + WirtParameter(id).FuerSzenario(szenario).Zinssatz / 100.0, b.NominalReihe.Length - 1);
            var differenz = Enumerable.Range(0, Math.Max(bild.NominalReihe.Length, bezug.NominalReihe.Length)).Select(t => Wert(bild, t) - Wert(bezug, t)).ToArray();
            e.AmortisationJahre = KapitalwertRechner.Amortisation(differenz);
            differenz[bild.NominalReihe.Length - 1] += Restwert(bild, idProjekt);
            differenz[bezug.NominalReihe.Length - 1] -= Restwert(bezug, idReferenz);
            e.IRR = KapitalwertRechner.InternerZinsfuss(differenz, out int wechsel);
            e.IrrVorzeichenwechsel = wechsel;
            return e;
        }

        /// <summary>
        /// Eine Investitionsposition für Ersatz und Restwert: ihr Betrag mit der Abweichung der Investition
        /// des Szenarios (%), ihre Nutzungsdauer mit dessen Abweichung (Jahre), auf ganze Jahre gerundet
        /// (ohne Nutzungsdauer 0: weder Ersatz noch Restwert), und ihre Kennzeichen.
        /// </summary>
        private static KapitalwertRechner.Ersatzposten Ersatzposten(Kostenposten k, SzenarioSatz? satz) =>
            new(k.Betrag * (1.0 + (satz?.InvestWirksam ?? 0.0) / 100.0),
                k.Nutzungsdauer is double n ? Math.Max(0, (int)Math.Round(n + (satz?.DauerWirksam ?? 0.0))) : 0,
                k.ErsatzFuehren, k.RestwertAnsetzen);

        /// <summary>Die Barwerte der Bestandteile eines Zahlungsbilds: Summe der Reihe je Jahr, abgezinst.</summary>
        private static double Barwert(double[] reihe, double zinssatz)
        {
            double q = 1.0 + zinssatz / 100.0, summe = 0.0;
            for (int t = 1; t < (reihe?.Length ?? 0); t++) summe += reihe![t] / Math.Pow(q, t);
            return summe;
        }

        /// <summary>Die Rechnung jedes Szenarios (<see cref="Zahlungsrechnung"/>) in der Folge von <see cref="WirtschaftlichkeitSzenario.Alle"/>.</summary>
        internal static List<(WirtschaftlichkeitErgebnis Ergebnis, KapitalwertRechner.Zahlungsbild Bild, Energierechnung Energie)> WirtRechnungen(int idProjekt)
            => WirtschaftlichkeitSzenario.Alle.Select(s => Zahlungsrechnung(idProjekt, s)).ToList();

        /// <summary>
        /// Die Ansicht eines Szenarios (0 Erwartet, 1 Best, 2 Worst): ohne gerechnetes Ergebnis
        /// leer, wie vor dem ersten Rechnen; sonst die Kennzahltafel und Kacheln des Szenarios
        /// (Erwartet mit dem gespeicherten Barwert und der Annuität der letzten Rechnung), die
        /// Bestandteile des Kapitalwerts (Investition, Zuschüsse, Betrieb, Energie mit Strom,
        /// Brennstoff und Grundpreisen, Einspeiseerlös und, mit BHKW, KWKG-Zuschlag und Steuerentlastungen, wo sie anfallen Ersatz und Restwert,
        /// als Barwerte) und die Bandbreite über alle Szenarien. Jedes Szenario wird einmal gerechnet
        /// (<paramref name="rechnungen"/>, wenn der Aufrufer sie schon hat); Bandbreite und Zahlungsreihen lesen dieselben Rechnungen.
        /// </summary>
        internal static ErgebnisAnsicht WirtAnsicht(int idProjekt, int szenario,
            IReadOnlyList<(WirtschaftlichkeitErgebnis Ergebnis, KapitalwertRechner.Zahlungsbild Bild, Energierechnung Energie)>? rechnungen = null)
        {
            if (WirtErgebnis(idProjekt) is not { } gespeichert) return new ErgebnisAnsicht();
            int nr = Math.Clamp(szenario, 0, WirtschaftlichkeitSzenario.Alle.Length - 1);
            string name = WirtschaftlichkeitSzenario.Alle[nr];
            rechnungen ??= WirtRechnungen(idProjekt);
            var (e, bild, energie) = rechnungen[nr];
            // Die Bandbreite zeigt die Barwerte von jetzt; sie sind gelesen, bevor Erwartet den gespeicherten übernimmt.
            var bandbreite = WirtschaftlichkeitSzenario.Alle.Select((s, i) => (s, rechnungen[i].Ergebnis.Kapitalwert, rechnungen[i].Ergebnis.AnnuitaetKW)).ToList();
            if (name == WirtschaftlichkeitSzenario.ERWARTET)
            {
                e.Kapitalwert = gespeichert.Barwert;
                e.AnnuitaetKW = gespeichert.Annuitaet;
            }
            WirtschaftlichkeitParameter p = WirtParameter(idProjekt).FuerSzenario(name);
            string projekt = Projektbenennung(idProjekt);
            string Wert(double? w) => w is double d ? Euro(d) : "";
            MatrixZeile Zeile(string schluessel, string titel, double? wert, bool summe = false) =>
                new MatrixZeile { Schluessel = schluessel, Titel = titel, Zellen = new[] { Wert(wert) }, IstSumme = summe };

            KapitalwertRechner.ErloesReihe? kwkg = bild.Reihen.FirstOrDefault(r => r.Name == "KWKG_ZUSCHLAG");
            // Ein Teil der Energie zählt je Jahr seinen Anteil an der Rechnung, die in diesem Jahr gilt (ab einem späteren Preisstand dessen).
            double Energiebarwert(Func<Energierechnung, double> teil)
            {
                return Barwert(bild.EnergieJeJahr.Select((w, t) =>
                {
                    Energierechnung r = energie.Preisstaende.LastOrDefault(s => s.AbJahr <= t).Rechnung ?? energie;
                    return r.KostenEur > 0 ? w * teil(r) / r.KostenEur : 0.0;
                }).ToArray(), p.Zinssatz);
            }
            double Steuerbarwert(string reihe) => Barwert(bild.Reihen.FirstOrDefault(r => r.Name == reihe)?.Werte!, p.Zinssatz);
            return new ErgebnisAnsicht
            {
                Kennzahltafel = new ErgebnisMatrix
                {
                    Spalten = new[] { "", projekt },
                    Zeilen = new[]
                    {
                        Zeile("barwert", Resource.WIRT_ZEILE_NETTOBARWERT, e.Kapitalwert),
                        Zeile("annuitaet", Resource.WIRT_ZEILE_ANNUITAET, e.AnnuitaetKW),
                    },
                },
                Kacheln = new[]
                {
                    new Berichtskachel(Resource.WIRT_KACHEL_KW, Wert(e.Kapitalwert)),
                    new Berichtskachel(Resource.WIRT_KACHEL_ANNUITAET, Wert(e.AnnuitaetKW)),
                    new Berichtskachel(Resource.BK_KOSTEN_ENERGIE, Wert(e.EnergiekostenJahr)),
                    new Berichtskachel(Resource.WD_PARAM_EINSPEISEVERGUETUNG, Wert(e.EinspeiseerloesJahr)),
                },
                Szenariozeile = WirtschaftlichkeitSzenario.Name(name, CultureInfo.CurrentUICulture) + ": " + p.Nachweis(CultureInfo.CurrentCulture),
                BestandteileTitel = Resource.WIRT_ZEILE_NETTOBARWERT,
                Bestandteile = new ErgebnisMatrix
                {
                    Spalten = new[] { "", projekt },
                    Zeilen = new[]
                    {
                        Zeile("investition", Resource.BK_KOSTEN_INVEST, -e.Investition),
                        Zeile("zuschuss", Resource.BK_KOSTEN_ZUSCHUSS, e.Zuschuss),
                        Zeile("betrieb", Resource.BK_KOSTEN_BETRIEB, -Barwert(bild.BetriebJeJahr, p.Zinssatz)),
                        Zeile("strom", Resource.BK_KOSTEN_ENERGIE + " (Strom)", -Energiebarwert(r => r.StromEur)),
                        Zeile("brennstoff", Resource.BK_KOSTEN_ENERGIE + " (Brennstoff)", -Energiebarwert(r => r.BrennstoffEur)),
                        Zeile("grundpreis", Resource.BK_KOSTEN_SP_GRUNDPREIS, -Energiebarwert(r => r.GrundpreisEur)),
                        Zeile("leistungspreis", Resource.BK_KOSTEN_SP_LEISTUNGSPREIS, -Energiebarwert(r => r.LeistungspreisEur)),
                        Zeile("einspeisung", Resource.WD_PARAM_EINSPEISEVERGUETUNG, Barwert(bild.EinspeiseerloesJeJahr, p.Zinssatz)),
                        Zeile("kwkg", Resource.WIRT_ZEILE_KWKG, Barwert(kwkg?.Werte!, p.Zinssatz)),
                        Zeile("ENERGIESTEUER_GUTSCHRIFT", Resource.WIRT_REIHE_ENERGIESTEUER, Steuerbarwert("ENERGIESTEUER_GUTSCHRIFT")),
                        Zeile("STROMSTEUER_ENTLASTUNG", Resource.WIRT_REIHE_STROMSTEUER_ENTLASTUNG, Steuerbarwert("STROMSTEUER_ENTLASTUNG")),
                        Zeile("STROMSTEUER_BEFREIUNG", Resource.WIRT_REIHE_STROMSTEUER_BEFREIUNG, Steuerbarwert("STROMSTEUER_BEFREIUNG")),
                        Zeile("ersatz", Resource.WIRT_ZEILE_ERSATZ, -e.ErsatzBarwert),
                        Zeile("restwert", Resource.WIRT_ZEILE_RESTWERT, e.RestwertBarwert),
                        Zeile("kapitalwert", Resource.WIRT_ZEILE_NETTOBARWERT, e.Kapitalwert, true),
                    }.Where(z => (z.Schluessel != "kwkg" || kwkg != null) && (!z.Schluessel.Contains("STEUER") || bild.HatReihe(z.Schluessel))
                        && (z.Schluessel != "ersatz" || e.ErsatzBarwert != 0)
                        && (z.Schluessel != "restwert" || e.RestwertBarwert != 0)).ToList(),
                },
                Bandbreite = new ErgebnisMatrix
                {
                    Spalten = new[] { "" }.Concat(bandbreite.Select(b => WirtschaftlichkeitSzenario.Name(b.s, CultureInfo.CurrentUICulture))).ToList(),
                    Zeilen = new[]
                    {
                        new MatrixZeile { Schluessel = "barwert", Titel = Resource.WIRT_ZEILE_NETTOBARWERT, Zellen = bandbreite.Select(b => Wert(b.Kapitalwert)).ToList() },
                        new MatrixZeile { Schluessel = "annuitaet", Titel = Resource.WIRT_ZEILE_ANNUITAET, Zellen = bandbreite.Select(b => Wert(b.AnnuitaetKW)).ToList() },
                    },
                },
                Szenarioabdeckung = Szenarioabdeckung(idProjekt),
                Zahlungsstaende = new[] { (idProjekt, projekt) },
                Zahlungsreihen = Zahlungsreihen(idProjekt, rechnungen.Select(r => r.Bild).ToList()),
            };
        }

        /// <summary>
        /// Die Zahlungsreihen des Projekts je Szenario: das Mehrjahresbild (<see cref="Mehrjahresbild.Baue"/>)
        /// des Zahlungsbilds mit dem kumulierten Barwert, je Jahr eine Zeile und je Kostenart eine Spalte
        /// (Investition und Ersatz, Betrieb, Energie, Einspeisung, KWKG, dazu Netto, Barwert und kumuliert);
        /// darunter der Barwert des Restwerts und der Kapitalwert, den er mit dem kumulierten Wert des letzten Jahres schließt.
        /// Die Zahlungsbilder je Szenario (<paramref name="bilder"/>) reicht der Aufrufer, der sie schon gerechnet hat.
        /// </summary>
        internal static IReadOnlyList<ZahlungsreihenTafel> Zahlungsreihen(int idProjekt, IReadOnlyList<KapitalwertRechner.Zahlungsbild>? bilder = null)
        {
            var tafeln = new List<ZahlungsreihenTafel>();
            for (int i = 0; i < WirtschaftlichkeitSzenario.Alle.Length; i++)
            {
                KapitalwertRechner.Zahlungsbild bild = bilder?[i] ?? Zahlungsrechnung(idProjekt, WirtschaftlichkeitSzenario.Alle[i]).Bild;
                var kumuliert = new double[bild.BarwertReihe.Length];
                double summe = 0.0;
                for (int t = 0; t < kumuliert.Length; t++) kumuliert[t] = summe += bild.BarwertReihe[t];
                Mehrjahresbild? mj = Mehrjahresbild.Baue(new VerlaufSerie
                {
                    IdProjekt = idProjekt, IstStamm = true, Bild = bild, Kumuliert = kumuliert, RestwertBarwert = bild.RestwertBarwert,
                });
                if (mj == null) continue;
                tafeln.Add(new ZahlungsreihenTafel
                {
                    IdStand = idProjekt,
                    Szenario = i,
                    Tafel = new ErgebnisMatrix
                    {
                        Spalten = new[] { Resource.WIRT_MJ_JAHR }.Concat(mj.Spalten.Select(s => s.Titel)).ToList(),
                        Zeilen = Enumerable.Range(0, mj.Jahre + 1).Select(t => new MatrixZeile
                        {
                            Schluessel = t.ToString(CultureInfo.InvariantCulture),
                            Titel = t.ToString(CultureInfo.CurrentCulture),
                            Zellen = mj.Spalten.Select(s => Euro(s.Wert(t))).ToList(),
                        }).ToList(),
                    },
                    Unterzeile = Resource.WIRT_MJ_RESTWERT_T + ": " + Euro(mj.RestwertBarwert) + " · "
                        + Resource.WIRT_ZEILE_NETTOBARWERT + ": " + Euro(mj.Kapitalwert),
                });
            }
            return tafeln;
        }

        /// <summary>
        /// Was Best und Worst abdecken: die Träger des Projekts mit ihren Preisen (<see cref="Traegerpreissatz.Lies"/>;
        /// ihre Kosten ändern Menge und Preissteigerung Energie der Szenarien) und, mit eingeschalteter
        /// PV-Vergütung (<see cref="PvStandLesen"/>), die PV, deren Erlös der Ertrag des Szenarios ändert; leer ohne beides.
        /// </summary>
        internal static string Szenarioabdeckung(int idProjekt)
        {
            var namen = Traegerpreissatz.Lies(idProjekt)
                .Where(s => s.ArbeitGuenstig.HasValue || s.ArbeitUnguenstig.HasValue || s.GrundGuenstig.HasValue || s.GrundUnguenstig.HasValue)
                .Select(s => s.Name).Where(n => n.Length > 0).ToList();
            if (PvStandLesen(idProjekt).Modell is { Aktiv: true }) namen.Add(Resource.WIRT_REIHE_PV);
            return namen.Count == 0 ? "" : Resource.WIRT_SZ_ABDECKUNG + ": " + string.Join(", ", namen);
        }

        /// <summary>
        /// Der Kapitalwertverlauf der Seite: je gewähltem Szenario der kumulierte Barwert über die
        /// Jahre (<see cref="KapitalwertRechner.Zahlungsbild.BarwertReihe"/>); das Jahr, in dem er
        /// die Null kreuzt, und der Barwert des Restwerts am Ende des Zeitraums (der den Kapitalwert
        /// schließt) stehen in den Zeilen darunter. Ohne gerechnetes Ergebnis kein Bild.
        /// </summary>
        internal static VerlaufDienste WirtVerlauf(int idProjekt)
        {
            VerlaufAnsicht? Zeichnen(VerlaufWahl wahl)
            {
                if (WirtErgebnis(idProjekt) == null) return null;
                var szenarien = Szenarien();
                var gewaehlt = (wahl?.Szenarien ?? szenarien.Select(s => s.Id).ToList()).Where(i => i >= 0 && i < szenarien.Count).ToList();
                var farben = new[] { Farbrolle.SERIE_1, Farbrolle.SERIE_2, Farbrolle.SERIE_3 };
                var reihen = new List<ChartRenderer.Reihe>();
                string nulldurchgang = "", restwert = "";
                int jahre = 0;
                foreach (int i in gewaehlt)
                {
                    var bild = Zahlungsrechnung(idProjekt, WirtschaftlichkeitSzenario.Alle[i]).Bild;
                    var kumuliert = new double[bild.BarwertReihe.Length];
                    double summe = 0.0;
                    for (int t = 0; t < kumuliert.Length; t++) kumuliert[t] = summe += bild.BarwertReihe[t];
                    jahre = Math.Max(jahre, kumuliert.Length - 1);
                    reihen.Add(new ChartRenderer.Reihe(szenarien[i].Name, kumuliert, farben[i % farben.Length]));
                    int kreuz = Array.FindIndex(kumuliert, w => w >= 0);
                    if (i == 0 && kreuz > 0) nulldurchgang = kreuz.ToString(CultureInfo.CurrentCulture) + " a";
                    if (i == 0 && bild.RestwertBarwert != 0)
                        restwert = string.Format(CultureInfo.CurrentCulture, "Restwert im Jahr {0}: Barwert {1}; Kapitalwert mit Restwert {2}",
                            kumuliert.Length - 1, Euro(bild.RestwertBarwert), Euro(summe + bild.RestwertBarwert));
                }
                double[] x = Enumerable.Range(0, jahre + 1).Select(t => (double)t).ToArray();
                return new VerlaufAnsicht
                {
                    Modell = ChartRenderer.SummenlinieModell(Resource.WIRT_KACHEL_KW, reihen, x, Math.Max(1, jahre / 10), 1000, "a", "€"),
                    Jahre = jahre,
                    Staende = new[] { (idProjekt, Projektbenennung(idProjekt)) },
                    GewaehlteStaende = new[] { idProjekt },
                    Szenarien = szenarien.Select(s => (s.Id, s.Name)).ToList(),
                    GewaehlteSzenarien = gewaehlt,
                    Nulldurchgangszeile = nulldurchgang,
                    Restwertzeile = restwert,
                };
            }
            return new VerlaufDienste
            {
                JahreVorgabe = WirtParameter(idProjekt).Betrachtungszeitraum,
                Zeichnen = Zeichnen,
                Berechnen = (jahre, wahl, abbruch) => System.Threading.Tasks.Task.FromResult(Zeichnen(wahl) ?? new VerlaufAnsicht()),
                NachExcel = wahl => VerlaufNachExcel(idProjekt, Zeichnen(wahl)),
            };
        }

        // ---- Vorgaben über Zins und Zeitraum hinaus ----------------------------------------

        private static readonly JsonSerializerOptions SATZ_JSON = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Liest die übrigen Vorgaben des Projekts (<see cref="WirtschaftlichkeitVorgabenSchema"/>):
        /// Einspeisevergütungen, KWKG-Stichtag und -Inbetriebnahme, die Szenariosätze Best/Worst und die
        /// Steuerwahlen (<see cref="PreisbestandteilSchema.STEUERWAHL"/>; leer gilt die Vorgabe).
        /// </summary>
        private static void WirtVorgabenLesen(WirtschaftlichkeitParameter p, int idProjekt)
        {
            if (!WirtschaftlichkeitVorgabenSchema.SPALTEN.Where(s => s.Tabelle == WirtschaftlichkeitVorgabenSchema.PROJEKT)
                    .All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Name))) return;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"Einspeiseverguetung\", \"EinspeiseverguetungKWK\", \"KWKG_Stichtag\", \"KWKG_Inbetriebnahme\", \"Szenario_Best\", \"Szenario_Worst\" "
                + "FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            if (dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            p.Einspeiseverguetung = Zahl(r[0]) ?? p.Einspeiseverguetung;
            p.EinspeiseverguetungKWK = Zahl(r[1]);
            p.KwkgStichtag = Datum(r[2]);
            p.KwkgInbetriebnahme = Datum(r[3]);
            p.SatzBest = Satz(r[4], WirtschaftlichkeitSzenario.BEST);
            p.SatzWorst = Satz(r[5], WirtschaftlichkeitSzenario.WORST);
            if (!PreisbestandteilSchema.SteuerwahlVorhanden(WirtschaftlichkeitVorgabenSchema.PROJEKT)) return;
            DataRow w = DataRepository.GetDataTable(
                "SELECT \"Unternehmensart\", \"Energiesteuer_Wahl\", \"Aufteilung_Methode\", \"Jahresnutzungsgrad\", \"Hocheffizienz_Nachweis\", "
                + "\"Raeumlicher_Zusammenhang\", \"Stromsteuer_Befreiung_Modus\" FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt)).Rows[0];
            string Wahl(object wert, string vorgabe) => Text(wert) is { Length: > 0 } t ? t : vorgabe;
            p.Unternehmensart = Wahl(w[0], p.Unternehmensart);
            p.EnergiesteuerWahl = Wahl(w[1], p.EnergiesteuerWahl);
            p.AufteilungMethode = Wahl(w[2], p.AufteilungMethode);
            p.Jahresnutzungsgrad = Zahl(w[3]);
            p.HocheffizienzNachweis = Ganz(w[4]) != 0;
            p.RaeumlicherZusammenhang = Ganz(w[5]) != 0;
            p.StromsteuerBefreiungModus = Wahl(w[6], p.StromsteuerBefreiungModus);
        }

        /// <summary>Schreibt die übrigen Vorgaben, auch die Steuerwahlen, an die Zeile des Projekts (die <see cref="SpeichereVorgaben"/> angelegt hat).</summary>
        private static bool WirtVorgabenSchreiben(WirtschaftlichkeitParameter p)
        {
            if (!WirtschaftlichkeitVorgabenSchema.SPALTEN.Where(s => s.Tabelle == WirtschaftlichkeitVorgabenSchema.PROJEKT)
                    .All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Name))) return true;
            object Db(object? w) => w ?? DBNull.Value;
            if (PreisbestandteilSchema.SteuerwahlVorhanden(WirtschaftlichkeitVorgabenSchema.PROJEKT)
                && DataRepository.ExecuteNonQuery(
                    "UPDATE \"Tab_ProjektWirtschaftlichkeit\" SET \"Unternehmensart\" = ?, \"Energiesteuer_Wahl\" = ?, \"Aufteilung_Methode\" = ?, \"Jahresnutzungsgrad\" = ?, "
                    + "\"Hocheffizienz_Nachweis\" = ?, \"Raeumlicher_Zusammenhang\" = ?, \"Stromsteuer_Befreiung_Modus\" = ? WHERE \"ID_Projekt\" = ?",
                    new DbParam("?", Db(p.Unternehmensart)), new DbParam("?", Db(p.EnergiesteuerWahl)), new DbParam("?", Db(p.AufteilungMethode)),
                    new DbParam("?", Db(p.Jahresnutzungsgrad)), new DbParam("?", p.HocheffizienzNachweis ? 1 : 0),
                    new DbParam("?", p.RaeumlicherZusammenhang ? 1 : 0), new DbParam("?", Db(p.StromsteuerBefreiungModus)), new DbParam("?", p.IdStamm)) == 0)
                return false;
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_ProjektWirtschaftlichkeit\" SET \"Einspeiseverguetung\" = ?, \"EinspeiseverguetungKWK\" = ?, \"KWKG_Stichtag\" = ?, "
                + "\"KWKG_Inbetriebnahme\" = ?, \"Szenario_Best\" = ?, \"Szenario_Worst\" = ? WHERE \"ID_Projekt\" = ?",
                new DbParam("?", p.Einspeiseverguetung), new DbParam("?", Db(p.EinspeiseverguetungKWK)),
                new DbParam("?", Db(p.KwkgStichtag?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))),
                new DbParam("?", Db(p.KwkgInbetriebnahme?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))),
                new DbParam("?", Db(p.SatzBest == null ? null : JsonSerializer.Serialize(p.SatzBest, SATZ_JSON))),
                new DbParam("?", Db(p.SatzWorst == null ? null : JsonSerializer.Serialize(p.SatzWorst, SATZ_JSON))),
                new DbParam("?", p.IdStamm)) > 0;
        }

        private static SzenarioSatz Satz(object w, string szenario)
        {
            string json = Text(w);
            if (json.Length == 0) return SzenarioSatz.Vorgabe(szenario);
            try
            {
                SzenarioSatz satz = JsonSerializer.Deserialize<SzenarioSatz>(json, SATZ_JSON) ?? SzenarioSatz.Vorgabe(szenario);
                satz.Szenario = szenario;
                return satz;
            }
            catch (JsonException)
            {
                return SzenarioSatz.Vorgabe(szenario);
            }
        }
    }
}
