using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Stufe der Kältefolge, in der Reihenfolge, in der sie die Kältelast deckt.</summary>
    public enum KaeltefolgeStufe
    {
        /// <summary>Freie Kühlung über die Außenluft oder das Erdreich.</summary>
        FreieKuehlung,

        /// <summary>Der Kältespeicher.</summary>
        Kaeltespeicher,

        /// <summary>Eine Wärmepumpe im Kühlbetrieb.</summary>
        Waermepumpe,

        /// <summary>Eine Kältemaschine.</summary>
        Kaeltemaschine
    }

    /// <summary>Die Kältefolge eines Projekts: in welcher Reihenfolge die Stufen die Kältelast decken.</summary>
    public static partial class Kaeltefolge
    {
        /// <summary>
        /// Die Vorgabefolge ohne gepflegte Reihenfolge: freie Kühlung, Kältespeicher, Wärmepumpe,
        /// Kältemaschine.
        /// </summary>
        public static readonly IReadOnlyList<KaeltefolgeStufe> Stufen = new[]
        {
            KaeltefolgeStufe.FreieKuehlung,
            KaeltefolgeStufe.Kaeltespeicher,
            KaeltefolgeStufe.Waermepumpe,
            KaeltefolgeStufe.Kaeltemaschine,
        };
    }
}
