/*
 * Immutable value record for a zone, holding key, name, position and three flags.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Concurrent;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed record GebaeudeAnsichtZone(string Schluessel, string Name, int Stelle, bool Beheizt, bool Schematisch
    , bool VonHand)
{
    /// <summary>
    /// Defaults to false, can be set only in an object initializer, and counts in record equality.
    /// </summary>
    public bool AusDateikoerper { get; init; }
}
