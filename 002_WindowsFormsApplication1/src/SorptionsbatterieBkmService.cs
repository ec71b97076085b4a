/*
 * Plain data carriers with no behaviour: one mutable class holding a plant's settings, where
 * nullable members may stay unset, and immutable positional records for results, target plants,
 * source candidates, drive sources, buffers and buffer loadings, linked to each other only by
 * integer ids.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    #region Modelle

    public sealed class SorptionsanlageModel
    {
        public int AnlagenId { get; set; }
        public int IdProjekt { get; set; }
        public string Antrieb_Weg { get; set; }
        public int? Antrieb_ID_Carrier { get; set; }
        public double? Antrieb_Vorlauf_C { get; set; }
        public double? Antrieb_Leistung_Max_kW { get; set; }
        public string Antrieb_Fuehrung { get; set; }
        public double? Freigabe_Aussen_C { get; set; }
        public string Kaelte_Art_Bindung { get; set; }
        public int? Antrieb_ID_Quellprofil { get; set; }
        public int? Antrieb_ID_Quellprofil_Temp { get; set; }
    }

    /// <summary>
    /// Hinweis defaults to null, so callers may pass only Ok and Meldung.
    /// </summary>
    public sealed record SorptionsErgebnis(bool Ok, string Meldung, string Hinweis = null);

    public sealed record Sorptionszielanlage(int AnlagenId, string Name, bool Mitnahme);

    public sealed record SorptionsQuellkandidat(
        int AnlagenId,
        int QuellTyp,
        string Name);

    public sealed record SorptionsAntriebsquelle(
        int SenkenId,
        int QuellAnlageId,
        int QuellTyp,
        string QuellName,
        int Rang);

    /// <summary>
    /// Record equality compares Ladequellen by reference, so two buffers whose lists hold the same
    /// ids are still unequal.
    /// </summary>
    public sealed record SorptionsAntriebspuffer(
        int PufferId,
        string Bezeichner,
        IReadOnlyList<int> Ladequellen);

    public sealed record SorptionsPufferladung(
        int QuellAnlageId,
        int PufferId,
        int QuellTyp,
        int Rang);

    #endregion
}
