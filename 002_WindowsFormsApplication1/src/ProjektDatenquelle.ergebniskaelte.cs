/*
 * Fills the cooling part of the result page from one stored result: the chiller plant tab and the
 * cooling figures of the demand view. The partial method reads the energy demand row, the chiller
 * and heat-pump module rows, the cold deliveries and the buffer stores, and resolves each plant by
 * list position against the plant IDs read from the result tables. Local functions share the
 * current cold sequence (`stand`), so rated power, flow temperature and target stores come from
 * the plants as they are set up now. It also moves chiller electricity out of the boiler figure.
 * Then it builds the plant tab, and finally the demand figures, whose cold-sequence share is
 * computed last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>Die Kälteseite der Ergebnisseite: der Reiter der Kälteanlage und die Kältedaten des Bedarfs.</summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Anlage einer Zeile von <c>Tab_ErgebnisKaeltemaschine</c>.</summary>
        private sealed class ErgebnisAnlage
        {
            /// <summary>
            /// Plant ID of a result row; only this column is read, so each row maps to one plant
            /// for position-based pairing.
            /// </summary>
            public int ID_Anlage;
        }

        /// <summary>
        /// Die Kälteseite des Ergebnisses: der Kältebedarf mit Spitze und ungedecktem Rest
        /// (<c>Tab_ErgebnisEnergiebedarf</c>) und je Kältemaschinenanlage ihr Lauf
        /// (<c>Tab_ErgebnisKaeltemaschine</c>). Der Reiter der Kälteanlage steht, sobald eine
        /// Kältemaschine gerechnet ist; die Kältedaten des Bedarfs, sobald Kälte erhoben ist.
        /// Die Nennleistung ist die der Anlagen, wie sie jetzt im Projekt stehen.
        /// </summary>
        static partial void KaelteErgebnisLaden(SimulationErgebnisDaten d, ErgebnisModel e)
        {
            // A missing chiller list counts as empty, so later sums, Count and IndexOf calls work
            // without null checks.
            var km = e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>();
            ErgebnisEnergiebedarfModel eb = e.Energiebedarf;
            // Returns before touching `d` when cold was neither recorded nor computed by any
            // machine, so Kennzahlen, the tab and the demand figures stay as they were.
            if (!(eb?.KaelteErhoben ?? false) && km.Count == 0) return;

            // Demand, uncovered rest and peak load default to 0 when there is no demand row; later
            // lines rely on this, for example no coverage is given for 0 demand.
            double bedarf = eb?.Kaeltebedarf_Gesamt ?? 0, rest = eb?.Kaelterestbedarf ?? 0, last = eb?.Kaeltelast_Max ?? 0;
            // Die Kopplungen (Spalten Kopplung_* der Kältemaschinen und Wärmepumpenmodule) decken vor der Kältefolge.
            List<KopplungKennzahlen.Geraet> kopplung = KopplungKennzahlen.Geraete(e);
            // Total cold production includes the coupled devices as well as the machines, so the
            // yearly EER and the tab's generation figure count both.
            double kaelte = km.Sum(m => m.Kaelteproduktion_MWh) + kopplung.Sum(g => g.Kaelte);
            double strom = km.Sum(m => m.Stromverbrauch_MWh), hilfs = km.Sum(m => m.Hilfsstrom_MWh);
            // Cycling electricity is part of `strom`; the tab later shows the compressor share as
            // `strom - takt`, for example 40 − 5 = 35 MWh.
            double takt = km.Sum(m => m.Taktstrom_MWh ?? 0);
            // Energy efficiency ratio as cold over electricity, null when there is no electricity;
            // for example 300 MWh cold and 100 MWh electricity give 3.0.
            double? Eer(double k, double s) => s > 0 ? k / s : (double?)null;
            // Coverage is computed from the covered part (demand minus rest) and stays null
            // without demand, so no percentage of zero is shown.
            double? deckung = bedarf > 0 ? SimulationRunner.DeckungProzent(bedarf - rest, bedarf) : (double?)null;
            // Eine Zeile ohne Kältemaschine ist eine Wärmepumpe im Kühlbetrieb; ihre Anlage steht in ID_Anlage.
            KaeltefolgeStand stand = Kaeltefolge.Lesen(d.IdProjekt);
            // The cold sequence as it is stored now; plant lookups, storage names and target
            // stores below all read this one snapshot.
            var erzeuger = stand.Erzeuger;
            // Unknown storage IDs yield an empty name rather than null, so display strings never
            // hold null.
            string Speichername(int id) => stand.Kaeltespeicher.FirstOrDefault(p => p.ID == id)?.Bezeichner ?? "";
            // The code pairs `km[i]` with `idAnlagen[i]` throughout, so both lists must come in
            // the same row order for the same result.
            var idAnlagen = ErgebnisCtrl.Zeilen<ErgebnisAnlage>("Tab_ErgebnisKaeltemaschine", e.ID).Select(z => z.ID_Anlage).ToList();
            // A row without a chiller ID is treated as a heat pump in cooling mode, which chooses
            // the posting key, the flow fallback and the cooling-mode list.
            bool Wp(ErgebnisKaeltemaschineModel m) => m.ID_Kaeltemaschine == null;
            KaelteerzeugerEintrag Anlage(ErgebnisKaeltemaschineModel m)
            {
                // Matches first by the plant ID at the same position and, if that gives nothing,
                // by chiller device ID among chiller entries; null when neither matches.
                int i = km.IndexOf(m);
                return erzeuger.FirstOrDefault(a => i < idAnlagen.Count && a.AnlagenId == idAnlagen[i])
                    ?? erzeuger.FirstOrDefault(a => a.Art == KaeltefolgeStufe.Kaeltemaschine && a.IdGeraet == m.ID_Kaeltemaschine);
            }
            // Rated power of the plant times the unit count, with at least one unit: 100 kW with
            // Anzahl 0 gives 100 kW, with Anzahl 3 gives 300 kW; an unresolved plant gives 0.
            double Nenn(ErgebnisKaeltemaschineModel m) => (Anlage(m)?.NennleistungKw ?? 0) * Math.Max(1, m.Anzahl);
            int Vorlauf(ErgebnisKaeltemaschineModel m)
            {
                var a = Anlage(m);
                // Flow temperature comes from the plant entry, else from the stored chiller
                // device; heat-pump rows have no device ID, so they skip the second source.
                double? v = a?.KuehlVorlaufC ?? (m.ID_Kaeltemaschine is int id ? KaeltemaschineCtrl.LadenStill(id)?.Kuehl_Vorlauf : null);
                // Falls back to a heat-pump or chiller default, then rounds with Math.Round's
                // default to-even rule: 6.5 becomes 6 and 7.5 becomes 8.
                return (int)Math.Round(v ?? (Wp(m) ? KuehlerzeugerKatalogCtrl.BEZUG_KALTWASSER_C : Kaeltemaschine.KALTWASSER_VORGABE_C));
            }

            // Die Stromseite rechnet den Strom der Kessel als Rest des Strombedarfs; der Kältestrom
            // gehört zur Kältestufe.
            if (d.Kennzahlen != null && strom + hilfs > 0)
            {
                // The chiller electricity including auxiliary power is booked both as the cooling
                // stage and as its generator stage.
                d.Kennzahlen.KaeltestromStufeMwh = d.Kennzahlen.KaeltestromErzeugerStufeMwh = strom + hilfs;
                // Boiler electricity is reduced by the chiller share; for example 50 − 12 = 38
                // MWh, while 10 − 12 clips to 0 so no negative or tiny leftover appears.
                double kessel = d.Kennzahlen.KesselStromverbrauchMwh - (strom + hilfs);
                d.Kennzahlen.KesselStromverbrauchMwh = kessel > 1e-9 ? kessel : 0;
                // The electric boiler row in the electricity series is replaced by a copy whose
                // Vorhanden flag follows the reduced boiler figure, so it disappears when nothing
                // is left.
                d.Stromgang.Reihen = d.Stromgang.Reihen
                    .Select(r => r.Schluessel == "ELEKTROKESSEL" ? r with { Vorhanden = d.Kennzahlen.KesselStromverbrauchMwh > 0 } : r).ToList();
            }

            // Die Stunden mit Ladewunsch eines Kältespeichers als Quelle: die des Moduls der Wärmepumpe, deren Quelle er ist.
            var module = e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>();
            // Module rows pair by position with these plant IDs, in the same way chillers pair
            // with `idAnlagen`.
            var wpAnlagen = ErgebnisCtrl.Zeilen<ErgebnisAnlage>("Tab_ErgebnisWaermepumpeModul", e.ID).Select(z => z.ID_Anlage).ToList();
            // Takes the first module that has charge-request hours and whose plant's cold store is
            // the given one; with no such module the nullable result is null.
            int? Ladewunsch(int idPuffer) => module.Where((m, i) => i < wpAnlagen.Count && m.Quelle_Ladewunsch_Stunden.HasValue
                && Kaeltespeicherquelle.KaeltespeicherDerAnlage(d.IdProjekt, wpAnlagen[i]) == idPuffer).Select(m => m.Quelle_Ladewunsch_Stunden).FirstOrDefault();

            // Der Zielkältespeicher einer Anlage: ihre Zeile „PufferKaelte“, wie der Lauf ihn liest.
            var lieferzeilen = KaelteversorgungCtrl.Lieferzeilen(d.IdProjekt);
            string Zielkaeltespeicher(int anlage)
            {
                // A throwaway plant record only carries the plant ID in and the chosen target
                // store out of ZielspeicherSetzen; the name is empty when the store is unknown.
                var ziel = new KaelteversorgungCtrl.Sorptionsanlage { AnlagenId = anlage };
                KaelteversorgungCtrl.ZielspeicherSetzen(d.IdProjekt, ziel, lieferzeilen, stand);
                return Speichername(ziel.Zielspeicher);
            }

            // The plant tab and everything in this block exist only when at least one machine row
            // was computed; otherwise d.Kaelteanlage is left unset here.
            d.ReiterKaelteanlage = km.Count > 0;
            if (d.ReiterKaelteanlage)
            {
                // Die Lieferungen je Anlage und Senke (Tab_ErgebnisKaeltelieferung), die Quelle nach ihrer Zeile im Lauf, ein Kältespeicher mit seinem Namen.
                var lieferung = (e.Kaeltelieferung ?? new List<ErgebnisKaeltelieferungModel>()).Select(l => new SimulationErgebnisCtrl.KaelteanlageLieferZeile
                {
                    Quelle = l.ID_Puffer_Quelle is int q ? Speichername(q) : l.ID_Anlage is int a && idAnlagen.IndexOf(a) is int i && i >= 0 && i < km.Count ? km[i].Bezeichner ?? ""
                        : erzeuger.FirstOrDefault(x => x.AnlagenId == l.ID_Anlage)?.Bezeichner ?? "",
                    Quellart = l.Quellart,
                    Senke = l.Senke,
                    SenkeName = l.ID_Puffer_Senke is int z ? string.Format(MyResource.Resource.KSL_SENKE_SPEICHER, Speichername(z)) : KaelteSenkeName(l.Senke),
                    Mwh = l.Kaelte_MWh,
                    Stunden = l.Stunden,
                }).ToList();
                // Sink names of the deliveries this machine made as a plant source, without
                // duplicates; `lieferung` is parallel to the delivery rows, so the same index
                // yields the display row.
                List<string> Versorgt(ErgebnisKaeltemaschineModel m)
                {
                    int i = km.IndexOf(m);
                    return (e.Kaeltelieferung ?? new List<ErgebnisKaeltelieferungModel>())
                        .Where(l => i < idAnlagen.Count && l.ID_Anlage == idAnlagen[i] && l.Quellart == KaeltelieferungSchema.QUELLART_ANLAGE)
                        .Select(l => lieferung[e.Kaeltelieferung.IndexOf(l)].SenkeName).Distinct().ToList();
                }
                // Die Kältespeicher des Laufs: ihre Zeilen in Tab_ErgebnisPufferspeicher mit der Verwendung Kälte.
                var kaeltespeicher = (e.Pufferspeicher ?? new List<ErgebnisPufferspeicherModel>()).Where(p => p.Verwendung == SimulationPufferspeicher.VERWENDUNG_KAELTE).ToList();
                // Storage energies are divided by 1000 for MWh, so the stored totals are in kWh;
                // full cycles are charge over capacity, for example 50000 kWh into 1000 kWh gives
                // 50, and 0 for zero capacity.
                var speicher = kaeltespeicher.Select(p => new SimulationErgebnisCtrl.KaelteanlageSpeicherZeile
                    {
                        Bezeichner = p.Bezeichner ?? "",
                        KapazitaetKwh = p.Kapazitaet,
                        LadungMwh = p.Ladung_gesamt / 1000.0,
                        EntladungMwh = p.Entladung_gesamt / 1000.0,
                        VerlusteMwh = p.Verluste_gesamt / 1000.0,
                        Vollzyklen = p.Kapazitaet > 0 ? p.Ladung_gesamt / p.Kapazitaet : 0,
                        KaelteueberlaufMwh = p.Kaelteueberlauf_MWh ?? 0,
                        LadungKopplungMwh = p.Ladung_Kopplung_MWh,
                        LadewunschStunden = Ladewunsch(p.ID_Pufferspeicher),
                        // Wer den Speicher lud: die Ladungen der Lieferung mit ihm als Senke, je Quelle.
                        Lader = lieferung.Where((l, i) => e.Kaeltelieferung[i].ID_Puffer_Senke == p.ID_Pufferspeicher)
                            .GroupBy(l => (l.Quelle, l.Quellart)).Select(g => new SimulationErgebnisCtrl.KaelteanlageLadung
                            {
                                Bezeichner = g.Key.Quelle, Quellart = g.Key.Quellart, Mwh = g.Sum(l => l.Mwh),
                            }).ToList(),
                    }).ToList();
                // Builds one posting per machine; a source's posting later shows what went
                // straight to demand, while stores get their own postings below.
                var posten = km.Select(m =>
                {
                    string schluessel = Wp(m) ? Kaelteanlagebilanz.WP_KUEHLBETRIEB : Kaelteanlagebilanz.KAELTEMASCHINE;
                    // The sequence number counts only rows of the same kind: for [chiller A, heat
                    // pump B, chiller C] A gets 0, B 0 and C 1, so row keys stay unique per key.
                    int folge = km.Where(x => Wp(x) == Wp(m)).ToList().IndexOf(m);
                    return new SimulationErgebnisCtrl.KaelteanlagePosten
                    {
                        Schluessel = schluessel,
                        Reihe = schluessel + "_" + folge,
                        Bezeichner = m.Bezeichner ?? "",
                        Folge = folge,
                        // Was die Anlage in einen Kältespeicher lud, deckt dessen Posten; die Kälte einer gekoppelten
                        // Sorptionsmaschine hält ihre Speicherladung nicht (Sorption_Speicherladung_Kaelte_MWh), die einer
                        // Maschine der Kältefolge schon.
                        Mwh = m.Kaelteproduktion_MWh + (SorptionKennzahlen.IstGekoppelt(m) ? m.Sorption_Speicherladung_Kaelte_MWh ?? 0 : 0) - (e.Kaeltelieferung ?? new List<ErgebnisKaeltelieferungModel>())
                            .Where(l => l.ID_Puffer_Senke != null && l.Quellart == KaeltelieferungSchema.QUELLART_ANLAGE
                                && l.ID_Anlage == idAnlagen.ElementAtOrDefault(km.IndexOf(m))).Sum(l => l.Kaelte_MWh),
                    };
                }).ToList();
                // Je Kältespeicher, der an den Bedarf gab, sein Posten; darunter, wer ihn lud.
                posten.AddRange(kaeltespeicher.Select((p, i) => new SimulationErgebnisCtrl.KaelteanlagePosten
                {
                    Schluessel = Kaelteanlagebilanz.SPEICHER,
                    Reihe = Kaelteanlagebilanz.SPEICHER + "_" + i,
                    Bezeichner = speicher[i].Bezeichner,
                    Folge = i,
                    Mwh = (e.Kaeltelieferung ?? new List<ErgebnisKaeltelieferungModel>()).Where(l => l.ID_Puffer_Quelle == p.ID_Pufferspeicher).Sum(l => l.Kaelte_MWh),
                    GeladenVon = speicher[i].Lader,
                }).Where(p => p.Mwh > 0));
                // Coupling postings go to the front, giving the order couplings, machines, stores
                // that gave cold, then the uncovered rest.
                posten.InsertRange(0, kopplung.Select((g, i) => new SimulationErgebnisCtrl.KaelteanlagePosten
                {
                    Schluessel = Kaelteanlagebilanz.KOPPLUNG,
                    Reihe = Kaelteanlagebilanz.KOPPLUNG + "_" + i,
                    Bezeichner = g.Bezeichner,
                    Folge = i,
                    Mwh = g.Kaelte,
                }));
                // The uncovered rest appears as its own posting only when positive.
                if (rest > 0)
                    posten.Add(new SimulationErgebnisCtrl.KaelteanlagePosten
                    {
                        Schluessel = Simulationsbilder.REIHE_UNGEDECKT,
                        Reihe = Simulationsbilder.REIHE_UNGEDECKT,
                        Mwh = rest,
                    });
                var sorptionszeilen = SorptionBerichtszeile.Sammeln(d.IdProjekt);
                // Process demand defaults to 0; room and process apply together only when both
                // parts remain, so 100 MWh demand with 40 MWh process is true and with 100 MWh
                // process is false.
                double prozess = eb?.KaeltebedarfProzessMwh ?? 0;
                d.Kaelteanlage = new SimulationErgebnisCtrl.KaelteanlageErgebnis
                {
                    KaeltebedarfMwh = bedarf,
                    KaelteerzeugungMwh = kaelte,
                    UngedecktMwh = rest,
                    DeckungsgradProzent = deckung,
                    NennleistungKw = km.Sum(Nenn),
                    KaeltelastMaxKw = last,
                    KaeltestromMwh = strom + hilfs,
                    VerdichterstromMwh = strom - takt,
                    HilfsstromMwh = hilfs,
                    TaktstromMwh = takt,
                    EerJahreswert = Eer(kaelte, strom + hilfs),
                    DeckungJeErzeuger = posten,
                    MitLieferzuordnung = lieferung.Any(l => l.Quellart == KaeltelieferungSchema.QUELLART_ANLAGE),
                    // Raum- und Prozesskälte zugleich, wie der Lauf den Prozessteil schreibt (Schritt 247).
                    RaumUndProzess = prozess > 0 && bedarf - prozess > 1e-9,
                    Kopplung = kopplung.Select(g => KopplungZeile(g, e, idAnlagen, km, Zielkaeltespeicher)).ToList(),
                    Lieferung = lieferung,
                    Erzeuger = km.Select(m => new SimulationErgebnisCtrl.KaelteanlageErzeugerZeile
                    {
                        Bezeichner = m.Bezeichner ?? "",
                        Kaeltemaschine = !Wp(m),
                        Sorption = SorptionKennzahlen.IstSorption(m),
                        // Eine gekoppelt angetriebene Sorptionsmaschine deckt als Vorstufe vor der Kältefolge.
                        VorDerKaeltefolge = SorptionKennzahlen.IstSorption(m) && SorptionKennzahlen.IstGekoppelt(m, SorptionKennzahlen.Zeile(m, sorptionszeilen)),
                        Vorlauf = Vorlauf(m),
                        NennleistungKw = Nenn(m),
                        KaelteMwh = m.Kaelteproduktion_MWh,
                        FreiMwh = m.FreieKuehlung_MWh,
                        StromMwh = m.Stromverbrauch_MWh + m.Hilfsstrom_MWh,
                        Eer = Eer(m.Kaelteproduktion_MWh, m.Stromverbrauch_MWh + m.Hilfsstrom_MWh),
                        Starts = m.Starts ?? 0,
                        Taktstunden = m.Taktstunden,
                        TaktstromKwh = (m.Taktstrom_MWh ?? 0) * 1000.0,
                        Teillaststunden = m.Teillaststunden,
                        Versorgt = Versorgt(m),
                    }).ToList(),
                    Kuehlbetrieb = km.Where(Wp).Select(m => new SimulationErgebnisCtrl.KaelteanlageKuehlbetriebZeile
                    {
                        Bezeichner = m.Bezeichner ?? "",
                        Vorlauf = Vorlauf(m),
                        KaelteMwh = m.Kaelteproduktion_MWh,
                        FreiMwh = m.FreieKuehlung_MWh,
                        FreiStunden = m.FreieKuehlung_Stunden,
                        StromMwh = m.Stromverbrauch_MWh + m.Hilfsstrom_MWh,
                        NetzbezugMwh = m.Kaeltestrom_Netzbezug_MWh ?? 0,
                        Eer = Eer(m.Kaelteproduktion_MWh, m.Stromverbrauch_MWh + m.Hilfsstrom_MWh),
                        Kuehltraeger = Anlage(m)?.KuehltraegerId ?? 0,
                        EigenerZaehler = Anlage(m)?.EigenerZaehler ?? false,
                    }).ToList(),
                    // Je Kältemaschine mit eigenem Rückkühlwerk dessen Kennzahlen (Schritt 444), eine mit Freikühlung auch ohne Werk.
                    Rueckkuehlung = km.Where(m => m.Ventilatorstrom_MWh.HasValue || m.FreieKuehlung_Teil_MWh > 0 || !Wp(m) && m.FreieKuehlung_MWh > 0).Select(m => new SimulationErgebnisCtrl.KaelteanlageRueckkuehlZeile
                    {
                        Bezeichner = m.Bezeichner ?? "",
                        VentilatorstromMwh = m.Ventilatorstrom_MWh ?? 0,
                        TemperaturMittelC = m.Rueckkuehltemperatur_Mittel,
                        WasserM3 = m.Wasser_m3 ?? 0,
                        Stunden = m.Stunden_Rueckkuehlwerk ?? 0,
                        StundenNass = m.Stunden_Nass ?? 0,
                        StundenUeberlast = m.Stunden_Ueberlast ?? 0,
                        TeilFreiMwh = m.FreieKuehlung_Teil_MWh ?? 0,
                        TeilFreiStunden = m.FreieKuehlung_Teil_Stunden ?? 0,
                        GanzFreiMwh = m.FreieKuehlung_MWh - (m.FreieKuehlung_Teil_MWh ?? 0),
                        GanzFreiStunden = m.FreieKuehlung_Stunden - (m.FreieKuehlung_Teil_Stunden ?? 0),
                    }).ToList(),
                    // Je Sorptionsmaschine ihr Antrieb; die Quellen des gekoppelten Wegs, beim externen der Antriebsträger.
                    Sorption = SorptionKennzahlen.Geraete(e, sorptionszeilen).Select(g => new SimulationErgebnisCtrl.KaelteanlageSorptionZeile
                    {
                        Bezeichner = g.Bezeichner,
                        Gekoppelt = g.Gekoppelt,
                        KaelteMwh = g.Kaelte,
                        AntriebMwh = g.Antrieb,
                        AntriebPlanMwh = g.AntriebPlan,
                        AntriebFehlMwh = g.Fehl,
                        AntriebVerlustMwh = g.Verlust,
                        Quellen = (g.Gekoppelt || g.Traeger.Length == 0 ? g.Quellen : new List<SorptionKennzahlen.Quelle> { new(0, g.Traeger, g.Antrieb, null) })
                            .Select(q => new SimulationErgebnisCtrl.KaelteanlageSorptionQuelle { Bezeichner = q.Name, Mwh = q.WaermeMwh, VorlaufMittelC = q.VorlaufC }).ToList(),
                        HilfsstromMwh = g.Hilfsstrom,
                        RueckkuehlungMwh = g.Rueckkuehlung,
                        Waermeverhaeltnis = g.Waermeverhaeltnis,
                        Stunden = g.Stunden ?? 0,
                        Starts = g.Starts ?? 0,
                        GrenzstundenAntrieb = g.GrenzAntrieb ?? 0,
                        GrenzstundenKuehlwasser = g.GrenzKuehlwasser ?? 0,
                        GrenzstundenKaltwasser = g.GrenzKaltwasser ?? 0,
                    }).ToList(),
                    Speicher = speicher,
                };
            }

            // The demand figures are independent of the plant tab and are set whenever the demand
            // view exists, even with no machine rows.
            if (d.Bedarf == null) return;
            // Die Herkunft des Kältebedarfs: Gebäude und Kühllastgänge, wie der Lauf sie getrennt schreibt, der Rest aus den Kältezeilen.
            double gebaeude = eb?.KaeltebedarfGebaeudeMwh ?? 0, lastgang = eb?.KaeltebedarfLastgangMwh ?? 0;
            // The profile part is what demand leaves after building and load-curve parts, never
            // negative: 100 − 60 − 50 clips to 0.
            double profil = Math.Max(0, bedarf - gebaeude - lastgang);
            // Full-load hours turn demand from MWh into kWh over the peak in kW: 500 MWh at 250 kW
            // gives 2000 h; null without a peak. Origin rows with 0 MWh are dropped. The part-load
            // tiles cover chillers only, and their EER uses compressor electricity without
            // auxiliary power, unlike the tab's per-machine EER.
            d.Bedarf.Kaelte = new KaelteDaten
            {
                KaeltebedarfMwh = bedarf,
                KaeltelastMaxKw = last,
                VollbenutzungsstundenH = last > 0 ? bedarf * 1000.0 / last : (double?)null,
                KaelterestbedarfMwh = rest,
                DeckungsgradProzent = deckung,
                KaeltestromMwh = strom + hilfs,
                EerJahreswert = Eer(kaelte, strom + hilfs),
                MitKaelteerzeuger = km.Count > 0,
                GebaeudeMwh = gebaeude,
                ProfilMwh = profil,
                Herkunft = new[]
                {
                    new KaelteherkunftZeile(MyResource.Resource.CHART_LEGENDE_KAELTE_GEBAEUDE, gebaeude, false, "GEBAEUDE"),
                    new KaelteherkunftZeile(MyResource.Resource.CHART_LEGENDE_KAELTE_LASTGANG, lastgang, false, "LASTGANG"),
                    new KaelteherkunftZeile(MyResource.Resource.CHART_LEGENDE_KAELTE_PROFIL, profil, false, "PROFIL"),
                }.Where(z => z.Mwh > 0).ToArray(),
                Teillast = km.Where(m => !Wp(m)).Select(m => new KaeltemaschineTeillastKachel(
                    m.Bezeichner ?? "",
                    (m.Taktstrom_MWh ?? 0) * 1000.0,
                    m.Starts,
                    // The share of part-load hours needs the running hours, which the result does not carry.
                    null,
                    m.Lastgrad_Mittel,
                    Eer(m.Kaelteproduktion_MWh, m.Stromverbrauch_MWh))).ToList(),
            };
            // The call comes after Kaelte is assigned and before DezentralMwh is read, so anything
            // it writes there is seen by the share computed below.
            KaelteDezentralLaden(d, e);
            // „davon Kältefolge“: die Deckung des Bedarfs ohne dezentralen und gekoppelten Teil, wie der Export sie rechnet.
            d.Bedarf.Kaelte.DeckungsgradKaeltefolgeProzent = KaelteDeckungsgrad.DavonKaeltefolge(km.Sum(m => m.Kaelteproduktion_MWh),
                d.Bedarf.Kaelte.DezentralMwh, bedarf, kopplung.Sum(g => g.Kaelte));
        }

        /// <summary>Der Anzeigename einer Kältesenke; eine unbekannte mit ihrem Schlüssel.</summary>
        private static string KaelteSenkeName(string senke) => senke switch
        {
            "Raumkuehlung" => MyResource.Resource.KSL_SENKE_RAUM,
            "Prozesskaelte" => MyResource.Resource.KSL_SENKE_PROZESS,
            _ => senke ?? "",
        };

        /// <summary>
        /// Die Zeile einer Kopplung im Reiter: ihre Kennzahlen (<see cref="KopplungKennzahlen"/>) und die Ziele, die ihre
        /// Anlage jetzt führt; die Anlage nach der Ergebniszeile gleicher Stelle und gleichen Namens.
        /// </summary>
        private static SimulationErgebnisCtrl.KaelteanlageKopplungZeile KopplungZeile(KopplungKennzahlen.Geraet g, ErgebnisModel e,
            IReadOnlyList<int> idAnlagen, List<ErgebnisKaeltemaschineModel> km, Func<int, string> zielkaeltespeicher)
        {
            // The machine row is found by equal name and presence of coupling hours; -1 when none
            // matches.
            int i = km.FindIndex(m => m.Bezeichner == g.Bezeichner && m.Kopplung_Stunden.HasValue);
            var module = e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>();
            // Heat-pump couplings are found among the modules by module name, again requiring
            // coupling hours.
            int j = module.FindIndex(m => m.Modul == g.Bezeichner && m.Kopplung_Stunden.HasValue);
            List<int> wpAnlagen = g.IstWaermepumpe ? ErgebnisCtrl.Zeilen<ErgebnisAnlage>("Tab_ErgebnisWaermepumpeModul", e.ID).Select(z => z.ID_Anlage).ToList() : new List<int>();
            // The plant ID is taken at the found row's position in the matching ID list, or 0 when
            // the row is missing or past the end of that list.
            int anlage = g.IstWaermepumpe ? (j >= 0 && j < wpAnlagen.Count ? wpAnlagen[j] : 0)
                : i >= 0 && i < idAnlagen.Count ? idAnlagen[i] : 0;
            Kopplungsziele ziele = KaeltemaschineAnlageCtrl.KopplungszieleLesen(anlage);
            // The heat target becomes a display label: process heat, or a heating-circuit label
            // chosen by demand type with both as default; any other text is shown trimmed as it
            // is, and a missing target gives an empty string.
            string waerme = (ziele.Waermeziel?.Ziel ?? "").Trim() switch
            {
                "Prozesswaerme" => MyResource.Resource.KMK_KWN_ZIEL_PROZESSWAERME,
                "Heizkreis" => (ziele.Waermeziel.Bedarfsart ?? "").Trim() switch
                {
                    "Heizung" => MyResource.Resource.KMK_KWN_ZIEL_HK_HEIZUNG,
                    "Warmwasser" or "Brauchwasser" => MyResource.Resource.KMK_KWN_ZIEL_HK_WARMWASSER,
                    _ => MyResource.Resource.KMK_KWN_ZIEL_HK_BEIDES,
                },
                var z => z,
            };
            // For an index of -1, ElementAtOrDefault yields null, so the storage figures stay null
            // when no row matched. The target buffer is empty when the plant loads nothing in the
            // cascade.
            return new SimulationErgebnisCtrl.KaelteanlageKopplungZeile
            {
                Bezeichner = g.Bezeichner,
                Waermepumpe = g.IstWaermepumpe,
                Kaelteziel = ziele.Kaelteziel == null ? "" : KaelteSenkeName(ziele.Kaelteziel.Ziel?.Trim()),
                Waermeziel = waerme,
                KaelteMwh = g.Kaelte,
                WaermeMwh = g.Waerme,
                StromMwh = g.Strom + g.Hilfsstrom,
                UeberschussWaermeMwh = g.UeberschussWaerme,
                UeberschussKaelteMwh = g.UeberschussKaelte,
                Gesamtleistungszahl = g.Gesamtleistungszahl,
                Kopplungsstunden = g.Stunden,
                // Was ihre Speicherstufen aufnahmen (Kopplung_Speicher_*), und der Kältespeicher ihrer Zeile „PufferKaelte“.
                SpeicherWaermeMwh = g.IstWaermepumpe ? module.ElementAtOrDefault(j)?.Kopplung_Speicher_Waerme_MWh : km.ElementAtOrDefault(i)?.Kopplung_Speicher_Waerme_MWh,
                SpeicherKaelteMwh = g.IstWaermepumpe ? module.ElementAtOrDefault(j)?.Kopplung_Speicher_Kaelte_MWh : km.ElementAtOrDefault(i)?.Kopplung_Speicher_Kaelte_MWh,
                Zielkaeltespeicher = zielkaeltespeicher(anlage),
                // Der Zielpuffer wie im Lauf: der erste Puffer, den die Anlage in der Kaskade lädt.
                Zielpuffer = SimulationControl.KaskadenkontextLesen(e.ID_Projekt, Array.Empty<int>()).LadenOhnePV.FirstOrDefault(l => l.AnlagenID == anlage)?.Speicher.Bezeichner ?? "",
            };
        }
    }
}
