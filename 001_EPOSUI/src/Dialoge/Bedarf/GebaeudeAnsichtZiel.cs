/*
 * Immutable value record naming a view target by key and name.
 */
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Optional strings default to empty rather than null, and Abtrennen defaults to false.
/// </summary>
public sealed record GebaeudeAnsichtZiel(string Schluessel, string Name, string Ansichtsschluessel = "", string Nutzung = "", string Herkunft = ""
    , bool Abtrennen = false);
