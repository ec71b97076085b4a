/*
 * Bundles five optional and two required values into one immutable record struct with value
 * equality.
 */
using System;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Nullable members can stay unset, while Nichtwohn and GebaeudeHeiztagOffen always hold a
    /// value.
    /// </summary>
    public readonly record struct SonnenschutzKontext(
          Double? Azimut, Double? Neigung, Double? Schwelle, Boolean? HeiztagOffen, Boolean? Automatik, Boolean Nichtwohn, Boolean GebaeudeHeiztagOffen);
}
