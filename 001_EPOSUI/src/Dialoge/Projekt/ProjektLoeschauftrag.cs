using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using System.Collections.Generic;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>
/// Loeschauftrag fuer Projekte: die zu loeschenden Projekte und die Angabe zur Sicherung.
/// </summary>
public sealed record ProjektLoeschauftrag(IReadOnlyList<ProjektKopfZeile> Projekte, bool Sicherung);
