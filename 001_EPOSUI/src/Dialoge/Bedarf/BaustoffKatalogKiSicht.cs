using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Baustoffkatalogs: der gewählte Baustoff über <see cref="BaustoffLesen"/> und
/// <see cref="BaustoffSetzen"/>, die übrigen Felder im Arbeitssatz aus <see cref="ArbeitLesen"/>.
/// Fehlt der Arbeitssatz, lesen die Felder leer und jedes Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class BaustoffKatalogKiSicht
{
    public Func<string> BaustoffLesen { get; init; }
    public Action<string> BaustoffSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> BaustoffEintraege { get; init; }
    /// <summary>Der Arbeitssatz des gewählten Baustoffs; null ohne gewählten Satz.</summary>
    public Func<BaustoffDaten?> ArbeitLesen { get; init; }
    /// <summary>Wird gerufen, nachdem ein Feld des Arbeitssatzes geschrieben wurde.</summary>
    public Action? Geaendert { get; init; }
    public Func<string>? LadestandLesen { get; init; }

    /// <summary>Der Schlüssel des gewählten Baustoffs.</summary>
    public string Baustoff
    {
        get => BaustoffLesen?.Invoke() ?? "";
        set => BaustoffSetzen?.Invoke(value ?? "");
    }
    public IReadOnlyList<KiWahleintrag> BaustoffWahl => BaustoffEintraege?.Invoke() ?? [];

    public string Bezeichner
    {
        get => ArbeitLesen?.Invoke()?.Bezeichner ?? "";
        set => Setzen(a => a.Bezeichner = value ?? "");
    }

    public string Gruppe
    {
        get => ArbeitLesen?.Invoke()?.Gruppe ?? "";
        set => Setzen(a => a.Gruppe = value ?? "");
    }

    /// <summary>Der Klassenschlüssel.</summary>
    public string Klasse
    {
        get => ArbeitLesen?.Invoke()?.KlasseCode ?? "";
        set => Setzen(a => a.KlasseCode = value ?? "");
    }

    public string Hersteller
    {
        get => ArbeitLesen?.Invoke()?.Hersteller ?? "";
        set => Setzen(a => a.Hersteller = value ?? "");
    }

    public double? Lambda
    {
        get => ArbeitLesen?.Invoke()?.Lambda;
        set => Setzen(a => a.Lambda = value);
    }

    public double? Rho
    {
        get => ArbeitLesen?.Invoke()?.Rho;
        set => Setzen(a => a.Rho = value);
    }

    public double? Cp
    {
        get => ArbeitLesen?.Invoke()?.Cp;
        set => Setzen(a => a.Cp = value);
    }

    public string Quelle
    {
        get => ArbeitLesen?.Invoke()?.Quelle ?? "";
        set => Setzen(a => a.Quelle = value ?? "");
    }

    /// <summary>Der Ladestand der Maske; leer ohne Weg.</summary>
    public string Ladestand => LadestandLesen?.Invoke() ?? "";

    private void Setzen(Action<BaustoffDaten> schritt)
    {
        var arbeit = ArbeitLesen?.Invoke();
        if (arbeit == null) return;
        schritt(arbeit);
        Geaendert?.Invoke();
    }
}
