/*
 * Computes how much heat a set of scheduled generators and storage tanks can deliver in one hour,
 * after priority loads are taken off. Fahrplankapazitaet.Abfragen combines a generator's
 * availability share for the hour with its capacity for the requested supply temperature into an
 * Erzeugerangebot. Angebotsfunktion.Angebot queries every generator, adds the positive
 * withdrawable energy from Speicherleser, and subtracts Stundenvorrang.SummeKw to form a
 * Stundenangebot. It also credits the kW lost per generator to a Verfuegbarkeitsgrund and reports
 * the reason with the most lost kW. VektorStundenbedarf copies one hour of heat-channel demand
 * into a caller's array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Immutable result of one generator query for one hour. VerfuegbarKw is the capacity scaled by
    /// the availability share, and AusfallZeitprogrammKw is the part lost to the time program. With
    /// the NaN default, Angebot credits the whole loss to Grund, because NaN fails its "zeitKw &gt;
    /// 0" test.
    /// </summary>
    internal readonly struct Erzeugerangebot
    {
        internal Erzeugerangebot(double kapazitaetKw, double verfuegbarKw, Verfuegbarkeitsgrund grund, bool freigegeben,
                                 double vorlaufAngebotC, bool vorlaufNichtErreicht,
                                 double ausfallZeitprogrammKw = double.NaN)
        {
            KapazitaetKw = kapazitaetKw;
            VerfuegbarKw = verfuegbarKw;
            Grund = grund;
            Freigegeben = freigegeben;
            VorlaufAngebotC = vorlaufAngebotC;
            VorlaufNichtErreicht = vorlaufNichtErreicht;
            AusfallZeitprogrammKw = ausfallZeitprogrammKw;
        }
        internal double AusfallZeitprogrammKw { get; }
        internal double KapazitaetKw { get; }
        internal double VerfuegbarKw { get; }
        internal Verfuegbarkeitsgrund Grund { get; }
        internal bool Freigegeben { get; }
        internal double VorlaufAngebotC { get; }
        internal bool VorlaufNichtErreicht { get; }
    }
    /// <summary>
    /// Base for generators driven by a Fahrplanerzeuger. Subclasses supply KapazitaetBei and may
    /// override the hooks Umgeschaltet, KapazitaetUeberAngebot and KapazitaetBegrenzen, which
    /// Abfragen calls in a fixed order.
    /// </summary>
    internal abstract class Fahrplankapazitaet : IErzeugerkapazitaet
    {
        protected Fahrplankapazitaet(Fahrplanerzeuger fahrplan)
        {
            Fahrplan = fahrplan ?? throw new ArgumentNullException("fahrplan");
        }
        internal Fahrplanerzeuger Fahrplan { get; }
        public string Bezeichner
        {
            get { return Fahrplan.Bezeichner; }
        }
        /// <summary>
        /// If this returns NaN, Abfragen skips the supply-temperature check and always asks
        /// KapazitaetBei.
        /// </summary>
        internal virtual double VorlaufAngebotC
        {
            get { return Fahrplan.VorlaufAngebotC; }
        }
        /// <summary>
        /// Capacity in kW for the hour. This is only called when the offered supply temperature
        /// passes the check in Abfragen, or when that check is skipped. The out flag reports a
        /// supply temperature that was not reached.
        /// </summary>
        protected abstract double KapazitaetBei(int stunde, double vorlaufC, out bool vorlaufNichtErreicht);
        protected virtual bool Umgeschaltet(int stunde)
        {
            return false;
        }
        /// <summary>
        /// Fallback used only when the offered temperature fails the check. Returning true replaces
        /// the zero capacity with the clamped out value and clears the not-reached flag. The
        /// default returns false, which leaves capacity 0 with the flag set.
        /// </summary>
        protected virtual bool KapazitaetUeberAngebot(int stunde, double vorlaufC, out double kapazitaet)
        {
            kapazitaet = 0.0;
            return false;
        }
        /// <summary>
        /// Applied only to positive capacity from KapazitaetBei, never to the
        /// KapazitaetUeberAngebot path.
        /// </summary>
        protected virtual double KapazitaetBegrenzen(int stunde, double vorlaufC, double kapazitaet)
        {
            return kapazitaet;
        }
        /// <summary>
        /// Availability is computed first, then capacity, and the two are multiplied. Example: the
        /// schedule factor is 0.75 and the capacity is 200 kW. VerfuegbarKw is then 150, and
        /// AusfallZeitprogrammKw is 0.25 × 200 = 50.
        /// </summary>
        public Erzeugerangebot Abfragen(int stunde, double vorlaufC)
        {
            Verfuegbarkeitsgrund grund;
            double zeitKw;
            double verfuegbar = Verfuegbarkeit(Fahrplan, stunde, out grund, out zeitKw);
            // The switch-over only takes effect while some availability remains, so a Sperrzeit or
            // Abschaltpunkt reason is kept.
            if (verfuegbar > 0 && Umgeschaltet(stunde))
            {
                verfuegbar = 0.0;
                grund = Verfuegbarkeitsgrund.Umschaltung;
                zeitKw = 0.0;
            }
            double angebot = VorlaufAngebotC;
            bool vorlauf = false;
            double kapazitaet;
            // Both temperatures must be numbers. When Rechenrand.SchwelleErreicht fails for
            // angebot against vorlaufC, the generator offers nothing unless the fallback hook
            // steps in.
            if (!double.IsNaN(vorlaufC) && !double.IsNaN(angebot)
                && !Rechenrand.SchwelleErreicht(angebot, vorlaufC))
            {
                kapazitaet = 0.0;
                vorlauf = true;
                double ueberAngebot;
                if (KapazitaetUeberAngebot(stunde, vorlaufC, out ueberAngebot))
                {
                    // Non-positive, NaN and infinite fallback values all become 0.
                    kapazitaet = ueberAngebot > 0 && !double.IsInfinity(ueberAngebot) ? ueberAngebot : 0.0;
                    vorlauf = false;
                }
            }
            else
            {
                kapazitaet = KapazitaetBei(stunde, vorlaufC, out vorlauf);
                // The negated comparison also turns NaN into 0.
                if (!(kapazitaet > 0) || double.IsInfinity(kapazitaet))
                {
                    kapazitaet = 0.0;
                }
                if (kapazitaet > 0)
                {
                    kapazitaet = KapazitaetBegrenzen(stunde, vorlaufC, kapazitaet);
                }
            }
            // Freigegeben depends only on availability, so an enabled offer can still carry zero
            // capacity.
            return new Erzeugerangebot(kapazitaet, verfuegbar * kapazitaet, grund, verfuegbar > 0, angebot, vorlauf,
                                       zeitKw * kapazitaet);
        }
        /// <summary>
        /// Overload for callers that do not need the time-program share.
        /// </summary>
        internal static double Verfuegbarkeit(Fahrplanerzeuger e, int stunde, out Verfuegbarkeitsgrund grund)
        {
            double zeitKw;
            return Verfuegbarkeit(e, stunde, out grund, out zeitKw);
        }
        /// <summary>
        /// Returns the availability share for the hour and its reason; a locked hour wins over
        /// everything. Example: Faktor 0.8 with Abgeschaltet set gives reason Abschaltpunkt (0.8 ≥
        /// 0.2), share 0, and zeitprogrammAnteil 0.2. Faktor 0.3 instead keeps reason Zeitprogramm
        /// (0.3 &lt; 0.7).
        /// </summary>
        internal static double Verfuegbarkeit(Fahrplanerzeuger e, int stunde, out Verfuegbarkeitsgrund grund,
                                              out double zeitprogrammAnteil)
        {
            grund = Verfuegbarkeitsgrund.KeineBegrenzung;
            zeitprogrammAnteil = 0.0;
            // Returns before the schedule is read, so zeitprogrammAnteil stays 0 and Angebot
            // credits the full loss to Sperrzeit.
            if (e.Gesperrt != null && e.Gesperrt[stunde])
            {
                grund = Verfuegbarkeitsgrund.Sperrzeit;
                return 0.0;
            }
            double anteil = e.Zeitprogramm != null ? e.Zeitprogramm.Faktor(stunde) : 1.0;
            if (anteil < 1)
            {
                grund = Verfuegbarkeitsgrund.Zeitprogramm;
                zeitprogrammAnteil = 1.0 - anteil;
            }
            // When the schedule factor is 0, the shutdown flag is not consulted and the reason
            // stays Zeitprogramm.
            if (anteil > 0 && e.Abgeschaltet != null && e.Abgeschaltet[stunde])
            {
                if (anteil >= 1.0 - anteil)
                {
                    grund = Verfuegbarkeitsgrund.Abschaltpunkt;
                }
                anteil = 0.0;
            }
            return anteil;
        }
    }
    /// <summary>
    /// Offers the nominal power whenever it is asked. Abfragen still gives 0 first if the
    /// generator's VorlaufAngebotC fails the temperature check.
    /// </summary>
    internal sealed class FesteKapazitaet : Fahrplankapazitaet
    {
        internal FesteKapazitaet(Fahrplanerzeuger fahrplan)
            : base(fahrplan)
        {
        }
        protected override double KapazitaetBei(int stunde, double vorlaufC, out bool vorlaufNichtErreicht)
        {
            vorlaufNichtErreicht = false;
            return Fahrplan.NennleistungKw;
        }
    }
    /// <summary>
    /// Hourly temperature series read by hour index. The index is not checked, so stunde must lie
    /// within the array.
    /// </summary>
    internal sealed class Quellprofil : IQuellzustand
    {
        private readonly double[] _reihe;
        internal Quellprofil(double[] reihe, bool kapptUnten = false)
        {
            _reihe = reihe ?? throw new ArgumentNullException("reihe");
            KapptUnten = kapptUnten;
        }
        public double TemperaturAmStundenbeginn(int stunde)
        {
            return _reihe[stunde];
        }
        public bool KapptUnten { get; }
    }
    /// <summary>
    /// Keeps only the non-null stores that serve channel 0. The filtering happens once, in the
    /// constructor.
    /// </summary>
    internal sealed class Speicherleser : ISpeicherangebot
    {
        private readonly SimulationPufferspeicher[] _puffer;
        internal Speicherleser(IEnumerable<SimulationPufferspeicher> speicher)
        {
            // A null sequence becomes an empty array, so Vorhanden is false rather than throwing.
            _puffer = (speicher ?? Enumerable.Empty<SimulationPufferspeicher>())
                .Where(s => s != null && s.BedientKanal(0))
                .ToArray();
        }
        internal IReadOnlyList<SimulationPufferspeicher> Puffer
        {
            get { return _puffer; }
        }
        public bool Vorhanden
        {
            get { return _puffer.Length != 0; }
        }
        public double EntnehmbarKwh(int stunde)
        {
            double summe = 0.0;
            foreach (SimulationPufferspeicher s in _puffer)
            {
                double wert = s.EntnehmbarAmStundenbeginn(stunde, 0);
                // Negative and NaN amounts are skipped, so one store cannot reduce the total.
                if (wert > 0)
                {
                    summe += wert;
                }
            }
            return summe;
        }
    }
    /// <summary>
    /// Priority loads for one hour. Each is taken into SummeKw only if it is positive and finite.
    /// </summary>
    internal readonly struct Stundenvorrang
    {
        internal Stundenvorrang(double brauchwasserKw, double prozessKw, double netzverlustKw, double altwegLastKw,
                                double antriebKw = 0.0)
        {
            BrauchwasserKw = brauchwasserKw;
            ProzessKw = prozessKw;
            NetzverlustKw = netzverlustKw;
            AltwegLastKw = altwegLastKw;
            AntriebKw = antriebKw;
        }
        internal double BrauchwasserKw { get; }
        internal double ProzessKw { get; }
        internal double NetzverlustKw { get; }
        internal double AltwegLastKw { get; }
        internal double AntriebKw { get; }
        /// <summary>
        /// Returns a copy with only the drive load replaced.
        /// </summary>
        internal Stundenvorrang MitAntrieb(double antriebKw)
        {
            return new Stundenvorrang(BrauchwasserKw, ProzessKw, NetzverlustKw, AltwegLastKw, antriebKw);
        }
        internal double SummeKw
        {
            get
            {
                double summe = Gueltig(BrauchwasserKw) + Gueltig(ProzessKw) + Gueltig(NetzverlustKw)
                    + Gueltig(AltwegLastKw);
                if (AntriebKw > 0)
                {
                    summe += Gueltig(AntriebKw);
                }
                return summe;
            }
        }
        /// <summary>
        /// Maps negative, zero, NaN and infinite values to 0.
        /// </summary>
        private static double Gueltig(double x)
        {
            return x > 0 && !double.IsInfinity(x) ? x : 0.0;
        }
    }
    /// <summary>
    /// LeistungKw is generation plus storage minus priority, floored at 0. Example: 120 + 30 − 50 =
    /// 100, while 20 + 0 − 50 gives 0.
    /// </summary>
    internal readonly struct Stundenangebot
    {
        internal Stundenangebot(double erzeugerKw, double speicherKw, double vorrangKw, double vorlaufC,
                                Verfuegbarkeitsgrund grund)
        {
            ErzeugerKw = erzeugerKw;
            SpeicherKw = speicherKw;
            VorrangKw = vorrangKw;
            VorlaufC = vorlaufC;
            Grund = grund;
            double frei = erzeugerKw + speicherKw - vorrangKw;
            LeistungKw = frei > 0 ? frei : 0.0;
        }
        internal double ErzeugerKw { get; }
        internal double SpeicherKw { get; }
        internal double VorrangKw { get; }
        internal double LeistungKw { get; }
        internal double VorlaufC { get; }
        internal Verfuegbarkeitsgrund Grund { get; }
        internal Anlagenverfuegbarkeit AlsVerfuegbarkeit()
        {
            return new Anlagenverfuegbarkeit(LeistungKw, VorlaufC, Grund);
        }
    }
    internal static class Angebotsfunktion
    {
        internal static Stundenangebot Angebot(int stunde, double vorlaufC,
                                               IReadOnlyList<IErzeugerkapazitaet> erzeuger,
                                               ISpeicherangebot speicher, Stundenvorrang vorrang)
        {
            // Storage adds withdrawable kWh for the hour, used directly as kW. A non-positive or
            // NaN value becomes 0.
            double speicherKw = speicher != null && speicher.Vorhanden ? speicher.EntnehmbarKwh(stunde) : 0.0;
            if (!(speicherKw > 0))
            {
                speicherKw = 0.0;
            }
            double vorrangKw = vorrang.SummeKw;
            // Without generators, storage is also reported as 0, with no supply temperature and
            // reason KeinErzeuger.
            if (erzeuger == null || erzeuger.Count == 0)
            {
                return new Stundenangebot(0.0, 0.0, vorrangKw, double.NaN, Verfuegbarkeitsgrund.KeinErzeuger);
            }
            // One slot per enum value, indexed by the value cast to int. The enum values must
            // therefore run from 0 to count − 1.
            int anzahlGruende = Enum.GetValues(typeof(Verfuegbarkeitsgrund)).Length;
            double[] grundkw = new double[anzahlGruende];
            double erzeugerKw = 0.0;
            double vorlaufIst = double.NegativeInfinity;
            bool ohneVorlaufIst = false;
            foreach (IErzeugerkapazitaet e in erzeuger)
            {
                Erzeugerangebot eingabe = e.Abfragen(stunde, vorlaufC);
                erzeugerKw += eingabe.VerfuegbarKw;
                double differenz = eingabe.KapazitaetKw - eingabe.VerfuegbarKw;
                // Each generator's lost kW (capacity minus available) is credited to a reason.
                if (differenz > 0)
                {
                    double zeitKw = eingabe.AusfallZeitprogrammKw;
                    // Splits a loss that mixes the time program and a shutdown. Example: capacity
                    // K, Faktor 0.8 and Abgeschaltet set give 0.2K to Zeitprogramm and 0.8K to
                    // Abschaltpunkt.
                    if (eingabe.Grund != Verfuegbarkeitsgrund.Sperrzeit
                        && zeitKw > 0 && zeitKw < differenz)
                    {
                        grundkw[(int)Verfuegbarkeitsgrund.Zeitprogramm] += zeitKw;
                        grundkw[(int)Verfuegbarkeitsgrund.Abschaltpunkt] += differenz - zeitKw;
                    }
                    else
                    {
                        grundkw[(int)eingabe.Grund] += differenz;
                    }
                }
                // The hour's supply temperature is the highest among enabled generators. A single
                // enabled generator without a temperature makes it NaN.
                if (eingabe.Freigegeben)
                {
                    if (double.IsNaN(eingabe.VorlaufAngebotC))
                    {
                        ohneVorlaufIst = true;
                    }
                    else
                    {
                        vorlaufIst = Math.Max(vorlaufIst, eingabe.VorlaufAngebotC);
                    }
                }
            }
            // Only the storage-related loss that the store cannot cover remains, and it is
            // recorded as Wetter, replacing any Wetter amount. Example: 80 kW lost to Speicher
            // with 50 kW of storage leaves Speicher 0 and Wetter 30.
            if (speicher != null && speicher.Vorhanden && grundkw[(int)Verfuegbarkeitsgrund.Speicher] > 0)
            {
                double alleLeer = grundkw[(int)Verfuegbarkeitsgrund.Speicher];
                double umverteilt = alleLeer - Math.Min(alleLeer, speicherKw);
                grundkw[(int)Verfuegbarkeitsgrund.Speicher] = 0.0;
                grundkw[(int)Verfuegbarkeitsgrund.Wetter] = umverteilt > 0 ? umverteilt : 0.0;
            }
            // The search starts at index 1, so enum value 0 is reported only when nothing was
            // lost. With strict ">", a tie keeps the lower index.
            int warum = 0;
            double groesste = 0.0;
            for (int i = 1; i < anzahlGruende; i++)
            {
                if (grundkw[i] > groesste)
                {
                    groesste = grundkw[i];
                    warum = i;
                }
            }
            // NaN when no generator is enabled, or when any enabled one lacks a temperature.
            double vorlaufStunde = ohneVorlaufIst || double.IsNegativeInfinity(vorlaufIst)
                ? double.NaN : vorlaufIst;
            return new Stundenangebot(erzeugerKw, speicherKw, vorrangKw, vorlaufStunde, (Verfuegbarkeitsgrund)warum);
        }
    }
    /// <summary>
    /// Single shared instance with no state. It overwrites only the heat-channel slots of rest with
    /// that hour's demand.
    /// </summary>
    internal sealed class VektorStundenbedarf : IStundenbedarf
    {
        private VektorStundenbedarf()
        {
        }
        public void BedarfDerStunde(int stunde, Kanalsatz kanaele, double[] rest)
        {
            foreach (int k in Kanal.KANAELE_WAERME)
            {
                rest[k] = kanaele.Bedarf[k][stunde];
            }
        }
        internal static readonly VektorStundenbedarf Instanz = new VektorStundenbedarf();
    }
}
