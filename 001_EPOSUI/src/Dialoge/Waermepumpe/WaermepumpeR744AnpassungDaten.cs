// WaermepumpeR744AnpassungDaten.cs

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Ergebnis des Anpassens: die angewendeten Werte, eine Meldung und die nötigen
/// Hinweise.
/// </summary>
public sealed record WaermepumpeR744AnpassungDaten(WaermepumpeR744Daten R744, string Meldung,
    IReadOnlyList<string> Hinweise, string Nennpunkt = "", int Punkte = 0);
