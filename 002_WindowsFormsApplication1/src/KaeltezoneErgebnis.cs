/*
 * Immutable result record whose properties can only be set through object initializers, with list
 * properties defaulting to empty arrays instead of null. BemessenderSatz derives an entry of
 * Saetze from the index Bemessend: with three entries, Bemessend 2 yields the third, while the
 * default -1 or any value of 3 or more yields null.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public sealed record KaeltezoneErgebnis
    {
        /// <summary>
        /// Starting as an empty array lets Count and the range check in BemessenderSatz work even
        /// when no entries are supplied.
        /// </summary>
        public IReadOnlyList<KaelteLaderKriterien> Saetze { get; init; } = Array.Empty<KaelteLaderKriterien>();

        /// <summary>Index des Bemessungssatzes im Eingabesatz.</summary>
        public int Bemessend { get; init; } = -1;

        public double? VolumenL { get; init; }

        public double? KapazitaetKwh { get; init; }

        public double MittlereLastKw { get; init; }
        public double? StundenMittlererLast { get; init; }
        public IReadOnlyList<Textbaustein> Hinweise { get; init; } = Array.Empty<Textbaustein>();
        public KaelteSpreizung Spreizung { get; init; }

        public double WaermeeintragKwhJeTag { get; init; }

        public double? WaermeeintragVorschlagKwhJeTag { get; init; }

        public double EntladeleistungMinKw { get; init; }

        public double FreieLadeleistungKw { get; init; }

        public double SpitzeKw { get; init; }

        public int Kuehltage { get; init; }
        public KaelteBetriebsbild Betrieb { get; init; }
        public IReadOnlyList<KaelteNachbarstufe> Nachbarstufen { get; init; } = Array.Empty<KaelteNachbarstufe>();
        public IReadOnlyList<PufferLeistungspunkt> Kurve { get; init; } = Array.Empty<PufferLeistungspunkt>();

        /// <summary>
        /// Has no initializer, so it stays null unless a value is set.
        /// </summary>
        public PufferKatalogsatz? Katalogvorschlag { get; init; }
        /// <summary>
        /// Defaults to Textbaustein.Leer rather than null.
        /// </summary>
        public Textbaustein KatalogHinweis { get; init; } = Textbaustein.Leer;
        public double KaltVorlaufC { get; init; }
        public double KaltRuecklaufC { get; init; }

        /// <summary>Bemessender Eingabesatz.</summary>
        public KaelteLaderKriterien? BemessenderSatz => Bemessend >= 0 && Bemessend < Saetze.Count ? Saetze[Bemessend] : null;
    }
}
