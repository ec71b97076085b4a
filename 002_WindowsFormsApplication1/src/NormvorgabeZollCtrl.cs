/*
 * Declares two immutable records: the inputs of a norm run for a project zone, and its optional
 * presets, defaulting to null.
 */
using System.IO.Compression;

namespace WindowsFormsApplication1
{
    public sealed record Normlauf4108Eingabe(
        int IdProjekt,
        int IdZone,
        int? IdKlimaregionNorm = null,
        string Verwendung = null,
        double? LueftungsanlageH = null,
        string Bemerkung = null);

    public sealed record Normlauf4108Vorgabe(
        string Nachtlueftung = null,
        string Region = null);
}
