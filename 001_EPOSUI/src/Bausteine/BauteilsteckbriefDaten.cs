using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die aufgelösten Werte eines Bauteils für seinen Steckbrief: Kopf (Kennung, Name, Stufe, Befund),
/// Auswahl (Art, Rand, Typgruppe, Vorschläge), Rechnung (Maße, U-Wert mit Herkunft, Faktoren) und
/// Aufbau (Name, Herkunft, Rang, Schichten). Die Werte sind fertig formatierte Texte; leer heißt, der
/// Wert fehlt.
/// </summary>
public sealed record BauteilsteckbriefDaten
{
    // ---- Kopf ----
    public string Kennung { get; init; } = "";
    public string Name { get; init; } = "";
    /// <summary>Die Nummer des Bauteils im Projekt; ohne sie gibt es keinen Sprung zum Bauteil.</summary>
    public int? IdBauteil { get; init; }
    public Aufbaustufe Stufe { get; init; } = Aufbaustufe.OhneBauteil;
    /// <summary>Der Befund des Bauteils; <c>null</c> ohne Befund.</summary>
    public Bauteilbefundstufe? Befund { get; init; }
    public string Befundgrund { get; init; } = "";

    // ---- Auswahl ----
    /// <summary>Die Bauteilart als Text.</summary>
    public string Art { get; init; } = "";
    /// <summary>Die Bauteilart als Schlüssel; leer, wenn sie unbekannt ist.</summary>
    public string ArtSchluessel { get; init; } = "";
    public string Randbedingung { get; init; } = "";
    public string Typgruppe { get; init; } = "";
    public string TypgruppeText { get; init; } = "";
    /// <summary>Die Nummern der vorgeschlagenen Aufbauten, in ihrer Folge.</summary>
    public IReadOnlyList<int> Vorschlaege { get; init; } = [];

    // ---- Rechnung ----
    public string Flaeche { get; init; } = "";
    public string Flaechenherkunft { get; init; } = "";
    public string FlaechenherkunftSchluessel { get; init; } = "";
    public string Azimut { get; init; } = "";
    public string Neigung { get; init; } = "";
    public string UWert { get; init; } = "";
    public string UHerkunft { get; init; } = "";
    public string UHerkunftSchluessel { get; init; } = "leer";
    public string UHinweis { get; init; } = "";
    public string Temperaturfaktor { get; init; } = "";
    public string Nachbartemperatur { get; init; } = "";
    public string Sonnenschutz { get; init; } = "";
    /// <summary>Ob das Bauteil transparent ist; dann gelten g-Wert und Rahmenanteil statt des Aufbaus.</summary>
    public bool Transparent { get; init; }
    public string GWert { get; init; } = "";
    public string Rahmenanteil { get; init; } = "";
    public string R1 { get; init; } = "";
    public string C1 { get; init; } = "";
    public string Kapazitaet { get; init; } = "";
    /// <summary>Warum das Bauteil nur angezeigt und nicht gerechnet wird; leer, wenn es gerechnet wird.</summary>
    public string Rechengrund { get; init; } = "";

    // ---- Aufbau ----
    /// <summary>Der Name des Aufbaus; leer ohne Aufbau.</summary>
    public string Aufbau { get; init; } = "";
    /// <summary>Der Schlüssel des Aufbaus; leer ohne Aufbau.</summary>
    public string AufbauSchluessel { get; init; } = "";
    public string AufbauHerkunft { get; init; } = "";
    public string AufbauHerkunftSchluessel { get; init; } = "";
    public string Aufbaurang { get; init; } = "";
    /// <summary>Der Ersatzaufbau, der statt des fehlenden gilt.</summary>
    public string Ersatz { get; init; } = "";
    /// <summary>Was dem Aufbau fehlt.</summary>
    public string Fehlt { get; init; } = "";
    public IReadOnlyList<BauteilsteckbriefSchicht> Schichten { get; init; } = [];
}

/// <summary>Eine Schicht im Steckbrief, mit formatierten Werten und ihrer Herkunft.</summary>
/// <param name="Weggelassen">Die Schicht zählt nicht; <paramref name="Grund"/> sagt, warum.</param>
/// <param name="Materialschluessel">Der Schlüssel des Baustoffs für die Baustoffzuordnung.</param>
public sealed record BauteilsteckbriefSchicht(
    string Name, string Dicke, string Lambda, string Rohdichte, string Cp,
    string Herkunft, string HerkunftSchluessel, bool Weggelassen = false, string Grund = "",
    string Materialschluessel = "");
