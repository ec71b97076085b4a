using System;
using System.Threading.Tasks;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Die Rechen- und Schreibwege der Pufferauslegung: rechnen, Probelauf, Nachbarstufen,
/// speichern, übernehmen, die Klasse übersteuern und das Kälte-Ladefenster setzen. Jeder Weg
/// darf fehlen; die Seite prüft vor jedem Aufruf.
/// </summary>
public sealed class PufferAuslegungDienste
{
    /// <summary>Rechnet die Auslegung zur Eingabe.</summary>
    public Func<PufferAuslegungEingabeDaten, PufferAuslegungErgebnisDaten>? Rechnen { get; init; }

    /// <summary>Lässt einen Probelauf mit der Eingabe rechnen.</summary>
    public Func<PufferAuslegungEingabeDaten, Task<PufferProbelaufDaten>>? Probelauf { get; init; }

    /// <summary>Die Nachbarstufen zur Eingabe.</summary>
    public Func<PufferAuslegungEingabeDaten, PufferNachbarstufenDaten>? Nachbarstufen { get; init; }

    /// <summary>Speichert die Eingabe; <c>null</c> nach Erfolg, sonst die Meldung.</summary>
    public Func<PufferAuslegungEingabeDaten, string?>? Speichern { get; init; }

    /// <summary>Übernimmt die Empfehlung in den aktuellen oder einen neuen Puffer.</summary>
    public Func<PufferAuslegungEingabeDaten, PufferUebernahmeDaten, PufferUebernahmeErgebnis>? Uebernehmen { get; init; }

    /// <summary>Setzt die Klasse (<c>null</c> = abgeleitet); <c>null</c>, wenn sie abgelehnt wird.</summary>
    public Func<string?, PufferAuslegungStartDaten?>? KlasseSetzen { get; init; }

    /// <summary>Setzt das Kälte-Ladefenster (von, bis in Stunden); <c>null</c> lässt den Stand.</summary>
    public Func<int?, int?, PufferAuslegungStartDaten?>? KaelteLadefenster { get; init; }
}
