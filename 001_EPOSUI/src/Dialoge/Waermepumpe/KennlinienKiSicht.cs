using System.Globalization;
using KiKern;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Sicht der KI auf den Kennlinieneditor (Maske Kenndaten): die gewählte Vorlaufstufe,
/// eine neu anzulegende Stufe, die Punkte der gewählten Stufe und der Punkt, der als Nächstes
/// hinzukommt. Gelesen und gesetzt wird über die Wege des Dialogs; fehlt ein Weg, liest der
/// Wert leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class KennlinienKiSicht
{
    public Func<int?>? VorlaufLesen { get; init; }
    public Action<int?>? VorlaufSetzen { get; init; }
    public Func<IReadOnlyList<int>>? Vorlaufstufen { get; init; }
    public Func<int?>? NeuerVorlaufLesen { get; init; }
    public Action<int?>? NeuerVorlaufSetzen { get; init; }
    public Func<IReadOnlyList<KennlinienZeile>>? ZeilenLesen { get; init; }
    public Func<int?>? NeuTemperaturLesen { get; init; }
    public Action<int?>? NeuTemperaturSetzen { get; init; }
    public Func<double?>? NeuCopLesen { get; init; }
    public Action<double?>? NeuCopSetzen { get; init; }
    public Func<double?>? NeuPthermLesen { get; init; }
    public Action<double?>? NeuPthermSetzen { get; init; }

    /// <summary>Die gewählte Vorlaufstufe [°C].</summary>
    public int? Vorlauf
    {
        get => VorlaufLesen?.Invoke();
        set => VorlaufSetzen?.Invoke(value);
    }

    /// <summary>Die vorhandenen Vorlaufstufen als Auswahl.</summary>
    public IReadOnlyList<KiWahleintrag> VorlaufWahl =>
        (Vorlaufstufen?.Invoke() ?? Array.Empty<int>())
            .Select(s => new KiWahleintrag(s.ToString(CultureInfo.InvariantCulture),
                s.ToString(CultureInfo.CurrentCulture) + " °C"))
            .ToList();

    /// <summary>Die Vorlaufstufe, die als Nächstes angelegt wird [°C].</summary>
    public int? NeuerVorlauf
    {
        get => NeuerVorlaufLesen?.Invoke();
        set => NeuerVorlaufSetzen?.Invoke(value);
    }

    /// <summary>Die Punkte der gewählten Vorlaufstufe.</summary>
    public IReadOnlyList<KennlinienZeile> Zeilen =>
        ZeilenLesen?.Invoke() ?? Array.Empty<KennlinienZeile>();

    /// <summary>Quellentemperatur des neuen Punkts [°C].</summary>
    public int? NeuTemperatur
    {
        get => NeuTemperaturLesen?.Invoke();
        set => NeuTemperaturSetzen?.Invoke(value);
    }

    /// <summary>Leistungszahl des neuen Punkts.</summary>
    public double? NeuCop
    {
        get => NeuCopLesen?.Invoke();
        set => NeuCopSetzen?.Invoke(value);
    }

    /// <summary>Wärmeleistung des neuen Punkts [kW].</summary>
    public double? NeuPtherm
    {
        get => NeuPthermLesen?.Invoke();
        set => NeuPthermSetzen?.Invoke(value);
    }
}
