using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorgabe der Aufheizoptimierung eines Projekts: der Schalter, die Bemessung der
    /// Sollwertrampe (Stunde oder Stunde mit Abzug), Abzug, Reserve (0…1), Art (täglich oder fest)
    /// und der Aufschlag, dazu der Vorheizanteil. Leere Werte (null) heißen: die Vorgabe gilt.
    /// </summary>
    public sealed record Aufheizvorgabe(bool An, string? Bemessung, double? AbzugK, double? Reserve,
        string? Art, int? AufschlagH, double? AufschlagProzent)
    {
        /// <summary>Gespeicherter Wert der Bemessung „Stunde mit Abzug“.</summary>
        public const string BEMESSUNG_ABZUG = "STUNDE_ABZUG";

        /// <summary>Gespeicherter Wert der Art „fest“.</summary>
        public const string ART_FEST = "FEST";

        /// <summary>Aufschlag in Stunden: 0 bis 24; in Prozent: 0 bis 100.</summary>
        public const int AUFSCHLAG_MAX_H = 24;
        public const double AUFSCHLAG_MAX_PROZENT = 100;

        /// <summary>Ausgeschaltet, alle Werte auf ihrer Vorgabe.</summary>
        public static Aufheizvorgabe Aus { get; } = new Aufheizvorgabe(false, null, null, null, null, null, null);

        private readonly Vorheizvorgabe _vorheizen = Vorheizvorgabe.Sollwertrampe;

        /// <summary>Der Vorheizanteil; ohne eigenen Anteil (auch bei null) die Sollwertrampe.</summary>
        public Vorheizvorgabe Vorheizen
        {
            get => _vorheizen;
            init => _vorheizen = value ?? Vorheizvorgabe.Sollwertrampe;
        }

        /// <summary>Bemessung mit Abzug gewählt.</summary>
        public bool MitAbzug => string.Equals(Bemessung, BEMESSUNG_ABZUG, StringComparison.Ordinal);

        /// <summary>Feste Aufheizzeit statt täglicher Bemessung.</summary>
        public bool IstFest => string.Equals(Art, ART_FEST, StringComparison.Ordinal);

        /// <summary>Der Aufschlag in Stunden, der gilt: ohne Wert 0, sonst auf 0 bis 24 begrenzt.</summary>
        public int AufschlagHWirksam => Math.Clamp(AufschlagH ?? 0, 0, AUFSCHLAG_MAX_H);

        /// <summary>Der Aufschlag in Prozent, der gilt: ohne (gültigen) Wert 0, sonst auf 0 bis 100 begrenzt.</summary>
        public double AufschlagProzentWirksam => AufschlagProzent is { } p && !double.IsNaN(p)
            ? Math.Clamp(p, 0, AUFSCHLAG_MAX_PROZENT)
            : 0;

        /// <summary>Es wirkt ein Aufschlag (Stunden oder Prozent über 0).</summary>
        public bool HatAufschlag => AufschlagHWirksam > 0 || AufschlagProzentWirksam > 0;

        /// <summary>Dieselbe Vorgabe eingeschaltet; alle Werte und der Vorheizanteil bleiben.</summary>
        public Aufheizvorgabe Eingeschaltet() => this with { An = true };

        /// <summary>Dieselbe Vorgabe mit einem anderen Vorheizanteil.</summary>
        public Aufheizvorgabe MitVorheizen(Vorheizvorgabe vorheizen) => this with { Vorheizen = vorheizen };
    }
}
