using System.Data.Common;

namespace WindowsFormsApplication1;

/// <summary>Ein Fenster als Eingabe für den Normlauf.</summary>
public sealed record Normlauf4108Fenster(
    string Bezeichnung,
    double FlaecheM2,
    double GWert,
    double? FcDirekt,
    double? FcDiffus,
    double AzimutGrad,
    double NeigungGrad,
    string Himmelsrichtung,
    double? SchwelleWm2,
    bool SchwelleGesetzt,
    string Steuerung,
    double VerschattungsfaktorFs);

/// <summary>Minimale Klimaregions-Identifikation für den Normlauf.</summary>
public sealed record Normlauf4108Klimaregion(int Id, string Bezeichner, int? TryZone, string Sommerklimaregion);
