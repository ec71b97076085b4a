namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Zugang der KI zum Nutzungsprofil, das im Blatt „Nutzungsprofile“ offen ist: die Maske legt
/// ihn an und reicht ihn dem <see cref="RaumnutzungBlatt"/>, das sich daran bindet. Gelesen und
/// geschrieben wird der Arbeitsstand des Blatts (<c>&lt;Sicht&gt;.Nutzungsprofile.&lt;Eigenschaft&gt;</c>);
/// ohne gebundenes Blatt oder ohne offenes Profil sind die Werte leer und Schreiben bleibt ohne
/// Wirkung.
/// </summary>
public sealed class RaumnutzungKiZugang
{
    private object? _blatt;
    private Func<RaumnutzungProfilDaten?>? _stand;
    private Func<string>? _kategoriename;
    private Func<IReadOnlyList<RaumnutzungZuordnungKiZeile>>? _zuordnungen;
    private Func<Task>? _auffrischen;

    /// <summary>Die Nutzungstage im Jahr zu einem Profil, vom Katalogweg des Blatts; <c>null</c> ohne.</summary>
    public Func<RaumnutzungProfilDaten, int?>? Nutzungstage { get; set; }

    /// <summary>Bindet das Blatt an: seine Lesewege und den Weg, es neu zu zeichnen. Ein zuvor gebundenes Blatt wird ersetzt.</summary>
    public void Anbinden(object blatt, Func<RaumnutzungProfilDaten?> stand, Func<string> kategoriename,
        Func<IReadOnlyList<RaumnutzungZuordnungKiZeile>> zuordnungen, Func<Task> auffrischen)
    {
        _blatt = blatt;
        _stand = stand;
        _kategoriename = kategoriename;
        _zuordnungen = zuordnungen;
        _auffrischen = auffrischen;
    }

    /// <summary>Löst das Blatt; ein anderes als das gebundene löst nichts, so bleibt ein später gebundenes bestehen.</summary>
    public void Loesen(object blatt)
    {
        if (!ReferenceEquals(_blatt, blatt)) return;
        _blatt = null;
        _stand = null;
        _kategoriename = null;
        _zuordnungen = null;
        _auffrischen = null;
    }

    /// <summary>Ob ein Blatt gebunden ist.</summary>
    public bool Angebunden => _blatt != null;

    private RaumnutzungProfilDaten? Stand => _stand?.Invoke();

    /// <summary>Schreibt in den Arbeitsstand, falls einer offen ist, und lässt das Blatt neu zeichnen.</summary>
    private void Setzen(Action<RaumnutzungProfilDaten> setzen)
    {
        if (Stand is not { } stand) return;
        setzen(stand);
        _auffrischen?.Invoke();
    }

    /// <summary>Die Bezeichnung des offenen Profils; leer ohne.</summary>
    public string Profil => Stand?.Bezeichner ?? "";
    /// <summary>Die Kategorie des offenen Profils; leer ohne.</summary>
    public string Kategorie => _kategoriename?.Invoke() ?? "";
    /// <summary>Die Zuordnungen des Katalogs als Zeilen.</summary>
    public IReadOnlyList<RaumnutzungZuordnungKiZeile> Zuordnungen => _zuordnungen?.Invoke() ?? [];
    /// <summary>Die Nutzungstage im Jahr des offenen Profils; <c>null</c> ohne Profil oder Weg.</summary>
    public int? NutzungstageJahr => Stand is { } s ? Nutzungstage?.Invoke(s) : null;

    public int? NutzungVon { get => Stand?.NutzungVon; set => Setzen(s => s.NutzungVon = value); }
    public int? NutzungBis { get => Stand?.NutzungBis; set => Setzen(s => s.NutzungBis = value); }
    public int? BetriebVon { get => Stand?.BetriebVon; set => Setzen(s => s.BetriebVon = value); }
    public int? BetriebBis { get => Stand?.BetriebBis; set => Setzen(s => s.BetriebBis = value); }
    public string? NutzungstageWoche { get => Stand?.NutzungstageWoche; set => Setzen(s => s.NutzungstageWoche = value); }
    public bool? FeiertageWieSonntag { get => Stand?.FeiertageWieSonntag; set => Setzen(s => s.FeiertageWieSonntag = value); }

    public double? HeizSoll { get => Stand?.HeizSoll; set => Setzen(s => s.HeizSoll = value); }
    public double? HeizSollAusserhalb { get => Stand?.HeizSollAusserhalb; set => Setzen(s => s.HeizSollAusserhalb = value); }
    public bool? HeizAusAusserhalb { get => Stand?.HeizAusAusserhalb; set => Setzen(s => s.HeizAusAusserhalb = value); }
    public double? KuehlSoll { get => Stand?.KuehlSoll; set => Setzen(s => s.KuehlSoll = value); }
    public double? KuehlSollAusserhalb { get => Stand?.KuehlSollAusserhalb; set => Setzen(s => s.KuehlSollAusserhalb = value); }
    public bool? KuehlAusAusserhalb { get => Stand?.KuehlAusAusserhalb; set => Setzen(s => s.KuehlAusAusserhalb = value); }

    /// <summary>
    /// Die Einheit der Außenluft als Stelle der Wahl <c>KiNutzungsprofilfelder.Lufteinheiten</c>
    /// (0 = 1/h, 1 = m³/(h·m²)); eine andere Stelle wird nicht übernommen.
    /// </summary>
    public int? LuftEinheit
    {
        get => Stand is { } s ? (int)s.LuftEinheit : null;
        set
        {
            if (value is not { } i || !Enum.IsDefined(typeof(RaumnutzungLuftEinheit), i)) return;
            Setzen(s => s.LuftEinheit = (RaumnutzungLuftEinheit)i);
        }
    }
    public double? Aussenluft { get => Stand?.Aussenluft; set => Setzen(s => s.Aussenluft = value); }
    public double? AussenluftAusserhalb { get => Stand?.AussenluftAusserhalb; set => Setzen(s => s.AussenluftAusserhalb = value); }
    public double? AussenluftPerson { get => Stand?.AussenluftPerson; set => Setzen(s => s.AussenluftPerson = value); }

    public double? PersonenFlaeche { get => Stand?.PersonenFlaeche; set => Setzen(s => s.PersonenFlaeche = value); }
    public double? PersonenWaerme { get => Stand?.PersonenWaerme; set => Setzen(s => s.PersonenWaerme = value); }
    public double? PersonenAnteil { get => Stand?.PersonenAnteil; set => Setzen(s => s.PersonenAnteil = value); }
    public double? PersonenAnteilAusserhalb { get => Stand?.PersonenAnteilAusserhalb; set => Setzen(s => s.PersonenAnteilAusserhalb = value); }
    public double? GeraeteLeistung { get => Stand?.GeraeteLeistung; set => Setzen(s => s.GeraeteLeistung = value); }
    public double? GeraeteAnteil { get => Stand?.GeraeteAnteil; set => Setzen(s => s.GeraeteAnteil = value); }
    public double? GeraeteAnteilAusserhalb { get => Stand?.GeraeteAnteilAusserhalb; set => Setzen(s => s.GeraeteAnteilAusserhalb = value); }
    public double? BeleuchtungLeistung { get => Stand?.BeleuchtungLeistung; set => Setzen(s => s.BeleuchtungLeistung = value); }
    public double? BeleuchtungAnteil { get => Stand?.BeleuchtungAnteil; set => Setzen(s => s.BeleuchtungAnteil = value); }
}

/// <summary>Eine Zuordnung des Raumnutzungskatalogs als Zeile für die KI: laufende Nummer, Art, Schlüssel und Profil (leer ohne).</summary>
public sealed record RaumnutzungZuordnungKiZeile(string Nr, string Art, string Schluessel, string Profil);
