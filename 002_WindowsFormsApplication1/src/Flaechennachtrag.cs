/*
 * Reports whether building-element areas can be added and, if not, the reason, together with the
 * counted bodies, areas, paired and unpaired items. Moeglich is true only when Grund is Keiner.
 * Text maps each refusal reason to its resource message. Satz and Paarung start out empty, so
 * readers can use them without null checks.
 */
using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ob die Bauteilflächen nachgetragen werden können, und wenn nicht,
    /// warum; dazu die gezählten Körper, Flächen und Paarungen.
    /// </summary>
    internal sealed record Flaechennachtrag(
        Flaechennachtraggrund Grund, int Koerper, int Flaechen,
        int Gepaart, int Ungepaart)
    {
        internal bool Moeglich => Grund == Flaechennachtraggrund.Keiner;

        /// <summary>
        /// Keiner and any reason not listed fall to the empty string, so a caller that sees
        /// Moeglich true gets no message.
        /// </summary>
        internal string Text => Grund switch
        {
            Flaechennachtraggrund.KeineQuelle => Resource.GEBANS_NT_KEINE_QUELLE,
            Flaechennachtraggrund.PruefsummeAbweichend => Resource.GEBANS_NT_PRUEFSUMME,
            Flaechennachtraggrund.NichtLesbar => Resource.GEBANS_NT_NICHT_LESBAR,
            Flaechennachtraggrund.OhneSchema => Resource.GEBANS_NT_OHNE_SCHEMA,
            Flaechennachtraggrund.SchonGespeichert => Resource.GEBANS_NT_SCHON_GESPEICHERT,
            _ => ""
        };

        internal Bauteilflaechensatz Satz { get; init; } = Bauteilflaechensatz.Leer;

        /// <summary>
        /// Maps a key to a list of integer indices. It can only be filled through an object
        /// initializer.
        /// </summary>
        internal IReadOnlyDictionary<string, List<int>> Paarung { get; init; }
            = new Dictionary<string, List<int>>();
    }
}
