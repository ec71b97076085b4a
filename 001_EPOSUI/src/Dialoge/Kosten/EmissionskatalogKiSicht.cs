/*
 * Maps the named properties read and written by the KI layer onto the dialog's Eingabe through
 * delegates the dialog supplies. Reads go through E, which falls back to a fresh default Eingabe
 * when Lesen is missing or returns null. Field writes go through Setzen, which drops the write
 * when there is no current Eingabe and otherwise calls Geaendert so the dialog re-renders.
 * Selection writes bypass Setzen and call the dialog's ArtWaehlen or WertWaehlen, which reload all
 * dependent fields.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Die Sicht der KI-Schnittstelle auf den Emissionskatalog (Maske Form_Emissionskatalog): der
    /// Ausweismodus, die gewählte Emissionsart mit ihren Feldern (<c>Art…</c>) und der gewählte
    /// Emissionswert mit seinen Feldern (<c>Wert…</c>). Ohne Weg liest ein Feld leer.
    /// </summary>
    public sealed class EmissionskatalogKiSicht
    {
        public Func<EmissionskatalogDialog.Eingabe>? Lesen { get; init; }
        public Action? Geaendert { get; init; }
        public Func<IReadOnlyList<KiWahleintrag>>? ArtEintraege { get; init; }
        public Func<IReadOnlyList<KiWahleintrag>>? WertEintraege { get; init; }
        public Action<int?>? ArtWaehlen { get; init; }
        public Action<int?>? WertWaehlen { get; init; }

        private EmissionskatalogDialog.Eingabe E => Lesen?.Invoke() ?? new EmissionskatalogDialog.Eingabe();
        /// <summary>
        /// The change is applied in place to the instance the dialog renders, so no copy needs
        /// writing back.
        /// </summary>
        private void Setzen(Action<EmissionskatalogDialog.Eingabe> a) { EmissionskatalogDialog.Eingabe e = Lesen?.Invoke(); if (e == null) return; a(e); Geaendert?.Invoke(); }

        public bool AlsCo2e { get => E.AlsCo2e; set => Setzen(e => e.AlsCo2e = value); }
        /// <summary>
        /// Setting a kind replaces every kind and value field and the value list, and selects that
        /// kind's first value.
        /// </summary>
        public int? Emissionsart { get => E.ArtId; set => ArtWaehlen?.Invoke(value); }
        public IReadOnlyList<KiWahleintrag> EmissionsartWahl => ArtEintraege?.Invoke() ?? [];
        public int? Emissionswert { get => E.WertId; set => WertWaehlen?.Invoke(value); }
        public IReadOnlyList<KiWahleintrag> EmissionswertWahl => WertEintraege?.Invoke() ?? [];
        public string ArtKuerzel { get => E.Kuerzel; set => Setzen(e => e.Kuerzel = value ?? ""); }
        public string ArtName { get => E.Name; set => Setzen(e => e.Name = value ?? ""); }
        /// <summary>
        /// Any text is accepted; a unit outside EINHEITEN is displayed as the first unit in the
        /// dialog.
        /// </summary>
        public string ArtEinheit { get => E.Einheit; set => Setzen(e => e.Einheit = value ?? ""); }
        public double? ArtGwp { get => E.Gwp; set => Setzen(e => e.Gwp = value); }
        public string ArtQuelle { get => E.ArtQuelle; set => Setzen(e => e.ArtQuelle = value ?? ""); }
        public string WertQuelle { get => E.WertQuelle; set => Setzen(e => e.WertQuelle = value ?? ""); }
        public double? Wert { get => E.Wert; set => Setzen(e => e.Wert = value); }
        public bool WertIstCo2e { get => E.WertIstCo2e; set => Setzen(e => e.WertIstCo2e = value); }
        public bool WertAlsVorlage { get => E.WertAlsVorlage; set => Setzen(e => e.WertAlsVorlage = value); }
    }
}
