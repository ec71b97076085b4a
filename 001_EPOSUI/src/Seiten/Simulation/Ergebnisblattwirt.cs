using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Stamm-Komponente der Ergebnisblätter der Simulation: jedes Blatt meldet sich beim Aufbau
/// mit seinen Anzeige-Schaltern bei der Ergebnisanzeige der Seite an und beim Abbau wieder ab.
/// </summary>
public abstract class Ergebnisblattwirt : Farbwahlwirt, IDisposable
{
    /// <summary>Die Ergebnisanzeige der Seite; ohne sie meldet sich das Blatt nirgends an.</summary>
    [CascadingParameter] public Ergebnisanzeige? Ergebnisanzeige { get; set; }

    /// <summary>Setzt die Farbe einer Rolle über die Seite; <c>null</c>, wenn die Seite keinen Weg gibt.</summary>
    [Parameter] public Func<Farbrolle, Farbe, Task>? FarbeSetzen { get; set; }

    /// <summary>Setzt die Farbe einer Rolle über die Seite zurück; <c>null</c> ohne Weg.</summary>
    [Parameter] public Func<Farbrolle, Task>? FarbeZuruecksetzen { get; set; }

    /// <summary>Die Anzeige-Schalter des Blattes, gelesen, wenn die Anzeige sie braucht.</summary>
    protected abstract IReadOnlyList<Anzeigeschalter> Blattschalter();

    protected override void OnInitialized()
    {
        base.OnInitialized();
        Ergebnisanzeige?.Melden(this, Blattschalter);
    }

    /// <summary>Ein Ein-Aus-Schalter des Blattes; nach dem Schalten wird das Blatt neu gezeichnet.</summary>
    protected Anzeigeschalter Umschalter(string name, Func<bool> lesen, Action<bool> setzen)
        => new Anzeigeschalter(name, lesen, an => { setzen(an); InvokeAsync(StateHasChanged); });

    /// <summary>Eine Option einer Wahlgruppe des Blattes; nach der Wahl wird das Blatt neu gezeichnet.</summary>
    protected Anzeigeschalter Wahloption(string name, Func<bool> gewaehlt, Action waehlen)
        => Anzeigeschalter.Wahloption(name, gewaehlt, waehlen, () => InvokeAsync(StateHasChanged));

    /// <summary>Die Auswahl mit oder ohne den Platz, aufsteigend geordnet; die gegebene bleibt unverändert.</summary>
    protected static IReadOnlyList<int> MitPlatz(IReadOnlyList<int> wahl, int platz, bool an)
    {
        var neu = new SortedSet<int>(wahl ?? Array.Empty<int>());
        if (an) neu.Add(platz); else neu.Remove(platz);
        return neu.ToList();
    }

    /// <summary>Je Band des gezeichneten Bildes ein Schalter, der es ein- oder ausblendet.</summary>
    protected IEnumerable<Anzeigeschalter> Bandumschalter(Bandwahl wahl)
    {
        if (wahl == null) return Array.Empty<Anzeigeschalter>();
        return wahl.Baender.OrderBy(b => b, StringComparer.Ordinal)
            .Select(band => Umschalter(band, () => !wahl.Aus.Contains(band), an => wahl.Setzen(band, an)))
            .ToList();
    }

    /// <summary>Meldet das Blatt bei der Ergebnisanzeige ab.</summary>
    public virtual void Dispose()
    {
        Ergebnisanzeige?.Abmelden(this);
        GC.SuppressFinalize(this);
    }
}
