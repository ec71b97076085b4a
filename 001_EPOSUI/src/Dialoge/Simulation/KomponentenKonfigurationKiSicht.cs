using EPOS.UI.Dialoge.Waermepumpe;
using KiKern;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Maske Komponentenkonfiguration (Pfade
/// <c>KomponentenKonfigurationKiSicht.&lt;Eigenschaft&gt;</c>): Bereitschaft und Heizgrenze des
/// Kessels, Betriebsart und Leistungsgrenze des BHKW über die Wege des Dialogs, die Felder der
/// Wärmepumpe an der Anlage aus <see cref="AnlageLesen"/>. Ohne Anlage lesen sich die
/// Wärmepumpenfelder leer und jedes Setzen bleibt ohne Wirkung; nach einem Setzen meldet
/// <see cref="AnlageGemeldet"/> die Änderung an den Dialog.
/// </summary>
public sealed class KomponentenKonfigurationKiSicht
{
    public Func<double>? BereitschaftLesen { get; init; }
    public Action<double?>? BereitschaftSetzen { get; init; }
    public Func<double?>? HeizgrenzeLesen { get; init; }
    public Action<double?>? HeizgrenzeSetzen { get; init; }
    public Func<int>? BhkwBetriebsartLesen { get; init; }
    public Action<int?>? BhkwBetriebsartSetzen { get; init; }
    public Func<int>? BhkwLeistungsgrenzeLesen { get; init; }
    public Action<int?>? BhkwLeistungsgrenzeSetzen { get; init; }
    public Func<WaermepumpeAnlageDaten?>? AnlageLesen { get; init; }
    public Func<Task>? AnlageGemeldet { get; init; }
    public Func<string>? OhneAnlageText { get; init; }
    public Func<WaermepumpeKuehlGaben?>? Kuehlgaben { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BhkwBetriebsartEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BetriebsartEintraege { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? EnergietraegerEintraege { get; init; }

    /// <summary>Die Schlüssel der Felder, die an der Wärmepumpenanlage hängen.</summary>
    private static readonly string[] ANLAGENFELDER =
    {
        "heizstab", "sperrzeit", "sperrzeit_von", "sperrzeit_bis", "vorlauf_max", "bivalenter_betrieb",
        "betriebsart", "energietraeger", "bivalenztemperatur", "kuehlbetrieb", "kuehl_vorlauf",
        "hilfsstromanteil", "kuehltraeger", "kuehl_abrechnung", "kuehl_frei", "kuehl_frei_graedigkeit",
        "kuehl_frei_leistung",
    };

    /// <summary>Die Felder der Kühlgruppe; sie stehen nur mit Kühlgaben in der Maske.</summary>
    private static readonly string[] KUEHLFELDER =
    {
        "kuehlbetrieb", "kuehl_vorlauf", "hilfsstromanteil", "kuehltraeger", "kuehl_abrechnung",
        "kuehl_frei", "kuehl_frei_graedigkeit", "kuehl_frei_leistung",
    };

    private WaermepumpeAnlageDaten? Anlage => AnlageLesen?.Invoke();

    private void Setzen(Action<WaermepumpeAnlageDaten> setzen)
    {
        if (Anlage is not { } d) return;
        setzen(d);
        AnlageGemeldet?.Invoke();
    }

    /// <summary>
    /// Warum ein Feld gerade nicht gesetzt werden kann; <c>null</c>, wenn es offen ist. Die
    /// Wärmepumpenfelder brauchen eine Anlage, die Kühlfelder die Kühlgaben und keinen Sperrgrund
    /// des Kühlbetriebs, die Felder der freien Kühlung zudem keinen eigenen Sperrgrund.
    /// </summary>
    public string? Sperrgrund(string feld)
    {
        if (!ANLAGENFELDER.Contains(feld)) return null;
        var anlage = Anlage;
        if (anlage is null) return OhneAnlageText?.Invoke() ?? Resource.KI_FELD_GESPERRT;
        if (!KUEHLFELDER.Contains(feld)) return null;
        var gaben = Kuehlgaben?.Invoke();
        if (gaben is null) return Resource.KI_FELD_GESPERRT;
        return WaermepumpeKonfiguration.KuehlbetriebSperrgrund(anlage, gaben)
            ?? (feld.StartsWith("kuehl_frei", StringComparison.Ordinal)
                ? WaermepumpeKonfiguration.FreieKuehlungSperrgrund(anlage, gaben)
                : null);
    }

    public double? Bereitschaft
    {
        get => BereitschaftLesen?.Invoke();
        set => BereitschaftSetzen?.Invoke(value);
    }

    public double? Heizgrenze
    {
        get => HeizgrenzeLesen?.Invoke();
        set => HeizgrenzeSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> BhkwBetriebsartWahl => BhkwBetriebsartEintraege?.Invoke() ?? [];

    /// <summary>Die Betriebsart des BHKW als Schlüssel aus <see cref="BhkwBetriebsartWahl"/>.</summary>
    public int? BhkwBetriebsart
    {
        get => BhkwBetriebsartLesen?.Invoke();
        set => BhkwBetriebsartSetzen?.Invoke(value);
    }

    /// <summary>Die unterste Leistungsgrenze des BHKW [%].</summary>
    public int? BhkwLeistungsgrenze
    {
        get => BhkwLeistungsgrenzeLesen?.Invoke();
        set => BhkwLeistungsgrenzeSetzen?.Invoke(value);
    }

    public bool Heizstab { get => Anlage?.Heizstab ?? false; set => Setzen(d => d.Heizstab = value); }
    public bool Sperrung { get => Anlage?.Sperrung ?? false; set => Setzen(d => d.Sperrung = value); }
    public int? SperrzeitVon { get => Anlage?.SperrzeitVon; set => Setzen(d => d.SperrzeitVon = value); }
    public int? SperrzeitBis { get => Anlage?.SperrzeitBis; set => Setzen(d => d.SperrzeitBis = value); }
    public double? VorlaufMax { get => Anlage?.VorlaufMax; set => Setzen(d => d.VorlaufMax = value); }
    public bool BivalenterBetrieb { get => Anlage?.BivalenterBetrieb ?? false; set => Setzen(d => d.BivalenterBetrieb = value); }

    public IReadOnlyList<KiWahleintrag> BetriebsartWahl => BetriebsartEintraege?.Invoke() ?? [];

    /// <summary>Die Betriebsart der Wärmepumpe als Text aus <see cref="BetriebsartWahl"/>.</summary>
    public string Betriebsart { get => Anlage?.Betriebsart ?? ""; set => Setzen(d => d.Betriebsart = value ?? ""); }

    public IReadOnlyList<KiWahleintrag> EnergietraegerWahl => EnergietraegerEintraege?.Invoke() ?? [];

    /// <summary>Die Id des Energieträgers aus <see cref="EnergietraegerWahl"/>.</summary>
    public int Energietraeger { get => Anlage?.CarrierId ?? 0; set => Setzen(d => d.CarrierId = value); }

    public double? Abschaltpunkt { get => Anlage?.Abschaltpunkt; set => Setzen(d => d.Abschaltpunkt = value); }
    public bool Kuehlbetrieb { get => Anlage?.Kuehlbetrieb ?? false; set => Setzen(d => d.Kuehlbetrieb = value); }
    public int? KuehlVorlauf { get => Anlage?.KuehlVorlauf; set => Setzen(d => d.KuehlVorlauf = value); }

    /// <summary>Der Hilfsstromanteil in Prozent; gespeichert wird der Anteil zwischen null und eins.</summary>
    public double? KuehlHilfsstromanteil
    {
        get => WaermepumpeKonfiguration.AnteilAlsProzent(Anlage?.KuehlHilfsstromanteil);
        set => Setzen(d => d.KuehlHilfsstromanteil = WaermepumpeKonfiguration.ProzentAlsAnteil(value));
    }

    /// <summary>Der Kühlträger; ohne Abweichung vom Projektstromträger entfällt der eigene Zähler.</summary>
    public int? KuehlCarrierId
    {
        get => Anlage?.KuehlCarrierId;
        set => Setzen(d => WaermepumpeKonfiguration.KuehltraegerSetzen(d, value, Kuehlgaben?.Invoke()));
    }

    /// <summary>Die Abrechnungsart des Kühlstroms: anteilig oder eigener Zähler.</summary>
    public int KuehlAbrechnung
    {
        get => WaermepumpeKonfiguration.AbrechnungWahl(Anlage);
        set => Setzen(d => WaermepumpeKonfiguration.AbrechnungSetzen(d, value));
    }

    public bool KuehlFrei { get => Anlage?.KuehlFrei ?? false; set => Setzen(d => d.KuehlFrei = value); }
    public double? KuehlFreiGraedigkeitK { get => Anlage?.KuehlFreiGraedigkeitK; set => Setzen(d => d.KuehlFreiGraedigkeitK = value); }
    public double? KuehlFreiLeistungKw { get => Anlage?.KuehlFreiLeistungKw; set => Setzen(d => d.KuehlFreiLeistungKw = value); }
}
