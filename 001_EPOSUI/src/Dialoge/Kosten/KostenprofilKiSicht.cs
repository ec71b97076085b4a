/*
 * Exposes a cost profile to the KI interface as plain properties, each forwarding to a delegate
 * the host sets at creation. Without a delegate, a read yields an empty or null value and a write
 * is dropped.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>Die Sicht der KI-Schnittstelle auf ein Kostenprofil (Pfade wie im Maskenkatalog).</summary>
    public sealed class KostenprofilKiSicht
    {
        public Func<string>? BezeichnerLesen { get; init; }
        public Action<string>? BezeichnerSetzen { get; init; }
        public Func<int?>? TagLesen { get; init; }
        public Action<int?>? TagSetzen { get; init; }
        public Func<IReadOnlyList<KiWahleintrag>>? TagEintraege { get; init; }
        public Func<string>? EinheitLesen { get; init; }
        public Func<double?[]>? MonatswerteLesen { get; init; }
        public Action<double?[]>? MonatswerteSetzen { get; init; }
        public Func<double?[]>? WochenwerteLesen { get; init; }
        public Action<double?[]>? WochenwerteSetzen { get; init; }

        /// <summary>
        /// The setters replace null with an empty string or an empty array before passing it on.
        /// </summary>
        public string Bezeichner { get => BezeichnerLesen?.Invoke() ?? ""; set => BezeichnerSetzen?.Invoke(value ?? ""); }
        /// <summary>Der gezeigte Wochentag, 0 = Montag.</summary>
        public int? Wochentag { get => TagLesen?.Invoke(); set => TagSetzen?.Invoke(value); }
        public IReadOnlyList<KiWahleintrag> WochentagWahl => TagEintraege?.Invoke() ?? [];
        /// <summary>
        /// Einheit has no setter, so the KI can read the unit but not change it.
        /// </summary>
        public string Einheit => EinheitLesen?.Invoke() ?? "";
        /// <summary>Die zwölf Monatswerte.</summary>
        public double?[] Monatswerte { get => MonatswerteLesen?.Invoke() ?? []; set => MonatswerteSetzen?.Invoke(value ?? []); }
        /// <summary>Die 168 Wochenabweichungen (Tag mal 24 plus Stunde).</summary>
        public double?[] Wochenwerte { get => WochenwerteLesen?.Invoke() ?? []; set => WochenwerteSetzen?.Invoke(value ?? []); }
    }
}
