/*
 * Immutable record holding a Katalogklima flag, region text, id/text region pairs and an optional
 * Vorgabe.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record FeuchtewahlDaten(
    bool Katalogklima,
    string Projektklimaregion,
    IReadOnlyList<(int Id, string Text)> Klimaregionen,
    int? Vorgabe)
    {
        /// <summary>
        /// Shared empty instance with an empty list and no Vorgabe.
        /// </summary>
        public static FeuchtewahlDaten Leer { get; } = new(false, "", Array.Empty<(int, string)>(), null);
    }
}
