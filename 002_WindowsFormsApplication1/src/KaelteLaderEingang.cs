using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Ein Kälteerzeuger wie der Besteller ihn aufschreibt.</summary>
    /// <remarks>
    /// <para>Der Nutzer legt Geräte an: Anzahl, Art, Nennleistung — mehr wissen die
    /// wenigsten.</para>
    /// </remarks>
    public sealed record KaelteLaderEingang
    {
        public int IdAnlage { get; init; }
        public string Bezeichner { get; init; } = "";
        public KaelteLaderart Art { get; init; }
        public double NennleistungJeGeraetKw { get; init; }
        /// <summary>
        /// The default is one unit. NennleistungKw never multiplies by less than one.
        /// </summary>
        public int Anzahl { get; init; } = 1;

        /// <summary>Teillastverhältnis, falls bekannt.</summary>
        public double? MindestteillastAnteil { get; init; }

        /// <summary>Der Besteller hat am Typenschild gesehen, dass das Gerät keine Teillast fährt.</summary>
        public bool TeillastWeg { get; init; }

        public double Cd { get; init; } = 0.9;

        /// <summary>
        /// The default minimum run time is 10 minutes.
        /// </summary>
        public double MindestlaufzeitMin { get; init; } = 10.0;

        /// <summary>Gesperrte Stunden. Leer = nicht gesperrt.</summary>
        public bool[] Gesperrt { get; init; }

        /// <summary>Stunden-Programm 0…1. Leer = unbegrenzt.</summary>
        public double[] Zeitprogramm { get; init; }

        public double Obergrenze { get; init; } = 1.0;
        public bool Freikuehlregister { get; init; }
        public bool Kopplung { get; init; }
        public IReadOnlyList<Textbaustein> Hinweise { get; init; } = Array.Empty<Textbaustein>();

        /// <summary>
        /// Total rated output of the unit. A negative per-unit rating is treated as zero, and a
        /// count below one is treated as one. Example: 120 kW with Anzahl 3 gives 360 kW; with
        /// Anzahl 0 it gives 120 kW.
        /// </summary>
        public double NennleistungKw => Math.Max(0.0, NennleistungJeGeraetKw) * Math.Max(1, Anzahl);
    }

    /// <summary>Pufferspeicher als Stückspeicher.</summary>
    public sealed record KaeltespeicherEingang
    {
        public double KwhJeLiter { get; init; }

        public double VerlustJeStundeKwh { get; init; }

        public double EntladeleistungKw { get; init; }

        /// <summary>
        /// The series starts empty rather than null.
        /// </summary>
        public double[] Reihe { get; init; } = [];

        public bool Ak3 { get; init; }

        /// <summary>Leer = immer Kühltag.</summary>
        public bool[] Kuehltag { get; init; }

        public double SchwelleEin { get; init; } = 0.1;
        public double LadeleistungKw { get; init; }

        public double SpreizungSpeicherK { get; init; }

        public double? SpreizungUebergabeK { get; init; }

        /// <summary>Leer = das Band nimmt jede Zeit.</summary>
        public bool[] Ladefenster { get; init; }

        /// <summary>Mehrere Speicher — nicht nach Summe dimensionieren,
        /// nach einzelnem Nenninhalt.</summary>
        public IReadOnlyList<double> Nenninhalte { get; init; } = [];
    }

    /// <summary>Spreizung am Kälteband (Kühlung).</summary>
    public sealed record KaelteSpreizung
    {
        public double SpeicherK { get; init; }

        public double UebergabeK { get; init; }

        public bool UebergabeVorgabe { get; init; }
        /// <summary>
        /// The band defaults to 5 to 6 K unless the caller sets other limits.
        /// </summary>
        public double BandMinK { get; init; } = 5.0;
        public double BandMaxK { get; init; } = 6.0;
        /// <summary>
        /// The band check allows a tolerance of 1e-9 K on both limits, so a spread that lands
        /// exactly on 5.0 or 6.0 through floating-point rounding still counts as in the band.
        /// </summary>
        public bool ImBand => SpeicherK >= BandMinK - 1e-9 && SpeicherK <= BandMaxK + 1e-9;
    }

    /// <summary>Betriebsbild am Pufferspeicher.</summary>
    public sealed record KaelteBetriebsbild
    {
        public double VolumenL { get; init; }
        public int Starts { get; init; }
        public double StartsJeKuehltag { get; init; }
        public int Laufstunden { get; init; }
        public double Deckungsgrad { get; init; }
        public double UngedecktKwh { get; init; }
    }
}
