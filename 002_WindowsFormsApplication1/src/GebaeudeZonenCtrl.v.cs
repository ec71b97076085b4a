using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public partial class GebaeudeZonenCtrl
    {
        /// <summary>
        /// Ergebnis des Schreibens eines Bauteilvorschlags: ob es gelang, die Meldung, die erste
        /// geschriebene Zone, alle geschriebenen Zonen in der Reihenfolge des Vorschlags (null, wenn
        /// nur <see cref="Zone"/> geschrieben wurde) und die Zuordnungen der Dateielemente zu den
        /// neuen Sätzen.
        /// </summary>
        internal sealed record Vorschlagsergebnis(bool Ok, string Meldung, ZoneModel Zone,
            IReadOnlyList<ZoneModel> Zonen, IReadOnlyList<GebaeudeQuellzuordnung> Zuordnungen);
    }
}
