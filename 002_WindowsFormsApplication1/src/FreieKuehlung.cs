/*
 * Plain data holders for the cooling sequence: a class for each chiller entry, a record for each
 * free-cooling unit, and a state object that bundles stages, chillers, cold stores and
 * free-cooling units. No logic is attached, so other code fills and reads the public fields
 * directly.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Kälteerzeuger in der Kältefolge.
    /// </summary>
    public sealed class KaelteerzeugerEintrag
    {
        public KaelteerzeugerEintrag()
        {
        }

        public string Bezeichner = "";
        public KaeltefolgeStufe Art;
        /// <summary>
        /// Anzahl and AnlagenJeKopie both start at 1, so an entry built without setting them holds
        /// one unit.
        /// </summary>
        public int Anzahl = 1;
        public int AnlagenId;
        public int IdGeraet;
        public double? NennleistungKw;
        public bool Kuehlbetrieb;
        public string Sperrgrund;
        public double? KuehlVorlaufC;
        public double? Hilfsstromanteil;
        public int? KuehltraegerId;
        public bool EigenerZaehler;
        public bool FreieKuehlung;
        public int Platz;
        public int? KaelteRang;
        /// <summary>
        /// InWaermekaskade starts true, while the other bool flags default to false.
        /// </summary>
        public bool InWaermekaskade = true;
        public string KuehltraegerName = "";
        public string Rueckkuehlart = "";
        public int AnlagenJeKopie = 1;
    }

    /// <summary>
    /// Eine freie Kühlung in der Kältefolge.
    /// </summary>
    public sealed record FreieKuehlungEintrag(KaeltefolgeStufe Art, int AnlagenId,
        string Bezeichner, bool VorAllenErzeugern);

    /// <summary>
    /// Stand der Kältefolge: Stufen, Erzeuger, Kältespeicher und freie Kühlungen.
    /// </summary>
    public sealed class KaeltefolgeStand
    {
        /// <summary>
        /// Stufen refers to the shared Kaeltefolge.Stufen list object until it is reassigned.
        /// </summary>
        public IReadOnlyList<KaeltefolgeStufe> Stufen = Kaeltefolge.Stufen;

        public IReadOnlyList<KaelteerzeugerEintrag> Erzeuger = Array.Empty<KaelteerzeugerEintrag>();

        public IReadOnlyList<WaermesenkeClass.PufferInfo> Kaeltespeicher =
            Array.Empty<WaermesenkeClass.PufferInfo>();

        public IReadOnlyList<FreieKuehlungEintrag> FreieKuehlung =
            Array.Empty<FreieKuehlungEintrag>();

        public bool Kuehlbetrieb;

        public bool Gepflegt;
    }
}
