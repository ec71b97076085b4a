namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Anlagenwerte einer PV-Projektzeile, gemerkt beim Öffnen der großen Satzansicht:
/// Energieträger, Ausrichtung, Modulzahl, Modell und Wechselrichterwerte und die Stränge. Wird die
/// Ansicht verworfen, schreibt <see cref="Zurueckschreiben"/> die gemerkten Werte über dieselben
/// Wege wie eine Bearbeitung in die Zeile zurück (wie <see cref="Anlagenmerker"/>).
/// </summary>
public sealed record PvAnlagenmerker(
    int CarrierId, int? Neigung, int? Azimut, double? AnzahlModule, double? Albedo, bool ModellErweitert,
    double? WrWirkungsgrad, double? WrNennleistungKw, double? WrEta10, double? WrEta50, double? WrEta100,
    double? Systemverluste, bool MitWechselrichter, IReadOnlyList<StrangZeile> Straenge)
{
    /// <summary>Merkt die Anlagenwerte der Zeile; die Stränge als eigene Kopien.</summary>
    public static PvAnlagenmerker Von(ErzeugerZeile zeile) => new(
        zeile.CarrierId, zeile.Neigung, zeile.Azimut, zeile.AnzahlModule, zeile.Albedo, zeile.ModellErweitert,
        zeile.WrWirkungsgrad, zeile.WrNennleistungKw, zeile.WrEta10, zeile.WrEta50, zeile.WrEta100,
        zeile.Systemverluste, zeile.MitWechselrichter, Kopie(zeile.Straenge));

    /// <summary>
    /// Schreibt die gemerkten Werte in die Zeile zurück, soweit sie sich geändert haben: den
    /// Energieträger über <paramref name="traegerWeg"/>, die übrigen Werte über
    /// <paramref name="uebernahmeWeg"/>. Fehlt ein Weg, werden die Werte nur in der Zeile gesetzt.
    /// </summary>
    /// <returns>true, wenn sich etwas geändert hatte.</returns>
    public bool Zurueckschreiben(ErzeugerZeile zeile, Action<ErzeugerZeile, int>? traegerWeg, Action<ErzeugerZeile>? uebernahmeWeg)
    {
        bool traeger = zeile.CarrierId != CarrierId;
        bool werte = !Gleich(Von(zeile));
        if (traeger)
        {
            if (traegerWeg != null) traegerWeg(zeile, CarrierId);
            else zeile.CarrierId = CarrierId;
        }
        if (werte)
        {
            zeile.Neigung = Neigung;
            zeile.Azimut = Azimut;
            zeile.AnzahlModule = AnzahlModule;
            zeile.Albedo = Albedo;
            zeile.ModellErweitert = ModellErweitert;
            zeile.WrWirkungsgrad = WrWirkungsgrad;
            zeile.WrNennleistungKw = WrNennleistungKw;
            zeile.WrEta10 = WrEta10;
            zeile.WrEta50 = WrEta50;
            zeile.WrEta100 = WrEta100;
            zeile.Systemverluste = Systemverluste;
            zeile.MitWechselrichter = MitWechselrichter;
            zeile.Straenge = Kopie(Straenge);
            uebernahmeWeg?.Invoke(zeile);
        }
        return traeger || werte;
    }

    /// <summary>Die übrigen Werte (ohne Energieträger) stimmen überein; Stränge nach ihren Angaben.</summary>
    private bool Gleich(PvAnlagenmerker b) =>
        Neigung == b.Neigung && Azimut == b.Azimut && AnzahlModule == b.AnzahlModule && Albedo == b.Albedo
        && ModellErweitert == b.ModellErweitert && WrWirkungsgrad == b.WrWirkungsgrad
        && WrNennleistungKw == b.WrNennleistungKw && WrEta10 == b.WrEta10 && WrEta50 == b.WrEta50
        && WrEta100 == b.WrEta100 && Systemverluste == b.Systemverluste && MitWechselrichter == b.MitWechselrichter
        && Straenge.Select(Schluessel).SequenceEqual(b.Straenge.Select(Schluessel));

    private static (int, string, int, string, int, string, int?, int?, int?, int?, int?, int?) Schluessel(StrangZeile s) =>
        (s.Rang, s.Bezeichner, s.WechselrichterId, s.WechselrichterName, s.ModulId, s.ModulName,
         s.Geraetenummer, s.Mppt, s.ModuleReihe, s.StraengeParallel, s.Neigung, s.Azimut);

    private static List<StrangZeile> Kopie(IEnumerable<StrangZeile>? straenge) =>
        (straenge ?? []).Select(s => new StrangZeile
        {
            Rang = s.Rang, Bezeichner = s.Bezeichner, WechselrichterId = s.WechselrichterId,
            WechselrichterName = s.WechselrichterName, ModulId = s.ModulId, ModulName = s.ModulName,
            Geraetenummer = s.Geraetenummer, Mppt = s.Mppt, ModuleReihe = s.ModuleReihe,
            StraengeParallel = s.StraengeParallel, Neigung = s.Neigung, Azimut = s.Azimut,
        }).ToList();
}
