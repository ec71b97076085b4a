using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Regel eines Konditionierungskalenders: ein Zeitraum des Jahres (Tag 1 … 365) mit seiner
    /// Art (etwa ZEITRAUM, FERIEN, BETRIEBSPAUSE) oder ein Feiertag nach seiner Feiertagsregel, je
    /// mit der Angabe, die dann gilt. Bei Überschneidung gilt die Regel mit dem höheren Rang.
    /// </summary>
    public sealed class Kalenderregel
    {
        /// <summary>Die Art der Feiertagsregeln.</summary>
        public const string ART_FEIERTAG = "FEIERTAG";

        private Kalenderregel(int rang, string art, string bezeichner, int beginn, int ende,
            string feiertagsregel, Kalenderangabe angabe)
        {
            Rang = rang;
            Art = art;
            Bezeichner = bezeichner;
            Beginn = beginn;
            Ende = ende;
            Feiertagsregel = feiertagsregel;
            Angabe = angabe ?? throw new ArgumentNullException(nameof(angabe));
        }

        public int Rang { get; }
        public string Art { get; }
        public string Bezeichner { get; }

        /// <summary>Der erste Tag des Zeitraums (1 … 365); 0 bei einem Feiertag.</summary>
        public int Beginn { get; }

        /// <summary>Der letzte Tag des Zeitraums (1 … 365); 0 bei einem Feiertag.</summary>
        public int Ende { get; }

        /// <summary>Die Feiertagsregel (etwa NEUJAHR); <c>null</c> bei einem Zeitraum.</summary>
        public string Feiertagsregel { get; }

        public Kalenderangabe Angabe { get; }

        public bool IstFeiertag => Feiertagsregel != null;

        /// <summary>Ein Feiertag nach seiner Regel.</summary>
        public static Kalenderregel Feiertag(int rang, string bezeichner, string feiertagsregel, Kalenderangabe angabe)
        {
            if (string.IsNullOrWhiteSpace(feiertagsregel))
                throw new ArgumentException("Die Feiertagsregel fehlt.", nameof(feiertagsregel));
            return new Kalenderregel(rang, ART_FEIERTAG, bezeichner, 0, 0, feiertagsregel.Trim(), angabe);
        }

        /// <summary>Ein Zeitraum vom Tag <paramref name="beginn"/> bis zum Tag <paramref name="ende"/> des Jahres.</summary>
        public static Kalenderregel Zeitraum(int rang, string art, string bezeichner, int beginn, int ende, Kalenderangabe angabe)
        {
            if (beginn < 1 || beginn > 365) throw new ArgumentException("Der Beginn liegt nicht im Jahr.", nameof(beginn));
            if (ende < 1 || ende > 365) throw new ArgumentException("Das Ende liegt nicht im Jahr.", nameof(ende));
            return new Kalenderregel(rang, art, bezeichner, beginn, ende, null, angabe);
        }
    }
}
