using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Laufzeitzählung einer R744-Wärmepumpe: Zerlegung je Betriebsart, je Systemvariante,
/// je Kanal und nach den Grenzen.
///
/// <para>Wärme und Strom werden je Kanal gesondert aufgelaufen und addiert; die
/// Vorlauf- und Rücklauftemperaturen je Kanal werden mit der Wärme je Kanal gewichtet.</para></summary>
public sealed class WaermepumpeR744Laufzaehlung
{
    /// <summary>Schlüssel-Präfix der Skalare: subkritische und transkritische Stunden, die über
    /// die transkritischen Stunden gemittelte Hochdruckhöhe, die Stunden je Grenze und die
    /// Mischstunden, Wärme, Strom und Jahresarbeitszahl gesamt und je Kanal sowie die mittlere
    /// Rücklauftemperatur.
    ///
    /// <para>Die Varianten-Stunden und die kältemittelseitigen Mittelwerte erscheinen nur, wenn
    /// die Anlage eine Systemvariante hat.</para></summary>
    public const string PRAEFIX = "wp.r744.";

    // Vier Kanäle, passend zu den Kanalnamen unten.
    private const int KANAELE = 4;

    /// <summary>Kanalnamen für die Schlüssel der Skalare.</summary>
    private static readonly string[] KANALNAMEN = ["heizung", "brauchwasser", "prozess", "kombi"];

    /// <summary>Ganzjahresstunden unterkritisch bzw. transkritisch gefahren.</summary>
    public int StundenSubkritisch, StundenTranskritisch;

    /// <summary>Summe der Hochdruckhöhen der transkritischen Stunden.</summary>
    public double HochdruckSummeTranskritisch;

    /// <summary>Stunden am Deckel der Hochdruckhöhe.</summary>
    public int StundenHochdruckdeckel;

    /// <summary>Der geforderte Vorlauf ist nicht erreichbar.</summary>
    public int StundenVorlaufNichtErreichbar;

    /// <summary>Stunden am Deckel des Gütegrads.</summary>
    public int StundenLorenzDeckel;

    /// <summary>Stunden am Rand der Heißgastemperatur.</summary>
    public int StundenHeissgasRand;

    /// <summary>Stunden am Rand der Rücklauftemperatur.</summary>
    public int StundenRuecklaufRand;

    /// <summary>Stunden, in denen die Kanäle gemischt gefahren sind.</summary>
    public int StundenMisch;

    /// <summary>Summe aus Wärme mal Rücklauftemperatur aller Punkte: ihr Quotient mit der Wärme ist
    /// die wärmegewichtete mittlere Rücklauftemperatur der Anlage.</summary>
    public double RuecklaufWaermeSumme;

    // --- Aus der Systemvariante der Anlage ---------------------------------------------

    /// <summary>Ob diese Anlage eine Systemvariante hat; danach richtet sich, ob die
    /// Varianten-Skalare ausgegeben werden.</summary>
    public bool MitVariante;

    /// <summary>Die Systemvariante dieser Anlage.</summary>
    public string Systemvariante;

    /// <summary>Stunden, in denen der Parallelverdichter wirkte.</summary>
    public int StundenParallelverdichter;

    /// <summary>Stunden, in denen der Ejektor wirkte.</summary>
    public int StundenEjektor;

    /// <summary>Stunden, in denen allein der Bypass wirkte.</summary>
    public int StundenBypass;

    // --- Kältemittelseitige Mittelwerte je Systemvariante --------------------------------

    /// <summary>Wärmegewichtete Summen von Mitteldruckhöhe, Flashgasanteil und Ejektorhub
    /// samt der zugehörigen Wärme.</summary>
    public double MitteldruckWaermeSumme, FlashgasWaermeSumme, MitteldruckWaermeKwh, EjektorhubWaermeSumme, EjektorWaermeKwh;

    // --- Je Kanal ------------------------------------------------------------------------

    /// <summary>Wärme je Kanal.</summary>
    public readonly double[] WaermeKwh = new double[KANAELE];

    /// <summary>Strom je Kanal; ihre Summe ist der Strom der Anlage.</summary>
    public readonly double[] StromKwh = new double[KANAELE];

    // Wärmegewichtete Summen von Vorlauf-, Rücklauf- und Quellentemperatur, die Summe der COP,
    // die Temperaturbereiche und die Punktzahl je Kanal.
    private readonly double[] _vorlaufSumme = new double[KANAELE];
    private readonly double[] _ruecklaufSumme = new double[KANAELE];
    private readonly double[] _quelleSumme = new double[KANAELE];
    private readonly double[] _quelleWaerme = new double[KANAELE];
    private readonly double[] _copSumme = new double[KANAELE];
    private readonly double[] _vorlaufMin = new double[KANAELE];
    private readonly double[] _vorlaufMax = new double[KANAELE];
    private readonly double[] _ruecklaufMin = new double[KANAELE];
    private readonly double[] _ruecklaufMax = new double[KANAELE];
    private readonly int[] _punkte = new int[KANAELE];

    // Die Punkte der laufenden Stunde mit ihrer Wärme und ihrem Strom.
    private readonly List<(WaermepumpeR744Punkt Punkt, double Waerme, double Strom)> _stunde = [];

    /// <summary>Legt die Zählung vor der ersten Stunde aus.</summary>
    public WaermepumpeR744Laufzaehlung() => Nullen();

    /// <summary>Stellt alle Zähler auf null.</summary>
    public void Nullen()
    {
        // MitVariante and Systemvariante are not reset here; they belong to the plant, not to the
        // count.
        StundenVorlaufNichtErreichbar = StundenHochdruckdeckel = StundenTranskritisch = StundenSubkritisch
            = StundenMisch = StundenRuecklaufRand = StundenHeissgasRand = StundenLorenzDeckel = 0;
        HochdruckSummeTranskritisch = RuecklaufWaermeSumme = 0d;
        StundenBypass = StundenEjektor = StundenParallelverdichter = 0;
        MitteldruckWaermeSumme = FlashgasWaermeSumme = MitteldruckWaermeKwh = EjektorhubWaermeSumme
            = EjektorWaermeKwh = 0d;
        Array.Clear(WaermeKwh);
        Array.Clear(StromKwh);
        // The min and max arrays are left out here because they must start at the infinities
        // below, not at zero.
        double[][] kanalweise = [_vorlaufSumme, _ruecklaufSumme, _quelleSumme, _quelleWaerme, _copSumme];
        foreach (double[] reihe in kanalweise)
            Array.Clear(reihe);
        // Starting at +infinity lets the first point always set the minimum. The range methods
        // return NaN while there are no points, so the infinities never reach a caller.
        for (int k = 0; k < KANAELE; k++)
            _vorlaufMin[k] = _ruecklaufMin[k] = double.PositiveInfinity;
        // Starting at -infinity lets the first point always set the maximum.
        for (int k = 0; k < KANAELE; k++)
            _vorlaufMax[k] = _ruecklaufMax[k] = double.NegativeInfinity;
        Array.Clear(_punkte);
        _stunde.Clear();
    }

    /// <summary>Merkt einen Punkt der laufenden Stunde vor; Punkte mit gleichem Kanal und
    /// gleichem Speicher werden zusammengefasst.</summary>
    public void Merken(WaermepumpeR744Punkt p, double waerme, double strom)
    {
        // Zero, negative and NaN heat all fail this test, so such points never reach the hour and
        // count toward no hours, heat or COP.
        if (!(waerme > 0d))
            return;
        for (int i = 0; i < _stunde.Count; i++)
        {
            // Points are merged only when the channel matches and the storage is the same object.
            // Two storages with equal contents still stay separate entries.
            if (_stunde[i].Punkt.Kanal == p.Kanal && ReferenceEquals(_stunde[i].Punkt.Speicher, p.Speicher))
            {
                // The merged entry keeps the newest point. Its Kennwert and temperatures then
                // stand for the summed heat and electricity of all points merged into it.
                _stunde[i] = (p, _stunde[i].Waerme + waerme, _stunde[i].Strom + strom);
                return;
            }
        }
        _stunde.Add((p, waerme, strom));
    }

    /// <summary>Schreibt die laufende Stunde fort; die Betriebsart kommt aus dem Punkt mit der
    /// größten Wärme.</summary>
    public void StundeAbschliessen()
    {
        // An hour without any point with positive heat is not counted at all. That is why Stunden
        // only covers hours that delivered heat.
        if (_stunde.Count == 0)
            return;

        int hauptindex = 0;
        R744Grenze grenzen = R744Grenze.Keine;
        R744Variantenwirkung wirkung = R744Variantenwirkung.Keine;
        var kanaele = new HashSet<WaermepumpeR744Kanal>();
        for (int f = 0; f < _stunde.Count; f++)
        {
            var (p, waerme, strom) = _stunde[f];
            // The comparison is strict, so on equal heat the earliest point stays the main point
            // of the hour.
            if (waerme > _stunde[hauptindex].Waerme)
                hauptindex = f;
            // Limits are OR-ed over all points, so an hour counts once per limit however many
            // points hit it.
            grenzen |= p.Kennwert.Grenzen;
            kanaele.Add(p.Kanal);
            wirkung |= p.Kennwert.Wirkung;
            // The mid-pressure and flash-gas means get their own heat total as the weight, because
            // only points that carry a mid pressure add to it.
            if (p.Kennwert.MitteldruckBar is { } mittel)
            {
                MitteldruckWaermeSumme += waerme * mittel;
                // A point with a mid pressure but no flash-gas share adds zero flash gas but still
                // adds its heat to the weight. This lowers the mean flash-gas share.
                FlashgasWaermeSumme    += waerme * (p.Kennwert.Flashgasanteil ?? 0d);
                MitteldruckWaermeKwh   += waerme;
            }
            if (p.Kennwert.EjektorhubBar is { } hub)
            {
                EjektorhubWaermeSumme += waerme * hub;
                EjektorWaermeKwh      += waerme;
            }
            // The channel value is used directly as the array index and must lie in 0 to 3, in the
            // same order as KANALNAMEN.
            int k = (int)p.Kanal;
            WaermeKwh[k] += waerme;
            StromKwh[k] += strom;
            RuecklaufWaermeSumme += waerme * p.RuecklaufC;
            _vorlaufSumme[k] += waerme * p.VorlaufLieferC;
            _ruecklaufSumme[k] += waerme * p.RuecklaufC;
            // A NaN source temperature is left out of both the sum and its weight, so the source
            // mean covers only points that have one.
            if (!double.IsNaN(p.QuelleC))
            {
                _quelleSumme[k] += waerme * p.QuelleC;
                _quelleWaerme[k] += waerme;
            }
            // The COP is summed unweighted, once per merged point. CopMittelKanal is therefore a
            // plain mean over points, not over heat or hours.
            _copSumme[k] += p.Kennwert.Cop;
            _punkte[k]++;
            _vorlaufMin[k] = Math.Min(_vorlaufMin[k], p.VorlaufLieferC);
            _vorlaufMax[k] = Math.Max(_vorlaufMax[k], p.VorlaufLieferC);
            _ruecklaufMin[k] = Math.Min(_ruecklaufMin[k], p.RuecklaufC);
            _ruecklaufMax[k] = Math.Max(_ruecklaufMax[k], p.RuecklaufC);
        }
        var haupt = _stunde[hauptindex].Punkt.Kennwert;
        // The whole hour takes its operating mode from the main point. For example, transcritical
        // hours at 90, 100 and 110 bar give a mean high pressure of 100 bar.
        if (haupt.Betriebsart == R744Betriebsart.Transkritisch) { StundenTranskritisch++; HochdruckSummeTranskritisch += haupt.HochdruckBar; }
        else StundenSubkritisch++;
        if (grenzen.HasFlag(R744Grenze.HochdruckDeckel)) StundenHochdruckdeckel++;
        if (grenzen.HasFlag(R744Grenze.VorlaufNichtErreichbar)) StundenVorlaufNichtErreichbar++;
        if (grenzen.HasFlag(R744Grenze.GuetegradDeckel)) StundenLorenzDeckel++;
        if (grenzen.HasFlag(R744Grenze.HeissgasRand)) StundenHeissgasRand++;
        if (grenzen.HasFlag(R744Grenze.RuecklaufRand)) StundenRuecklaufRand++;
        // An hour is mixed as soon as points from more than one distinct channel occur in it.
        if (kanaele.Count > 1) StundenMisch++;
        if (wirkung.HasFlag(R744Variantenwirkung.Parallelverdichter)) StundenParallelverdichter++;
        if (wirkung.HasFlag(R744Variantenwirkung.Ejektor)) StundenEjektor++;
        // This is an equality test, so a bypass hour counts only when no other variant effect
        // occurred in the same hour.
        if (wirkung == R744Variantenwirkung.Bypass) StundenBypass++;
        // The hour is emptied here so that the next hour starts without points.
        _stunde.Clear();
    }

    /// <summary>Ganzjahresstunden gesamt.</summary>
    public int Stunden => StundenSubkritisch + StundenTranskritisch;

    /// <summary>Die über die transkritischen Stunden gemittelte Hochdruckhöhe.</summary>
    public double HochdruckMittelBar => StundenTranskritisch > 0 ? HochdruckSummeTranskritisch / StundenTranskritisch : 0d;

    /// <summary>Die wärmegewichtete mittlere Mitteldruckhöhe.</summary>
    public double MitteldruckMittelBar => !(MitteldruckWaermeKwh > 0d) ? 0d : MitteldruckWaermeSumme / MitteldruckWaermeKwh;

    /// <summary>Der wärmegewichtete mittlere Flashgasanteil.</summary>
    public double FlashgasanteilMittel  => !(MitteldruckWaermeKwh > 0d) ? 0d : FlashgasWaermeSumme / MitteldruckWaermeKwh;

    /// <summary>Der wärmegewichtete mittlere Ejektorhub.</summary>
    public double EjektorhubMittelBar   => !(EjektorWaermeKwh > 0d) ? 0d : EjektorhubWaermeSumme / EjektorWaermeKwh;

    /// <summary>Wärme gesamt (Summe aus den Kanälen).</summary>
    public double Waerme => WaermeKwh[0] + WaermeKwh[1] + WaermeKwh[2] + WaermeKwh[3];

    /// <summary>Strom gesamt (Summe aus den Kanälen).</summary>
    public double Strom => StromKwh[0] + StromKwh[1] + StromKwh[2] + StromKwh[3];

    /// <summary>Jahresarbeitszahl gesamt.</summary>
    public double Jahresarbeitszahl => !(Strom > 0d) ? 0d : Waerme / Strom;

    /// <summary>Jahresarbeitszahl eines Kanals (Wärme zu seinem Strom).</summary>
    public double JahresarbeitszahlKanal(WaermepumpeR744Kanal k) => !(StromKwh[(int)k] > 0d) ? 0d : WaermeKwh[(int)k] / StromKwh[(int)k];

    /// <summary>Wärmegewichtete mittlere Rücklauftemperatur der Anlage; ohne Wärme NaN.</summary>
    public double RuecklaufMittelC => !(Waerme > 0d) ? double.NaN : RuecklaufWaermeSumme / Waerme;

    /// <summary>Wärmegewichtet gemittelte Vorlauftemperatur eines Kanals; ohne Wärme NaN.</summary>
    public double VorlaufMittelKanalC(WaermepumpeR744Kanal k) => !(WaermeKwh[(int)k] > 0d) ? double.NaN : _vorlaufSumme[(int)k] / WaermeKwh[(int)k];
    /// <summary>
    /// Heat-weighted mean return temperature of a channel; NaN when the channel has no heat.
    /// </summary>
    public double RuecklaufMittelKanalC(WaermepumpeR744Kanal k) => !(WaermeKwh[(int)k] > 0d) ? double.NaN : _ruecklaufSumme[(int)k] / WaermeKwh[(int)k];

    /// <summary>Wärmegewichtete mittlere Quellentemperatur eines Kanals; keine Stunde mit einer
    /// <see cref="WaermepumpeR744Punkt.QuelleC"/> bedeutet NaN.</summary>
    public double QuelleMittelKanalC(WaermepumpeR744Kanal k) => !(_quelleWaerme[(int)k] > 0d) ? double.NaN : _quelleSumme[(int)k] / _quelleWaerme[(int)k];

    /// <summary>Mittlerer COP eines Kanals über seine Punkte; ohne Punkte NaN.</summary>
    public double CopMittelKanal(WaermepumpeR744Kanal k) => _punkte[(int)k] <= 0 ? double.NaN : _copSumme[(int)k] / _punkte[(int)k];

    /// <summary>Kleinste und größte Vorlauftemperatur eines Kanals; ohne Punkte NaN.</summary>
    public (double niedrigste, double hoechste) VorlaufBereichKanalC(WaermepumpeR744Kanal k)
        => _punkte[(int)k] <= 0 ? (double.NaN, double.NaN) : (_vorlaufMin[(int)k], _vorlaufMax[(int)k]);

    /// <summary>Kleinste und größte Rücklauftemperatur eines Kanals; ohne Punkte NaN.</summary>
    public (double niedrigste, double hoechste) RuecklaufBereichKanalC(WaermepumpeR744Kanal k)
        => _punkte[(int)k] <= 0 ? (double.NaN, double.NaN) : (_ruecklaufMin[(int)k], _ruecklaufMax[(int)k]);

    /// <summary>Skalare der Zählung für die Zusammenfassung. Die Schlüssel enden mit der Einheit,
    /// wo es eine gibt.
    ///
    /// <para>Wärme, Strom und Jahresarbeitszahl stehen gesamt und je Kanal.</para></summary>
    public IReadOnlyList<KeyValuePair<string, double>> Skalare(string praefix)
    {
        var skalare = new List<KeyValuePair<string, double>>();
        // Every key is the given prefix plus the name. The list keeps the order in which the
        // figures are added.
        void Neu(string n, double w) => skalare.Add(new KeyValuePair<string, double>(praefix + n, w));
        Neu("stunden_subkritisch", StundenSubkritisch);
        Neu("stunden_transkritisch", StundenTranskritisch);
        // This is 0 when there was no transcritical hour.
        Neu("hochdruck_mittel_bar", HochdruckMittelBar);
        Neu("stunden_hochdruckdeckel", StundenHochdruckdeckel);
        Neu("stunden_vorlauf_nicht_erreichbar", StundenVorlaufNichtErreichbar);
        Neu("stunden_lorenzdeckel", StundenLorenzDeckel);
        Neu("stunden_heissgasrand", StundenHeissgasRand);
        Neu("stunden_ruecklaufrand", StundenRuecklaufRand);
        Neu("stunden_misch", StundenMisch);
        // The value is counted in kWh and reported in MWh, so 12500 kWh becomes 12.5.
        Neu("waerme_mwh", Waerme / 1000d);
        Neu("strom_mwh", Strom / 1000d);
        // This is 0 without electricity. For example, 30000 kWh of heat on 10000 kWh of
        // electricity gives 3.0.
        Neu("jaz", Jahresarbeitszahl);
        for (int k = 0; k < KANAELE; k++)
        {
            Neu("waerme_" + KANALNAMEN[k] + "_mwh", WaermeKwh[k] / 1000d);
            Neu("strom_" + KANALNAMEN[k] + "_mwh", StromKwh[k] / 1000d);
            Neu("jaz_" + KANALNAMEN[k], JahresarbeitszahlKanal((WaermepumpeR744Kanal)k));
        }
        double rl = RuecklaufMittelC;
        // A NaN mean, meaning no heat in the whole year, is written as 0 so every figure in the
        // summary stays a number.
        Neu("ruecklauf_mittel_c", double.IsNaN(rl) ? 0d : rl);
        // Die Zahlen der Systemvariante nur, wo die Anlage eine hat.
        if (MitVariante)
        {
            // These means are 0 when no point with the matching refrigerant value delivered heat.
            Neu("mitteldruck_mittel_bar", MitteldruckMittelBar);
            Neu("flashgasanteil_mittel", FlashgasanteilMittel);
            Neu("ejektorhub_mittel_bar", EjektorhubMittelBar);
            Neu("stunden_parallelverdichter", StundenParallelverdichter);
            Neu("stunden_ejektor", StundenEjektor);
            Neu("stunden_bypass", StundenBypass);
        }
        return skalare;
    }

    /// <summary>Präfix des <c>index</c>-ten Moduls.</summary>
    public static string PraefixDesModuls(int index) => "WaermepumpeModul[" + index.ToString(CultureInfo.InvariantCulture) + "].R744.";
}
