using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.QuickGrid;
using EPOS.UI.Dialoge;
using Microsoft.JSInterop;
namespace EPOS.UI.Dienste;

/// <summary>Inhalt einer Hilfe-Schaltflaeche: Kurztext, ausfuehrlicher Text, Verweis.</summary>
/// <param name="Tooltip">Kurztext. Der Schalter im Bildschirm traegt ihn als `title`.</param>
/// <param name="Beschreibung">Ausfuehrlicher Text. Der Hilfe-Dialog zeigt ihn.</param>
/// <param name="Url">Verweis laut Datensatz.</param>
public sealed record HilfeEintrag(string Tooltip, string Beschreibung, string Url);

/// <summary>Liefert den Hilfetext zu einem Hilfeschluessel. Zu jedem Schluessel gehoert ein
/// Eintrag mit Kurztext und Verweis; der Bildschirm macht daraus den `title` und den
/// Hilfe-Dialog.</summary>
public interface IHilfeDienst
{
    /// <summary>Der Hilfeeintrag zum Schluessel — <c>null</c>, wenn es keinen gibt; der
    /// Schalter bleibt dann wirkungslos.</summary>
    HilfeEintrag? Aufloesen(string schluessel);

    /// <summary>Zeigt die Hilfe zum Schluessel an. Ohne Dialogmittel geschieht nichts.</summary>
    void Oeffnen(string schluessel);
}

/// <summary>Rueckfall fuer Hosts ohne Hilfedienst: kennt keine Eintraege und merkt sich
/// nur die Aufrufe von `Oeffnen`.</summary>
public sealed class KeineHilfe : IHilfeDienst
{
    /// <summary>Wie oft `Oeffnen` angesprochen wurde.</summary>
    public int Geoeffnet { get; private set; }

    /// <summary>Der zuletzt angesprochene Schluessel.</summary>
    public string? LetzterSchluessel { get; private set; }

    /// <summary>Liefert nie einen Eintrag.</summary>
    public HilfeEintrag? Aufloesen(string schluessel) => null;

    /// <summary>Nimmt den Aufruf entgegen und merkt ihn auf.</summary>
    public void Oeffnen(string schluessel) { Geoeffnet++; LetzterSchluessel = schluessel; }
}
