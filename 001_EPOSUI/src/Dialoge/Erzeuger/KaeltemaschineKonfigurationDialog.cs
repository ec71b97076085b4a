/*
 * Binds one support point of a KaeltemaschineSorptionDaten into a table row and bundles the values
 * a parent hands to the KaeltemaschineKonfigurationDialog. The row keeps no values of its own.
 * Each getter reads the point at its index in the shared data, and each setter writes there and
 * then calls the change callback. The Gaben class is a plain field bag that starts with a fresh
 * Daten object and an empty Stromtraeger list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Tabellenzeile eines Stuetzpunkts.
    /// </summary>
    public sealed class SorptionPunktKiZeile
    {
        /// <summary>
        /// The row shares this data object with its owner, so edits made through the row change the
        /// owner's point directly.
        /// </summary>
        private readonly KaeltemaschineSorptionDaten _stand;
        private readonly int _index;
        private readonly Action _geaendert;

        internal SorptionPunktKiZeile(
            KaeltemaschineSorptionDaten stand,
            int index,
            Action geaendert)
        {
            _stand = stand;
            _index = index;
            _geaendert = geaendert;
        }

        /// <summary>
        /// The point is fetched again on every access, so the row always shows whatever object sits
        /// at this index now.
        /// </summary>
        private SorptionPunktDaten Punkt => _stand.Punkte[_index];

        /// <summary>1-basierte Zeilennummer.</summary>
        public string Nummer => (_index + 1).ToString(CultureInfo.InvariantCulture);

        public double? Antrieb
        {
            get => Punkt.Antrieb;
            // The assignment goes into a closure so that Setzen can write the value first and only
            // then signal the change.
            set => Setzen(() => Punkt.Antrieb = value);
        }

        public double? Kuehlwasser
        {
            get => Punkt.Kuehlwasser;
            set => Setzen(() => Punkt.Kuehlwasser = value);
        }

        public double? Kaltwasser
        {
            get => Punkt.Kaltwasser;
            set => Setzen(() => Punkt.Kaltwasser = value);
        }

        public double? Kaelte
        {
            get => Punkt.Kaelte;
            set => Setzen(() => Punkt.Kaelte = value);
        }

        public double? Antriebswaerme
        {
            get => Punkt.Antriebswaerme;
            set => Setzen(() => Punkt.Antriebswaerme = value);
        }

        /// <summary>
        /// The step runs before the callback, so listeners see the new value. If the step throws,
        /// no change is signalled. A null callback is skipped.
        /// </summary>
        private void Setzen(Action schritt)
        {
            schritt();
            _geaendert?.Invoke();
        }
    }

    /// <summary>
    /// Typisierte Eltern-Gabe an den
    /// <see cref="KaeltemaschineKonfigurationDialog"/>.
    /// </summary>
    public sealed class KaeltemaschineKonfigurationGaben
    {
        public int ProjektStromtraeger;

        public RueckkuehlungGaben? Rueckkuehlung;

        public KopplungGaben? Kopplung;

        public SorptionAnlageGaben? Sorption;

        /// <summary>
        /// Daten starts as a new instance, so it is not null unless a caller sets it so.
        /// </summary>
        public KaeltemaschineAnlageDaten Daten = new KaeltemaschineAnlageDaten();

        /// <summary>Stromtraeger-Liste je Projekt.</summary>
        public IReadOnlyList<(int Schluessel, string Bezeichnung)> Stromtraeger =
            Array.Empty<(int Schluessel, string Bezeichnung)>();
    }
}
