using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KalenderbedienungAbschnitt : ComponentBase
{
    /// <summary>
    /// Ob eine Zuordnung in der Tabelle der Zeiträume steht: die Einzeltage (auch Feiertage)
    /// stehen in ihrer eigenen Tabelle, die Ferien in ihrer Karte.
    /// </summary>
    private static bool ZeileSichtbar(KalenderZuordnungszeile z) => !z.IstEinzeltag && !z.IstFerien;
}
