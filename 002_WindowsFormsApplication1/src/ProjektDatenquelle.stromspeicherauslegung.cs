using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Seiten.Simulation;
using SpeicherEngine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wege der Stromspeicherauslegung, die an Projekt und Simulation reichen: die Vorprüfung
    /// der Eingaben (die Meldungen der Hilfe zur Stromspeicherauslegung), der Peakziel-Vorschlag
    /// aus der Lastreihe, der Simulationslauf des Projekts, die Projektflotte
    /// (<c>Tab_StromspeicherProjektflotte</c>, Schritt 364), die Übernahme der besten Variante und
    /// das Zurückschreiben des Leistungspreises an den Stromträger des Projekts.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Betriebsziele mit Peakziel.</summary>
        private static readonly FlottenBetriebsziel[] MIT_PEAKZIEL =
        {
            FlottenBetriebsziel.Peakshaving, FlottenBetriebsziel.MultiUse,
        };

        /// <summary>Ein Hinweis mit dem Text seiner Kennung (die Ressource, ohne sie der Schlüssel der Meldung).</summary>
        private static FlottenHinweis Hinweis(FlottenHinweisKennung kennung, FlottenHinweisStufe stufe, string text = null) => new()
        {
            Kennung = kennung,
            Stufe = stufe,
            Text = text ?? (R.ResourceManager.GetString(KiMeldungskennung.Fuer(kennung)) ?? KiMeldungskennung.Fuer(kennung)),
        };

        /// <summary>
        /// Die Vorprüfung der Eingaben. Schnell (während der Eingabe) nur aus den Eingaben: ein
        /// planendes Betriebsziel (<see cref="FlottenPlanerLage.IstPlanend"/>) mit archivierten Prognosen ohne geladene sperrt, ein unbrauchbarer
        /// Punkt der Lebensdauerkurve sperrt, ein Start-SoC auf dem Minimum ist ein Hinweis, fehlende
        /// oder auffällig kleine Betriebskosten (unter 0,1 % der Investition) warnen. Gründlich
        /// dazu aus der Lastreihe des ersten Projektjahrs: ein Peakziel unter dem Maximum der
        /// Tagesminima (ohne Netzladung) oder über der Referenzspitze warnt. Ohne Lastreihe oder
        /// Einheit meldet sich der Lauf selbst (<see cref="FlotteRechnen"/>).
        /// </summary>
        internal static IReadOnlyList<FlottenHinweis> SpeicherVorpruefung(int idProjekt, SpeicherOptimierungEingaben eingaben, bool gruendlich)
        {
            var liste = new List<FlottenHinweis>();
            var a = eingaben?.Auslegung ?? new SpeicherAuslegungKonfiguration();
            var k = a.Flotte ?? new FlottenStudieKonfiguration();
            var o = k.Optionen ?? new FlottenSimulationOptionen();
            var einheiten = (k.Einheiten ?? new List<FlottenEinheit>()).Where(e => e != null).ToList();
            if (FlottenPlanerLage.IstPlanend(o.Betriebsziel) && o.PrognoseArt == PrognoseArt.Projektdaten && !(a.FlottenPrognosen?.Count > 0))
                liste.Add(Hinweis(FlottenHinweisKennung.PrognoseFehlt, FlottenHinweisStufe.Sperre, R.FLOTTE_MSG_PROGNOSE_FEHLT));
            foreach (FlottenEinheit e in einheiten)
                if (FlottenPlausibilitaet.Kurvenbefund(e) is { } befund)
                    liste.Add(Hinweis(FlottenHinweisKennung.RainflowUngueltig, FlottenHinweisStufe.Sperre, (e.Name ?? "") + ": " + befund.Text));
            if (einheiten.Any(e => e.SocStart <= e.SocMin))
                liste.Add(Hinweis(FlottenHinweisKennung.StartSocAufMinimum, FlottenHinweisStufe.Hinweis));
            var kosten = new FlottenStudieKonfiguration { Einheiten = einheiten.Select(e => JsonSerializer.Deserialize<FlottenEinheit>(JsonSerializer.Serialize(e))).ToList() };
            DirekteKostenSetzen(kosten, a);
            double investition = FlottenWirtschaftlichkeit.Investition(kosten.Einheiten);
            double betrieb = kosten.Einheiten.Where(e => e.EigeneKosten).Sum(e => e.JaehrlicheFixeOpexEuro + e.JaehrlicheOpexEuroProKWhKapazitaet * e.KapazitaetKWh
                + e.JaehrlicheOpexEuroProKw * Math.Max(e.LadeleistungKw, e.EntladeleistungKw));
            bool ohneSatz = kosten.Einheiten.Any(e => !e.EigeneKosten || e.JaehrlicheFixeOpexEuro + e.JaehrlicheOpexEuroProKWhKapazitaet + e.JaehrlicheOpexEuroProKw + e.DurchsatzkostenEuroProKWhEntladung <= 0);
            if (einheiten.Count > 0 && ohneSatz)
                liste.Add(Hinweis(FlottenHinweisKennung.BetriebskostenFehlen, FlottenHinweisStufe.Hinweis));
            else if (investition > 0 && betrieb < investition / 1000.0)
                liste.Add(Hinweis(FlottenHinweisKennung.BetriebskostenSehrNiedrig, FlottenHinweisStufe.Warnung));
            if (!gruendlich) return liste;

            var jahre = Projektjahre(idProjekt, a);
            if (jahre.Count > 0 && jahre[0].Intervalle > 0 && MIT_PEAKZIEL.Contains(o.Betriebsziel) && o.WirtschaftlicherPeakZielwertKw is double ziel)
            {
                var (spitze, tagesminimum) = Lastkennwerte(jahre[0]);
                if (ziel < tagesminimum && !o.NetzladungErlaubt)
                    liste.Add(Hinweis(FlottenHinweisKennung.PeakzielUnterTagesminimum, FlottenHinweisStufe.Warnung));
                if (ziel > spitze)
                    liste.Add(Hinweis(FlottenHinweisKennung.PeakzielUeberReferenzspitze, FlottenHinweisStufe.Warnung));
            }
            return liste;
        }

        /// <summary>Die Referenzspitze und das Maximum der Tagesminima der Netzlast (Last ohne PV, nicht unter 0) eines Projektjahrs in kW.</summary>
        internal static (double Spitze, double Tagesminimum) Lastkennwerte(FlottenProjektjahr jahr)
        {
            int n = jahr.Intervalle;
            if (n == 0) return (0, 0);
            double[] netz = Enumerable.Range(0, n).Select(i => Math.Max(0, jahr.LastKw[i] - (i < jahr.PvKw.Length ? jahr.PvKw[i] : 0))).ToArray();
            int jeTag = Math.Max(1, (int)Math.Round(24.0 / (jahr.IntervallStunden > 0 ? jahr.IntervallStunden : 1)));
            double tagesminimum = 0;
            for (int t = 0; t < n; t += jeTag)
                tagesminimum = Math.Max(tagesminimum, netz.Skip(t).Take(jeTag).Min());
            return (netz.Max(), tagesminimum);
        }

        /// <summary>
        /// Der Peakziel-Vorschlag: aus der Lastreihe des ersten Projektjahrs die Referenzspitze
        /// weniger der Summe der Entladeleistungen der Flotte, nicht unter dem Maximum der
        /// Tagesminima (darunter könnte der Speicher an keinem Tag nachladen). Ohne Lastreihe der
        /// Rückfall (nicht aus der Reihe, Peakziel 0).
        /// </summary>
        internal static FlottenPeakZielVorschlag PeakZielVorschlagRechnen(int idProjekt, SpeicherOptimierungEingaben eingaben)
        {
            var a = eingaben?.Auslegung ?? new SpeicherAuslegungKonfiguration();
            double entladen = (a.Flotte?.Einheiten ?? new List<FlottenEinheit>()).Where(e => e != null).Sum(e => e.EntladeleistungKw);
            var jahre = Projektjahre(idProjekt, a);
            var kultur = CultureInfo.CurrentCulture;
            if (jahre.Count == 0 || jahre[0].Intervalle == 0)
                return new FlottenPeakZielVorschlag { SummeEntladeleistungKw = entladen, Herleitung = R.FLOTTE_MSG_PROJEKT_UNVOLLSTAENDIG };
            var (spitze, tagesminimum) = Lastkennwerte(jahre[0]);
            double ziel = Math.Max(tagesminimum, spitze - entladen);
            return new FlottenPeakZielVorschlag
            {
                PeakZielKw = ziel,
                ReferenzspitzeKw = spitze,
                TagesminimumMaxKw = tagesminimum,
                SummeEntladeleistungKw = entladen,
                AusReihe = true,
                Herleitung = string.Format(kultur, "max({0:0.#} kW; {1:0.#} kW − {2:0.#} kW) = {3:0.#} kW", tagesminimum, spitze, entladen, ziel),
            };
        }

        /// <summary>Höchstzahl der Läufe der Peakziel-Bestimmung.</summary>
        private const int PEAKZIEL_LAEUFE = 20;

        /// <summary>
        /// Bestimmt das Peakziel in Läufen der Flotte über das erste Projektjahr
        /// (<see cref="FlottenSimulation.Rechnen"/>, Betriebsziel wie eingestellt, ohne Peakziel
        /// Lastspitzenkappung, festes Ziel): der erste Lauf mit dem Vorschlag
        /// (<see cref="PeakZielVorschlagRechnen"/>, darunter reicht die Entladeleistung nicht); hält die
        /// Flotte ein Ziel nicht, zielt der nächste Lauf auf die verbliebene Spitze, danach auf die Mitte
        /// zwischen dem höchsten nicht gehaltenen und dem kleinsten gehaltenen Ziel. Gehalten ist ein Ziel,
        /// wenn der Netzbezug es um nicht mehr als die Toleranz (0,1 kW, ab 100 kW Spitze 0,1 %)
        /// übersteigt; konvergiert, wenn beide Grenzen um höchstens die Toleranz auseinanderliegen oder
        /// schon der Vorschlag gehalten wird. Das Ergebnis ist das kleinste gehaltene Ziel mit seiner
        /// verbliebenen Spitze; jeder Lauf meldet Ziel und Spitze. Ohne Lastreihe oder Einheit ein Fehler.
        /// </summary>
        internal static FlottenPeakZielErgebnis PeakZielBestimmenRechnen(int idProjekt, SpeicherOptimierungEingaben eingaben,
            Action<double?, string>? melden, CancellationToken abbruch)
        {
            var a = eingaben?.Auslegung ?? new SpeicherAuslegungKonfiguration();
            FlottenStudieKonfiguration k = a.Flotte == null ? new FlottenStudieKonfiguration() : SpeicherAuslegungKopie.Von(a.Flotte);
            k.Einheiten ??= new List<FlottenEinheit>();
            k.Optionen ??= new FlottenSimulationOptionen();
            if (k.Einheiten.Count == 0) throw new InvalidOperationException(R.FLOTTE_MSG_KEINE_EINHEITEN);
            var jahre = Projektjahre(idProjekt, a);
            if (jahre.Count == 0 || jahre[0].Intervalle == 0) throw new InvalidOperationException(R.FLOTTE_MSG_PROJEKT_UNVOLLSTAENDIG);
            FlottenPeakZielVorschlag vorschlag = PeakZielVorschlagRechnen(idProjekt, eingaben!);
            if (!MIT_PEAKZIEL.Contains(k.Optionen.Betriebsziel)) k.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
            k.Optionen.PeakZielAdaptiv = false;
            double toleranz = Math.Max(0.1, vorschlag.ReferenzspitzeKw * 0.001);
            var kultur = CultureInfo.CurrentCulture;
            double ziel = vorschlag.PeakZielKw;
            double? gehalten = null, verbleibend = null, verfehlt = null;
            int laeufe = 0;
            bool konvergiert = false;
            while (laeufe < PEAKZIEL_LAEUFE)
            {
                abbruch.ThrowIfCancellationRequested();
                k.Optionen.WirtschaftlicherPeakZielwertKw = ziel;
                FlottenLaufergebnis lauf = FlottenSimulation.Rechnen(k, jahre[0], a.FlottenPrognosen);
                laeufe++;
                var stand = new FlottenPeakZielFortschritt
                {
                    Lauf = laeufe, HoechsteLaeufe = PEAKZIEL_LAEUFE, PeakZielKw = ziel,
                    ErreichteSpitzeKw = lauf.NetzbezugKw.Length > 0 ? lauf.NetzbezugKw.Max() : 0,
                };
                melden?.Invoke((double)stand.Lauf / stand.HoechsteLaeufe, string.Format(kultur, "Lauf {0}: Ziel {1:0.#} kW, erreichte Spitze {2:0.#} kW",
                    stand.Lauf, stand.PeakZielKw, stand.ErreichteSpitzeKw));
                if (stand.ErreichteSpitzeKw <= ziel + toleranz) (gehalten, verbleibend) = (ziel, stand.ErreichteSpitzeKw);
                else verfehlt = ziel;
                if (gehalten is double g && (verfehlt is not double v0 || g - v0 <= toleranz))
                {
                    konvergiert = true;
                    break;
                }
                ziel = gehalten is double oben ? (verfehlt!.Value + oben) / 2 : Math.Max(stand.ErreichteSpitzeKw, ziel + toleranz);
            }
            double ergebnis = gehalten ?? ziel;
            string herleitung = string.Format(kultur, "{0} Läufe: Ziel {1:0.#} kW, verbleibende Spitze {2:0.#} kW; {3}; Referenzspitze {4:0.#} kW, Grundlast {5:0.#} kW",
                laeufe, ergebnis, verbleibend ?? ergebnis,
                verfehlt is double nicht ? string.Format(kultur, "{0:0.#} kW hält die Flotte nicht", nicht) : string.Format(kultur, "der Vorschlag {0} hält", vorschlag.Herleitung),
                vorschlag.ReferenzspitzeKw, vorschlag.TagesminimumMaxKw);
            melden?.Invoke(1, "");
            return new FlottenPeakZielErgebnis
            {
                PeakZielKw = ergebnis,
                VerbleibendeSpitzeKw = verbleibend ?? ergebnis,
                ReferenzspitzeKw = vorschlag.ReferenzspitzeKw,
                GrundlastKw = vorschlag.TagesminimumMaxKw,
                Laeufe = laeufe,
                Konvergiert = konvergiert,
                Herleitung = herleitung,
            };
        }

        /// <summary>
        /// Die Vorschau einer Zeitreihe der Eingaben: Last, PV oder Bezugspreis des ersten Projektjahrs
        /// (<see cref="Projektjahre"/>) als Jahresgang; ohne Werte der Grund (keine Datei, keine PV-Reihe
        /// des Projekts, leer).
        /// </summary>
        internal static SpeicherReihenvorschau SpeicherReihenvorschauBilden(int idProjekt, SpeicherOptimierungEingaben eingaben, SpeicherZeitreihenRolle rolle)
        {
            var a = eingaben?.Auslegung ?? new SpeicherAuslegungKonfiguration();
            FlottenProjektjahr? jahr = Projektjahre(idProjekt, a).FirstOrDefault();
            var (titel, achse, einheit, werte, farbe, quelle) = rolle switch
            {
                SpeicherZeitreihenRolle.LastVorgeben => (R.SPAUS_VORSCHAU_TITEL_LAST, R.SPAUS_VORSCHAU_ACHSE_LEISTUNG, "kW", jahr?.LastKw, Zeichnung.Farbrolle.STROM, a.Lastquelle),
                SpeicherZeitreihenRolle.PvVorgeben => (R.SPAUS_VORSCHAU_TITEL_PV, R.SPAUS_VORSCHAU_ACHSE_LEISTUNG, "kW", jahr?.PvKw, Zeichnung.Farbrolle.STROM_PV, a.PvQuelle),
                _ => (R.SPAUS_VORSCHAU_TITEL_BEZUG, R.SPAUS_VORSCHAU_ACHSE_PREIS, "€/kWh", jahr?.BezugspreisEuroProKWh, Zeichnung.Farbrolle.KOSTENPROFIL, a.Preisquelle),
            };
            var vorschau = new SpeicherReihenvorschau { Titel = titel, Einheit = einheit };
            if (werte is { Length: > 0 }) vorschau.Modell = Zeichnung.ChartRenderer.JahresverlaufModell(titel, werte, achse, farbe);
            else vorschau.Grund = quelle == SpeicherAuslegungQuelle.Datei ? R.SPAUS_VORSCHAU_GRUND_KEINE_DATEI
                : rolle == SpeicherZeitreihenRolle.PvVorgeben ? R.SPAUS_VORSCHAU_GRUND_KEINE_PV : R.SPAUS_VORSCHAU_GRUND_LEER;
            return vorschau;
        }

        /// <summary>Legt die Flotte als Projektflotte ab (eine vorhandene wird ersetzt), mit dem Zeitpunkt; leer bei Erfolg, sonst der Fehler.</summary>
        internal static string ProjektflotteAblegen(int idProjekt, FlottenStudieKonfiguration flotte)
        {
            if (flotte == null || !DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.FLOTTE)) return R.FLOTTE_MSG_NICHT_AKTIV;
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                v.Ausfuehren("DELETE FROM \"Tab_StromspeicherProjektflotte\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt));
                v.Ausfuehren("INSERT INTO \"Tab_StromspeicherProjektflotte\" (\"ID_Projekt\", \"Konfiguration\", \"Aktiviert\") VALUES (?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", JsonSerializer.Serialize(flotte, AuslegungJson)),
                    new DbParam("?", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)));
                v.Commit();
                return "";
            }
            catch (Exception ausnahme)
            {
                return ausnahme.Message;
            }
        }

        /// <summary>Nimmt die Projektflotte zurück; leer bei Erfolg, sonst der Fehler.</summary>
        internal static string ProjektflotteEntfernen(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.FLOTTE)) return "";
            try
            {
                DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_StromspeicherProjektflotte\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt));
                return "";
            }
            catch (Exception ausnahme)
            {
                return ausnahme.Message;
            }
        }

        /// <summary>
        /// Übernimmt die beste Konfiguration der Auslegung: als Flotte der abgelegten Einstellung des
        /// Projekts und als Projektflotte. Ohne beste Konfiguration (oder wenn die Flotte ohne Speicher
        /// gewann) der Fehler.
        /// </summary>
        internal static string BesteVarianteAblegen(int idProjekt, SpeicherFlottenErgebnis ergebnis)
        {
            var beste = ergebnis?.Auslegung?.BesteKonfiguration;
            if (beste == null || ergebnis.Auslegung.NullvarianteGewonnen) return R.FLOTTE_UEBERNAHME_KEINE_EINHEIT;
            var eingaben = AbgelegteEingaben(idProjekt).FirstOrDefault(p => p.Name.Length == 0)?.Eingaben ?? new SpeicherOptimierungEingaben();
            eingaben.Auslegung ??= new SpeicherAuslegungKonfiguration();
            eingaben.Auslegung.Flotte = beste;
            string fehler = EingabenAblegen(idProjekt, "", eingaben);
            return fehler.Length > 0 ? fehler : ProjektflotteAblegen(idProjekt, beste);
        }

        /// <summary>
        /// Schreibt den Leistungspreis (€/kW·a) an den Stromträger des Projekts: als Preisstand des
        /// Projekts ab heute mit seinem bisherigen Arbeits- und Grundpreis. Ohne Stromträger nichts.
        /// </summary>
        internal static void LeistungspreisZurueckschreiben(int idProjekt, double wert)
        {
            int traeger = KostenEmissionRechner.StromTraegerId(idProjekt);
            if (traeger <= 0 || !double.IsFinite(wert) || wert < 0) return;
            KostenEmissionRechner.PreisSatz(idProjekt, traeger, "Erwartet", out double? arbeit, out double? grund, out _);
            PreiseSchreiben(idProjekt, traeger, new EnergietraegerStand { Arbeitspreis = arbeit, Grundpreis = grund ?? 0, Leistungspreis = wert });
        }

        /// <summary>Der Simulationslauf des Projekts aus der Auslegung; Abbrechen über <paramref name="abbruch"/>.</summary>
        internal static async Task<Rueckmeldung> SpeicherSimulationslauf(int idProjekt, Action<double?, string> melden, CancellationToken abbruch)
        {
            try
            {
                int id = await Task.Run(() => new SimulationControl().Rechnen(idProjekt, melden, abbruch));
                return id > 0 ? Rueckmeldung.Still : new Rueckmeldung(false, R.SIMERG_ZUSTAND_NICHT_GERECHNET);
            }
            catch (OperationCanceledException)
            {
                return new Rueckmeldung(false, R.SIMERG_ZUSTAND_ABGEBROCHEN_KURZ);
            }
        }
    }
}
