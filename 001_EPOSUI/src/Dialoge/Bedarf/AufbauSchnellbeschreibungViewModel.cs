/*
 * Immutable positional records holding display rows: a group row bundles texts, a count, an
 * optional proposal with its U value, and read-only lists of alternative, validity and component
 * rows.
 */
using System.Collections.Generic;
using SpeicherEngine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed record AufbauSchnellbauteilZeile(
    int IdBauteil,
    string Name,
    string Zone,
    string Flaeche,
    System.Nullable<double> U,
    char Stufe
);
/// <summary>
/// NurU defaults to false, so callers may omit it.
/// </summary>
public sealed record AufbauSchnellalternativeZeile(
    int IdAufbau,
    string Text,
    System.Nullable<double> U,
    bool NurU = false
);

public sealed record AufbauSchnellgeltungZeile(
    WindowsFormsApplication1.Aufbaugeltungsweite Geltung,
    string Text
);

/// <summary>
/// Generated record equality compares these lists by reference, not by their contents.
/// </summary>
public sealed record AufbauSchnellgruppeZeile(
    string Schluessel,
    string Art,
    string ArtText,
    string Titel,
    string Typgruppe,
    int Anzahl,
    string Flaeche,
    string ZielU,
    bool HatVorschlag,
    string Vorschlag,
    string Herkunft,
    string Begruendung,
    System.Nullable<double> VorschlagU,
    IReadOnlyList<AufbauSchnellalternativeZeile> Alternativen,
    IReadOnlyList<AufbauSchnellgeltungZeile> Geltungen,
    IReadOnlyList<AufbauSchnellbauteilZeile> Bauteile
);
