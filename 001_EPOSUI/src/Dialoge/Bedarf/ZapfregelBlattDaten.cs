namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Zapfgruppe (Kategorie) mit Code und Anzeigename.</summary>
public sealed record ZapfgruppeDaten(string Code, string Name)
{
    /// <summary>Unterzeile der Kategoriekachel; leer ohne Angabe.</summary>
    public string Unterzeile { get; init; } = "";
}

/// <summary>Entwurf einer eigenen Zapfregel aus dem Zapfregelblatt.</summary>
public sealed record ZapfregelEntwurfDaten(string Bezeichner, string Kategorie, double? VolumenstromLJeMin,
    double? DauerMin, double? ZapftemperaturC);

/// <summary>Eine Zeile des Zapfregelblatts.</summary>
public sealed class ZapfregelBlattZeileDaten
{
    public string Name { get; init; } = "";
    /// <summary>Code der Zapfgruppe.</summary>
    public string Kategorie { get; init; } = "";
    public double VolumenstromLJeMin { get; init; }
    public double DauerMin { get; init; }
    public double ZapftemperaturC { get; init; }
    public string Herkunft { get; init; } = "";
    /// <summary>Ausgelieferte Regel des Katalogs (schreibgeschützt).</summary>
    public bool Auslieferung { get; init; }

    /// <summary>Volumen je Zapfvorgang [l]: Volumenstrom mal Dauer.</summary>
    public double VolumenJeVorgangL => VolumenstromLJeMin * DauerMin;
}
