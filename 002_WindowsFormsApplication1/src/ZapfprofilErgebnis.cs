using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ergebnis des Zapfprofils (Baustein b3): Bilanzreihe der Zapfung im Stundenraster, optional der
    /// Zirkulationsanteil, die Aufschlüsselung je Zone, Kennzahlen, Dauerlinie, Herkunft, Hinweise und Ablehnungen.
    /// </summary>
    internal sealed record ZapfprofilErgebnis
    {
        /// <summary>Das Profil wurde stochastisch abgebildet.</summary>
        public bool Stochastisch { get; init; }

        /// <summary>
        /// Abbilden returns no Profilsatz when this is null, so a result without Zapfung yields no
        /// summary.
        /// </summary>
        public Bilanzreihe Zapfung { get; init; }

        /// <summary>
        /// Null means no circulation share; the summary then carries the Zapfung alone, even when
        /// the caller asks for circulation.
        /// </summary>
        public Bilanzreihe? Zirkulation { get; init; }

        public IReadOnlyList<ZonenErgebnis> JeZone { get; init; } = Array.Empty<ZonenErgebnis>();

        public Zirkulationsansatz Zirkulationsansatz { get; init; }

        public IReadOnlyList<double> Laufzeitfenster { get; init; }

        public Zapfkennzahlen Kennzahlen { get; init; }

        public Zapfdauerlinie Dauerlinie { get; init; }

        public Schaetzhilfe SchaetzhilfeZirkulation { get; init; }

        public IReadOnlyList<Herkunftseintrag> Herkunft { get; init; } = Array.Empty<Herkunftseintrag>();

        public IReadOnlyList<ZapfHinweis> Hinweise { get; init; } = Array.Empty<ZapfHinweis>();

        /// <summary>
        /// Any entry here makes Vollstaendig false.
        /// </summary>
        public IReadOnlyList<ZapfAblehnung> Ablehnungen { get; init; } = Array.Empty<ZapfAblehnung>();

        /// <summary>Keine Zone blieb unaufgelöst, es liegen also keine Ablehnungen vor.</summary>
        public bool Vollstaendig => Ablehnungen.Count == 0;
    }
}
