using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Bericht über das Anpassen der R744-Parameter an ein Datenblatt: ob es gelang, die Meldung
    /// bei Ablehnung, die Hinweise, das Ergebnis der Anpassung und der gewählte Nennpunkt.
    /// </summary>
    public sealed record WaermepumpeR744Anpassungsbericht(
        bool Ok, string Meldung, IReadOnlyList<string> Hinweise,
        WaermepumpeR744Anpassungsergebnis? Ergebnis = null, WaermepumpeR744Datenblattpunkt? Nennpunkt = null);
}
