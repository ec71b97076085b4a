/*
 * Holds three parts of the climate data dialog: its disposal, a record that carries a region's
 * details, coordinates, two drawing models and a message, and an enum that names where coordinates
 * came from. The record also holds optional yearly statistics, series values and the summer
 * climate region with its origin.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Klimadaten
{
    public partial class KlimadatenDialog : ComponentBase, IDisposable
    {
        /// <summary>Meldet die Maske beim Hilfe-Assistenten ab.</summary>
        public void Dispose() => _kiMaske?.Dispose();

        public sealed partial record Regionsansicht(string Details, double? Longitude, double? Latitude, WindowsFormsApplication1.Zeichnung.Zeichenmodell ModellTemperatur, WindowsFormsApplication1.Zeichnung.Zeichenmodell ModellSonnenwinkel, string Meldung)
        {
            public double? Jahresmittel
            { get; init; }

            public double? Tiefstwert
            { get; init; }

            public double? Hoechstwert
            { get; init; }

            /// <summary>
            /// Like the other members declared in the body, this is init-only, so it is set by an
            /// object initializer or a with expression after the positional constructor.
            /// </summary>
            public IReadOnlyList<WindowsFormsApplication1.KlimaReihenwerte> Reihenbestand
            { get; init; }

            /// <summary>Klimaregion des Sommerklimas in Buchstabenform: A, B oder C, leer wenn unbestimmt.</summary>
            public string Sommerklimaregion
            { get; init; }

            public string SommerklimaHerkunft
            { get; init; }
        }

        /// <summary>
        /// The members take the values 0 to 3 in declared order, so Keine is also the default value
        /// of the enum.
        /// </summary>
        public enum Koordinatenherkunft
        {
            Keine,
            Treffer,
            Hand,
            Datei}
    }
}
