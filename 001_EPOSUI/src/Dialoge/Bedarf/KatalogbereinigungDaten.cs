/*
 * Immutable records pair a preview callback that lists entries with an apply callback that reports
 * the outcome.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record KatalogbereinigungDaten(IReadOnlyList<KatalogbereinigungspostenDaten> Posten);

    public sealed record KatalogbereinigungsergebnisDaten(bool Ok, string Meldung);

    /// <summary>
    /// Vorschau needs no input; Anwenden takes a string collection.
    /// </summary>
    public sealed record Katalogbereinigungsweg(
        Func<KatalogbereinigungDaten> Vorschau,
        Func<IReadOnlyCollection<string>, KatalogbereinigungsergebnisDaten> Anwenden);
}
