using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Vorbelegungsergebnis der Pufferauslegung. Hier entstehen die Defaults,
    /// auf denen Maske, Kriterien, Eignung und Spalten aufsetzen.
    /// <para/>
    /// Jeder vorbelegte Wert kommt <b>mit seiner Herkunft</b> (<see cref="Herkunft"/>):
    /// die Maske darf zeigen, woher ein Wert stammt, und der Berater darf
    /// überschreiben. Für jedes vorbelegte Feld steht der <b>Textbaustein</b> daneben
    /// (<see cref="PufferAuslegungHerkunft.Baustein"/>) — getrennt vom Zahlenwert.
    /// </summary>
    public sealed record PufferAuslegungVorbelegung
    {
        public int IdProjekt { get; init; }

        /// <summary>Der gewählte Puffer.</summary>
        public int? IdPuffer { get; init; }

        /// <summary>
        /// Defaults to an empty input so consumers need no null check; Nutzungsprofil,
        /// KriterienBasis and Kaelte have no default and may be null.
        /// </summary>
        public PufferAuslegungEingang Eingang { get; init; } = new PufferAuslegungEingang();

        /// <summary>Woher jedes Feld kam.</summary>
        public IReadOnlyList<PufferAuslegungHerkunft> Herkunft { get; init; } = Array.Empty<PufferAuslegungHerkunft>();

        /// <summary>Die abgeleiteten Leistungsreihen.</summary>
        public PufferNutzungsprofilAbleitung Nutzungsprofil { get; init; }

        /// <summary><b>Ist die Auslegung gespeichert, ist sie führend.</b></summary>
        public bool Gespeichert { get; init; }

        /// <summary>Die gewählte Zeile, sofern die Auslegung gespeichert ist.</summary>
        public int? IdZeile { get; init; }

        /// <summary>Die Kriterien-Angaben als geteilte Schalter.</summary>
        public IReadOnlyDictionary<string, bool> Kriterien { get; init; } =
            new Dictionary<string, bool>(StringComparer.Ordinal);

        /// <summary>Die Eingabewerte, die der Auswertung der Kriterien zugrunde liegen.</summary>
        public PufferAuslegungParameter KriterienBasis { get; init; }

        /// <summary>Die Anzeigestufe der Abhängigkeit.</summary>
        public string Anzeigestufe { get; init; }

        /// <summary>
        /// Starts as an empty derivation so a default instance is never without a class result.
        /// </summary>
        public PufferKlassenableitung Klasse { get; init; } = new PufferKlassenableitung();

        /// <summary>Die vom Berater gewählte Klasse, sofern eine gewählt ist.</summary>
        public PufferKlasse? KlasseGewaehlt { get; init; }

        /// <summary>
        /// Empty rather than null when no loaders are set, so enumerations need no guard.
        /// </summary>
        public IReadOnlyList<PufferLader> Lader { get; init; } = Array.Empty<PufferLader>();

        /// <summary>Die Bemessung der gewählten Lader.</summary>
        public IReadOnlyList<PufferLaderbemessung> Laderbemessung { get; init; } = Array.Empty<PufferLaderbemessung>();

        /// <summary>Die Kaeltezone des Puffers.</summary>
        public KaeltezoneErgebnis Kaelte { get; init; }

        /// <summary>Die Herkunft eines Feldes; <c>null</c>, wenn das Feld nicht vorbelegt ist.</summary>
        public string Quelle(string feld)
        {
            // Starts as null so a field with no origin entry reports null, as documented.
            string gefunden = null;
            foreach (PufferAuslegungHerkunft h in Herkunft)
            {
                // The loop does not stop at the first hit, so with duplicate entries for one field
                // the last one wins.
                if (h.Feld == feld) gefunden = h.Quelle;
            }
            // Fields are compared ordinally and case-sensitively.
            return gefunden;
        }
    }
}
