using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>
/// Eine Projektvariante zur Auswahl: ihr Bezeichner und die Projekt-ID, aus der sie stammt.
/// </summary>
public readonly record struct ProjektVarianteWahl(string Bezeichner, int IdQuelle);
