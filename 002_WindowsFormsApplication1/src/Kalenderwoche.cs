using System;

namespace WindowsFormsApplication1
{
    /// <summary>Die Woche eines Konditionierungskalenders: 7 Tage (Montag = 0) zu je 24 Stunden.</summary>
    public static class Kalenderwoche
    {
        public const int TAGE = 7;
        public const int STUNDEN = 24;
        public const int LAENGE = TAGE * STUNDEN;

        /// <summary>Die Stelle der Stunde <paramref name="stunde"/> (0 … 23) am Tag <paramref name="tag"/> (0 … 6) in der Woche.</summary>
        public static int Stelle(int tag, int stunde)
        {
            if (tag < 0 || tag >= TAGE) throw new ArgumentOutOfRangeException(nameof(tag));
            if (stunde < 0 || stunde >= STUNDEN) throw new ArgumentOutOfRangeException(nameof(stunde));
            return tag * STUNDEN + stunde;
        }
    }
}
