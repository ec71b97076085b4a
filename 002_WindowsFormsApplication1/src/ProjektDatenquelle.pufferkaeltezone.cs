using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältezone der Pufferauslegung: ein Kältespeicher (<c>Verwendung</c> „Kaelte“) wird mit
    /// <see cref="KaeltezoneRechner"/> ausgelegt. Die Kältereihe ist der Kältebedarf des Projekts,
    /// wie die Simulation ihn liest (<see cref="SimulationControl.KaeltebedarfLesen"/>: Kältezeilen,
    /// Kühllastgänge, Kühlung der Gebäudeläufe), die Lader sind die Kältemaschinen der Kältefolge
    /// des Projekts (<see cref="Kaeltefolge.Lesen"/>). Eine Kühltagmaske führt das Projekt nicht:
    /// jeder Tag ist Kühltag (Vorgabe des Rechners). Die Übergabespreizung ist die des Projekts
    /// (<see cref="SimulationControl.AuslegungsspreizungKuehlung"/>), die Nachbarstufen die Katalogbehälter.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Kältebedarf des Projekts je Stunde, wie die Simulation ihn mit dem Klima seiner Region liest.</summary>
        private static double[] Kaeltereihe(int idProjekt)
        {
            int region = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt)));
            return SimulationControl.KaeltebedarfLesen(idProjekt, region > 0 ? GebaeudeBedarfCtrl.Klimastunden(region) : null);
        }

        /// <summary>
        /// Rechnet die Kältezone zum Puffer <paramref name="r"/> (Zeile aus <c>Tab_Pufferspeicher</c>)
        /// und füllt die Kältedaten der Seite; <paramref name="schwelleEin"/> ist die Einschaltschwelle
        /// des Puffers als Anteil (0: aus der Parameterdatei); <paramref name="ladefenster"/> die Stunden
        /// des Tages, in denen das Band laden darf (ohne: jede).
        /// </summary>
        private static PufferKaelteDaten Pufferkaelte(int idProjekt, DataRow r, double schwelleEin, bool[] ladefenster = null)
        {
            var P = PufferAuslegungParameter.Vorgabe();
            double[] reihe = Kaeltereihe(idProjekt);
            // Kaltwasser: der Rücklauf liegt über dem Vorlauf; die Spreizung ist der Betrag.
            double spreizung = Math.Abs((Zahl(r["Ruecklauf"]) ?? 0) - (Zahl(r["Vorlauf"]) ?? 0));
            double volumen = Zahl(r["Gesamtvolumen"]) ?? 0;
            double c = P.WertOder("Konstante.Wh_je_l_K", 1.16);
            var speicher = new KaeltespeicherEingang
            {
                KwhJeLiter = c * spreizung / 1000.0,
                VerlustJeStundeKwh = volumen > 0 ? HeizzoneRechner.KlasseCGrenzeW(volumen) / 1000.0 : 0,
                Reihe = reihe,
                SchwelleEin = schwelleEin > 0 ? schwelleEin : P.WertOder("Puffer.Schwelle_Ein", 0.1),
                SpreizungSpeicherK = spreizung,
                SpreizungUebergabeK = SimulationControl.AuslegungsspreizungKuehlung(idProjekt),
                Ladefenster = ladefenster,
                // Die Nachbarstufen sind die zur Kälte zugelassenen Behälter des Pufferkatalogs, wie in der Heizzone.
                Nenninhalte = DataRepository.TabelleVorhanden("Tab_Pufferspeicher_STAMM")
                    ? DataRepository.GetDataTable("SELECT \"Speichertyp\", \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher_STAMM\"").Rows.Cast<DataRow>()
                        .Where(k => PufferAuslegungsklasse.KatalogsatzZugelassen(PufferKlasse.Kaelte, false, Text(k[0]))).Select(k => Zahl(k[1]) ?? 0).ToList()
                    : Array.Empty<double>(),
            };
            var lader = new List<KaelteLaderEingang>();
            foreach (KaelteerzeugerEintrag a in Kaeltefolge.Lesen(idProjekt).Erzeuger.OrderBy(x => x.Platz))
            {
                if (a.Art != KaeltefolgeStufe.Kaeltemaschine) continue;
                KaeltemaschineModel m = a.IdGeraet > 0 ? KaeltemaschineCtrl.LadenStill(a.IdGeraet) : null;
                double leistung = m?.Nennkaelteleistung_kW ?? a.NennleistungKw ?? 0;
                lader.Add(new KaelteLaderEingang
                {
                    IdAnlage = a.AnlagenId,
                    Bezeichner = a.Bezeichner.Length > 0 ? a.Bezeichner : m?.Bezeichner ?? "",
                    NennleistungJeGeraetKw = leistung,
                    Anzahl = Math.Max(1, a.Anzahl),
                    MindestteillastAnteil = m?.Mindestteillast_Prozent is double mt ? mt / 100.0 : null,
                    Cd = m?.Taktverlustfaktor_Cd ?? 0.9,
                    Freikuehlregister = m?.Freikuehlung_Leistung_kW > 0,
                });
            }
            KaeltezoneErgebnis e = KaeltezoneRechner.Rechnen(speicher, lader);
            string Z(double w, string f) => w.ToString(f, CultureInfo.CurrentCulture);
            return new PufferKaelteDaten
            {
                Zustand = e.VolumenL.HasValue
                    ? "Bemessen nach " + (e.BemessenderSatz?.Bemessend ?? "") + " des Laders „" + (e.BemessenderSatz?.Lader.Bezeichner ?? "") + "“."
                    : lader.Count == 0 ? "Kein Kälteerzeuger in der Kältefolge des Projekts: kein Kriterium bemisst das Volumen."
                    : "Kein Kriterium bemisst das Volumen.",
                Reihenherkunft = "Kältebedarf des Projekts wie in der Simulation (Kältezeilen, Kühllastgänge, Kühlung der Gebäude): "
                    + Z(reihe.Where(x => x > 0).Sum() / 1000.0, "N1") + " MWh im Jahr.",
                Schwellenherkunft = "Einschaltschwelle " + Z(speicher.SchwelleEin * 100, "N0") + " %, Spreizung " + Z(spreizung, "N1")
                    + " K aus Vor- und Rücklauf des Puffers.",
                SpitzeKw = e.SpitzeKw,
                MittlereLastKw = e.MittlereLastKw,
                Kuehltage = e.Kuehltage,
                SperrdauerH = e.Saetze.Count > 0 ? e.Saetze.Max(s => s.LaengsteSperreH) : 0,
                FreieLadeleistungKw = e.FreieLadeleistungKw,
                EntladeleistungMinKw = e.EntladeleistungMinKw,
                VolumenL = e.VolumenL,
                KapazitaetKwh = e.KapazitaetKwh,
                StundenMittlererLast = e.StundenMittlererLast,
                Saetze = e.Saetze.Select((s, i) => new PufferKaelteSatzDaten(
                    s.Lader.Bezeichner, s.Kk1L, s.Kk2L, s.Kk3L, s.EmpfehlungL, s.Bemessend ?? "", i == e.Bemessend,
                    new[] { s.Kk1Weg, s.Kk2Weg, s.Kk3Weg }.Where(w => w != null).Select(w => w.Klartext).ToList(),
                    s.Hinweise.Select(h => h.Klartext).ToList())).ToList(),
                Spreizung = "Spreizung " + Z(e.Spreizung.SpeicherK, "N1") + " K, Übergabe " + Z(e.Spreizung.UebergabeK, "N1") + " K.",
                Waermeeintrag = e.WaermeeintragVorschlagKwhJeTag is double we ? "Wärmeeintrag " + Z(we, "N2") + " kWh/d (Grenze Effizienzklasse C)." : "",
                Leistungen = "Entladeleistung mindestens " + Z(e.EntladeleistungMinKw, "N1") + " kW, freie Ladeleistung " + Z(e.FreieLadeleistungKw, "N1") + " kW.",
                Betrieb = e.Betrieb is { } b ? Z(b.Starts, "N0") + " Starts, " + Z(b.Laufstunden, "N0") + " Laufstunden, Deckung " + Z(b.Deckungsgrad * 100, "N1") + " %." : "",
                Nachbarstufen = e.Nachbarstufen.Select(n => Z(n.VolumenL, "N0") + " l: " + Z(n.KapazitaetKwh, "N1") + " kWh" + (n.Empfohlen ? " (empfohlen)" : "")).ToList(),
                Kurve = e.Kurve.Select(p => new PufferKurvenpunktDaten(p.LeistungKw, p.VolumenL)).ToList(),
                Hinweise = e.Hinweise.Select(h => h.Klartext).ToList(),
            };
        }

        /// <summary>
        /// Übernimmt das Volumen der Kältezone in den geöffneten Kältespeicher (Verwendung bleibt
        /// „Kaelte“) mit dem Wärmeeintrag, den die Kältezone für es rechnet (Grenze der Effizienzklasse C,
        /// kWh/d); ohne bemessenes Volumen nichts.
        /// </summary>
        private static PufferUebernahmeErgebnis Kaelteuebernahme(int idProjekt, PufferAuslegungStartDaten start)
        {
            if (start.Kaelte?.VolumenL is not double v || !(v > 0))
                return new PufferUebernahmeErgebnis(false, start.Kaelte?.Zustand ?? "Keine Empfehlung zum Übernehmen.", 0);
            int id = PufferSpCtrl.AuslegungSchreiben(idProjekt, start.IdPuffer, start.PufferBezeichner, v, null, new PufferSpCtrl.KlassenSet(false, false, false, true));
            if (id <= 0) return new PufferUebernahmeErgebnis(false, "Der Puffer ließ sich nicht schreiben (Bezeichner oder Projekt fehlt).", 0);
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Bereitschaftsverluste\" = ? WHERE \"ID\" = ?",
                new DbParam("?", HeizzoneRechner.KlasseCGrenzeW(v) * 24.0 / 1000.0), new DbParam("?", id));
            return new PufferUebernahmeErgebnis(true, string.Format(CultureInfo.CurrentCulture, "{0:N0} l übernommen.", v), id);
        }
    }
}
