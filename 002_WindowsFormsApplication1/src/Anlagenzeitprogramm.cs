using System;
using System.Globalization;

#nullable disable
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Zeitprogramm eines Erzeugers: ein Wochenprogramm aus 168 Stundenfaktoren (Montag 0 Uhr
    /// zuerst, durch Semikolon getrennt, je 0 bis 1), über das Jahr gelegt.
    /// </summary>
    public sealed class Anlagenzeitprogramm
    {
        private readonly double[] _woche;
        private readonly int _wochentag;

        private Anlagenzeitprogramm(double[] woche, string bezeichner, int wochentag)
        {
            _woche = woche;
            _wochentag = wochentag;
            Bezeichner = bezeichner ?? "";
        }

        /// <summary>Der Erzeuger, zu dem das Programm gehört (für Meldungen).</summary>
        public string Bezeichner { get; }

        /// <summary>Das Programm ist lesbar gepflegt: 168 Zahlen von 0 bis 1.</summary>
        public bool Gepflegt => _woche != null;

        /// <summary>
        /// Liest das Programm; ein leeres oder fehlerhaftes gilt als nicht gepflegt. Der Wochentag
        /// des 1. Januar ist <paramref name="wochentag"/> (0 = Montag).
        /// </summary>
        public static Anlagenzeitprogramm Lesen(string text, string bezeichner, int wochentag)
        {
            int wt = ((wochentag % 7) + 7) % 7;
            if (string.IsNullOrWhiteSpace(text)) return new Anlagenzeitprogramm(null, bezeichner, wt);
            string[] teile = text.Split(';');
            if (teile.Length != Kalenderwoche.LAENGE) return new Anlagenzeitprogramm(null, bezeichner, wt);
            var werte = new double[teile.Length];
            for (int i = 0; i < teile.Length; i++)
                if (!double.TryParse(teile[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out werte[i])
                    || double.IsNaN(werte[i]) || werte[i] < 0d || werte[i] > 1d)
                    return new Anlagenzeitprogramm(null, bezeichner, wt);
            return new Anlagenzeitprogramm(werte, bezeichner, wt);
        }

        /// <summary>Der Faktor der Jahresstunde (0 bis 8759); ohne gepflegtes Programm 1.</summary>
        public double Faktor(int stunde)
        {
            if (_woche == null) return 1d;
            int h = ((stunde % 8760) + 8760) % 8760;
            int tag = (_wochentag + h / 24) % 7;
            return _woche[tag * 24 + h % 24];
        }
    }
}
