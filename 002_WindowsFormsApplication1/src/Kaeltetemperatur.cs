using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Temperatur des Kühlkreislaufs, erhoben in der Jahreslast des
    /// Kältebedarfs: je Stunde der kälteste Vorlauf der belasteten Profile
    /// und der lastgewichtete Rücklauf.
    /// </summary>
    public sealed class Kaeltetemperatur
    {
        public const int STUNDEN = 8760;

        /// <summary>
        /// NaN marks hours without load; a NaN check on the supply and return arrays detects empty
        /// hours.
        /// </summary>
        public readonly double[] VorlaufC = new double[STUNDEN];
        public readonly double[] RuecklaufC = new double[STUNDEN];
        private readonly double[] _ruecklaufSumme = new double[STUNDEN];
        private readonly double[] _gewicht = new double[STUNDEN];
        private bool _abgeschlossen;

        public double VorlaufMin { get; private set; } = double.NaN;
        public int Profile { get; private set; }
        public int Stunden { get; private set; }

        public Kaeltetemperatur()
        {
            for (int i = 0; i < STUNDEN; i++)
            {
                VorlaufC[i] = double.NaN;
                RuecklaufC[i] = double.NaN;
            }
        }

        /// <param name="vorlauf">aufgerundeter Vorlauf des Profils</param>
        /// <param name="ruecklauf">gemittelter Rücklauf des Profils</param>
        /// <param name="stundenwerte">dazu gehörige Last je Stunde [kW]</param>
        public void Aufnehmen(double vorlauf, double ruecklauf, double[] stundenwerte)
        {
            if (stundenwerte == null) throw new ArgumentNullException(nameof(stundenwerte));
            if (_abgeschlossen)
                throw new InvalidOperationException("Das Temperaturniveau ist abgeschlossen.");
            int n = Math.Min(STUNDEN, stundenwerte.Length);
            for (int h = 0; h < n; h++)
            {
                double lh = stundenwerte[h];
                // Only positive load counts, so zero, negative and NaN hours leave the hour
                // untouched.
                if (!(lh > 0)) continue;
                // The supply keeps the coldest value of all loaded profiles in that hour, e.g. 6
                // °C and 8 °C give 6 °C.
                if (double.IsNaN(VorlaufC[h]) || vorlauf < VorlaufC[h]) VorlaufC[h] = vorlauf;
                // The return is weighted by load: 10 kW at 12 °C and 30 kW at 16 °C give
                // (120+480)/40 = 15 °C.
                _ruecklaufSumme[h] += lh * ruecklauf;
                _gewicht[h] += lh;
            }
            Profile++;
            // The minimum covers every profile taken in, including profiles that load no hour at
            // all.
            if (double.IsNaN(VorlaufMin) || vorlauf < VorlaufMin) VorlaufMin = vorlauf;
        }

        /// <summary>Schließt das Niveau ab und ermittelt den Rücklauf.</summary>
        public void Abschliessen()
        {
            int belegt = 0;
            for (int h = 0; h < STUNDEN; h++)
            {
                if (_gewicht[h] > 0)
                {
                    RuecklaufC[h] = _ruecklaufSumme[h] / _gewicht[h];
                    belegt++;
                }
                else
                {
                    // Hours without weight are reset to NaN, so the supply and return stay
                    // consistent for empty hours.
                    VorlaufC[h] = double.NaN;
                    RuecklaufC[h] = double.NaN;
                }
            }
            Stunden = belegt;
            // After closing, further profiles are rejected, because the return average is already
            // fixed.
            _abgeschlossen = true;
        }

        /// <summary>Vorlaufniveau einer Stunde, NaN wo sie ohne Last ist.</summary>
        public double Vorlauf(int stunde)
            => stunde < 0 || stunde >= STUNDEN ? double.NaN : VorlaufC[stunde];

        /// <summary>
        /// Die wirksame Vorlauftemperatur einer Stunde: die Prozesstemperatur,
        /// wo sie unter dem Vorlauf liegt, sonst der Vorlauf.
        /// NaN-Prozesstemperatur     → Vorlauf
        /// </summary>
        public static double Wirksam(double vorlaufC, double prozessVorlaufC)
            => double.IsNaN(prozessVorlaufC) || !(prozessVorlaufC < vorlaufC)
               ? vorlaufC : prozessVorlaufC;
    }
}
