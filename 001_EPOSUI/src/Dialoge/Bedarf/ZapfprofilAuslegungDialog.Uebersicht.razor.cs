using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Zapfprofil auslegen — <c>Form_Zapfprofilauslegen</c>. Der Dialog zeigt die Eingaben der Auslegung
/// und die Ergebnisse hierarchisch, gegliedert nach Topologiekomponenten: Summenlinie bzw. Minutenspitze,
/// Perzentil, Normvergleich, Empfehlung, Vergleich und Warnliste. Ob stochastisch ausgelegt wird, ist
/// schaltbar; dann sind Perzentil und Anzahl der Realisierungen wählbar. Der Bedarfstagkonstruktor
/// öffnet in einem eigenen Fenster.
/// </summary>
public partial class ZapfprofilAuslegungDialog : ComponentBase, IDisposable
{
}
