/*
 * Holds one refrigerant check result; its Klasse picks the message the line text shows.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// FehlendeGroesse is only read for NichtPruefbar, and a null Stichtag prints as a dash.
    /// </summary>
    public sealed record KaeltemittelErgebnis(
        KaeltemittelErgebnisklasse Klasse,
        string Regelschluessel, double? Grenze, int? Stichtag,
        int Jahr, double? LeistungKw, double? Gwp,
        bool GwpAusTabelle, string FehlendeGroesse);
}
