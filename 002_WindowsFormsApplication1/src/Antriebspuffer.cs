using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Speicherpuffer zwischen den Kälteerzeugern, die ihn laden, und
    /// einer Sorptionsmaschine, die aus ihm gespeist wird. Er wird Stunde für
    /// Stunde über eine eigene Uhr fortgeschrieben; Ladeanfragen für Stunden,
    /// die schon gerechnet sind, werden gezählt und abgewiesen.
    /// </summary>
    public sealed class Antriebspuffer
    {
        public const int STUNDEN = 8760;
        public string Bezeichner = "";
        public int PufferId;
        public readonly HashSet<int> Ladequellen = new HashSet<int>();
        public double KapazitaetKwh, VerlustProStundeKwh, VorlaufC;
        public readonly Dictionary<int, double> LadeVorlaufC = new Dictionary<int, double>();
        public readonly double[] Ladung = new double[STUNDEN];
        public readonly double[] Entnahme = new double[STUNDEN];
        public readonly double[] Verlust = new double[STUNDEN];
        public readonly double[] Fuellstand = new double[STUNDEN];
        public readonly double[] EntnahmeVorlaufC =
            Enumerable.Repeat(double.NaN, STUNDEN).ToArray();

        public double SocKwh { get; private set; }

        public int Uhr { get; private set; } = -1;
        public int AnfragenHinterDerUhr { get; private set; }
        public readonly SortedDictionary<int, int> AnfragenHinterDerUhrJeQuelle
            = new SortedDictionary<int, int>();

        /// <summary>
        /// Die Temperatur des gespeicherten Vorrats, aus den Ladungen
        /// gemischt. NaN, solange nichts geladen wurde.
        /// </summary>
        private double _tInhalt = double.NaN;

        /// <summary>Ob die Quelle den Puffer lädt.</summary>
        public bool GeladenVon(int quelle) => Ladequellen.Contains(quelle);

        /// <summary>
        /// Der zu Beginn einer Stunde nutzbare Vorrat. Für Stunden hinter der
        /// Uhr der aktuelle Füllstand (in der laufenden Stunde zuzüglich ihrer
        /// Entnahme), für künftige Stunden der um Verluste und offene Anforderungen
        /// der Maschine verminderte Vorrat.
        /// </summary>
        public double NutzbarZuBeginn(int h, Sorptionsvorstufe v)
        {
            if (h < 0 || h >= STUNDEN) return 0;
            // For the current hour, its withdrawal is added back, giving the stock before the
            // machine draws from it.
            if (h <= Uhr)
                return Math.Max(0, SocKwh + (h == Uhr ? Entnahme[h] : 0));
            double soc = SocKwh;
            for (int t = Uhr + 1; t <= h && soc > 0; t++)
            {
                // The loss is proportional to the fill level: at 1000 kWh capacity, 10 kWh/h loss
                // and 500 kWh stock, 5 kWh are lost.
                if (KapazitaetKwh > 0 && VerlustProStundeKwh > 0)
                    soc -= Math.Min(soc,
                        VerlustProStundeKwh * soc / KapazitaetKwh);
                // Open demands are deducted only for hours before h, because hour h itself is
                // still to be served.
                if (t < h && v != null && v.Offen[t] > 0)
                    soc -= Math.Min(soc, v.Offen[t]);
            }
            return soc > 0 ? soc : 0;
        }

        /// <summary>
        /// Die Temperatur, bei der der Puffer die Maschine speist: die des
        /// Vorrats, nach oben durch den Vorlauf des Puffers begrenzt.
        /// </summary>
        public double Temperatur()
        {
            double t = _tInhalt;
            // Without a positive buffer supply temperature, the mixed temperature stays unbounded
            // and may be NaN.
            if (VorlaufC > 0)
            {
                if (!Sorptionskaeltemaschine.Endlich(t) || t > VorlaufC) t = VorlaufC;
            }
            return t;
        }

        /// <summary>
        /// Der freie Raum des Puffers in einer Stunde; 0 für Stunden hinter
        /// der Uhr.
        /// </summary>
        public double Frei(int h)
        {
            // The current hour may still be charged; only hours strictly before the clock get no
            // room.
            if (h < Uhr || h >= STUNDEN || !(KapazitaetKwh > 0)) return 0;
            double f = KapazitaetKwh - SocKwh;
            return f > 0 ? f : 0;
        }

        /// <summary>
        /// Lädt den Puffer und gibt die aufgenommene Menge zurück.
        /// Eine Anfrage für eine Stunde, die schon gerechnet ist, darf die
        /// Stunde nicht ändern; sie wird gezählt und nimmt nichts auf.
        /// </summary>
        public double Laden(int quelle, int h, double kwh, double vorlaufC)
        {
            if (!(kwh > 0) || h >= STUNDEN) return 0;
            // Requests for completed hours change nothing, so the recorded hourly balance stays
            // intact.
            if (h < Uhr)
            {
                AnfragenHinterDerUhr++;
                AnfragenHinterDerUhrJeQuelle[quelle] =
                    (AnfragenHinterDerUhrJeQuelle.TryGetValue(quelle, out int n) ? n : 0) + 1;
                return 0;
            }
            double wirksam = Math.Min(kwh, Frei(h));
            if (!(wirksam > 0)) return 0;
            // The temperature comes first from the request, then from the source's design value,
            // then from the buffer supply.
            double t = Sorptionskaeltemaschine.Endlich(vorlaufC)
                ? vorlaufC
                : (LadeVorlaufC.TryGetValue(quelle, out double bauart) ? bauart : VorlaufC);
            if (Sorptionskaeltemaschine.Endlich(t))
                _tInhalt = Sorptionskaeltemaschine.Endlich(_tInhalt) && SocKwh > 0
                    ? (SocKwh * _tInhalt + wirksam * t) / (SocKwh + wirksam) : t;
            SocKwh += wirksam;
            Ladung[h] += wirksam;
            LadungKwh += wirksam;
            LadungJeQuelle[quelle] =
                (LadungJeQuelle.TryGetValue(quelle, out double ist) ? ist : 0.0) + wirksam;
            if (!LadungJeQuelleStunde.TryGetValue(quelle, out double[] reihe))
                LadungJeQuelleStunde[quelle] = reihe = new double[STUNDEN];
            reihe[h] += wirksam;
            return wirksam;
        }

        /// <summary>
        /// Stellt die Uhr bis zur Stunde h vor und hält dabei den Füllstand
        /// jeder abgeschlossenen Stunde fest.
        /// </summary>
        public void Stellen(int h, Sorptionsvorstufe v)
        {
            if (h > STUNDEN) h = STUNDEN;
            while (Uhr < h)
            {
                // The fill level is fixed only once the hour is left, so charges during that hour
                // are included.
                if (Uhr >= 0 && Uhr < STUNDEN) Fuellstand[Uhr] = SocKwh;
                Uhr++;
                // Past the last hour no new hour begins; the final level is written to the last
                // hour.
                if (Uhr >= STUNDEN) break;
                StundeBeginnen(Uhr, v);
            }
            if (Uhr >= STUNDEN) Fuellstand[STUNDEN - 1] = SocKwh;
        }

        public void Abschliessen(Sorptionsvorstufe v) => Stellen(STUNDEN, v);

        /// <summary>
        /// Was am Anfang einer Stunde geschieht: erst der Verlust, dann die
        /// Entnahme für die offene Anforderung der Maschine.
        /// </summary>
        private void StundeBeginnen(int h, Sorptionsvorstufe v)
        {
            // The loss comes before the withdrawal, so the machine only gets the stock remaining
            // after the loss.
            if (KapazitaetKwh > 0 && SocKwh > 0 && VerlustProStundeKwh > 0)
            {
                double vv = Math.Min(SocKwh,
                    VerlustProStundeKwh * SocKwh / KapazitaetKwh);
                SocKwh -= vv;
                Verlust[h] += vv;
                VerlustKwh += vv;
            }
            if (v == null || !(SocKwh > 0)) return;
            double brauch = Math.Min(SocKwh, v.Offen[h]);
            if (!(brauch > 0)) return;
            double temp = Temperatur();
            // The machine may take less than offered; only the amount it accepts is deducted.
            brauch = v.AusPufferLiefern(h, brauch, temp);
            if (!(brauch > 0)) return;
            SocKwh -= brauch;
            if (SocKwh < 0) SocKwh = 0;
            Entnahme[h] += brauch;
            EntnahmeKwh += brauch;
            // The temperature is recorded only in hours with a withdrawal; other hours stay NaN.
            EntnahmeVorlaufC[h] = temp;   // was die Maschine damit bekam
        }

        public double LadungKwh, EntnahmeKwh, VerlustKwh;
        public readonly Dictionary<int, double> LadungJeQuelle = new Dictionary<int, double>();
        /// <summary>Die Ladung je Quelle und Stunde [kWh] (der Kälteprobelauf gibt sie den Quellen zurück).</summary>
        public readonly Dictionary<int, double[]> LadungJeQuelleStunde = new Dictionary<int, double[]>();

        /// <summary>
        /// Prüft die Füllstandsbilanz je Stunde und über das Jahr; liefert die
        /// Zahl der Verletzungen und die größte Abweichung.
        /// </summary>
        public (int Bruch, double Groesstes) Probe()
        {
            int bruch = 0;
            double groesstes = 0;
            double vor = 0;
            for (int h = 0; h < STUNDEN; h++)
            {
                // Each hour must follow from the previous one: level = previous + charge −
                // withdrawal − loss.
                double erwartet = vor + Ladung[h] - Entnahme[h] - Verlust[h];
                double gap = Math.Abs(Fuellstand[h] - erwartet);
                double ueber = Fuellstand[h] - KapazitaetKwh;
                // Level deviations, negative levels and overfilling beyond the tolerance threshold
                // each count as a violation.
                if (gap > Rechenrand.Zu(Math.Max(Fuellstand[h], Ladung[h]))
                    || Fuellstand[h] < -1e-9
                    || (ueber > 0 && !Rechenrand.SchwelleErreicht(KapazitaetKwh, Fuellstand[h])))
                {
                    bruch++;
                    double groesstesh = Math.Max(gap, Math.Max(ueber, -Fuellstand[h]));
                    if (groesstesh > groesstes) groesstes = groesstesh;
                }
                vor = Fuellstand[h];
            }
            // Over the year, charging must equal withdrawal plus loss plus the final level.
            double giss = Math.Abs(LadungKwh - (EntnahmeKwh + VerlustKwh + Fuellstand[STUNDEN - 1]));
            if (giss > Rechenrand.Zu(LadungKwh))
            {
                bruch++;
                if (giss > groesstes) groesstes = giss;
            }
            return (bruch, groesstes);
        }
    }
}
