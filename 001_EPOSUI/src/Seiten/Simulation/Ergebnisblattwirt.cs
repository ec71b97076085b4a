using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Stamm-Komponente der Ergebnisblätter der Simulation: jedes Blatt meldet sich beim Aufbau
/// mit seinen Anzeige-Schaltern bei der Ergebnisanzeige der Seite an und beim Abbau wieder ab.
/// </summary>
public abstract class Ergebnisblattwirt : ComponentBase, IDisposable
{
    /// <summary>Die Ergebnisanzeige der Seite; ohne sie meldet sich das Blatt nirgends an.</summary>
    [CascadingParameter] public Ergebnisanzeige? Ergebnisanzeige { get; set; }

    /// <summary>Die Anzeige-Schalter des Blattes, gelesen, wenn die Anzeige sie braucht.</summary>
    protected abstract IReadOnlyList<Anzeigeschalter> Blattschalter();

    protected override void OnInitialized()
    {
        base.OnInitialized();
        Ergebnisanzeige?.Melden(this, Blattschalter);
    }

    /// <summary>Meldet das Blatt bei der Ergebnisanzeige ab.</summary>
    public virtual void Dispose()
    {
        Ergebnisanzeige?.Abmelden(this);
        GC.SuppressFinalize(this);
    }
}
