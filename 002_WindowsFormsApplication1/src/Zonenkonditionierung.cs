using System.Collections.Generic;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Konditionierung einer Zone aus einer gelesenen Datei (gbXML oder IFC): je Größe ihre
    /// Herkunft, ihr Kalender und ihre Vorgaben, dazu die Meldungen des Lesens.
    /// </summary>
    internal sealed class Zonenkonditionierung
    {
        /// <summary>Der Name der Zone.</summary>
        internal string Zone { get; init; } = "";

        /// <summary>Je Konditionierungsgröße ein Eintrag.</summary>
        internal IReadOnlyList<Groessenkonditionierung> Groessen { get; init; } = [];

        /// <summary>Ob alle Räume der Zone aus einem IFC-Standard stammen.</summary>
        internal bool AusIfcStandard { get; init; }

        /// <summary>Ob eine Größe aus einer gbXML-Datei stammt.</summary>
        internal bool AusGbxml => Groessen.Any(g => g.Herkunft == Konditionierungsherkunft.GbxmlDatei);

        internal List<PruefMeldung> Meldungen { get; } = [];
    }
}
