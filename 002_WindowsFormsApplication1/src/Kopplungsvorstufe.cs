/*
 * Simulates one coupling stage over a year of hourly steps. Rechnen walks each hour and sums the
 * demand of the masked heat channels and the cooling demand, then asks the coupling device for
 * that hour's result. It writes the used heat back into the caller's channel-demand arrays as
 * remaining demand and records hourly arrays and annual totals. SpeicherAufnehmen and
 * SpeicherKaelteAufnehmen then move surplus heat or cold into storage, correcting the hourly and
 * total figures they touch. Probe reads the finished arrays to check energy balances and demand
 * coverage. A second Rechnen call overwrites the hourly arrays but adds again to the annual
 * totals.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

public sealed class Kopplungsvorstufe
{
    /// <summary>
    /// Length of every hourly array here; every hour loop runs from 0 to STUNDEN - 1.
    /// </summary>
    public const int STUNDEN = 8760;

    public int AnlagenID;
    public string Bezeichner = "";

    public string Waermeziel = "";
    public string WaermezielBedarfsart = "";
    public IKopplungsgeraet Kopplung;

    /// <summary>
    /// Optional per-hour lock. Hours beyond its length count as unlocked. Locked hours skip the
    /// device and get Grund "SPERRE".
    /// </summary>
    public bool[] Gesperrt;

    public int Kuehltraeger;
    public bool EigenerZaehler;
    /// <summary>
    /// Share of the coupled electricity booked as auxiliary power. Only values in [0, 1) take
    /// effect; NaN or anything else counts as 0 (see AnteilWirksam).
    /// </summary>
    public double Hilfsstromanteil;
    public double LuftwaermeKwh;

    /// <summary>
    /// When non-null, MitSpeicherstufe is true.
    /// </summary>
    public SimulationPufferspeicher Zielpuffer;
    public List<SimulationPufferspeicher> Zielpufferfolge;
    /// <summary>
    /// Annual heat moved into storage by SpeicherAufnehmen.
    /// </summary>
    public double SpeicherWaermeKwh;
    public SimulationPufferspeicher Zielkaeltespeicher;
    /// <summary>Die Ladegrenze der Zeile „PufferKaelte“ ihres Zielkältespeichers [%, 0: bis voll].</summary>
    public double Zielladegrenze;
    /// <summary>
    /// Annual cold taken by SpeicherKaelteAufnehmen.
    /// </summary>
    public double SpeicherKaelteKwh;

    public readonly double[] Kaelte_stuendlich = new double[STUNDEN];
    public readonly double[] Waerme_stuendlich = new double[STUNDEN];
    public readonly double[] Stromverbrauch_Kopplung_stuendlich = new double[STUNDEN];
    public readonly double[] StromWaerme_stuendlich = new double[STUNDEN];
    public readonly double[] StromKaelte_stuendlich = new double[STUNDEN];
    public readonly double[] UeberschussWaerme_stuendlich = new double[STUNDEN];
    public readonly double[] UeberschussKaelte_stuendlich = new double[STUNDEN];
    public readonly double[] HilfsstromUeberschuss_stuendlich = new double[STUNDEN];
    public readonly double[] Luftwaerme_stuendlich = new double[STUNDEN];
    public readonly double[] SpeicherWaerme_stuendlich = new double[STUNDEN];
    public readonly double[] SpeicherKaelte_stuendlich = new double[STUNDEN];
    public readonly double[] HilfsstromErspart_stuendlich = new double[STUNDEN];
    public readonly double[] SpeicherentladungJeKanalKwh = new double[4];
    public readonly double[] Speicherentladung_stuendlich = new double[STUNDEN];
    public readonly double[] Hilfsstrom_Kopplung_stuendlich = new double[STUNDEN];
    public readonly bool[] Takt_stuendlich = new bool[STUNDEN];
    public readonly double[] Mehrstrom_stuendlich = new double[STUNDEN];
    public readonly int[] Starts_stuendlich = new int[STUNDEN];
    public readonly double[] Lastgrad_stuendlich = new double[STUNDEN];
    public readonly int[] Laufend_stuendlich = new int[STUNDEN];
    public readonly bool[] Extrapoliert_stuendlich = new bool[STUNDEN];
    public readonly bool[] Randwert_stuendlich = new bool[STUNDEN];
    public readonly double[] Zeitanteil_stuendlich = new double[STUNDEN];
    public readonly double[] KondensatorC_stuendlich = new double[STUNDEN];

    /// <summary>HUB / WERT / SPERRE / null.</summary>
    public readonly string[] Grund = new string[STUNDEN];

    /// <summary>Wärmebedarf jener Kanäle, die diese Zeile deckt, vor der Kopplung.</summary>
    public readonly double[] WaermebedarfVorher_stuendlich = new double[STUNDEN];

    /// <summary>Rest nach der Kopplung — geht auf die nächste Zeile.</summary>
    public readonly double[] WaermebedarfNachher_stuendlich = new double[STUNDEN];

    /// <summary>
    /// Cooling demand before coupling, with negative or NaN values stored as 0.
    /// </summary>
    public readonly double[] KaeltebedarfVorher_stuendlich = new double[STUNDEN];

    /// <summary>
    /// Annual heat covered per channel, summed from the drop in each masked channel's demand in
    /// Rechnen.
    /// </summary>
    public readonly double[] WaermeJeKanalKwh = new double[4];

    /// <summary>
    /// Builds a fresh array each call with the device power plus the auxiliary power for every
    /// hour.
    /// </summary>
    public double[] StromSamtHilfsstrom_stuendlich()
    {
        var s = new double[STUNDEN];
        for (int h = 0; h < STUNDEN; h++)
            s[h] = Stromverbrauch_Kopplung_stuendlich[h] + Hilfsstrom_Kopplung_stuendlich[h];
        return s;
    }

    /// <summary>
    /// Added to in Rechnen and corrected in place by SpeicherAufnehmen; nothing here resets them.
    /// </summary>
    public double KaelteGesamtKwh, WaermeGesamtKwh, StromGesamtKwh, HilfsstromGesamtKwh;
    public double StromWaermeKwh, StromKaelteKwh, UeberschussWaermeKwh, UeberschussKaelteKwh;

    public int Kopplungsstunden, Hubstunden, WertStunden, StundenOhneTemperatur, BegrenztStunden,
        SperrStunden;

    public double MehrstromGesamtKwh;

    public string Quellart;

    /// <summary>
    /// SpeicherAufnehmen moves heat from UeberschussWaermeKwh into WaermeGesamtKwh, so this sum is
    /// unchanged by storage.
    /// </summary>
    public double KondensatorWaermeKwh => WaermeGesamtKwh + UeberschussWaermeKwh;

    /// <summary>
    /// Heat plus cold over device power plus auxiliary power, or 0 without device power. Example:
    /// heat 300, cold 200, power 100, auxiliary 25 gives 500 / 125 = 4; GesamtleistungszahlGeraet
    /// gives 500 / 100 = 5.
    /// </summary>
    public double Gesamtleistungszahl =>
        StromGesamtKwh > 0 ? (WaermeGesamtKwh + KaelteGesamtKwh) / (StromGesamtKwh + HilfsstromGesamtKwh) : 0;

    public double GesamtleistungszahlGeraet =>
        StromGesamtKwh > 0 ? (WaermeGesamtKwh + KaelteGesamtKwh) / StromGesamtKwh : 0;

    public bool IstR744 => Kopplung is KaelteWaermeKopplungR744;
    public bool IstWaermepumpe => Kopplung is WaermepumpeKopplung;

    /// <summary>
    /// A list with a single mask does not count; Rechnen then takes the single-target path with
    /// Waermemaske.
    /// </summary>
    public bool MitMehrerenWaermezielen => Waermezielmasken is { Count: > 1 };

    /// <summary>
    /// Splits each hour's coupled cold into the process part (prozess true) or the rest. With two
    /// cooling targets, the process part is KaelteProzess_stuendlich as filled by Rechnen.
    /// Otherwise all cold is process cold when Prozesskaelte is set, else none. Example: cold 10
    /// with Prozesskaelte gives process 10 and rest 0.
    /// </summary>
    public double[] KaelteJeZiel(bool prozess)
    {
        var r = new double[STUNDEN];
        for (int h = 0; h < STUNDEN; h++)
        {
            double p = MitZweiKaeltezielen ? KaelteProzess_stuendlich[h]
                : Prozesskaelte ? Kaelte_stuendlich[h] : 0;
            r[h] = prozess ? p : Kaelte_stuendlich[h] - p;
        }
        return r;
    }

    public bool NebenDerStufenrechnung => Kuehltraeger > 0 && EigenerZaehler;

    public bool MitSpeicherstufe => Zielpuffer != null;

    public bool MitSpeicherstufeKaelte => Zielkaeltespeicher != null;

    /// <summary>
    /// Surplus cold not yet taken by storage. Example: surplus 5 with 3 stored gives 2; with 6
    /// stored it gives 0. Hours outside the year give 0.
    /// </summary>
    public double KaelteAnDieQuelle(int h)
    {
        if (h < 0 || h >= STUNDEN) return 0;
        double genommen = SpeicherKaelte_stuendlich[h];
        if (!(genommen > 0)) return UeberschussKaelte_stuendlich[h];
        double rest = UeberschussKaelte_stuendlich[h] - genommen;
        return rest > 0 ? rest : 0;
    }

    /// <summary>
    /// Takes at most KaelteAnDieQuelle, so repeated calls in one hour cannot exceed the surplus.
    /// The surplus array itself stays unchanged; the taken share is tracked in
    /// SpeicherKaelte_stuendlich. Returns the amount actually taken.
    /// </summary>
    public double SpeicherKaelteAufnehmen(int h, double aufgenommen)
    {
        if (h < 0 || h >= STUNDEN || !(aufgenommen > 0)) return 0;
        double verfuegbar = KaelteAnDieQuelle(h);
        double abzug = Math.Min(aufgenommen, verfuegbar);
        if (!(abzug > 0)) return 0;
        SpeicherKaelte_stuendlich[h] += abzug;
        SpeicherKaelteKwh += abzug;
        return abzug;
    }

    /// <summary>
    /// Moves up to the hour's surplus heat into storage and counts it as used heat. Returns the
    /// amount moved; 0 for no surplus, an hour outside the year or a non-positive request.
    /// </summary>
    public double SpeicherAufnehmen(int h, double aufgenommen)
    {
        if (h < 0 || h >= STUNDEN || !(aufgenommen > 0)) return 0;
        double verfuegbar = UeberschussWaerme_stuendlich[h];
        if (!(verfuegbar > 0)) return 0;
        double abzug = Math.Min(aufgenommen, verfuegbar);
        double uebrig = verfuegbar - abzug;
        UeberschussWaerme_stuendlich[h] = uebrig;
        UeberschussWaermeKwh -= abzug;
        SpeicherWaerme_stuendlich[h] += abzug;
        SpeicherWaermeKwh += abzug;
        WaermeGesamtKwh += abzug;
        // Auxiliary power for the surplus shrinks in proportion to the surplus left. Example:
        // surplus 10, 4 taken, auxiliary 2 leaves 6, keeps 2 * 6 / 10 = 1.2, and books 0.8 as
        // saved.
        double hilfs = HilfsstromUeberschuss_stuendlich[h];
        if (hilfs > 0)
        {
            double ersparterAnteil = hilfs * uebrig / verfuegbar;
            HilfsstromUeberschuss_stuendlich[h] = ersparterAnteil;
            Hilfsstrom_Kopplung_stuendlich[h] -= hilfs - ersparterAnteil;
            HilfsstromGesamtKwh -= hilfs - ersparterAnteil;
            HilfsstromErspart_stuendlich[h] += hilfs - ersparterAnteil;
        }
        // Splits the hour's power between heat (stored heat included) and cold again by their
        // shares. Totals move by the difference so they keep matching the hourly arrays. Example:
        // power 10, heat 30, cold 20 gives 6 for heat and 4 for cold.
        double gesamteWaerme = Waerme_stuendlich[h] + SpeicherWaerme_stuendlich[h];
        double gesamteKaelte = Kaelte_stuendlich[h];
        double gesamtStrom = Stromverbrauch_Kopplung_stuendlich[h];
        double denominator = gesamteWaerme + gesamteKaelte;
        double stromWaerme = denominator > 0 ? gesamtStrom * gesamteWaerme / denominator : 0;
        double stromKaelte = gesamtStrom - stromWaerme;
        StromWaermeKwh += stromWaerme - StromWaerme_stuendlich[h];
        StromKaelteKwh += stromKaelte - StromKaelte_stuendlich[h];
        StromWaerme_stuendlich[h] = stromWaerme;
        StromKaelte_stuendlich[h] = stromKaelte;
        return abzug;
    }

    /// <summary>
    /// Which of the four heat channels this stage serves; null means the "Beides" mask from
    /// Kaskadenschleife.
    /// </summary>
    public bool[] Waermemaske;
    public bool Prozesskaelte;

    /// <summary>
    /// Parallel lists indexed by heat target. Rechnen requires ZielVorlaufC to have as many entries
    /// as Waermezielmasken.
    /// </summary>
    public List<bool[]> Waermezielmasken;
    public List<string> Waermezielnamen;
    public List<double[]> ZielVorlaufC;
    public List<double[]> ZielRuecklaufC;

    /// <summary>Zähler der Stunden je Wärmeziel, an denen es wegen unbekannter Temperatur
    /// <para>
    /// aus der Kopplung ausfiel.
    /// </para></summary>
    public int[] ZielAusfallStunden;

    /// <summary>
    /// When set, Rechnen fills KaelteProzess_stuendlich with the coupled cold capped by
    /// KaeltebedarfProzess.
    /// </summary>
    public bool MitZweiKaeltezielen;

    public bool UeberschussWaermeAnQuelle;

    /// <summary>
    /// Passed to the device input each hour; a missing array or hour reads as NaN.
    /// </summary>
    public double[] Aussenluft_stuendlich;

    /// <summary>
    /// Per-hour factor for the device input, 1 when absent or too short.
    /// </summary>
    public double[] Leistungsfaktor_stuendlich;

    /// <summary>
    /// Process part of the cooling demand; non-positive or missing hours count as 0.
    /// </summary>
    public double[] KaeltebedarfProzess;

    public double[] KaelteProzess_stuendlich;

    /// <summary>
    /// Only read here by Probe, which runs the process split check only when this is non-null.
    /// </summary>
    public double[] KaeltebedarfNachherProzess_stuendlich;

    /// <summary>
    /// Allocated by Rechnen only when the machine has effective part load and more than one unit;
    /// otherwise null.
    /// </summary>
    public double[] ZeitanteilLetzteMaschine_stuendlich;

    public double[] KaeltebedarfNachher_stuendlich;

    /// <summary>
    /// The target "Prozesswaerme" (trimmed, case-sensitive) maps to channel 2 alone. Any other
    /// target takes the mask that Kaskadenschleife derives from the demand type.
    /// </summary>
    public static bool[] WaermeMaske(string ziel, string bedarfsart)
    {
        if (string.Equals(ziel?.Trim(), "Prozesswaerme", StringComparison.Ordinal))
            return new[] { false, false, true, false };
        return Kaskadenschleife.DirektsenkeMaske(bedarfsart?.Trim());
    }

    /// <summary>
    /// True when the mask exists and includes channel 0.
    /// </summary>
    public static bool WaermezielIstGebaeude(string ziel, string bedarfsart)
    {
        bool[] maske = WaermeMaske(ziel, bedarfsart);
        return maske != null && maske.Length != 0 && maske[0];
    }

    /// <summary>
    /// Passes null for the cooling return temperature, which Wert reads as NaN in every hour.
    /// </summary>
    public void Rechnen(double[][] kanalBedarf, double[] kaeltebedarf, double[] kaltwasserVorlaufC,
        double[] waermeVorlaufC, double[] waermeRuecklaufC, int[] reihenfolge, double[] kaelteAbzug) =>
        Rechnen(kanalBedarf, kaeltebedarf, kaltwasserVorlaufC, null, waermeVorlaufC, waermeRuecklaufC,
            reihenfolge, kaelteAbzug);

    /// <summary>
    /// Changes its inputs. The masked rows of kanalBedarf are replaced by the demand left after
    /// coupling, and coupled cold is added to kaelteAbzug. A later stage given the same arrays thus
    /// sees only the remainder. Needs Kopplung and kanalBedarf.
    /// </summary>
    public void Rechnen(double[][] kanalBedarf, double[] kaeltebedarf, double[] kaltwasserVorlaufC,
        double[] kaltwasserRuecklaufC, double[] waermeVorlaufC, double[] waermeRuecklaufC,
        int[] reihenfolge, double[] kaelteAbzug)
    {
        if (Kopplung == null)
            throw new InvalidOperationException("Kopplungsvorstufe ohne Kopplung.");
        if (kanalBedarf == null)
            throw new ArgumentNullException(nameof(kanalBedarf));

        bool[] maske = Waermemaske ?? Kaskadenschleife.DirektsenkeMaske("Beides");
        var rest = new double[4];
        if (MitMehrerenWaermezielen)
        {
            if (ZielVorlaufC == null || ZielVorlaufC.Count != Waermezielmasken.Count)
                throw new InvalidOperationException("Kopplungsvorstufe: Vorlauf je Wärmeziel fehlt.");
            // With several targets, the union of all target masks decides which channels count
            // toward the hour's demand.
            maske = Vereinigung(Waermezielmasken);
            ZielAusfallStunden = new int[Waermezielmasken.Count];
        }

        var kwk = Kopplung as KaelteWaermeKopplung;
        ZeitanteilLetzteMaschine_stuendlich =
            kwk?.Maschine != null && kwk.Maschine.TeillastWirksam && kwk.Maschine.Anzahl > 1
                ? new double[STUNDEN] : null;

        for (int h = 0; h < STUNDEN; h++)
        {
            double waermeBedarf = 0;
            for (int k = 0; k < 4; k++)
            {
                // Reset each hour. Masked channels hold their demand and all others 0. Negative
                // demand is copied into rest but not summed into waermeBedarf.
                rest[k] = 0;
                if (k < maske.Length && maske[k] && kanalBedarf[k] != null)
                {
                    double bedarf = kanalBedarf[k][h];
                    rest[k] = bedarf;
                    if (bedarf > 0) waermeBedarf += bedarf;
                }
            }
            double kaelteBedarf = kaeltebedarf != null && h < kaeltebedarf.Length ? kaeltebedarf[h] : 0;
            // The negated comparison also turns NaN into 0.
            if (!(kaelteBedarf > 0)) kaelteBedarf = 0;
            WaermebedarfVorher_stuendlich[h] = waermeBedarf;
            KaeltebedarfVorher_stuendlich[h] = kaelteBedarf;

            bool gesperrt = Gesperrt != null && h < Gesperrt.Length && Gesperrt[h];
            bool[] abzugMaske = maske;
            KopplungsStunde stunde;
            if (!MitMehrerenWaermezielen)
            {
                double vorlauf = Wert(waermeVorlaufC, h);
                // Counted only when both demands exist and the flow temperature is unusable.
                if (kaelteBedarf > 1e-9 && waermeBedarf > 1e-9
                    && (double.IsNaN(vorlauf) || double.IsInfinity(vorlauf)))
                    StundenOhneTemperatur++;
                stunde = StundeDesGeraets(h, kaelteBedarf, waermeBedarf, vorlauf, Wert(waermeRuecklaufC, h),
                    kaltwasserVorlaufC, kaltwasserRuecklaufC, gesperrt);
            }
            else
            {
                stunde = StundeMehrererZiele(h, kaelteBedarf, kanalBedarf, kaltwasserVorlaufC,
                    kaltwasserRuecklaufC, gesperrt, out abzugMaske);
            }
            // Locked hours count only when there was both heat and cooling demand to serve.
            if (gesperrt && kaelteBedarf > 1e-9 && waermeBedarf > 1e-9)
                SperrStunden++;
            if (stunde.UeberschussBegrenzt)
                BegrenztStunden++;

            // SenkeAbziehen lowers rest and returns the heat drawn. With several targets,
            // abzugMaske covers only the targets that took part in this hour.
            double waerme = stunde.WaermeGenutztKwh > 0
                ? Kaskadenschleife.SenkeAbziehen(abzugMaske, stunde.WaermeGenutztKwh, rest, reihenfolge)
                : 0;
            double nachher = 0;
            for (int k = 0; k < 4; k++)
            {
                if (k >= maske.Length || !maske[k] || kanalBedarf[k] == null) continue;
                // Demand is written back only when heat was drawn; the covered amount is the old
                // demand minus rest.
                if (waerme > 0)
                {
                    double gedeckt = kanalBedarf[k][h] - rest[k];
                    if (gedeckt > 0) WaermeJeKanalKwh[k] += gedeckt;
                    kanalBedarf[k][h] = rest[k];
                }
                // Remaining demand for the next stage counts only positive values.
                if (kanalBedarf[k][h] > 0) nachher += kanalBedarf[k][h];
            }

            Kaelte_stuendlich[h] = stunde.KaelteGekoppeltKwh;
            if (MitZweiKaeltezielen)
            {
                KaelteProzess_stuendlich ??= new double[STUNDEN];
                double prozessBedarf = KaeltebedarfProzess != null && h < KaeltebedarfProzess.Length
                    && KaeltebedarfProzess[h] > 0 ? KaeltebedarfProzess[h] : 0;
                KaelteProzess_stuendlich[h] = Math.Min(stunde.KaelteGekoppeltKwh, prozessBedarf);
            }
            if (ZeitanteilLetzteMaschine_stuendlich != null)
                ZeitanteilLetzteMaschine_stuendlich[h] = stunde.Gekoppelt ? ZeitanteilLetzte(stunde) : 0;

            Waerme_stuendlich[h] = waerme;
            Stromverbrauch_Kopplung_stuendlich[h] = stunde.StromGekoppeltKwh;
            StromWaerme_stuendlich[h] = stunde.StromAnteilWaermeKwh;
            StromKaelte_stuendlich[h] = stunde.StromAnteilKaelteKwh;
            UeberschussWaerme_stuendlich[h] = stunde.UeberschussWaermeKwh;
            UeberschussKaelte_stuendlich[h] = stunde.UeberschussKaelteKwh;
            HilfsstromUeberschuss_stuendlich[h] = stunde.HilfsstromUeberschussKwh;
            Luftwaerme_stuendlich[h] = stunde.LuftwaermeKwh;
            LuftwaermeKwh += stunde.LuftwaermeKwh;

            // Auxiliary power is the effective share of the coupled power plus the surplus and air
            // auxiliary power. Example: power 20 with share 0.1 gives 2 before the other parts.
            double hilfsstrom = stunde.StromGekoppeltKwh * AnteilWirksam(Hilfsstromanteil)
                + stunde.HilfsstromUeberschussKwh + stunde.HilfsstromLuftKwh;
            Hilfsstrom_Kopplung_stuendlich[h] = hilfsstrom;
            Takt_stuendlich[h] = stunde.Gekoppelt && stunde.Takt;
            double mehrstrom = stunde.Gekoppelt ? stunde.MehrstromKwh : 0;
            Mehrstrom_stuendlich[h] = mehrstrom;
            MehrstromGesamtKwh += mehrstrom;
            Starts_stuendlich[h] = stunde.Gekoppelt ? stunde.Starts : 0;
            Lastgrad_stuendlich[h] = stunde.Gekoppelt ? stunde.Lastgrad : 0;
            Laufend_stuendlich[h] = stunde.Gekoppelt ? stunde.Laufend : 0;
            Extrapoliert_stuendlich[h] = stunde.Gekoppelt && stunde.Extrapoliert;
            Randwert_stuendlich[h] = stunde.Gekoppelt && stunde.Randwert;
            Zeitanteil_stuendlich[h] = stunde.ZeitanteilKopplung;
            KondensatorC_stuendlich[h] = stunde.KondensatorC;
            Grund[h] = stunde.Grund;
            WaermebedarfNachher_stuendlich[h] = nachher;

            // Added rather than assigned, so several stages can subtract their cold from one
            // shared array.
            if (kaelteAbzug != null && h < kaelteAbzug.Length)
                kaelteAbzug[h] += stunde.KaelteGekoppeltKwh;

            KaelteGesamtKwh += stunde.KaelteGekoppeltKwh;
            WaermeGesamtKwh += waerme;
            StromGesamtKwh += stunde.StromGekoppeltKwh;
            HilfsstromGesamtKwh += hilfsstrom;
            StromWaermeKwh += stunde.StromAnteilWaermeKwh;
            StromKaelteKwh += stunde.StromAnteilKaelteKwh;
            UeberschussWaermeKwh += stunde.UeberschussWaermeKwh;
            UeberschussKaelteKwh += stunde.UeberschussKaelteKwh;
            if (stunde.Gekoppelt) Kopplungsstunden++;
            if (stunde.Grund == "HUB") Hubstunden++;
            if (stunde.Grund == "WERT") WertStunden++;
        }
    }

    /// <summary>
    /// A locked hour returns an empty result with Grund "SPERRE" and the flow temperature as
    /// KondensatorC, without calling the device. If the effective factor is below 1 (not for heat
    /// pumps) and the device's time share exceeds it, both demands are scaled by factor / time
    /// share and the device runs again. Example: factor 0.6 and time share 0.8 give 0.75, turning
    /// demands 100/80 into 75/60.
    /// </summary>
    private KopplungsStunde StundeDesGeraets(int h, double kBed, double wBed, double vl, double rl,
        double[] kaltwasserVorlaufC, double[] kaltwasserRuecklaufC, bool gesperrt)
    {
        double leistungsfaktor = Leistungsfaktor_stuendlich != null && h < Leistungsfaktor_stuendlich.Length
            ? Leistungsfaktor_stuendlich[h] : 1;
        var eingabe = new KopplungsEingabe(kBed, Wert(kaltwasserVorlaufC, h), Wert(kaltwasserRuecklaufC, h),
            wBed, vl, rl, double.NaN, Wert(Aussenluft_stuendlich, h), leistungsfaktor);
        if (gesperrt)
            return new KopplungsStunde { Grund = "SPERRE", KondensatorC = vl };

        KopplungsStunde stunde = Kopplung.Stunde(in eingabe);
        double wirksam = eingabe.LeistungsfaktorWirksam;
        if (wirksam < 1 && !IstWaermepumpe && stunde.ZeitanteilKopplung > wirksam)
        {
            double faktor = wirksam / stunde.ZeitanteilKopplung;
            var gekuerzt = new KopplungsEingabe(kBed * faktor, Wert(kaltwasserVorlaufC, h),
                Wert(kaltwasserRuecklaufC, h), wBed * faktor, vl, rl, double.NaN,
                Wert(Aussenluft_stuendlich, h), wirksam);
            stunde = Kopplung.Stunde(in gekuerzt);
        }
        return stunde;
    }

    /// <summary>
    /// Sums each target's demand and sorts targets with demand by whether their flow temperature is
    /// finite. The device gets the combined demand of the targets with a temperature, the highest
    /// flow temperature and a demand-weighted return temperature. When it reports "HUB" or "WERT"
    /// and more than one target remains, the hottest target is dropped and the device runs again.
    /// Example: targets at 70 and 50 with HUB retries with the 50 target alone.
    /// </summary>
    private KopplungsStunde StundeMehrererZiele(int h, double kBed, double[][] kanalBedarf,
        double[] kaltwasserVorlaufC, double[] kaltwasserRuecklaufC, bool gesperrt, out bool[] abzugMaske)
    {
        int anzahl = Waermezielmasken.Count;
        var zielBedarf = new double[anzahl];
        var mitTemperatur = new List<int>(anzahl);
        var ohneTemperatur = new List<int>(anzahl);
        for (int z = 0; z < anzahl; z++)
        {
            bool[] zielMaske = Waermezielmasken[z];
            double summe = 0;
            for (int k = 0; k < 4; k++)
            {
                if (zielMaske != null && k < zielMaske.Length && zielMaske[k]
                    && kanalBedarf[k] != null && kanalBedarf[k][h] > 0)
                    summe += kanalBedarf[k][h];
            }
            zielBedarf[z] = summe;
            if (summe > 0)
            {
                double vorlauf = Wert(ZielVorlaufC[z], h);
                if (double.IsNaN(vorlauf) || double.IsInfinity(vorlauf))
                    ohneTemperatur.Add(z);
                else
                    mitTemperatur.Add(z);
            }
        }

        bool keineTemperatur = mitTemperatur.Count == 0 && ohneTemperatur.Count > 0;
        KopplungsStunde stunde;
        while (true)
        {
            double bedarf = 0;
            double vorlaufMax = double.NaN;
            double ruecklaufGewichtet = 0;
            int fuehrend = -1;
            foreach (int z in mitTemperatur)
            {
                double vorlauf = ZielVorlaufC[z][h];
                bedarf += zielBedarf[z];
                ruecklaufGewichtet += zielBedarf[z] * Wert(ZielRuecklaufC[z], h);
                if (double.IsNaN(vorlaufMax) || vorlauf > vorlaufMax)
                {
                    vorlaufMax = vorlauf;
                    fuehrend = z;
                }
            }
            // One target uses its own return temperature. Otherwise the weights avoid dividing by
            // zero demand.
            double ruecklauf = mitTemperatur.Count == 1 ? Wert(ZielRuecklaufC[mitTemperatur[0]], h)
                : bedarf > 0 ? ruecklaufGewichtet / bedarf : double.NaN;

            // No target with a temperature remains, so the device gets the demand of the failed or
            // dropped targets with NaN temperatures. With no demand at all, this call carries zero
            // heat demand.
            if (mitTemperatur.Count == 0)
            {
                double ausfall = 0;
                foreach (int z in ohneTemperatur)
                    ausfall += zielBedarf[z];
                // Counted only when no target had a temperature from the start, not when all were
                // dropped.
                if (keineTemperatur && kBed > 1e-9 && ausfall > 1e-9)
                    StundenOhneTemperatur++;
                stunde = StundeDesGeraets(h, kBed, ausfall, double.NaN, double.NaN,
                    kaltwasserVorlaufC, kaltwasserRuecklaufC, gesperrt);
                break;
            }

            stunde = StundeDesGeraets(h, kBed, bedarf, vorlaufMax, ruecklauf,
                kaltwasserVorlaufC, kaltwasserRuecklaufC, gesperrt);
            if ((stunde.Grund != "HUB" && stunde.Grund != "WERT") || mitTemperatur.Count <= 1)
                break;
            mitTemperatur.Remove(fuehrend);
            ohneTemperatur.Add(fuehrend);
        }

        // Dropped targets count here too, because they were moved into ohneTemperatur.
        if (stunde.Gekoppelt)
        {
            foreach (int z in ohneTemperatur)
                ZielAusfallStunden[z]++;
        }

        // Heat is later drawn only from channels of targets still in the run.
        abzugMaske = new bool[4];
        foreach (int z in mitTemperatur)
        {
            bool[] zielMaske = Waermezielmasken[z];
            for (int k = 0; zielMaske != null && k < zielMaske.Length && k < abzugMaske.Length; k++)
            {
                if (zielMaske[k]) abzugMaske[k] = true;
            }
        }
        return stunde;
    }

    /// <summary>
    /// OR of all masks, always four entries; a null list, null masks and entries past four are
    /// ignored.
    /// </summary>
    public static bool[] Vereinigung(IEnumerable<bool[]> masken)
    {
        var vereinigt = new bool[4];
        if (masken != null)
        {
            foreach (bool[] maske in masken)
            {
                for (int k = 0; maske != null && k < maske.Length && k < vereinigt.Length; k++)
                {
                    if (maske[k]) vereinigt[k] = true;
                }
            }
        }
        return vereinigt;
    }

    /// <summary>
    /// Share of the last running machine. Example: capacity 300 over 3 machines is 100 each. Cold
    /// 250 rounds up to 3 running, and the last runs (250 - 200) / 100 = 0.5. The 1e-12 keeps an
    /// exact 200 at 2 machines with share 1.
    /// </summary>
    private double ZeitanteilLetzte(KopplungsStunde s)
    {
        var kwk = Kopplung as KaelteWaermeKopplung;
        int anzahl = kwk?.Maschine != null ? Math.Max(1, kwk.Maschine.Anzahl) : 1;
        double jeMaschine = s.KapazitaetKw / anzahl;
        if (!(jeMaschine > 0) || !(s.KaelteGekoppeltKwh > 0)) return 0;
        int laufend = Math.Max(1, Math.Min(anzahl,
            (int)Math.Ceiling(s.KaelteGekoppeltKwh / jeMaschine - 1e-12)));
        double anteil = (s.KaelteGekoppeltKwh - (laufend - 1) * jeMaschine) / jeMaschine;
        return anteil < 0 ? 0 : anteil > 1 ? 1 : anteil;
    }

    /// <summary>
    /// Checks the stored hourly arrays against their balances, using tolerance arguments passed to
    /// Kanalsatz.ErhaltungOk. Heat out must match cold out plus power, the power split must add up,
    /// and heat demand must equal covered heat plus the remainder. Cold must not exceed its demand.
    /// MaxAbweichung keeps the largest absolute gap measured.
    /// </summary>
    public Kopplungsprobe Probe(double[] restzeitanteil, double[] kaeltefolgeBedarf)
    {
        var probe = new Kopplungsprobe();
        double vorlaufMaxC = Kopplung != null ? Kopplung.KondensatorVorlaufMaxC : double.NaN;
        for (int h = 0; h < STUNDEN; h++)
        {
            double kaelte = Kaelte_stuendlich[h];
            double strom = Stromverbrauch_Kopplung_stuendlich[h];
            double waermeAus = Waerme_stuendlich[h] + SpeicherWaerme_stuendlich[h]
                + UeberschussWaerme_stuendlich[h] + Luftwaerme_stuendlich[h];
            double kaelteAus = kaelte + UeberschussKaelte_stuendlich[h];
            Messen(probe, Math.Abs(waermeAus - (kaelteAus + strom)));
            if (!Kanalsatz.ErhaltungOk(kaelteAus + strom, waermeAus, 3))
                probe.BilanzVerletzt++;

            double stromAnteile = StromWaerme_stuendlich[h] + StromKaelte_stuendlich[h];
            Messen(probe, Math.Abs(stromAnteile - strom));
            if (!Kanalsatz.ErhaltungOk(strom, stromAnteile, 3))
                probe.BilanzVerletzt++;

            double waermeVorher = WaermebedarfVorher_stuendlich[h];
            double waermeDanach = Waerme_stuendlich[h] + WaermebedarfNachher_stuendlich[h];
            Messen(probe, Math.Abs(waermeVorher - waermeDanach));
            if (!Kanalsatz.ErhaltungOk(waermeVorher, waermeDanach, 8))
                probe.DeckungVerletzt++;

            // Hours without a Grund and with cold need a known condenser temperature that passes
            // Rechenrand.SchwelleErreicht against the device maximum. Hours with a Grund must show
            // no cold, power or heat.
            if (Grund[h] == null && kaelte > 0)
            {
                double kondensatorC = KondensatorC_stuendlich[h];
                bool innerhalb = !double.IsNaN(kondensatorC)
                    && (double.IsNaN(vorlaufMaxC) || Rechenrand.SchwelleErreicht(vorlaufMaxC, kondensatorC));
                if (!innerhalb)
                    probe.HubgrenzeVerletzt++;
            }
            else if (kaelte != 0 || strom != 0 || Waerme_stuendlich[h] != 0)
            {
                probe.HubgrenzeVerletzt++;
            }

            double restAnteil = restzeitanteil != null && h < restzeitanteil.Length ? restzeitanteil[h] : 0;
            double anteil = Zeitanteil_stuendlich[h];
            // The small allowance above 1 tolerates rounding in the sum of both time shares.
            if (anteil < 0 || restAnteil < 0 || anteil + restAnteil > 1.000000001)
                probe.ZeitanteilVerletzt++;

            double kaelteVorher = KaeltebedarfVorher_stuendlich[h];
            if (kaelte > kaelteVorher && !Kanalsatz.ErhaltungOk(kaelteVorher, kaelte, 2))
                probe.DeckungVerletzt++;

            // Cold demand before coupling must equal the coupled cold plus the demand passed on,
            // given by kaeltefolgeBedarf.
            if (kaeltefolgeBedarf != null && h < kaeltefolgeBedarf.Length)
            {
                double kaelteDanach = kaelte + kaeltefolgeBedarf[h];
                Messen(probe, Math.Abs(kaelteVorher - kaelteDanach));
                if (!Kanalsatz.ErhaltungOk(kaelteVorher, kaelteDanach, 3))
                    probe.DeckungVerletzt++;
            }

            // With two cooling targets, the same split must hold separately for the process part
            // and for the rest.
            if (MitZweiKaeltezielen && KaelteProzess_stuendlich != null
                && KaeltebedarfNachherProzess_stuendlich != null
                && kaeltefolgeBedarf != null && h < kaeltefolgeBedarf.Length)
            {
                double prozessVorher = KaeltebedarfProzess != null && h < KaeltebedarfProzess.Length
                    && KaeltebedarfProzess[h] > 0 ? KaeltebedarfProzess[h] : 0;
                double prozessGekoppelt = KaelteProzess_stuendlich[h];
                double prozessNachher = KaeltebedarfNachherProzess_stuendlich[h];
                Messen(probe, Math.Abs(prozessVorher - (prozessGekoppelt + prozessNachher)));
                if (!Kanalsatz.ErhaltungOk(prozessVorher, prozessGekoppelt + prozessNachher, 3))
                    probe.DeckungVerletzt++;

                double uebrigVorher = kaelteVorher - prozessVorher;
                double uebrigGekoppelt = kaelte - prozessGekoppelt;
                double uebrigNachher = kaeltefolgeBedarf[h] - prozessNachher;
                Messen(probe, Math.Abs(uebrigVorher - (uebrigGekoppelt + uebrigNachher)));
                if (!Kanalsatz.ErhaltungOk(uebrigVorher, uebrigGekoppelt + uebrigNachher, 3))
                    probe.DeckungVerletzt++;
            }
        }
        return probe;
    }

    /// <summary>
    /// Counts "HUB" hours whose cold water temperature fails Rechenrand.SchwelleErreicht against
    /// the minimum. Gives 0 for null inputs or a NaN minimum, and stops at the shorter array.
    /// </summary>
    public static int StundenUnterKaltwasserMinimum(Kopplungsvorstufe v, double[] kaltwasserC, double minimumC)
    {
        if (v == null || kaltwasserC == null || double.IsNaN(minimumC)) return 0;
        int anzahl = 0;
        for (int h = 0; h < STUNDEN && h < kaltwasserC.Length; h++)
        {
            if (v.Grund[h] == "HUB" && !Rechenrand.SchwelleErreicht(kaltwasserC[h], minimumC))
                anzahl++;
        }
        return anzahl;
    }

    private static void Messen(Kopplungsprobe p, double d)
    {
        if (d > p.MaxAbweichung) p.MaxAbweichung = d;
    }

    /// <summary>
    /// A null or too-short series reads as NaN, which callers treat as an unknown temperature.
    /// </summary>
    private static double Wert(double[] r, int h) => r == null || h >= r.Length ? double.NaN : r[h];

    /// <summary>
    /// NaN and values outside [0, 1) give 0.
    /// </summary>
    private static double AnteilWirksam(double x) => (!double.IsNaN(x) && x is >= 0 and < 1) ? x : 0;
}
/// <summary>
/// Violation counters filled by Probe; Ok needs all four at zero, and MaxAbweichung plays no part
/// in it.
/// </summary>
public sealed class Kopplungsprobe
{
    public int BilanzVerletzt, HubgrenzeVerletzt, ZeitanteilVerletzt, DeckungVerletzt;
    public double MaxAbweichung;
    public bool Ok => BilanzVerletzt == 0 && HubgrenzeVerletzt == 0 && ZeitanteilVerletzt == 0 && DeckungVerletzt == 0;
}
