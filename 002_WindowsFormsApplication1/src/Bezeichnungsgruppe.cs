using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Räume, deren Bezeichnung auf denselben Treffer führt (<c>Raumbezeichnung.Gruppen</c>).
/// </summary>
/// <param name="Schluessel">Schlüssel des Treffers: der Vorschlag, sonst „?“ mit den Kandidaten, sonst „-“.</param>
/// <param name="Vorschlag">Vorgeschlagener Profilschlüssel des ersten Raums, oder <c>null</c>.</param>
/// <param name="Kandidaten">Kandidaten der Raumart des ersten Raums.</param>
/// <param name="Sicherheit">Die geringste Sicherheit der Räume der Gruppe.</param>
/// <param name="Anzahl">Anzahl der Räume.</param>
/// <param name="FlaecheM2">Summe der Raumflächen, Quadratmeter.</param>
/// <param name="Gruppen">Die Gruppenkennungen der Räume in ihrer Reihenfolge.</param>
/// <param name="Grund">Begründung des ersten Raums.</param>
internal sealed record Bezeichnungsgruppe(
    string Schluessel,
    string Vorschlag,
    IReadOnlyList<string> Kandidaten,
    Bezeichnungssicherheit Sicherheit,
    int Anzahl,
    double FlaecheM2,
    IReadOnlyList<string> Gruppen,
    string Grund);

/// <summary>Die Nutzungsklasse, die eine Raumbezeichnung nahelegt, mit Sicherheit und Begründung.</summary>
internal sealed record Klassentreffer(Nutzungsklasse Klasse, Bezeichnungssicherheit Sicherheit, string Grund);

/// <summary>
/// Der Vorschlag der Gebäudeverwendung aus den Räumen (<c>Raumbezeichnung.Verwendung</c>).
/// </summary>
/// <param name="Wohnnutzung"><c>true</c> bei Wohnräumen ohne gewerbliche, <c>false</c> sobald ein Raum
/// gewerbetypisch ist, <c>null</c> ohne beides.</param>
/// <param name="Gewerbe">Anzahl der gewerbetypischen Räume.</param>
/// <param name="Wohnen">Anzahl der wohntypischen Räume.</param>
/// <param name="Offen">Anzahl der Räume ohne Klasse.</param>
/// <param name="Festgelegt">Anzahl der Räume, deren Klasse hier aus dem Namen bestimmt wurde.</param>
/// <param name="Gruppen">Die Stammgruppen, gewerbliche zuerst, dann nach Fläche.</param>
internal sealed record Verwendungsvorschlag(
    bool? Wohnnutzung,
    int Gewerbe,
    int Wohnen,
    int Offen,
    int Festgelegt,
    IReadOnlyList<Verwendungsgruppe> Gruppen);
