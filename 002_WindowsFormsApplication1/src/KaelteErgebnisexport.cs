/*
 * Turns a computed cooling simulation into export data: `Reihen` pairs file names with hourly
 * series, and `Skalare` builds a flat list of named scalar results. Both return an empty list when
 * the simulation is null or `Gerechnet` is false. `Skalare` adds the cascade figures from
 * `KaskadeSkalare` first, then profile, process, coupling and decentral totals, coverage degrees,
 * per-row decentral values and delivery posts, so the list order follows the order of the adds.
 * Energy sums are held in kWh and divided by 1000 for the keys ending in Mwh. Indices in key names
 * are formatted with the invariant culture, so key names do not depend on the machine's locale.
 */
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    public static class KaelteErgebnisexport
    {
        /// <summary>
        /// File name paired with the central cooling demand series in `Reihen`.
        /// </summary>
        public const string DATEI = "waermebedarf_kuehlung.csv";

        public const string DATEI_DEZENTRAL = "kaeltebedarf_dezentral.csv";

        public const string DATEI_STROM_DEZENTRAL = "strom_kaelte_dezentral.csv";

        /// <summary>
        /// Adds a series only when its yearly total is above zero. The two decentral files are
        /// added together or not at all. For example, with `Kaeltebedarf_Gesamt` 0, `MitDezentral`
        /// set and a decentral total of 12, the result holds only the decentral demand and
        /// decentral electricity entries.
        /// </summary>
        public static IReadOnlyList<KeyValuePair<string, double[]>> Reihen(SimulationKaeltebedarf kaelte)
        {
            List<KeyValuePair<string, double[]>> liste = new List<KeyValuePair<string, double[]>>();
            // The null and `Gerechnet` checks are repeated in both conditions because the central
            // and decentral entries are decided independently.
            if (kaelte != null && kaelte.Gerechnet && kaelte.Kaeltebedarf_Gesamt > 0.0)
            {
                liste.Add(new KeyValuePair<string, double[]>(DATEI, kaelte.Kaeltebedarf));
            }
            if (kaelte != null && kaelte.Gerechnet && kaelte.MitDezentral && kaelte.Kaeltebedarf_Dezentral_Gesamt > 0.0)
            {
                liste.Add(new KeyValuePair<string, double[]>(DATEI_DEZENTRAL, kaelte.Kaeltebedarf_Dezentral));
                liste.Add(new KeyValuePair<string, double[]>(DATEI_STROM_DEZENTRAL, kaelte.Strom_Dezentral));
            }
            return liste;
        }

        public static IReadOnlyList<KeyValuePair<string, double>> Skalare(SimulationKaeltebedarf kaelte)
        {
            List<KeyValuePair<string, double>> liste = new List<KeyValuePair<string, double>>();
            // Read with `?.` before the guard, so `kas` is null when `kaelte` is null. Later steps
            // test `kas` on their own.
            Kaeltekaskade kas = kaelte?.Kaskade;
            // Returns an empty list, not null, so callers can always enumerate the result.
            if (kaelte == null || !kaelte.Gerechnet)
            {
                return liste;
            }
            // Cascade keys, including storage and sorption stages, come first in the list and are
            // skipped entirely when the cascade has no generators.
            KaskadeSkalare(kaelte, kas, liste);
            if (kaelte.MitProfil)
            {
                liste.Add(new KeyValuePair<string, double>("Kaelte.ProfilMwh", kaelte.Kaeltebedarf_Profil_Gesamt));
            }
            if (kaelte.ProzessTemperatur != null && kaelte.ProzessTemperatur.Stunden > 0)
            {
                liste.Add(new KeyValuePair<string, double>("Kaelte.ProzessVorlaufStunden", kaelte.ProzessTemperatur.Stunden));
            }

            // This value is used twice: as its own key and as an input to the coverage-degree
            // calculations below.
            double deckungKaelte = kaelte.KaelteKopplungMwh;
            if (deckungKaelte > 0.0)
            {
                liste.Add(new KeyValuePair<string, double>("Kaelte.KopplungMwh", deckungKaelte));
            }

            if (kaelte.MitDezentral)
            {
                liste.Add(new KeyValuePair<string, double>("Kaelte.DezentralMwh", kaelte.Kaeltebedarf_Dezentral_Gesamt));
                liste.Add(new KeyValuePair<string, double>("Kaelte.DezentralSpitzeKw", kaelte.Kaelte_Dezentral_Max));
                liste.Add(new KeyValuePair<string, double>("Kaelte.DezentralStromMwh", kaelte.Strom_Dezentral_Gesamt));
                liste.Add(new KeyValuePair<string, double>("Kaelte.DezentralJahresEer", kaelte.Jahres_EER_Dezentral));
            }

            // Whether coverage degrees are exported at all is decided by
            // `KaelteDeckungsgrad.MitPosten`, based on the decentral total and the coupling
            // amount.
            if (KaelteDeckungsgrad.MitPosten(kaelte.Kaeltebedarf_Dezentral_Gesamt, deckungKaelte))
            {
                // Cascade generation converted to MWh, or 0 without a cascade. For example, 250000
                // kWh becomes 250.0.
                double deckung = kas != null ? kas.DeckungGesamtKwh / 1000.0 : 0.0;
                // `Hauptzahl` and `DavonKaeltefolge` receive the same five arguments. Each key is
                // written only when its value is present.
                double? gesamt = KaelteDeckungsgrad.Hauptzahl(deckung, kaelte.Kaeltebedarf_Dezentral_Gesamt, kaelte.Kaeltebedarf_Gesamt, deckungKaelte, kaelte.KaelteSorptionMwh);
                if (gesamt.HasValue)
                {
                    liste.Add(new KeyValuePair<string, double>("Kaelte.DeckungsgradGesamtProzent", gesamt.Value));
                }
                double? folge = KaelteDeckungsgrad.DavonKaeltefolge(deckung, kaelte.Kaeltebedarf_Dezentral_Gesamt, kaelte.Kaeltebedarf_Gesamt, deckungKaelte, kaelte.KaelteSorptionMwh);
                if (folge.HasValue)
                {
                    liste.Add(new KeyValuePair<string, double>("Kaelte.DeckungsgradKaeltefolgeProzent", folge.Value));
                }
            }

            if (kaelte.MitDezentral)
            {
                // The index `d` is the position in `DezentraleZeilen`, which gives keys such as
                // "KaelteDezentral[0].StromMwh".
                for (int d = 0; d < kaelte.DezentraleZeilen.Count; d++)
                {
                    SimulationKaeltebedarf.DezentraleZeile z = kaelte.DezentraleZeilen[d];
                    string p = "KaelteDezentral[" + d.ToString(CultureInfo.InvariantCulture) + "].";
                    liste.Add(new KeyValuePair<string, double>(p + "StromMwh", z.StromKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "NetzbezugMwh", z.NetzbezugKwh / 1000.0));
                    // The Pv key appears only for rows that have a PV value, so the set of keys
                    // can differ from row to row.
                    if (z.PvKwh.HasValue)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "PvMwh", z.PvKwh.Value / 1000.0));
                    }
                    liste.Add(new KeyValuePair<string, double>(p + "Kuehltraeger", z.Kuehltraeger));
                    // The flag is written as 1.0 or 0.0 because the list holds only doubles.
                    liste.Add(new KeyValuePair<string, double>(p + "EigenerZaehler", z.NebenDerStufenrechnung ? 1.0 : 0.0));
                }
            }

            if (kas != null)
            {
                // Key names come from each post's `Schluessel.Exportname` with ".Mwh" or
                // ".Stunden" appended.
                foreach (KaeltelieferungPosten p in kas.Lieferung.Posten)
                {
                    liste.Add(new KeyValuePair<string, double>(p.Schluessel.Exportname + ".Mwh", p.SummeKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p.Schluessel.Exportname + ".Stunden", p.Stunden));
                }
            }
            return liste;
        }

        /// <summary>
        /// Appends to the caller's list. When there is no cascade or it has no generators, it
        /// returns at once, so no R744, storage or sorption-stage keys are written either.
        /// </summary>
        private static void KaskadeSkalare(SimulationKaeltebedarf kaelte, Kaeltekaskade kas, List<KeyValuePair<string, double>> liste)
        {
            if (kas == null || kas.Erzeuger.Count == 0)
            {
                return;
            }
            liste.Add(new KeyValuePair<string, double>("Kaelte.ErzeugungMwh", kas.DeckungGesamtKwh / 1000.0));
            liste.Add(new KeyValuePair<string, double>("Kaelte.StromMwh", kas.StromGesamtKwh / 1000.0));
            liste.Add(new KeyValuePair<string, double>("Kaelte.HilfsstromMwh", kas.HilfsstromGesamtKwh / 1000.0));
            liste.Add(new KeyValuePair<string, double>("Kaelte.EerJahreswert", kas.EerJahreswert));
            // The coverage percentage is taken from `SimulationRunner.DeckungKuehlkanalProzent`,
            // not from the cascade fields.
            liste.Add(new KeyValuePair<string, double>("Kaelte.DeckungsgradProzent", SimulationRunner.DeckungKuehlkanalProzent(kaelte)));
            liste.Add(new KeyValuePair<string, double>("Kaelte.Kuehltage", kas.AnzahlKuehltage));
            for (int i = 0; i < kas.Erzeuger.Count; i++)
            {
                Kaelteerzeuger z = kas.Erzeuger[i];
                // Prefix "Kaelte[i]." where `i` is the generator's position in `Erzeuger`.
                string p = "Kaelte[" + i.ToString(CultureInfo.InvariantCulture) + "].";
                liste.Add(new KeyValuePair<string, double>(p + "ID_Anlage", z.AnlagenID));
                // Flow temperature comes from the machine's chilled-water temperature, otherwise
                // from the characteristic curve's `Vorlauf`, otherwise 0.
                liste.Add(new KeyValuePair<string, double>(p + "Vorlauf", z.Maschine != null ? z.Maschine.Kaltwassertemperatur : (z.Kennlinie != null ? z.Kennlinie.Vorlauf : 0)));
                liste.Add(new KeyValuePair<string, double>(p + "ErzeugungMwh", z.KaelteGesamtKwh / 1000.0));
                liste.Add(new KeyValuePair<string, double>(p + "StromMwh", z.StromGesamtKwh / 1000.0));
                // Machine-specific keys. A generator without a machine can only export
                // free-cooling values, and only in the `FreieKuehlungSole` branch below.
                if (z.Maschine != null)
                {
                    liste.Add(new KeyValuePair<string, double>(p + "ID_Kaeltemaschine", z.Maschine.Id));
                    liste.Add(new KeyValuePair<string, double>(p + "HilfsstromMwh", z.HilfsstromGesamtKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "FreieKuehlungStunden", z.StundenFreieKuehlung));
                    liste.Add(new KeyValuePair<string, double>(p + "FreieKuehlungMwh", z.KaelteFreiKwh / 1000.0));
                    // Each group of optional keys is written only when the matching machine
                    // feature is active, so key sets differ between machines.
                    if (z.Maschine.TeillastWirksam)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "TaktstromMwh", z.TaktstromKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "Starts", z.Starts));
                        liste.Add(new KeyValuePair<string, double>(p + "Taktstunden", z.Taktstunden));
                        liste.Add(new KeyValuePair<string, double>(p + "Teillaststunden", z.StundenTeillast));
                        liste.Add(new KeyValuePair<string, double>(p + "LastgradMittel", z.LastgradMittel));
                    }
                    if (z.Maschine.GuetegradWirksam)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "StundenExtrapoliert", z.StundenExtrapoliert));
                    }
                    if (z.Maschine.IntegrierteFreikuehlungWirksam)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "FkIntegriertMwh", z.FkIntegriertKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "FkIntegriertTeilFreiMwh", z.FkIntegriertTeilFreiKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "FkIntegriertTeilFreiStunden", z.FkIntegriertTeilFreiStunden));
                        liste.Add(new KeyValuePair<string, double>(p + "FkIntegriertStromMwh", z.FkIntegriertStromKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "FkIntegriertKJeMaschine", z.Maschine.FkIntegriertKJeMaschine));
                        liste.Add(new KeyValuePair<string, double>(p + "FkIntegriertGrenzeC", z.Maschine.FkIntegriertGrenzeC));
                    }
                    if (z.R744 != null)
                    {
                        // Per-machine R744 keys use the prefix from `PraefixDerMaschine(i)` rather
                        // than `p`.
                        liste.AddRange(z.R744.Skalare(R744Laufzaehlung.PraefixDerMaschine(i)));
                    }
                    Sorptionsantrieb sa = z.Maschine.Sorption;
                    if (sa != null)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionKaelteMwh", sa.KaelteKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionAntriebMwh", sa.AntriebKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionAntriebPlanMwh", sa.AntriebPlanKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionHilfsstromMwh", sa.HilfsstromKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionRueckkuehlungMwh", sa.RueckkuehlKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionWaermeverhaeltnis", sa.Waermeverhaeltnis));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionStunden", sa.Stunden));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionStarts", sa.Starts));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionGrenzstundenAntrieb", sa.GrenzstundenAntrieb));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionGrenzstundenKuehlwasser", sa.GrenzstundenKuehlwasser));
                        liste.Add(new KeyValuePair<string, double>(p + "SorptionGrenzstundenKaltwasser", sa.GrenzstundenKaltwasser));
                        // Waste-heat keys are written only with `MitAbwaerme`, and the fuel key
                        // only with `Direkt`.
                        if (sa.MitAbwaerme)
                        {
                            liste.Add(new KeyValuePair<string, double>(p + "SorptionAbwaermeAngebotMwh", sa.AbwaermeAngebotKwh / 1000.0));
                            liste.Add(new KeyValuePair<string, double>(p + "SorptionAbwaermeUngenutztMwh", sa.AbwaermeUngenutztKwh / 1000.0));
                            liste.Add(new KeyValuePair<string, double>(p + "SorptionAbwaermeGrenzstunden", sa.StundenAbwaermegrenze));
                        }
                        if (sa.Direkt)
                        {
                            liste.Add(new KeyValuePair<string, double>(p + "SorptionBrennstoffMwh", sa.BrennstoffKwh / 1000.0));
                        }
                    }
                    Kopplungsvorstufe kopp = z.Kopplungsvorstufe;
                    if (kopp != null)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "KopplungKaelteMwh", kopp.KaelteGesamtKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "KopplungWaermeMwh", kopp.WaermeGesamtKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "KopplungStromMwh", kopp.StromGesamtKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "KopplungHilfsstromMwh", kopp.HilfsstromGesamtKwh / 1000.0));
                        liste.Add(new KeyValuePair<string, double>(p + "KopplungStunden", kopp.Kopplungsstunden));
                        // Both performance-ratio keys are written only when the coupling's
                        // electricity is above zero.
                        if (kopp.StromGesamtKwh > 0.0)
                        {
                            liste.Add(new KeyValuePair<string, double>(p + "KopplungGesamtleistungszahl", kopp.Gesamtleistungszahl));
                            liste.Add(new KeyValuePair<string, double>(p + "KopplungGesamtleistungszahlGeraet", kopp.GesamtleistungszahlGeraet));
                        }
                        if (kopp.MehrstromGesamtKwh > 0.0)
                        {
                            liste.Add(new KeyValuePair<string, double>(p + "KopplungMehrstromMwh", kopp.MehrstromGesamtKwh / 1000.0));
                        }
                    }
                }
                else if (z.FreieKuehlungSole)
                {
                    liste.Add(new KeyValuePair<string, double>(p + "WpFreieKuehlungStunden", z.StundenFreieKuehlung));
                    liste.Add(new KeyValuePair<string, double>(p + "WpFreieKuehlungMwh", z.KaelteFreiKwh / 1000.0));
                }
            }
            // The R744 counts of all generators are combined into one collector and exported under
            // the prefix "kaelte.r744.".
            R744Laufzaehlung r744 = R744Kennzahlen(kas);
            if (r744 != null)
            {
                liste.AddRange(r744.Skalare("kaelte.r744."));
            }
            if (kas.Speicher != null)
            {
                // Storage index `j` is the position in `kas.Speicher`. Capacity is exported as
                // `Q_max` without unit conversion.
                for (int j = 0; j < kas.Speicher.Count; j++)
                {
                    SimulationPufferspeicher s = kas.Speicher[j];
                    string p = "Kaeltespeicher[" + j.ToString(CultureInfo.InvariantCulture) + "].";
                    liste.Add(new KeyValuePair<string, double>(p + "ID_Pufferspeicher", s.ID_Pufferspeicher));
                    liste.Add(new KeyValuePair<string, double>(p + "KapazitaetKwh", s.Q_max));
                    liste.Add(new KeyValuePair<string, double>(p + "EntladungMwh", s.Entladung_gesamt / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "LadungMwh", s.Ladung_gesamt / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "VerlusteMwh", s.Verluste_gesamt / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "Vollzyklen", s.Vollzyklen));
                }
            }
            // Sorption stages come from the simulation, not from the cascade, but are still only
            // reached when the cascade has generators.
            List<Sorptionsvorstufe> soliste = kaelte != null ? kaelte.Sorptionsvorstufen : null;
            if (soliste != null)
            {
                for (int j = 0; j < soliste.Count; j++)
                {
                    Sorptionsvorstufe sv = soliste[j];
                    Sorptionsantrieb a = sv.Antrieb;
                    // Stages without a drive are skipped while `j` keeps counting, so numbering
                    // can have gaps. For example, if stage 0 has no drive, the first keys start
                    // with "Sorption[1].".
                    if (a == null)
                    {
                        continue;
                    }
                    string p = "Sorption[" + j.ToString(CultureInfo.InvariantCulture) + "].";
                    liste.Add(new KeyValuePair<string, double>(p + "ID_Anlage", sv.AnlagenId));
                    liste.Add(new KeyValuePair<string, double>(p + "KaelteMwh", a.KaelteKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "AntriebPlanMwh", sv.PlanKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "AntriebIstMwh", sv.IstKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "AntriebGenutztMwh", a.AntriebKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "AntriebVerlustMwh", a.VerlustKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "HilfsstromMwh", a.HilfsstromKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "StromMwh", sv.StromKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "RueckkuehlungMwh", a.RueckkuehlKwh / 1000.0));
                    liste.Add(new KeyValuePair<string, double>(p + "Waermeverhaeltnis", a.Waermeverhaeltnis));
                    liste.Add(new KeyValuePair<string, double>(p + "Stunden", a.Stunden));
                    liste.Add(new KeyValuePair<string, double>(p + "Starts", a.Starts));
                    liste.Add(new KeyValuePair<string, double>(p + "GrenzstundenAntrieb", a.GrenzstundenAntrieb));
                    // One key per source, indexed by the source number `q` rather than its
                    // position, with `IstDerQuelle(q)` converted to MWh.
                    foreach (int q in sv.Quellen)
                    {
                        liste.Add(new KeyValuePair<string, double>(p + "Quelle[" + q.ToString(CultureInfo.InvariantCulture) + "].AntriebMwh", sv.IstDerQuelle(q) / 1000.0));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there is no cascade or no generator has R744 data. Otherwise it
        /// returns a new collector filled through `Dazu` for each such generator, skipping null
        /// generators.
        /// </summary>
        public static R744Laufzaehlung R744Kennzahlen(Kaeltekaskade kaskade)
        {
            if (kaskade == null)
            {
                return null;
            }
            R744Laufzaehlung sammel = null;
            foreach (Kaelteerzeuger z in kaskade.Erzeuger)
            {
                if (z?.R744 != null)
                {
                    if (sammel == null)
                    {
                        sammel = new R744Laufzaehlung();
                    }
                    sammel.Dazu(z.R744);
                }
            }
            return sammel;
        }

        /// <summary>
        /// Passes `SimulationKaeltebedarf.GrenzeFeuchte` through unchanged.
        /// </summary>
        public static string Grenze => SimulationKaeltebedarf.GrenzeFeuchte;
    }
}
