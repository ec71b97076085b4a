using System;

namespace WindowsFormsApplication1
{
    public sealed class Kaelteerzeuger
    {
        /// <summary>
        /// The setup fields below are not touched by Nullen, so they survive a reset. Only the run
        /// results are cleared.
        /// </summary>
        public int AnlagenID;
        public int IdWp;
        public Kuehlkennlinie Kennlinie;
        public KuehlkennlinienSchar Schar;
        public double Hilfsstromanteil;

        /// <summary>
        /// The hourly inputs are not checked for length here. Only Fahrplanfaktor has its range
        /// checked before use.
        /// </summary>
        public double[] Quelltemperatur;
        public double[] Zeitanteil;
        public Kaeltemaschine Maschine;
        public double[] Kopplungszeitanteil;
        public Kopplungsvorstufe Kopplungsvorstufe;
        public double[] Restzeitanteil_stuendlich;
        public double[] Fahrplanfaktor;

        /// <summary>
        /// These counters are not reset in Nullen, so they carry over unless they are set
        /// elsewhere.
        /// </summary>
        public int StundenFahrplanAus;
        public int StundenFahrplanTeil;
        public double LastInAusstundenKwh;

        /// <summary>Reststundensatz je zugehöriger Senke — erzeugt von
        /// <see cref="Kaelteerzeugeranlage.Zerlegung"/>, gebucht von
        /// <see cref="Kaeltezaehlung.Buchen"/>. <c>null</c>: ohne Zerlegung.</summary>
        internal Reststunde[] Reststunden;

        /// <summary>Gibt an, ob die Kopplungsstunden dieser Anlage bereits gebucht sind.</summary>
        internal bool KopplungsstundenGebucht;

        /// <summary>Freie Kühlung an der Anlage ohne Kopplung am Kühlkreis — Freie
        /// Kühlung Sole Bestand (07.+09.H6): der Anlagenkern bucht an der
        /// Anlagengrenze selbst. Button gesetzt UND Rückkühler/Hybrid
        /// vorhanden; sonst ganz inaktiv. Die Kopplung am Kühlkreis läuft über
        /// den <see cref="WindowsFormsApplication1.Kuehlkreisvorstufe"/>; sind
        /// beide gesetzt, hat der Kühlkreis Vorrang und diese Anlage bleibt aus.</summary>
        public bool FreieKuehlungSole;

        /// <summary>Vom UI vorgegebene freie Leistung (begrenzt die Freie Kühlung;
        /// sonst unbegrenzt; negativ ⇒ 0). Der Kältebedarf kommt aus der in den
        /// Kühlkreis gemischten Kälteabgabe.</summary>
        public double? FreieKuehlungLeistungKw;

        /// <summary>Vorlauf der freien Kühlung (irreversible Overrides, §7) — UI-
        /// Feld pro Anlage (Default 7 °C). Mit dem 09.-Nachtrag Ost-2/West-2
        /// nutzt die Anlage diesen UI-Wert (analog Rezirkulierende Kühlung);
        /// die alte Querschnittszeile wirkt nicht mehr. Der Mindestvorlauf
        /// begrenzt ihn: der Rückkühler gibt kein kälteres Wasser ab.</summary>
        public double KuehlVorlaufC;

        /// <summary>Betriebsstunden Freie Kühlung (B15) am Ende: die Anlage deckt
        /// ihren gesamten Kältebedarf aus dem Rückkühler/Hybridkühler (P16);
        /// die Kompressorlösung geht auf 0.</summary>
        public int StundenFreieKuehlung;

        /// <summary>Am Rückkühler erzeugte Kälte [kWh] (B15) — Elektro_Ausbaustufen
        /// H15 <c>Summe_Q_Freie_Kuehlung</c>.</summary>
        public double KaelteFreiKwh;

        // --- Rezirkulierende Kühlung (09.-Nachtrag §5.5, Ost-2/West-2) ---
        /// <summary>Stunden mit Bedarf und Umschaltung an (B-R208): Kältebedarf &gt;
        /// 0, Außenlufttemperatur und Vorlauf ≥ innere Untergrenze (15 °C).</summary>
        public int StundenRandwert;

        /// <summary>Stunden an der starren §14-Leistungsgrenze (B-R214):
        /// v ≥ 2,5 m/s und Kältebedarf &gt; voll freie Leistung (Umschaltung
        /// <c>E208</c>); dort zählt OFFEN (B-R216).</summary>
        public int StundenLeistungsgrenze;

        /// <summary>Offen-Leistung an der starren §14-Leistungsgrenze [kWh] (B-R216).
        /// Die Leistungsgrenze gilt nur bei Umschaltung an UND einem
        /// Kältebedarf &gt; 0.</summary>
        public double OffenAnLeistungsgrenzeKwh;

        /// <summary>Am Rückkühler erzeugte Kälte im Rezi-Betrieb [kWh] (B-R206) — Σ
        /// aller Anteile (voll frei, Teil, Leistungsgrenze, randparzelliert);
        /// Detail: <see cref="KaelteFreiKwh"/> (B15, voll frei) und
        /// <see cref="OffenAnLeistungsgrenzeKwh"/> (B-R216).</summary>
        public double KaelteGesamtKwh;

        /// <summary>Stromeinsatz [kWh] über alle Stunden.</summary>
        public double StromGesamtKwh;

        /// <summary>Hilfsstrom [kWh] über alle Stunden.</summary>
        public double HilfsstromGesamtKwh;

        /// <summary>
        /// Besides the Rk and Fk totals, these counters and sums are also cleared in Nullen.
        /// </summary>
        public int StundenMitKaelte;
        public int StundenUnterKennlinie;
        public int StundenUeberKennlinie;
        public bool Verlaengert;
        public int StundenEinzelpunkt;

        /// <summary>
        /// Cd starts at 0.9, and Nullen leaves it unchanged, so it keeps its value across runs.
        /// </summary>
        public double Cd = 0.9;
        /// <summary>
        /// -2 means no cooling hour has been seen yet. It also keeps the previous hour, h-1, from
        /// matching at hour 0 or 1.
        /// </summary>
        internal int LetzteKuehlstunde = -2;

        // ===================== Ergebnisse des Kältegangs ===========================
        // Leer, bis der Kältegang die Anlage gefahren hat; `Nullen()` setzt sie zurück.

        public int Kuehltraeger;
        /// <summary>
        /// EigenerZaehler works together with Kuehltraeger in NebenDerStufenrechnung.
        /// </summary>
        public bool EigenerZaehler;

        public double NetzbezugKwh;

        public double Mindestanteil;

        /// <summary>R744-spezifische Laufzählung.</summary>
        public R744Laufzaehlung R744;

        /// <summary>
        /// Starts and Taktstunden are counted separately; see the Taktstunden summary.
        /// </summary>
        public int Starts;

        /// <summary>Die Taktstunden. NICHT der Zaehler `Starts` der restlichen Anlagen.</summary>
        public int Taktstunden;

        public double TaktstromKwh;

        public int StundenTeillast;
        public int StundenExtrapoliert;

        /// <summary>E-A T2':
        /// 'Summe_fortlaufende_Stunden_Kaeltemaschine_in_Betrieb'.</summary>
        public int StundenVerdichter;

        public double LastgradGewichtKwh;
        public double LastgradKaelteKwh;

        /// <summary>
        /// The state from the previous hour is carried between hours and reset to 0 for each run.
        /// </summary>
        internal int LaufendVorstunde;

        // ===================== Freie Kühlung_V8 BETRIEB_kontinuierlich =============

        /// <summary>Hilfsstrom der Rückkühler-Teilkälteleistung (O2/O3-
        /// Teillast <c>Summe_Wh_Hilfsstrom_in_kWhel</c>, O1 →
        /// <c>Summe_Hilfsstrom_in_kWhel</c>, P1 → <c>Summe_EHS_kWh</c>).
        /// Je Stunde HS-S-Umlaufpumpe + 0,167 × x + Ventilatoren × x²,
        /// Summe in kWh.</summary>
        public double RkVentilatorKwh;

        /// <summary>Kongruente Wasserseite: Σ Qi/(3,6·ΔT) je Stunde, W137
        /// <c>SUMIF(Zeitreihe.C…, "&gt;0")</c> — aus P3+O3
        /// <c>Wasser_in_m3</c>.</summary>
        public double RkWasserM3;

        /// <summary>H-Tab 'fortlaufende Stunden Rückkühler nass' (P6/O6).</summary>
        public int RkStundenNass;

        /// <summary>P7/O7: Σ der Stunden-Ergänzungstemperaturen (P11/O11).</summary>
        public double RkTemperaturSumme;

        /// <summary>H-Tab 'Anzahl Generatorstunden' — Stunden mit
        /// Stromumschaltung (P9/O9).</summary>
        public int RkStunden;

        /// <summary>H-Tab 'davon mit Überlast' (P10/O10).</summary>
        public int RkStundenUeberlast;

        /// <summary>Kältegewinn aus freier Teillast-Rückkühlung
        /// (<c>Σ Q25/TeillastQuelle(Qd)</c> in Stunden mit Hilfsstrom) →
        /// H-Tab <c>Summe_fortlaufend_QTeilfrei_in_kWh</c>.</summary>
        public double RkTeilFreiKwh;

        /// <summary>Anzahl Stunden 'freier Kältegewinn Rückkühler' (H-Tab
        /// 'davon in volltragend') — <c>SUMIFS(C3:C8762, C3:C8762, "&gt;0",
        /// H3:H8762, "&gt;0")</c> (W132).</summary>
        public int RkTeilFreiStunden;

        /// <summary>«Freie Kuehlung_V5 INVESTITION_integriert»-
        /// Ausgabezeilen (W-Tab): O5 (Σ CR stündlich <c>Q_frei</c>),
        /// O17 (<c>=O5</c>), O20/O21, O26/O27, P13/P17/P18/P20
        /// (Teillast-Quelle + Lgr), P16 (=I14+O17).</summary>
        public double FkIntegriertKwh;

        /// <summary>W-Tab O20: Q-Summe der Stunden mit eingeschaltetem Teilfrei-Hilfsstrom.</summary>
        public double FkIntegriertTeilFreiKwh;

        /// <summary>W-Tab O21: Anzahl der Stunden mit Q &gt; 0 und eingeschaltetem Teilfrei-Hilfsstrom.</summary>
        public int FkIntegriertTeilFreiStunden;

        /// <summary>W-Tab O27: die unkongruenten Strom-Summanden von O26
        /// (HS-Ventilator O25 + HS-S-Umlaufpumpe E22).</summary>
        public double FkIntegriertStromKwh;

        /// <summary>Vorlauf am Erzeuger: nicht unter dem Mindestvorlauf der Kennlinienschar.</summary>
        public double VorlaufAmErzeuger(double vorlaufC)
        {
            // Without a curve family, or with a NaN minimum, the flow temperature passes through
            // unchanged. Otherwise it is raised to the minimum, so 5 °C with a minimum of 7 °C
            // becomes 7 °C.
            double minimum = Schar != null ? Schar.VorlaufMinC : double.NaN;
            // The negated comparison also lets a NaN flow temperature through unchanged, because
            // any comparison with NaN is false.
            if (double.IsNaN(minimum) || !(vorlaufC < minimum))
                return vorlaufC;
            return minimum;
        }

        /// <summary>
        /// Every instance targets the cooling circuit as its sink, whatever its settings.
        /// </summary>
        public Senke Ziel => Senke.Kaeltekreis;

        /// <summary>Fahrplanfaktor der Stunde; 1 ohne Fahrplan oder außerhalb des Bereichs.</summary>
        public double FahrplanfaktorDerStunde(int h)
        {
            // Indexing is guarded so that hours outside the array, or a missing schedule, give a
            // neutral factor of 1 instead of an exception.
            if (Fahrplanfaktor == null || h < 0 || h >= Fahrplanfaktor.Length)
                return 1d;
            return Fahrplanfaktor[h];
        }

        /// <summary>
        /// A unit counts as beside the stage calculation only when it has a positive carrier index
        /// and its own meter. Either condition alone is not enough.
        /// </summary>
        public bool NebenDerStufenrechnung => Kuehltraeger > 0 && EigenerZaehler;

        /// <summary>
        /// This is a weighted mean, weight over cooling, guarded against division by zero. For
        /// example, 600 over 200 kWh gives 3, and no cooling gives 0.
        /// </summary>
        public double LastgradMittel => LastgradKaelteKwh > 0 ? LastgradGewichtKwh / LastgradKaelteKwh : 0;

        /// <summary>
        /// The mean is only defined when there are counted hours, so null rather than 0 means there
        /// is no value. For example, a sum of 180 over 12 hours gives 15.
        /// </summary>
        public double? RkTemperaturMittel => RkStunden > 0 ? RkTemperaturSumme / RkStunden : (double?)null;

        /// <summary>Setzt alle Ergebnisse des Kältegangs zurück. Wer ein neues
        /// Ergebnisfeld anlegt, schreibt die Zeile hier dazu.</summary>
        internal void Nullen()
        {
            // R744 is optional, so its counter is only reset when one is attached.
            R744?.Nullen();
            // Null marks a run without decomposition, so the rate set of the previous run must not
            // survive into the next one.
            Reststunden = null;
            KopplungsstundenGebucht = false;
            Starts = 0;
            Taktstunden = 0;
            TaktstromKwh = 0d;
            // This must go back to the same -2 as the field initializer, so a new run starts from
            // the same state as a freshly built object.
            LetzteKuehlstunde = -2;
            StundenTeillast = 0; StundenExtrapoliert = 0; StundenVerdichter = 0;
            LastgradGewichtKwh = 0d; LastgradKaelteKwh = 0d;
            LaufendVorstunde = 0;
            RkVentilatorKwh = 0d; RkWasserM3 = 0d; RkStundenNass = 0;
            RkTemperaturSumme = 0d; RkStunden = 0; RkStundenUeberlast = 0;
            RkTeilFreiKwh = 0d; RkTeilFreiStunden = 0;
            FkIntegriertKwh = 0d; FkIntegriertTeilFreiKwh = 0d;
            FkIntegriertTeilFreiStunden = 0; FkIntegriertStromKwh = 0d;
            // The hourly arrays are cleared in place rather than replaced, so any reference
            // already handed out keeps pointing at the live array. Each array must be non-null
            // here.
            Array.Clear(Kaelte_stuendlich, 0, Kaelte_stuendlich.Length);
            Array.Clear(Strom_stuendlich, 0, Strom_stuendlich.Length);
            Array.Clear(Taktstrom_stuendlich, 0, Taktstrom_stuendlich.Length);
            Array.Clear(KaelteFrei_stuendlich, 0, KaelteFrei_stuendlich.Length);
            KaelteGesamtKwh = 0d; StromGesamtKwh = 0d; HilfsstromGesamtKwh = 0d;
            NetzbezugKwh = 0d;
            StundenMitKaelte = 0; StundenUnterKennlinie = 0; StundenUeberKennlinie = 0;
            Verlaengert = false; StundenEinzelpunkt = 0; StundenFreieKuehlung = 0;
            KaelteFreiKwh = 0d; StundenRandwert = 0; StundenLeistungsgrenze = 0;
            OffenAnLeistungsgrenzeKwh = 0d;
        }

        // ===================== Ausgaben ============================================

        /// <summary>Jahres-EER: Kälte je Strom; 0 ohne Strom.</summary>
        public double EerJahreswert => StromGesamtKwh > 0 ? KaelteGesamtKwh / StromGesamtKwh : 0;

        /// <summary>Stündliche Kälteabgabe [kWh].</summary>
        public double[] Kaelte_stuendlich = new double[8760];
        /// <summary>
        /// The hourly arrays are sized to 8760 entries, one year of hours, which matches the range
        /// checked in FahrplanfaktorDerStunde.
        /// </summary>
        public double[] Strom_stuendlich = new double[8760];

        /// <summary>Stündlicher Strom der Taktstunden [kWh].</summary>
        public double[] Taktstrom_stuendlich = new double[8760];

        /// <summary>
        /// The label is an empty string by default, not null.
        /// </summary>
        public string Bezeichner = "";

        /// <summary>Modulindex fuer die Darstellung als 'Modul X'.</summary>
        public int Modulindex = -1;

        // ===================== fortlaufende Kältezählungsrechnung, E:O =============

        /// <summary>Am Rückkühler erzeugte Kälte [kWh] je Stunde; wird in
        /// <see cref="Nullen"/> zurückgesetzt.</summary>
        public double[] KaelteFrei_stuendlich = new double[8760];

        /// <summary>Temperaturgleitung des Erzeugers der freien Kühlung [K].</summary>
        public double FreieKuehlungGraedigkeitK = 3d;
    }
}
