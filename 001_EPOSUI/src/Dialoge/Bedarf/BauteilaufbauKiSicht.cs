using System.Globalization;
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Bauteilaufbau-Katalogs: der gewählte Aufbau über <see cref="AufbauLesen"/> und
/// <see cref="AufbauSetzen"/>, die übrigen Felder und die Schichten in der Arbeitskopie des
/// Arbeitsstands aus <see cref="StandLesen"/>, dazu die Kennwerte der letzten Rechnung. Fehlt der
/// Arbeitsstand, lesen die Felder leer und jedes Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class BauteilaufbauKiSicht
{
    public Func<string> AufbauLesen { get; init; }
    public Action<string> AufbauSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> AufbauEintraege { get; init; }
    /// <summary>Der Arbeitsstand des gewählten Aufbaus; null ohne gewählten Satz.</summary>
    public Func<BauteilaufbauArbeitsstand?> StandLesen { get; init; }
    /// <summary>Die wählbaren Bauteilarten: Schlüssel und Bezeichnung.</summary>
    public Func<IReadOnlyList<(string Schluessel, string Bezeichnung)>> Bauteilarten { get; init; }
    /// <summary>Die wählbaren Baustoffe der Schichten.</summary>
    public Func<IReadOnlyList<BaustoffWahl>> Baustoffe { get; init; }
    /// <summary>Wird gerufen, nachdem der Arbeitsstand geändert wurde.</summary>
    public Action? Geaendert { get; init; }
    /// <summary>Die Kennwerte der letzten Rechnung; null ohne.</summary>
    public Func<AufbauKennwerteDaten?> KennwerteLesen { get; init; }
    public Func<string>? LadestandLesen { get; init; }

    /// <summary>Der Schlüssel des gewählten Aufbaus.</summary>
    public string Aufbau
    {
        get => AufbauLesen?.Invoke() ?? "";
        set => AufbauSetzen?.Invoke(value ?? "");
    }
    public IReadOnlyList<KiWahleintrag> AufbauWahl => AufbauEintraege?.Invoke() ?? [];

    public string Bezeichner
    {
        get => Arbeit?.Bezeichner ?? "";
        set => Setzen(a => a.Bezeichner = value ?? "");
    }

    /// <summary>Der Schlüssel der Bauteilart.</summary>
    public string Bauteilart
    {
        get => Arbeit?.Bauteilart ?? "";
        set => Setzen(a => a.Bauteilart = value ?? "");
    }
    public IReadOnlyList<KiWahleintrag> BauteilartWahl =>
        (Bauteilarten?.Invoke() ?? []).Select(a => new KiWahleintrag(a.Schluessel, a.Bezeichnung)).ToList();

    /// <summary>Der Gruppenschlüssel der Vorbelegung.</summary>
    public string Gruppe
    {
        get => Arbeit?.GruppeCode ?? "";
        set => Setzen(a => a.GruppeCode = value ?? "");
    }

    /// <summary>Der Klassenschlüssel der Vorbelegung.</summary>
    public string Klasse
    {
        get => Arbeit?.KlasseCode ?? "";
        set => Setzen(a => a.KlasseCode = value ?? "");
    }

    public string Beschreibung
    {
        get => Arbeit?.Beschreibung ?? "";
        set => Setzen(a => a.Beschreibung = value ?? "");
    }

    public string Quelle
    {
        get => Arbeit?.Quelle ?? "";
        set => Setzen(a => a.Quelle = value ?? "");
    }

    public double? FensterUg { get => Arbeit?.FensterUg; set => Setzen(a => a.FensterUg = value); }
    public double? FensterG { get => Arbeit?.FensterG; set => Setzen(a => a.FensterG = value); }
    public double? FensterRahmenanteil { get => Arbeit?.FensterRahmenanteil; set => Setzen(a => a.FensterRahmenanteil = value); }
    public double? FensterUf { get => Arbeit?.FensterUf; set => Setzen(a => a.FensterUf = value); }
    public double? FensterPsiGlasrand { get => Arbeit?.FensterPsiGlasrand; set => Setzen(a => a.FensterPsiGlasrand = value); }
    public double? AbsorptionsgradSolar { get => Arbeit?.AbsorptionsgradSolar; set => Setzen(a => a.AbsorptionsgradSolar = value); }
    public double? Emissionsgrad { get => Arbeit?.Emissionsgrad; set => Setzen(a => a.Emissionsgrad = value); }

    /// <summary>Die Schichten von innen nach außen, bei jedem Zugriff neu gelesen.</summary>
    public IReadOnlyList<BauteilaufbauKiSchicht> Schichten
    {
        get
        {
            var stand = StandLesen?.Invoke();
            if (stand == null) return [];
            return Enumerable.Range(0, stand.Schichten.Count)
                .Select(i => new BauteilaufbauKiSchicht(this, i)).ToList();
        }
    }

    /// <summary>Der U-Wert der letzten Rechnung in W/(m²K).</summary>
    public double? SummeU => KennwerteLesen?.Invoke()?.U_WM2K;
    public double? SummeRtOben => KennwerteLesen?.Invoke()?.RT_Oben_M2KW;
    public double? SummeRtUnten => KennwerteLesen?.Invoke()?.RT_Unten_M2KW;

    /// <summary>Der Ladestand der Maske; leer ohne Weg.</summary>
    public string Ladestand => LadestandLesen?.Invoke() ?? "";

    private BauteilaufbauDaten? Arbeit => StandLesen?.Invoke()?.Arbeit;

    /// <summary>Schreibt in die Arbeitskopie, meldet die Eingabe dem Stand und dann die Änderung.</summary>
    internal void Setzen(Action<BauteilaufbauDaten> schritt)
    {
        var stand = StandLesen?.Invoke();
        if (stand == null) return;
        schritt(stand.Arbeit);
        stand.Eingabe();
        Geaendert?.Invoke();
    }

    internal void StandSetzen(Action<BauteilaufbauArbeitsstand> schritt)
    {
        var stand = StandLesen?.Invoke();
        if (stand == null) return;
        schritt(stand);
        stand.Eingabe();
        Geaendert?.Invoke();
    }

    internal BauteilaufbauArbeitsstand? Stand => StandLesen?.Invoke();
    internal IReadOnlyList<BaustoffWahl> BaustoffListe => Baustoffe?.Invoke() ?? [];
}

/// <summary>
/// Eine Schicht in der KI-Sicht des Bauteilaufbaus; liest und schreibt die Schicht mit ihrem Platz
/// im jeweils aktuellen Arbeitsstand. Ein Platz außerhalb der Liste liest leer und schreibt nicht.
/// </summary>
public sealed class BauteilaufbauKiSchicht
{
    private readonly BauteilaufbauKiSicht _sicht;
    private readonly int _index;

    internal BauteilaufbauKiSchicht(BauteilaufbauKiSicht sicht, int index)
    {
        _sicht = sicht;
        _index = index;
    }

    /// <summary>Die Nummer der Schicht, von innen ab 1 gezählt.</summary>
    public string Nummer => (_index + 1).ToString(CultureInfo.InvariantCulture);

    /// <summary>Der Katalogbaustoff der Schicht; null bei freier Eingabe. Setzen übernimmt λ, ρ und cp.</summary>
    public int? Baustoff
    {
        get => Schicht?.IdBaustoff;
        set => _sicht.StandSetzen(s => s.StoffWaehlen(_index, value, _sicht.BaustoffListe));
    }
    public IReadOnlyList<KiWahleintrag> BaustoffWahl =>
        _sicht.BaustoffListe.Select(b => new KiWahleintrag(b.Id.ToString(CultureInfo.InvariantCulture),
            b.Name.Length > 0 ? b.Name : b.Text)).ToList();

    public double? DickeMm { get => Schicht?.DickeMm; set => Setzen(s => s.DickeMm = value); }
    public double? Lambda { get => Schicht?.Lambda; set => Setzen(s => s.Lambda = value); }
    public double? Rho { get => Schicht?.Rho; set => Setzen(s => s.Rho = value); }
    public double? Cp { get => Schicht?.Cp; set => Setzen(s => s.Cp = value); }
    public bool IstLuftschicht { get => Schicht?.IstLuftschicht ?? false; set => Setzen(s => s.IstLuftschicht = value); }
    public int? Abschnitt { get => Schicht?.Abschnitt; set => Setzen(s => s.Abschnitt = value); }
    public double? Flaechenanteil { get => Schicht?.Flaechenanteil; set => Setzen(s => s.Flaechenanteil = value); }

    /// <summary>Die Summe der Flächenanteile, wenn die Schicht eine inhomogene Ebene abschließt.</summary>
    public double? Ebenensumme => _sicht.Stand?.Ebenensumme(_index)?.Summe;

    private BauteilschichtDaten? Schicht =>
        _sicht.Stand is { } s && _index < s.Schichten.Count ? s.Schichten[_index] : null;

    private void Setzen(Action<BauteilschichtDaten> schritt) =>
        _sicht.StandSetzen(s =>
        {
            if (_index < s.Schichten.Count) schritt(s.Schichten[_index]);
        });
}
