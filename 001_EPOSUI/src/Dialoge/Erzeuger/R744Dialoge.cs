/*
 * Holds the plain data passed around the R744 and R290 dialogs: default calculation inputs, rows
 * and messages of a preview calculation, the result of an adaptation, and type-map entries pairing
 * a name with machine data; a small helper maps a variant slot number to whether an ejector or a
 * parallel compressor is included.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger
    {
    /// <summary>
    /// Vorgabewerte einer R744- oder R290-Berechnung.
    /// </summary>
    public sealed record R744Vorgaben(
        double Approach,
        double Graedigkeit,
        double VerfluessigungMin,
        double Unterkuehlung,
        double Umschalt,
        double VerdampferGraedigkeit,
        double Ueberhitzung,
        double HochdruckMax,
        double EtaIsA,
        double EtaIsB,
        double Variantenfaktor)
        {
        /// <summary>
        /// Values bind positionally in parameter order, so reordering the record's parameters
        /// silently moves these defaults to other fields.
        /// </summary>
        public static R744Vorgaben Standard { get; } = new(3, 6, 10, 3, 25, 5, 5, 120, 0.744, -0.0505, 1.0);

        /// <summary>
        /// These init-only properties are outside the positional constructor, so Standard and every
        /// new instance keep these defaults unless set by an object initializer or a with
        /// expression.
        /// </summary>
        public int HerkunftTypkennfeld { get; init; } = 1;
        public int SystemEinstufig { get; init; } = 0;
        public double EjektorWirkungsgrad { get; init; } = 0.25;
        public double MitteldruckMax { get; init; } = 71.77;
        }

    /// <summary>
    /// Variantenplatz:
    /// 1 Parallelverdichter, 2 Ejektor, 3 Parallelverdichter+Ejektor.
    /// </summary>
    public static class R744Variantenplatz
        {
        /// <summary>
        /// Null and every slot except 2 or 3 give false; slot 3 makes both checks true, slot 1 only
        /// the parallel-compressor one.
        /// </summary>
        public static bool MitEjektor(int? platz) => platz is 2 or 3;
        public static bool MitParallelverdichter(int? platz) => platz is 1 or 3;
        }

    /// <summary>
    /// Zeile der Vorschaurechnung.
    /// </summary>
    public sealed record R744VorschauZeile(
        double LufteintrittC,
        bool Transkritisch,
        double HochdruckBar,
        double Eer,
        double KaelteKw,
        double EerVariante = double.NaN);

    /// <summary>
    /// Without a variant, MitVariante stays false and each row's EerVariante keeps its NaN default.
    /// </summary>
    public sealed record R744VorschauDaten(
        IReadOnlyList<R744VorschauZeile> Zeilen,
        double KaltwasserC,
        string Meldung)
        {
        public bool MitVariante
            { get; init; }
        
        public string MeldungVariante { get; init; } = "";
        }

    /// <summary>
    /// Ergebnis einer R744-Anpassung.
    /// </summary>
    public sealed record R744AnpassungDaten(
        KaeltemaschineR744Daten R744,
        string Meldung);

    /// <summary>
    /// Typkennfeld-Eintrag mit Bezeichner und R744-Parametern.
    /// </summary>
    public sealed record R744TypkennfeldDaten(
        string Bezeichner,
        KaeltemaschineR744Daten R744);
    }
