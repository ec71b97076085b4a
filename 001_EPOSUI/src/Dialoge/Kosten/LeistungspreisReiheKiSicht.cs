using System;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Die Sicht der KI-Schnittstelle auf die saisonalen Leistungspreise (Maske
    /// Form_LeistungspreisReihe): das Jahr und die zwölf Monatssätze zum Lesen und Setzen, Einheit
    /// und Kontext nur zum Lesen. Ohne Weg liest ein Feld leer bzw. 0.
    /// </summary>
    public sealed class LeistungspreisReiheKiSicht
    {
        public Func<int>? JahrLesen { get; init; }
        public Action<int>? JahrSetzen { get; init; }
        public Func<string>? EinheitLesen { get; init; }
        public Func<string>? KontextLesen { get; init; }
        public Func<double?[]>? MonatssaetzeLesen { get; init; }
        public Action<double?[]>? MonatssaetzeSetzen { get; init; }

        /// <summary>Das Jahr der Reihe.</summary>
        public int Jahr { get => JahrLesen?.Invoke() ?? 0; set => JahrSetzen?.Invoke(value); }
        /// <summary>Die Einheit der Sätze.</summary>
        public string Einheit => EinheitLesen?.Invoke() ?? "";
        /// <summary>Der Energieträger, zu dem die Reihe gehört.</summary>
        public string Kontext => KontextLesen?.Invoke() ?? "";
        /// <summary>Die zwölf Monatssätze, Januar zuerst.</summary>
        public double?[] Monatssaetze { get => MonatssaetzeLesen?.Invoke() ?? []; set => MonatssaetzeSetzen?.Invoke(value ?? []); }
    }
}
