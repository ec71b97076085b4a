using System;

namespace WindowsFormsApplication1
{
    /// <summary>Der Befund einer Nachtzeitangabe aus Beginn- und Endstunde.</summary>
    public enum NachtzeitBefund
    {
        /// <summary>Beide Stunden stehen, liegen in 0 … 23 und unterscheiden sich.</summary>
        Gueltig,
        /// <summary>Keine der beiden Stunden steht.</summary>
        Leer,
        /// <summary>Nur eine der beiden Stunden steht.</summary>
        NurEine,
        /// <summary>Beginn und Ende sind gleich.</summary>
        Gleich,
        /// <summary>Eine Stunde liegt außerhalb von 0 … 23.</summary>
        Bereich,
    }

    /// <summary>
    /// Ein Nachtfenster: ab der Beginnstunde bis vor die Endstunde; liegt das Ende vor dem Beginn,
    /// reicht es über Mitternacht (22 bis 6 umfasst die Stunden 22, 23, 0 … 5).
    /// </summary>
    public sealed record Nachtzeit
    {
        /// <summary>Die Beginnstunde der Vorgabe.</summary>
        public const int VORGABE_BEGINN = 22;

        /// <summary>Die Endstunde der Vorgabe.</summary>
        public const int VORGABE_ENDE = 6;

        private Nachtzeit(int beginn, int ende)
        {
            Beginn = beginn;
            Ende = ende;
        }

        /// <summary>Die erste Stunde der Nacht (0 … 23).</summary>
        public int Beginn { get; }

        /// <summary>Die erste Stunde nach der Nacht (0 … 23).</summary>
        public int Ende { get; }

        /// <summary>Das vorgegebene Nachtfenster 22 bis 6 Uhr.</summary>
        public static Nachtzeit Vorgabe { get; } = new Nachtzeit(VORGABE_BEGINN, VORGABE_ENDE);

        /// <summary>Ist das Fenster das vorgegebene?</summary>
        public bool IstVorgabe => Beginn == VORGABE_BEGINN && Ende == VORGABE_ENDE;

        /// <summary>Prüft eine Angabe aus Beginn- und Endstunde.</summary>
        public static NachtzeitBefund Pruefen(int? beginnStunde, int? endeStunde)
        {
            if (beginnStunde is null && endeStunde is null) return NachtzeitBefund.Leer;
            if (beginnStunde is not int b || endeStunde is not int e) return NachtzeitBefund.NurEine;
            if (b < 0 || b > 23 || e < 0 || e > 23) return NachtzeitBefund.Bereich;
            return b == e ? NachtzeitBefund.Gleich : NachtzeitBefund.Gueltig;
        }

        /// <summary>
        /// Das Nachtfenster aus Beginn- und Endstunde; eine Angabe, die <see cref="Pruefen"/> nicht
        /// als gültig befindet, wirft.
        /// </summary>
        public static Nachtzeit Aus(int? beginnStunde, int? endeStunde)
        {
            NachtzeitBefund befund = Pruefen(beginnStunde, endeStunde);
            if (befund != NachtzeitBefund.Gueltig)
                throw new ArgumentException("Nachtzeit " + beginnStunde + " bis " + endeStunde + ": " + befund);
            return new Nachtzeit(beginnStunde!.Value, endeStunde!.Value);
        }

        /// <summary>Liegt die Stunde <paramref name="stunde"/> (0 … 23) in der Nacht?</summary>
        public bool IstNacht(int stunde)
            => Beginn < Ende ? stunde >= Beginn && stunde < Ende : stunde >= Beginn || stunde < Ende;
    }
}
