using System;

namespace WindowsFormsApplication1
{
#region Speichersimulation

// Pufferspeicher-Simulation fuer das waermeseitige stuendliche Energiebilanzmodell.
// Portierung der VBA-Funktion Pufferspeicherfunktion nach C#/.NET.
// FuelleSpeicher(nt)  -> SimulationPufferspeicher.Laden(energieKWh, stunde)
// LeereSpeicher(nt)   -> SimulationPufferspeicher.Entladen(energieKWh, stunde)
public class SimulationPufferspeicher
{
    public const string VERWENDUNG_HEIZUNG = "Heizung";
    public const string VERWENDUNG_QUELLE = "Quelle";
    public const string VERWENDUNG_BRAUCHWASSER = "Brauchwasser";
    public const string VERWENDUNG_KOMBI = "Kombi";
    public const string VERWENDUNG_KAELTE = "Kaelte";

    // Kaelte-Vorgabe fuer ein ungueltiges Vorlauf-/Ruecklaufpaar: +6/+12 °C.
    public const int KAELTE_VORLAUF_VORGABE = 6;
    public const int KAELTE_RUECKLAUF_VORGABE = 12;
    public int KaltVorlauf;
    public int KaltRuecklauf;
    // True wenn das Paar aus der +6/+12-°C-Vorgabe stammt (Feld leer oder ungueltig).
    public bool KaeltepaarVorgabe;
    public int ID_Pufferspeicher = 0;   // schluessel: PUFFER_*
    public int ID_Anlage = 0;           // schluessel: QUELLE_*
    public string Bezeichner = "";
    public string Erzeuger = "";
    public string Verwendung = "Heizung";
    public double Q_max = 0;
    public double SOC = 0;
    public double VerlustProStunde = 0;
    public double RegenerationProStunde = 0;
    public bool IstKaeltequelle = false; // Kaeltequelle: nimmt stuendlich den Bereitschaftseintrag auf (KaeltequelleEintragBuchen)
    public bool AusKaeltespeicher = false; // aus einem Puffer mit Verwendung=Kaelte versorgt
    public double[] Regenerationsreihe = null;
    public double[] KaelteAufgenommen = null; // Kaelte aus dem Prozesskanal je Stunde
    public double KaelteueberlaufKwh = 0;

    public int StundenVoll = 0;
    // Bereitschaftseintrag der Kaeltequelle je Stunde und gesamt.
    public double BereitschaftseintragProStunde = 0;
    public double BereitschaftseintragKwh = 0;
    public bool QuelleLadewunsch = false;
    public int QuelleLadewunschStunden = 0;
    // Entladeprio und Reserveschwelle (Anteil von Q_max, der Mindestfuellstand des Pufferdialogs), unter die nicht entnommen wird, sobald sie gilt (BetriebSetzen).
    public int Entladeprio = 0;
    public double SchwelleReserve = 0;
    public bool BhkwReserveGilt = false;
    public int ID_Projekt = 0;
    public bool ImRechenpfad = false;
    public int Abschluesse = 0; // abgeschlossene Stunden

    // Hysterese-Schwellen als Anteil von Q_max.
    public double QuelleSchwelleEin = 0.1;
    public double QuelleSchwelleAus = 0.9;
    public double SchwelleEin = 0.1;
    public double SchwelleAus = 0.95;
    public double SchwelleAusNachrang = 0.95;
    public bool LaedtGerade = true;
    // Die Obergrenze (Anteil), an der ein Ladeauftrag der Kaskade das Laden beendete; ein Auftrag mit hoeherer Obergrenze laedt weiter (1: keiner).
    public double Ladeende = 1;

    // Kanalweite Verbrauchergrenze: der Puffer entnimmt pro Stunde nur bis zu EntladeleistungMax, unabhaengig von Kanal oder Ziel.
    public double EntladeleistungMax = 0;
    public double LadeleistungMax = 0;
    private int _budgetStunde = -1;
    private double _ladebudget = double.MaxValue;
    private double _entladebudget = double.MaxValue;

    public double Ladung_gesamt = 0;
    public double LadungKopplungGesamtKwh = 0;
    public bool KopplungZiel = false;
    public double Entladung_gesamt = 0;
    public double Verluste_gesamt = 0;
    public double QuellentnahmeGesamtKwh = 0;
    // Durchsatz: Energie oberhalb Q_max, die durch den Puffer geleitet, aber nicht bilanziert wird.
    // Invariante: Ladung_gesamt + Durchsatz_Ladung_gesamt = physische Ladung,
    // Entladung_gesamt + Durchsatz_Entladung_gesamt = physische Entnahme.
    public double Durchsatz_Ladung_gesamt = 0;
    public double Durchsatz_Entladung_gesamt = 0;
    // Verluste aus dem Anteil oberhalb Q_max.
    public double Durchsatz_Verluste_gesamt = 0;

    public double[] SOC_stuendlich = new double[8760];
    public double[] Ladung_stuendlich = new double[8760];
    public double[] Entladung_stuendlich = new double[8760];
    // Ladung je ladender Anlage (Schluessel: Anlagen-ID) und Stunde: aus ihr teilt SimulationControl.Solarlauf.EntladungJeAnlage die Entladung auf die Lader.
    public readonly System.Collections.Generic.Dictionary<int, double[]> LadungJeAnlage = new System.Collections.Generic.Dictionary<int, double[]>();
    public readonly double[] Entladung_Kanal = new double[4];
    public readonly Kanalganglinie Entladung_KanalStuendlich = new Kanalganglinie();
    public double[] Durchsatz_Ladung_stuendlich = new double[8760];
    public double[] Durchsatz_Entladung_stuendlich = new double[8760];

    // Reserviert: wird von der Ladefaehigkeit abgezogen und nicht in den SOC geladen.
    public double Reserviert = 0;
    // Rueckfall-DeltaT-Grenze, die beim Aufbau den gewuenschten, aber unzulaessigen VL-RL-Abstand begrenzt hat (0, wenn kein Rueckfall griff).
    public double RueckfallDeltaT = 0;
    // In der aktuellen Sperrstunde bereits gezaehlte gesperrte Energie des Trinkwasserspeichers.
    private double _twsStundeKwh = 0;

    public double SOC_Mittel = 0;
    public double SOC_Max = 0;
    public double Vollzyklen = 0;

    // --- Temperaturschichtung ---
    // Der Puffer wird in N Scheiben (Schichten) zerlegt, Index 0 oben bis N-1 unten.
    // Jede Schicht speichert ihre Energie oberhalb des Ruecklaufniveaus.
    public int SchichtenAnzahl = 1;
    public const int SCHICHTEN_MAX = 10;
    // Wärmeleitwert λ_eff [W/(m·K)] für die Längsleitung zwischen den Scheiben.
    public const double LAMBDA_EFF_DEFAULT = 1.5;
    // Verhältnis Höhe/Durchmesser, wenn keine Höhe vorliegt.
    public const double HD_VERHAELTNIS_DEFAULT = 2.5;
    // Anteil der Temperaturdifferenz, der je Stunde höchstens ausgeglichen wird.
    public const double AUSGLEICH_KAPPUNG = 0.25;
    public double LambdaEff = LAMBDA_EFF_DEFAULT;
    // Höhe des Boilerkörpers [m]; 0 = aus Volumen und HD_VERHAELTNIS_DEFAULT abgeleitet.
    public double Hoehe = 0;
    // Nennvolumen [l].
    public double VolumenLiter = 0;
    // Vorlauf-/Ruecklauftemperaturen des Puffers, bei Init gesetzt.
    public double VL_eff = 0;
    public double RL_eff = 0;
    // Bereitschaftsverluste nach Schichttemperaturen statt nach SOC-Anteil.
    public bool BereitschaftTemperatur = false;
    public double[] SchichtAnteile = null;
    public bool Frischwassermodul = false;
    // Nutztemperatur je Kanal.
    public readonly double[] TNutz = new double[4];
    // Entnahmehoehe je Kanal (relativ, 1 = oben).
    public readonly double[] Entnahmehoehe = new double[] { 1.0, 1.0, 1.0, 1.0 };
    public double EinspeisehoeheAktuell = 1.0;
    public double AufstellraumC = 20.0;
    public double FwmMindestC = double.NaN;
    // Stunden, in denen das Frischwassermodul den Brauchwasserbedarf nicht ganz geben konnte (nachgeheizt).
    public int FwmNachheizstunden = 0;
    // Summe der temperaturabhaengigen Bereitschaftsverluste.
    public double BereitschaftTemperaturKwh = 0;
    // Mittel und Minimum der obersten Schichttemperatur.
    public double? T_oben_Mittel = null;
    public double? T_oben_Min = null;
    public double[] T_oben_stuendlich = new double[8760];
    public double[] T_unten_stuendlich = new double[8760];
    // Abweichungen der Schichtsumme vom SOC oberhalb 1e-06·Q_max.
    public int SchichtInvarianteVerletzungen = 0;
    public double SchichtInvarianteMaxAbweichung = 0;

    // Zustand der Speicherscheiben. _schicht[0] ist die *oberste* Scheibe, _schicht[letzte] die unterste.
    private double[] _schicht = null;   // Energie je Scheibe
    private double _schichtMax = 0;     // Energie einer gleichen Scheibe
    private double _schichtKapazitaet = 0; // Waermekapazitaet einer Scheibe [kWh/K]
    // Geometrieanteile je Scheibe (Summe = 1). null = gleiche Anteile.
    private double[] _anteile = null;
    private double[] _schichtMaxJe = null;  // Energie je Scheibe bei voller Schicht [kWh]
    private double[] _schichtKapJe = null;  // Waermekapazitaet je Scheibe [kWh/K]
    // Leitwert je Wand zwischen zwei Nachbar-Scheiben
    private double[] _leitwertJe = null;
    // Leitwert zwischen gleichen Nachbar-Scheiben
    private double _leitwert = 0;
    // Mantelfläche je Scheibe, Randscheiben mit Deckel bzw. Boden; 1 ohne Geometrie.
    private double[] _schichtFlaeche = null;
    // Arbeitspuffer fuer die Inversionsbereinigung.
    private double[] _blockWert = null;     // mittlere Energie des Blocks
    private int[] _blockLaenge = null;      // Scheibenzahl des Blocks

    // Relative Anschlusshoehe oben (0 = unten).
    public const double HOEHE_OBEN = 1.0;

    // --- Kälte-Erweiterung ---
    // Kälte ist keine eigene Speicherart: Ladungsphysik, Quelle und Parameter bleiben unveraendert.
    public bool IstKaelte
    {
        get { return Verwendung == VERWENDUNG_KAELTE; }
    }

    // Paar ungueltig (Vorlauf <= 0 oder Ruecklauf <= Vorlauf) -> +6/+12 als Vorgabe.
    public void InitKaelte(double volumenLiter, int vorlauf, int ruecklauf, double bereitschaftsverlusteProTag)
    {
        // A pair counts as invalid if the supply temperature is 0 or below, or if return is not
        // above supply; then the +6/+12 default applies.
        KaeltepaarVorgabe = vorlauf <= 0 || ruecklauf <= vorlauf;
        if (KaeltepaarVorgabe)
        {
            vorlauf = KAELTE_VORLAUF_VORGABE;
            ruecklauf = KAELTE_RUECKLAUF_VORGABE;
        }
        KaltVorlauf = vorlauf;
        KaltRuecklauf = ruecklauf;
        Verwendung = VERWENDUNG_KAELTE;
        // Kaeltespeicher: eine Scheibe.
        SchichtenAnzahl = 1;
        BereitschaftTemperatur = false;
        // Supply and return are passed swapped on purpose, so that Init sees a positive spread.
        // Example: 6/12 gives a spread of 6 K.
        Init(volumenLiter, ruecklauf, vorlauf, bereitschaftsverlusteProTag, 10.0);
    }

    // Kaeltequelle: nimmt den Bereitschaftseintrag anteilig zur freien Ladefaehigkeit auf.
    public double KaeltequelleEintragBuchen(int stunde)
    {
        if (!IstKaeltequelle || BereitschaftseintragProStunde <= 0 || Q_max <= 0)
        {
            return 0;
        }
        double ladefaehigkeit = Q_max - SOC;
        if (ladefaehigkeit <= 0)
        {
            return 0;
        }
        // The charge entry scales with the free capacity. Example: 2 kWh/h entry, Q_max 10, SOC 6
        // gives 2 · 4 / 10 = 0.8 kWh.
        double eintrag = BereitschaftseintragProStunde * ladefaehigkeit / Q_max;
        if (eintrag > ladefaehigkeit)
        {
            eintrag = ladefaehigkeit;
        }
        if (eintrag <= 0)
        {
            return 0;
        }
        SOC += eintrag;
        // The standing entry of the cold source is booked as a loss, even though it raises SOC.
        Verluste_gesamt += eintrag;
        BereitschaftseintragKwh += eintrag;
        Schicht_Beladen(eintrag);
        return eintrag;
    }

    // Physische Ladung und Entnahme einschliesslich Durchsatz.
    public double Ladung_gesamt_Brutto
    {
        get { return Ladung_gesamt + Durchsatz_Ladung_gesamt; }
    }

    public double Entladung_gesamt_Brutto
    {
        get { return Entladung_gesamt + Durchsatz_Entladung_gesamt; }
    }

    // Trinkwasserspeicher: gesperrte Stunden und gesperrte Energie.
    public bool IstTrinkwasserspeicher { get; private set; }
    public int TwsGesperrtStunden { get; private set; }
    public double TwsGesperrtKwh { get; private set; }
    public double TwsZapfC { get; private set; } = double.NaN;
    private int _twsLetzteGesperrteStunde = -1;
    // Stunden, in denen die Ladeleistungsgrenze gegriffen hat.
    public int LadegrenzeStunden { get; private set; }
    private int _ladegrenzeLetzteStunde = -1;

    public void TrinkwasserspeicherEinrichten(TrinkwasserspeicherFestwerte.Temperaturen t)
    {
        IstTrinkwasserspeicher = true;
        TwsZapfC = t.ZapfC;
        RueckfallDeltaT = 0;
        RL_eff = t.KaltwasserC;
        VL_eff = t.HalteC;
        // Capacity comes from the hold and cold-water temperatures. VolumenLiter must already be
        // set, for example by an earlier Init.
        Q_max = TrinkwasserspeicherFestwerte.Kapazitaet(VolumenLiter, t.HalteC, t.KaltwasserC);
        for (int k = 0; k < TNutz.Length; k++)
        {
            TNutz[k] = RL_eff;
        }
        // Reset rebuilds the layers, so it must come after Q_max, VL_eff and RL_eff are set.
        Reset();
    }

    public void TwsSperreZaehlen(int stunde, double gesperrtKwh)
    {
        if (!IstTrinkwasserspeicher || gesperrtKwh <= 0)
        {
            return;
        }
        // Several lock reports in one hour count as a single hour and add only the rise over the
        // largest value seen so far. Example: 2 kWh then 3 kWh in the same hour add 3 kWh in
        // total, not 5.
        if (_twsLetzteGesperrteStunde == stunde)
        {
            if (gesperrtKwh > _twsStundeKwh)
            {
                TwsGesperrtKwh += gesperrtKwh - _twsStundeKwh;
                _twsStundeKwh = gesperrtKwh;
            }
            return;
        }
        _twsLetzteGesperrteStunde = stunde;
        _twsStundeKwh = gesperrtKwh;
        TwsGesperrtKwh += gesperrtKwh;
        TwsGesperrtStunden++;
    }

    // Ruecklauftemperatur, die der Erzeuger sieht.
    public double ErzeugerRuecklauf
    {
        get
        {
            double rl = Geschichtet ? T_unten : RL_eff;
            if (!IstTrinkwasserspeicher)
            {
                return rl;
            }
            return TrinkwasserspeicherFestwerte.ErzeugerRuecklauf(rl, RL_eff, VL_eff);
        }
    }

    // VL = RL + RF-DeltaT [K] als Rueckfall, wenn das Paar keine positive Spreizung hat.
    public void Init(double volumenLiter, int vorlauf, int ruecklauf, double bereitschaftsverlusteProTag, double rueckfallDeltaT = 10.0)
    {
        // The spread (supply minus return) sets the capacity. If it is zero or negative, the
        // fallback spread is used, and 10 K if the fallback is not positive either.
        double T_Hyst = vorlauf - ruecklauf;
        RueckfallDeltaT = 0;
        if (T_Hyst <= 0)
        {
            T_Hyst = rueckfallDeltaT > 0 ? rueckfallDeltaT : 10.0;
            RueckfallDeltaT = T_Hyst;
        }
        // Example: 1000 l with 20 K spread gives 1000 · 1.16 · 20 / 1000 = 23.2 kWh.
        Q_max = volumenLiter * 1.16 * T_Hyst / 1000;
        VerlustProStunde = bereitschaftsverlusteProTag / 24;
        VolumenLiter = volumenLiter;
        RL_eff = ruecklauf;
        // VL_eff is worked out from the spread, so with the fallback it can differ from the given
        // supply temperature.
        VL_eff = ruecklauf + T_Hyst;
        for (int k = 0; k < TNutz.Length; k++)
        {
            TNutz[k] = RL_eff;
        }
        Reset();
    }

    // Q_max = 1.16 * V * T_Hyst / 1000 [kWh]. Der Betriebszustand beginnt leer und ladend.
    public void Reset()
    {
        LaedtGerade = true;
        SOC = 0;
        Ladung_gesamt = 0;
        LadungKopplungGesamtKwh = 0;
        Entladung_gesamt = 0;
        QuellentnahmeGesamtKwh = 0;
        Verluste_gesamt = 0;
        BereitschaftseintragKwh = 0;
        SOC_Mittel = 0;
        SOC_Max = 0;
        Vollzyklen = 0;
        Abschluesse = 0;
        Array.Clear(SOC_stuendlich, 0, SOC_stuendlich.Length);
        Array.Clear(Ladung_stuendlich, 0, Ladung_stuendlich.Length);
        Array.Clear(Entladung_stuendlich, 0, Entladung_stuendlich.Length);
        LadungJeAnlage.Clear();
        Reserviert = 0;
        Durchsatz_Ladung_gesamt = 0;
        Durchsatz_Entladung_gesamt = 0;
        Durchsatz_Verluste_gesamt = 0;
        Array.Clear(Durchsatz_Ladung_stuendlich, 0, Durchsatz_Ladung_stuendlich.Length);
        Array.Clear(Durchsatz_Entladung_stuendlich, 0, Durchsatz_Entladung_stuendlich.Length);
        Array.Clear(Entladung_Kanal, 0, Entladung_Kanal.Length);
        Entladung_KanalStuendlich.Nullen();
        T_oben_Mittel = null;
        T_oben_Min = null;
        Array.Clear(T_oben_stuendlich, 0, T_oben_stuendlich.Length);
        Array.Clear(T_unten_stuendlich, 0, T_unten_stuendlich.Length);
        SchichtInvarianteVerletzungen = 0;
        SchichtInvarianteMaxAbweichung = 0;
        BereitschaftTemperaturKwh = 0;
        TwsGesperrtStunden = 0;
        TwsGesperrtKwh = 0;
        _twsLetzteGesperrteStunde = -1;
        LadegrenzeStunden = 0;
        _ladegrenzeLetzteStunde = -1;
        BudgetZuruecksetzen();
        // Layers are built last, because they depend on the Q_max, VL_eff and RL_eff that are in
        // effect at that point.
        SchichtenAufbauen();
    }

    public void Reservieren(double energieKWh)
    {
        if (energieKWh <= 0) return;
        Reserviert += energieKWh;
    }

    public void ReservierungFreigeben()
    {
        Reserviert = 0;
    }

    // Rueckgabe gespeicherte Energie in kWh (kann bei Ladefaehigkeitsgrenze weniger sein).
    // Die Stunde wird benoetigt, um die Ladestunden-Ganglinie zu buchen.
    public double Laden(double energieKWh, int stunde)
    {
        return Laden(energieKWh, stunde, 0);
    }

    // durchlass > 0: erlaubt Ladung ueber Q_max hinaus; dieser Anteil wird als Durchsatz gebucht.
    public double Laden(double energieKWh, int stunde, double durchlass)
    {
        if (energieKWh <= 0 || Q_max <= 0) return 0;
        // Sets up the hourly budgets on the first call within an hour. Any later call in the same
        // hour uses up the remaining budget.
        StundeBeginnen(stunde);
        if (durchlass < 0) durchlass = 0;
        double ladefaehigkeit = Q_max - SOC + durchlass;
        double aufnahme = Math.Min(energieKWh, ladefaehigkeit);
        // The hourly charge budget applies only when LadeleistungMax is positive. The counter of
        // limited hours increments at most once per hour.
        if (LadeleistungMax > 0 && aufnahme > _ladebudget)
        {
            aufnahme = _ladebudget;
            if (_ladegrenzeLetzteStunde != stunde)
            {
                _ladegrenzeLetzteStunde = stunde;
                LadegrenzeStunden++;
            }
        }
        if (aufnahme <= 0) return 0;
        // Nutzladung: der Anteil bis Q_max — der Rest
        // geht auf den Durchsatzweg, der nicht bilanziert wird.
        double unterViolett = Q_max - SOC;
        if (unterViolett < 0) unterViolett = 0;
        double nachNutzladung = Math.Min(aufnahme, unterViolett);
        double durchsatz = aufnahme - nachNutzladung;
        // SOC takes the full intake including throughput, so it can exceed Q_max; only the part up
        // to Q_max is booked as useful charge and passed to the layers.
        SOC += aufnahme;
        Ladung_gesamt += nachNutzladung;
        Durchsatz_Ladung_gesamt += durchsatz;
        if (stunde >= 0 && stunde < 8760) { Ladung_stuendlich[stunde] += nachNutzladung; if (durchsatz > 0) Durchsatz_Ladung_stuendlich[stunde] += durchsatz; }
        if (LadeleistungMax > 0)
        {
            // The budget is reduced by the whole intake, throughput included, so throughput also
            // uses up the hourly power limit.
            _ladebudget -= aufnahme;
        }
        Schicht_Beladen(nachNutzladung);
        return aufnahme;
    }

    public double Entladen(double energieKWh, int stunde, int kanal = 0, bool quellentnahme = false)
    {
        if (energieKWh <= 0 || Q_max <= 0) return 0;
        StundeBeginnen(stunde);
        double entnahme = Math.Min(energieKWh, SOC);
        if (EntladeleistungMax > 0 && entnahme > _entladebudget)
        {
            entnahme = _entladebudget;
        }
        if (entnahme <= 0) return 0;
        // Der Anteil ueber Q_max wird als Durchsatz gebucht, der Rest als Nutzentladung.
        double ueberViolett = SOC - Q_max;
        if (ueberViolett < 0) ueberViolett = 0;
        double durchsatz = Math.Min(entnahme, ueberViolett);
        double nachUmwaelzung = entnahme - durchsatz;
        SOC -= entnahme;
        Entladung_gesamt += nachUmwaelzung;
        Durchsatz_Entladung_gesamt += durchsatz;
        // A source withdrawal is counted only in QuellentnahmeGesamtKwh and is kept out of the
        // per-channel totals.
        if (quellentnahme) QuellentnahmeGesamtKwh += nachUmwaelzung;
        else
        {
            // Out-of-range channels are left out of the yearly channel array, but they are still
            // passed on to the hourly channel record.
            if (kanal >= 0 && kanal < 4) Entladung_Kanal[kanal] += nachUmwaelzung;
            Entladung_KanalStuendlich.Buchen(kanal, stunde, nachUmwaelzung);
        }
        if (stunde >= 0 && stunde < 8760) { Entladung_stuendlich[stunde] += nachUmwaelzung; if (durchsatz > 0) Durchsatz_Entladung_stuendlich[stunde] += durchsatz; }
        if (EntladeleistungMax > 0)
        {
            // As with charging, throughput also counts against the hourly discharge budget.
            _entladebudget -= entnahme;
        }
        Schicht_Entladen(nachUmwaelzung, kanal);
        return entnahme;
    }

    // Stundenabschluss: Schichtausgleich, Bereitschaftsverluste, SOC-Ganglinie.
    public void StundeAbschliessen(int stunde)
    {
        Abschluesse++;
        Schicht_Ausgleich();
        // Temperature-based standing losses need layers and a positive spread. Otherwise the loss
        // is taken in proportion to the fill level, capped at full.
        if (BereitschaftTemperatur && !IstQuelle && Q_max > 0 && VL_eff > RL_eff && _schicht != null)
        {
            BereitschaftNachTemperatur();
        }
        else if (Q_max > 0 && SOC > 0)
        {
            double fuellgrad = SOC / Q_max;
            if (fuellgrad > 1) fuellgrad = 1;
            double verlust = IstTrinkwasserspeicher
                ? TrinkwasserspeicherFestwerte.VerlustStunde(VerlustProStunde * 24, VL_eff, AufstellraumC, SOC)
                : VerlustProStunde * fuellgrad;
            // The loss can never take SOC below zero.
            if (verlust > SOC) verlust = SOC;
            double ueberQmax = SOC - Q_max;
            if (ueberQmax < 0) ueberQmax = 0;
            // The loss first uses the part above Q_max; only the rest reduces the layers.
            double durchsatz = Math.Min(verlust, ueberQmax);
            SOC -= verlust;
            Verluste_gesamt += verlust - durchsatz;
            Durchsatz_Verluste_gesamt += durchsatz;
            Schicht_Verluste(verlust - durchsatz);
            Schicht_Inversion();
        }
        // The SOC curve is written before the layers are adjusted to SOC, so it records the state
        // after losses.
        if (stunde >= 0 && stunde < 8760) SOC_stuendlich[stunde] = SOC;
        // Resyncs the layer total to SOC after all the steps of the hour; any difference above the
        // tolerance is counted.
        Schicht_Nachfuehren();
        Schicht_Ganglinie(stunde);
    }

    // Jahreskennzahlen: mittlerer und maximaler SOC, Vollzyklen, Schichttemperaturen.
    public void KennzahlenBerechnen()
    {
        double summe = 0;
        double max = 0;
        // The mean is taken over all 8760 entries, including hours that were never closed and
        // still hold zero.
        int n = SOC_stuendlich != null ? SOC_stuendlich.Length : 0;
        for (int i = 0; i < n; i++)
        {
            double s = SOC_stuendlich[i];
            summe += s;
            if (s > max) max = s;
        }
        SOC_Mittel = n > 0 ? summe / n : 0;
        SOC_Max = max;
        // Full cycles are counted from discharge for a source storage and from charge for all
        // others. Example: 2320 kWh charged at 23.2 kWh gives 100 cycles.
        double umsatz = Verwendung == VERWENDUNG_QUELLE ? Entladung_gesamt : Ladung_gesamt;
        Vollzyklen = Q_max > 0 ? umsatz / Q_max : 0;
        Schicht_Kennzahlen();
        if (IstKaelte)
        {
            // For cold storage the top-layer temperatures are not reported as key figures.
            T_oben_Mittel = null;
            T_oben_Min = null;
        }
    }

    public bool IstQuelle
    {
        get { return Verwendung == VERWENDUNG_QUELLE; }
    }

    public bool IstBrauchwasserkanal
    {
        get { return Verwendung == VERWENDUNG_BRAUCHWASSER; }
    }

    // Genutzte Kanaele (0 Heizung, 1 Brauchwasser, 2 Prozess, 3 Kaelte).
    public bool[] NutztKanal = new bool[4];

    public bool KlassenSetGesetzt
    {
        get
        {
            if (NutztKanal == null)
            {
                return false;
            }
            for (int i = 0; i < NutztKanal.Length; i++)
            {
                if (NutztKanal[i])
                {
                    return true;
                }
            }
            return false;
        }
    }

    // heizung/brauchwasser/prozess (Kanalindex 0/1/2).
    public void KlassenSetSetzen(bool heizung, bool brauchwasser, bool prozess)
    {
        if (NutztKanal == null || NutztKanal.Length != 4)
        {
            NutztKanal = new bool[4];
        }
        NutztKanal[0] = heizung;
        NutztKanal[1] = brauchwasser;
        NutztKanal[2] = prozess;
    }

    // Rueckfall ohne Klassenset: Kanaele aus der Verwendung.
    private bool VerwendungBedient(int kanal)
    {
        if (Verwendung == VERWENDUNG_KAELTE) return kanal == 3;
        if (Verwendung == VERWENDUNG_KOMBI) return kanal == 0 || kanal == 1;
        if (Verwendung == VERWENDUNG_BRAUCHWASSER) return kanal == 1;
        return kanal == 0;
    }

    public bool IstKombi
    {
        get { return BedientKanal(0) && BedientKanal(1); }
    }

    public bool BedientKanal(int kanal)
    {
        if (IstQuelle) return false;
        if (kanal < 0 || kanal >= 4) return false;
        // Without a class set the channels follow the usage. A source storage never serves a
        // channel.
        if (!KlassenSetGesetzt) return VerwendungBedient(kanal);
        return NutztKanal[kanal];
    }

    public bool BedientKanal(bool brauchwasser)
    {
        return BedientKanal(brauchwasser ? 1 : 0);
    }

    public string KlassenSetText()
    {
        string erg = "";
        for (int k = 0; k < 4; k++)
        {
            if (BedientKanal(k))
            {
                erg += (erg.Length > 0 ? " + " : "") + Kanal.Name(k);
            }
        }
        return erg.Length > 0 ? erg : "—";
    }

    // Ladefaehigkeit bis zur Obergrenze (Anteil von Q_max, sonst SchwelleAus), abzueglich Reserviert.
    public double Ladefaehigkeit(double obergrenzeAnteil)
    {
        if (Q_max <= 0) return 0;
        double obergrenze = obergrenzeAnteil > 0 ? obergrenzeAnteil : SchwelleAus;
        // Reserved energy lowers the charge capacity; the default upper limit is SchwelleAus when
        // the given share is 0 or negative.
        double laden = Q_max * obergrenze - SOC - Reserviert;
        if (laden <= 0) return 0;
        return laden;
    }

    // Verbleibendes Entladebudget der Stunde.
    public double Entnahmefaehigkeit()
    {
        if (EntladeleistungMax <= 0) return double.MaxValue;
        if (_entladebudget <= 0) return 0;
        return _entladebudget;
    }

    // Bei gueltigem Mindestfuellstand wird nicht unter Q_max * SchwelleReserve entnommen.
    public double EntnahmeObergrenze()
    {
        if (!BhkwReserveGilt || SchwelleReserve <= 0 || Q_max <= 0) return double.MaxValue;
        double reserveGrenze = Q_max * SchwelleReserve;
        // At or below the reserve limit nothing may be taken. Above it, only the energy over the
        // limit may be taken.
        if (Rechenrand.SchwelleErreicht(reserveGrenze, SOC)) return 0;
        return SOC - reserveGrenze;
    }

    public double Bilanzraum(double obergrenzeAnteil, double offenerKanalbedarf)
    {
        double laden = Ladefaehigkeit(obergrenzeAnteil);
        if (offenerKanalbedarf <= 0) return laden;
        // Open channel demand adds extra room, up to the remaining discharge budget for the hour.
        return laden + Math.Min(offenerKanalbedarf, Entnahmefaehigkeit());
    }

    // Hysterese: True, wenn der Puffer nicht (mehr) laedt.
    public bool HystereseFortschreiben()
    {
        if (Q_max <= 0) return false;
        if (!LaedtGerade)
        {
            // Charging starts again once SOC falls to the switch-on threshold, or to the minimum
            // fill that stops the discharge (EntnahmeObergrenze 0); between the thresholds the state is kept.
            if (SOC <= Q_max * SchwelleEin || EntnahmeObergrenze() == 0) LaedtGerade = true;
        }
        if (LaedtGerade && AbschaltschwelleErreicht()) LaedtGerade = false;
        return !LaedtGerade;
    }

    public bool AbschaltschwelleErreicht()
    {
        return Rechenrand.SchwelleErreicht(SOC, Q_max * SchwelleAus);
    }

    public string RolleAnzeige()
    {
        if (Verwendung == VERWENDUNG_KAELTE) return MyResource.Resource.PSP_ROLLE_KAELTESPEICHER;
        return Verwendung == VERWENDUNG_QUELLE ? MyResource.Resource.PSP_ROLLE_QUELLSPEICHER : MyResource.Resource.PSP_ROLLE_SENKENSPEICHER;
    }

    public string BezeichnerAnzeige()
    {
        if (!string.IsNullOrEmpty(Bezeichner)) return Bezeichner;
        return MyResource.Resource.PSP_BEZEICHNER_ERSATZ;
    }

    public string Anzeige()
    {
        return $"{BezeichnerAnzeige()} ({RolleAnzeige()})";
    }

    public string Schluessel(int index)
    {
        if (Verwendung == VERWENDUNG_QUELLE) return "QUELLE_" + (ID_Anlage > 0 ? ID_Anlage : index).ToString();
        return "PUFFER_" + (ID_Pufferspeicher > 0 ? ID_Pufferspeicher : index).ToString();
    }

    // --- Schichtung ---

    // Wirksame Schichtenzahl. 1 = ungeschichtet.
    public int SchichtenWirksam
    {
        get
        {
            if (IstQuelle) return 1;
            if (Q_max <= 0 || VL_eff <= RL_eff) return 1;
            if (SchichtenAnzahl < 1) return 1;
            return SchichtenAnzahl <= SCHICHTEN_MAX ? SchichtenAnzahl : SCHICHTEN_MAX;
        }
    }

    public bool Geschichtet
    {
        get { return SchichtenWirksam > 1; }
    }

    public void SchichtenAufbauen()
    {
        int en = SchichtenWirksam;
        if (_schicht == null || _schicht.Length != en) _schicht = new double[en];
        else Array.Clear(_schicht, 0, en);
        if (_blockWert == null || _blockWert.Length != en)
        {
            _blockWert = new double[en];
            _blockLaenge = new int[en];
        }
        // With equal layers each layer gets Q_max / n. Capacity per kelvin is layer energy divided
        // by spread. Example: 23.2 kWh, 4 layers, 20 K gives 5.8 kWh and 0.29 kWh/K.
        _schichtMax = Q_max > 0 ? Q_max / en : 0;
        double hyst = VL_eff - RL_eff;
        _schichtKapazitaet = hyst > 0 ? _schichtMax / hyst : 0;
        double volRad = VolumenLiter / 1000.0;
        double hoeheSim = Hoehe > 0 ? Hoehe : 0;
        if (hoeheSim <= 0 && volRad > 0)
        {
            // Rueckfall ohne Hoehe: Zylinder mit Hoehe = HD_VERHAELTNIS_DEFAULT * Durchmesser.
            double dHh = Math.Pow(4.0 * volRad / (Math.PI * HD_VERHAELTNIS_DEFAULT), 1.0 / 3.0);
            hoeheSim = HD_VERHAELTNIS_DEFAULT * dHh;
        }
        // durch is the cross-section area V/h in m². The conductance λ·A/(h/n) is divided by 1000
        // so that W/K becomes kW/K, which is kWh per K over one hour.
        double durch = hoeheSim > 0 ? volRad / hoeheSim : 0; // (pi/4)*d^2 = V/h
        double lam = LambdaEff > 0 ? LambdaEff : LAMBDA_EFF_DEFAULT;
        _leitwert = en > 1 && hoeheSim > 0 && durch > 0 ? lam * durch * en / hoeheSim / 1000.0 : 0;

        // Scheibenflaeche je Scheibe: Mantelanteil, die Endscheiben tragen zusaetzlich Deckel bzw. Boden.
        // Ohne Geometrie gilt je Scheibe 1.
        if (_schichtFlaeche == null || _schichtFlaeche.Length != en) _schichtFlaeche = new double[en];
        if (durch > 0 && hoeheSim > 0)
        {
            double d = Math.Sqrt(4.0 * durch / Math.PI);
            double mantelJeScheibe = Math.PI * d * (hoeheSim / en);
            for (int i = 0; i < en; i++) _schichtFlaeche[i] = mantelJeScheibe;
            _schichtFlaeche[0] += durch; // oben trägt den Deckel
            _schichtFlaeche[en - 1] += durch; // unten trägt den Boden
        }
        else
        {
            for (int i = 0; i < en; i++) _schichtFlaeche[i] = 1;
        }
        _anteile = null;
        _schichtMaxJe = null;
        _schichtKapJe = null;
        _leitwertJe = null;
        // Custom shares are used only if their count matches the effective layer count exactly;
        // otherwise equal layers apply.
        if (en > 1 && SchichtAnteile != null && SchichtAnteile.Length == en)
        {
            _anteile = (double[])SchichtAnteile.Clone();
            if (_schichtMaxJe == null || _schichtMaxJe.Length != en)
            {
                _schichtMaxJe = new double[en];
                _schichtKapJe = new double[en];
                _leitwertJe = new double[en - 1];
            }
            for (int i = 0; i < en; i++)
            {
                _schichtMaxJe[i] = Q_max > 0 ? Q_max * _anteile[i] : 0;
                _schichtKapJe[i] = hyst > 0 ? _schichtMaxJe[i] / hyst : 0;
            }
            for (int i = 0; i < en - 1; i++)
            {
                // Abstand der Scheibenmitten.
                double jeHoehe = hoeheSim * (_anteile[i] + _anteile[i + 1]) / 2.0;
                _leitwertJe[i] = hoeheSim > 0 && durch > 0 && jeHoehe > 0 ? lam * durch / jeHoehe / 1000.0 : 0;
            }
            if (durch > 0 && hoeheSim > 0)
            {
                double d = Math.Sqrt(4.0 * durch / Math.PI);
                for (int i = 0; i < en; i++) _schichtFlaeche[i] = Math.PI * d * hoeheSim * _anteile[i];
                _schichtFlaeche[0] += durch; // oben trägt den Deckel
                _schichtFlaeche[en - 1] += durch; // unten trägt den Boden
            }
            else
            {
                // Without geometry the area is weighted by share times n, so equal shares give 1
                // per layer, as in the equal case.
                for (int i = 0; i < en; i++) _schichtFlaeche[i] = _anteile[i] * en;
            }
        }
    }

    // Temperatur einer Scheibe zwischen RL_eff (leer) und VL_eff (voll).
    public double SchichtTemperatur(int i)
    {
        if (_schicht == null || i < 0 || i >= _schicht.Length) return RL_eff;
        if (_schichtMax <= 0) return RL_eff;
        // Fill level is capped at 0 to 1, so the temperature stays between RL_eff and VL_eff.
        double anteil = _schicht[i] / EmaxVon(i);
        if (anteil < 0) anteil = 0;
        else if (anteil > 1) anteil = 1;
        return RL_eff + anteil * (VL_eff - RL_eff);
    }

    public double SchichtEnergie(int i)
    {
        if (_schicht == null || i < 0 || i >= _schicht.Length) return 0;
        return _schicht[i];
    }

    public double T_oben
    {
        get { return SchichtTemperatur(0); }
    }

    public double QuellEntnahmeTemperatur(double anschlusshoehe)
    {
        return SchichtTemperatur(SchichtIndex(anschlusshoehe));
    }

    public double T_unten
    {
        get { return SchichtTemperatur(_schicht != null ? _schicht.Length - 1 : 0); }
    }

    // Setzt Lade- und Entladebudget zu Beginn einer neuen Stunde.
    public void StundeBeginnen(int stunde)
    {
        // Budgets are renewed only when the hour changes; if the same hour is called again, the
        // remaining budget is kept.
        if (_budgetStunde == stunde) return;
        _budgetStunde = stunde;
        _ladebudget = LadeleistungMax > 0 ? LadeleistungMax : double.MaxValue;
        _entladebudget = EntladeleistungMax > 0 ? EntladeleistungMax : double.MaxValue;
    }

    private void BudgetZuruecksetzen()
    {
        _budgetStunde = -1;
        _ladebudget = double.MaxValue;
        _entladebudget = double.MaxValue;
    }

    // Entnehmbare Energie fuer einen Kanal: Scheiben ab der Entnahmehoehe, die die Nutztemperatur erreichen.
    public double EntladefaehigkeitKanal(int kanal)
    {
        if (!Geschichtet || _schicht == null) return double.MaxValue;
        if (kanal < 0 || kanal >= 4) return double.MaxValue;
        // Energy above Q_max is throughput, and any channel can always take it out, whatever its
        // layer temperature.
        double nutzbar = SOC - Q_max;
        if (nutzbar < 0) nutzbar = 0;
        double tNutze = TNutz[kanal];
        double faehig = nutzbar;
        for (int i = SchichtIndex(Entnahmehoehe[kanal]); i < _schicht.Length; i++)
        {
            if (_schicht[i] <= 0) continue;
            // Counts only layers from the tap height downward that reach the use temperature
            // within 1e-9 K.
            if (SchichtTemperatur(i) >= tNutze - 1e-9) faehig += _schicht[i];
        }
        return faehig;
    }

    public double EntnehmbarAmStundenbeginn(int stunde, int kanal = 0)
    {
        double zeitbudget = _budgetStunde == stunde
            ? Entnahmefaehigkeit()
            : (EntladeleistungMax > 0 ? EntladeleistungMax : double.MaxValue);
        double entnehmbar = Math.Min(Math.Min(SOC, zeitbudget), Math.Min(EntnahmeObergrenze(), EntladefaehigkeitKanal(kanal)));
        if (!(entnehmbar > 0)) return 0;
        return entnehmbar;
    }

    // Schichtindex zur relativen Anschlusshoehe; Index 0 = oben.
    private int SchichtIndex(double hoehe)
    {
        int n = _schicht != null ? _schicht.Length : 1;
        // Heights at the top or above, and negative heights, map to the top layer.
        if (hoehe >= HOEHE_OBEN || hoehe < 0) return 0;
        if (_anteile != null)
        {
            double akk = 0;
            double zeiger = HOEHE_OBEN - hoehe; // 0 = oben
            for (int i = 0; i < n; i++)
            {
                akk += _anteile[i];
                // Top-down cumulative shares; pointer values exactly on a boundary fall into the
                // lower layer.
                if (zeiger < akk) return i;
            }
            return n - 1;
        }
        // Example: with 4 layers, height 0.3 gives floor(0.7 · 4) = 2.
        int idx = (int)Math.Floor((HOEHE_OBEN - hoehe) * n);
        if (idx < 0) idx = 0; else if (idx > n - 1) idx = n - 1;
        return idx;
    }

    // Ladung: ab der Einspeisescheibe nach unten fuellen, ein Rest geht nach oben.
    private void Schicht_Beladen(double umsatz)
    {
        if (umsatz <= 0 || _schicht == null || _schichtMax <= 0) return;
        int start = SchichtIndex(EinspeisehoeheAktuell);
        double rest = umsatz;
        // Fills from the feed layer downward first; anything left fills the layers above it from
        // the bottom up.
        for (int i = start; i < _schicht.Length && rest > 0; i++) rest -= Fuellen(i, rest);
        for (int i = start - 1; i >= 0 && rest > 0; i--) rest -= Fuellen(i, rest);
    }

    private double Fuellen(int i, double menge)
    {
        double lueck = EmaxVon(i) - _schicht[i];
        if (lueck <= 0) return 0;
        double rein = menge < lueck ? menge : lueck;
        _schicht[i] += rein;
        return rein;
    }

    // Entladung: von unten bis zur Entnahmescheibe leeren, ein Rest aus den Scheiben darueber.
    private void Schicht_Entladen(double umsatz, int kanal)
    {
        if (umsatz <= 0 || _schicht == null) return;
        double hoehe = kanal >= 0 && kanal < 4 ? Entnahmehoehe[kanal] : HOEHE_OBEN;
        int start = SchichtIndex(hoehe);
        double rest = umsatz;
        // Empties from the bottom up to the tap layer first, then the layers above it, top layer
        // last.
        for (int i = _schicht.Length - 1; i >= start && rest > 0; i--) rest -= Leeren(i, rest);
        for (int i = start - 1; i >= 0 && rest > 0; i--) rest -= Leeren(i, rest);
    }

    private double Leeren(int i, double menge)
    {
        double vorhanden = _schicht[i];
        if (vorhanden <= 0) return 0;
        double raus = menge < vorhanden ? menge : vorhanden;
        _schicht[i] -= raus;
        return raus;
    }

    // Waermeausgleich zwischen den Nachbar-Scheiben pro Stunde, danach Inversionsbereinigung.
    private void Schicht_Ausgleich()
    {
        // The balancing step only runs with at least two layers; a single layer has no neighbour
        // to exchange heat with.
        if (_schicht == null || _schicht.Length < 2) return;
        if (_anteile != null) AusgleichMitAnteilen();
        else if (_leitwert > 0 && _schichtKapazitaet > 0)
        {
            for (int i = 0; i < _schicht.Length - 1; i++)
            {
                double dT = SchichtTemperatur(i + 1) - SchichtTemperatur(i);
                if (dT != 0)
                {
                    // A positive dT means the lower layer is warmer, so heat moves upward into
                    // layer i.
                    double waerme = _leitwert * dT;    // [kWh] von der warmen zur kalten Scheibe
                    // Limits the exchange to a quarter of the temperature difference times the
                    // layer capacity, so one hour can never carry a neighbour past the other's
                    // temperature. Example: dT 20 K and 0.1 kWh/K give at most 0.5 kWh.
                    double kappung = AUSGLEICH_KAPPUNG * Math.Abs(dT) * _schichtKapazitaet;
                    if (waerme > kappung) waerme = kappung;
                    else if (waerme < -kappung) waerme = -kappung;
                    _schicht[i] += waerme;
                    _schicht[i + 1] -= waerme;
                }
            }
            // Rounding and the cap can leave values slightly below 0 or above Emax, so each layer
            // is clamped before the inversion pass.
            Schicht_Klemmen();
        }
        Schicht_Inversion();
    }

    // Waermeausgleich mit Leitwert und Kapazitaet je Scheibe.
    private void AusgleichMitAnteilen()
    {
        for (int i = 0; i < _schicht.Length - 1; i++)
        {
            double leitwert = _leitwertJe[i];
            double kapazitaet = Math.Min(_schichtKapJe[i], _schichtKapJe[i + 1]);
            if (leitwert <= 0 || kapazitaet <= 0) continue;
            double dT = SchichtTemperatur(i + 1) - SchichtTemperatur(i);
            if (dT == 0) continue;
            double waerme = leitwert * dT;
            double kappung = AUSGLEICH_KAPPUNG * Math.Abs(dT) * kapazitaet;
            if (waerme > kappung) waerme = kappung;
            else if (waerme < -kappung) waerme = -kappung;
            _schicht[i] += waerme;
            _schicht[i + 1] -= waerme;
        }
        Schicht_Klemmen();
    }

    // Inversionsbereinigung bei ungleichen Scheiben: flaechengewichtete Mittelung des Fuellgrads.
    private void InversionMitAnteilen()
    {
        int n = _schicht.Length;
        double[] wert = new double[n];    // Fuellgrad je Block
        double[] flaeche = new double[n]; // Anteilsumme je Block
        int[] zaehl = new int[n];         // Scheibenzahl je Block
        int bloecke = 0;
        for (int i = 0; i < n; i++)
        {
            double emax = EmaxVon(i);
            wert[bloecke] = emax > 0 ? _schicht[i] / emax : 0;
            flaeche[bloecke] = _anteile[i];
            zaehl[bloecke] = 1;
            bloecke++;
            // Same merge as in the equal-layer case, but it compares fill levels rather than
            // energies and weights them by layer share, because unequal layers hold different
            // maximum energies.
            while (bloecke > 1 && wert[bloecke - 2] < wert[bloecke - 1])
            {
                double neufl = flaeche[bloecke - 2] + flaeche[bloecke - 1];
                // Example: fill levels 0.2 (share 0.3) and 0.6 (share 0.1) merge to (0.06 + 0.06)
                // / 0.4 = 0.3.
                double neu = (wert[bloecke - 2] * flaeche[bloecke - 2] + wert[bloecke - 1] * flaeche[bloecke - 1]) / neufl;
                int neuanz = zaehl[bloecke - 2] + zaehl[bloecke - 1];
                bloecke--;
                wert[bloecke - 1] = neu;
                flaeche[bloecke - 1] = neufl;
                zaehl[bloecke - 1] = neuanz;
            }
        }
        int pos = 0;
        for (int b = 0; b < bloecke; b++)
        {
            for (int k = 0; k < zaehl[b]; k++)
            {
                // Each layer gets the block's fill level times its own maximum energy, so the sum
                // of energies stays the same only if the weights match the EmaxVon ratios.
                _schicht[pos] = wert[b] * EmaxVon(pos);
                pos++;
            }
        }
    }

    // Inversionsbereinigung: eine waermere Scheibe unter einer kaelteren wird mit ihr gemittelt.
    private void Schicht_Inversion()
    {
        if (_schicht == null || _schicht.Length < 2) return;
        if (_anteile != null) { InversionMitAnteilen(); return; }
        int n = _schicht.Length;
        int bloecke = 0;
        for (int i = 0; i < n; i++)
        {
            _blockWert[bloecke] = _schicht[i];
            _blockLaenge[bloecke] = 1;
            bloecke++;
            // Merges adjacent blocks while an upper block holds less energy than the one below it,
            // so that afterwards the energy never increases from top to bottom. Example: layers 3,
            // 5, 1 become 4, 4, 1.
            while (bloecke > 1 && _blockWert[bloecke - 2] < _blockWert[bloecke - 1])
            {
                double summe = _blockWert[bloecke - 2] * _blockLaenge[bloecke - 2] + _blockWert[bloecke - 1] * _blockLaenge[bloecke - 1];
                int laenge = _blockLaenge[bloecke - 2] + _blockLaenge[bloecke - 1];
                bloecke--;
                _blockWert[bloecke - 1] = summe / laenge;
                _blockLaenge[bloecke - 1] = laenge;
            }
        }
        int idx = 0;
        for (int b = 0; b < bloecke; b++)
        {
            for (int k = 0; k < _blockLaenge[b]; k++)
            {
                _schicht[idx++] = _blockWert[b];
            }
        }
    }

    // Verteilt einen Verlust nach Flaeche und Uebertemperatur ueber RL_eff auf die Scheiben.
    private void Schicht_Verluste(double verlust)
    {
        if (verlust <= 0 || _schicht == null) return;
        if (_schicht.Length == 1)
        {
            _schicht[0] -= verlust;
            if (_schicht[0] < 0) _schicht[0] = 0;
            return;
        }
        double hyst = VL_eff - RL_eff;
        if (hyst <= 0) return;
        double summe = 0;
        for (int i = 0; i < _schicht.Length; i++)
        {
            // The share is area times relative overtemperature, so cold layers at RL_eff take no
            // loss.
            double anteil = _schichtFlaeche[i] * (SchichtTemperatur(i) - RL_eff) / hyst;
            if (anteil > 0) summe += anteil;
        }
        // If every layer is at return level, no loss is taken from the layers, but SOC has already
        // been reduced; Schicht_Nachfuehren evens this out afterwards.
        if (summe <= 0) return;
        for (int i = 0; i < _schicht.Length; i++)
        {
            double anteil = _schichtFlaeche[i] * (SchichtTemperatur(i) - RL_eff) / hyst;
            if (anteil <= 0) continue;
            _schicht[i] -= verlust * (anteil / summe);
            if (_schicht[i] < 0) _schicht[i] = 0;
        }
    }

    // Bereitschaftsverluste je Scheibe nach Scheibentemperatur und Aufstellraumtemperatur.
    private void BereitschaftNachTemperatur()
    {
        double verlustWK = PufferOptionen.VerlustkoeffizientWK(VerlustProStunde * 24.0);
        if (!(verlustWK > 0)) return;
        double summe = 0;
        for (int i = 0; i < _schicht.Length; i++)
        {
            double verlust = PufferOptionen.ZonenverlustKwh(verlustWK, AnteilVon(i), SchichtTemperatur(i), AufstellraumC, _schicht[i]);
            if (verlust <= 0) continue;
            _schicht[i] -= verlust;
            if (_schicht[i] < 0) _schicht[i] = 0;
            summe += verlust;
        }
        if (summe <= 0) return;
        // Here the loss is taken from SOC only after the layer sum; it is not split into
        // throughput.
        SOC -= summe;
        if (SOC < 0) SOC = 0;
        Verluste_gesamt += summe;
        BereitschaftTemperaturKwh += summe;
        Schicht_Inversion();
    }

    private double AnteilVon(int i)
    {
        int n = _schicht != null ? _schicht.Length : 1;
        if (_anteile != null && i >= 0 && i < _anteile.Length) return _anteile[i];
        return 1.0 / n;
    }

    private double EmaxVon(int i)
    {
        if (_schichtMaxJe == null) return _schichtMax;
        return _schichtMaxJe[i];
    }

    // Fuer das Frischwassermodul entnehmbare Energie oberhalb der Mindesttemperatur.
    public double FrischwasserEntnahmefaehigkeit()
    {
        if (!Frischwassermodul || double.IsNaN(FwmMindestC)) return double.MaxValue;
        if (_schicht == null || Q_max <= 0) return double.MaxValue;
        double nutzbar = SOC - Q_max;
        if (nutzbar < 0) nutzbar = 0;
        double hyst = VL_eff - RL_eff;
        if (hyst <= 0) return nutzbar;
        double mindest = FwmMindestC;
        // If the top layer does not reach the minimum temperature, only throughput can be taken.
        if (!Rechenrand.SchwelleErreicht(SchichtTemperatur(0), mindest)) return nutzbar;
        if (_schicht.Length == 1)
        {
            // Energie der Scheibe bei Mindesttemperatur.
            double emax = EmaxVon(0);
            // Energy of the single layer at minimum temperature; only energy above it can be used.
            double tm = emax * (mindest - RL_eff) / hyst;
            if (tm < 0) tm = 0;
            double ueberEmax = _schicht[0] - tm;
            return nutzbar + (ueberEmax > 0 ? ueberEmax : 0);
        }
        double entnehmbarKanal = 0;
        for (int i = SchichtIndex(Entnahmehoehe[1]); i < _schicht.Length; i++)
        {
            if (_schicht[i] <= 0) continue;
            if (Rechenrand.SchwelleErreicht(SchichtTemperatur(i), mindest)) entnehmbarKanal += _schicht[i];
        }
        return nutzbar + entnehmbarKanal;
    }

    private void Schicht_Klemmen()
    {
        if (_schicht == null) return;
        for (int i = 0; i < _schicht.Length; i++)
        {
            if (_schicht[i] < 0) _schicht[i] = 0;
            else if (_schicht[i] > EmaxVon(i)) _schicht[i] = EmaxVon(i);
        }
    }

    public void VollSetzen()
    {
        SOC = Q_max;
        Schicht_Nachfuehren();
    }

    // Gleicht die Schichtsumme an den SOC (hoechstens Q_max) an und zaehlt Abweichungen.
    private void Schicht_Nachfuehren()
    {
        if (_schicht == null) return;
        // The target is SOC capped at Q_max, because energy above Q_max is throughput and not
        // stored in the layers.
        double ziel = SOC < Q_max ? SOC : Q_max;
        if (ziel < 0) ziel = 0;
        double summe = 0;
        for (int i = 0; i < _schicht.Length; i++) summe += _schicht[i];
        double diffNotem = summe - ziel;
        // The relative tolerance uses Q_max, but at least 1, so that small storages are not
        // counted too strictly.
        double eintritt = 1e-6 * (Q_max > 1 ? Q_max : 1);
        // Counts a violation only when the layers hold energy; an empty layer set is refilled
        // without counting.
        if (summe > 0 && Math.Abs(diffNotem) > eintritt) { SchichtInvarianteVerletzungen++; if (Math.Abs(diffNotem) > SchichtInvarianteMaxAbweichung) SchichtInvarianteMaxAbweichung = Math.Abs(diffNotem); }
        // Below 1e-12 relative, nothing is rescaled, so rounding noise does not keep adjusting the
        // layers.
        if (Math.Abs(diffNotem) <= 1e-12 * (Q_max > 1 ? Q_max : 1)) return;
        if (summe > 0)
        {
            // Scaling keeps the shape of the layering; refilling from empty starts at the top.
            double faktor = ziel / summe;
            for (int i = 0; i < _schicht.Length; i++) _schicht[i] *= faktor;
        }
        else if (ziel > 0)
        {
            double rest = ziel;
            for (int i = 0; i < _schicht.Length && rest > 0; i++) rest -= Fuellen(i, rest);
        }
        Schicht_Klemmen();
    }

    // Stuendliche Temperaturen der obersten und untersten Scheibe.
    private void Schicht_Ganglinie(int stunde)
    {
        if (stunde < 0 || stunde >= 8760) return;
        // No temperature curve for source storages or storages without a spread; those hours stay
        // at 0.
        if (IstQuelle || Q_max <= 0 || VL_eff <= RL_eff) return;
        T_oben_stuendlich[stunde] = T_oben;
        T_unten_stuendlich[stunde] = T_unten;
    }

    // Mittel und Minimum der obersten Scheibentemperatur.
    private void Schicht_Kennzahlen()
    {
        T_oben_Mittel = null;
        T_oben_Min = null;
        if (IstQuelle || Q_max <= 0 || VL_eff <= RL_eff) return;
        if (T_oben_stuendlich == null || T_oben_stuendlich.Length == 0) return;
        double summe = 0;
        // The mean and minimum run over all 8760 hours, including hours never written, which hold
        // 0.
        double min = double.MaxValue;
        for (int i = 0; i < T_oben_stuendlich.Length; i++)
        {
            double t = T_oben_stuendlich[i];
            summe += t;
            if (t < min) min = t;
        }
        T_oben_Mittel = summe / T_oben_stuendlich.Length;
        T_oben_Min = min;
    }
    #endregion Speichersimulation
}
}
