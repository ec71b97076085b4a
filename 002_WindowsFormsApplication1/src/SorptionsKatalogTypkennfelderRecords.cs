
namespace WindowsFormsApplication1;

public static partial class SorptionsKatalogTypkennfelder
{
    /// <summary>
    /// Ein Nennpunkt als Satz der Temperaturen und Spreizungen der drei Kreise und
    /// des Wärmeverhältnisses.
    /// </summary>
    /// <remarks>
    /// Sätze ohne eigene Angabe übernehmen den Nennpunkt der Datei; ein eigener Nennpunkt
    /// ersetzt die drei Temperaturen, Spreizungen und Wärmeverhältnis bleiben die der Datei.
    /// </remarks>
    public sealed record Nennpunkt(
        double AntriebC, double AntriebSpreizungK,
        double KuehlwasserC, double KuehlwasserSpreizungK,
        double KaltwasserC, double KaltwasserSpreizungK,
        double Waermeverhaeltnis);

    /// <summary>Ein Satz der Typkennfelder; nach Nennkälteleistung klassenscharf.</summary>
    /// <remarks>
    /// Der Nennpunkt steht je Satz, nicht je Datei: verschiedene Sätze können
    /// verschiedene Nennpunkte haben.
    /// </remarks>
    public sealed record Typkennfeld(
        string Bezeichner, double KlasseKw, string Bauart, string Rueckkuehlart,
        Nennpunkt Nenn, double AntriebMinC, double AntriebMaxC, double KuehlwasserMinC, double KuehlwasserMaxC,
        double MindestteillastProzent,
        double A, double E, double SERel, double RERel, double SGRel, double RGRel,
        string Beschreibung, string? Nennpunktkennung = null)
    {
        /// <summary>
        /// Trägt der Satz einen eigenen, gekennzeichneten Nennpunkt statt des Nennpunkts der Datei?
        /// </summary>
        public bool WeitererNennpunkt => !string.IsNullOrEmpty(Nennpunktkennung);

        /// <summary>Der Typ des Erzeugers; bei eigenem Nennpunkt samt dessen Kennung.</summary>
        public string Typ => !WeitererNennpunkt
            ? "Typkennfeld"
            : "Typkennfeld, Nennpunkt " + Nennpunktkennung;

        /// <summary>Der Satz als Erzeuger, genau wie die Oberfläche ihn der Datenschicht übergibt.</summary>
        public KaeltemaschineModel Modell() => new()
        {
            Bezeichner = Bezeichner,
            Firma = null,
            Typ = Typ,
            Beschreibung = Beschreibung,
            Nennkaelteleistung_kW = KlasseKw,
            Nenn_EER = null,
            Rueckkuehlart = Rueckkuehlart,
            Mindestteillast_Prozent = MindestteillastProzent,
            Geraeteart = "ABSORPTION",
            Sorption = new KaeltemaschineSorptionModel
            {
                Sorption_Bauart = Bauart,
                Antriebsmedium = "HEIZWASSER",
                Nenn_Waermeverhaeltnis = Nenn.Waermeverhaeltnis,
                Nenn_Antrieb_C = Nenn.AntriebC,
                Nenn_Antrieb_Spreizung_K = Nenn.AntriebSpreizungK,
                Nenn_Kuehlwasser_C = Nenn.KuehlwasserC,
                Nenn_Kuehlwasser_Spreizung_K = Nenn.KuehlwasserSpreizungK,
                Nenn_Kaltwasser_C = Nenn.KaltwasserC,
                Nenn_Kaltwasser_Spreizung_K = Nenn.KaltwasserSpreizungK,
                Antrieb_Min_C = AntriebMinC,
                Antrieb_Max_C = AntriebMaxC,
                Kuehlwasser_Min_C = KuehlwasserMinC,
                Kuehlwasser_Max_C = KuehlwasserMaxC,
                Kennlinie_a = A,
                Kennlinie_e = E,
                Kennlinie_sE_rel = SERel,
                Kennlinie_rE_rel = RERel,
                Kennlinie_sG_rel = SGRel,
                Kennlinie_rG_rel = RGRel,
                Kennlinie_Herkunft = "TYPKENNFELD"
            }
        };
    }

    /// <summary>Die Quellangaben des Katalogs, gelesen aus der Datei.</summary>
    public sealed record Herkunftsangaben(string Quelle, string Lizenz, string QuellsatzNr, double QuellNennKw,
        SorptionsParameter QuellParameter);

    /// <summary>Ergebnis des Einspielens.</summary>
    public sealed record Einspielergebnis(bool Ok, int Neu, int Uebersprungen, string Fehler);
}
