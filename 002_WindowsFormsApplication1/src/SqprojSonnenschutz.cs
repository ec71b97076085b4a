namespace WindowsFormsApplication1;

/// <summary>Sonnenschutzgerät-Zeile.</summary>
internal sealed record SqprojSonnenschutzgeraet(
    string Uuid,
    double? FcDirekt,
    double? FcDiffus,
    int? Steuerung,
    double? WinkelGrad);

/// <summary>Sonnenschutzprofil-Zeile.</summary>
internal sealed record SqprojSonnenschutzprofil(
    string Uuid,
    int? Steuerung,
    double? SchwelleWm2,
    double? LichtschwelleLux);

/// <summary>Zuordnung Raum → (Gerät, Sort, Id, UUID).</summary>
internal sealed record SqprojSonnenschutzbezug(
    string Raum,
    string Geraet,
    int Sort,
    int Id,
    string Uuid);
