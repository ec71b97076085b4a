using EPOS.UI.Dialoge.Waermepumpe;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Anlagenwerte einer Projektzeile, gemerkt beim Öffnen der großen Satzansicht: Energieträger,
/// Temperaturen mit Herleitung, Grenzleistung und Betriebszeiten. Wird die Ansicht verworfen,
/// schreibt <see cref="Zurueckschreiben"/> die gemerkten Werte über dieselben Wege wie eine
/// Bearbeitung in die Zeile zurück.
/// </summary>
public sealed record Anlagenmerker(
    int CarrierId, int? Vorlauf, int? Ruecklauf, string TemperaturHerleitung, double? Grenzleistung,
    bool Betriebszeiten, string? Zeitprogramm, double? VorlaufMax, bool Sperrung, int? SperrzeitVon,
    int? SperrzeitBis, IReadOnlyList<SperrfensterZeile>? Sperrfenster)
{
    /// <summary>Merkt die Anlagenwerte der Zeile; die Sperrfenster als eigene Kopien.</summary>
    public static Anlagenmerker Von(ErzeugerZeile zeile) => new(
        zeile.CarrierId, zeile.Vorlauf, zeile.Ruecklauf, zeile.TemperaturHerleitung, zeile.Grenzleistung,
        zeile.Betriebszeiten, zeile.Zeitprogramm, zeile.VorlaufMax, zeile.Sperrung, zeile.SperrzeitVon,
        zeile.SperrzeitBis, Kopie(zeile.Sperrfenster));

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
            zeile.Vorlauf = Vorlauf;
            zeile.Ruecklauf = Ruecklauf;
            zeile.TemperaturHerleitung = TemperaturHerleitung;
            zeile.Grenzleistung = Grenzleistung;
            zeile.Betriebszeiten = Betriebszeiten;
            zeile.Zeitprogramm = Zeitprogramm;
            zeile.VorlaufMax = VorlaufMax;
            zeile.Sperrung = Sperrung;
            zeile.SperrzeitVon = SperrzeitVon;
            zeile.SperrzeitBis = SperrzeitBis;
            zeile.Sperrfenster = Kopie(Sperrfenster);
            uebernahmeWeg?.Invoke(zeile);
        }
        return traeger || werte;
    }

    /// <summary>Die übrigen Werte (ohne Energieträger) stimmen überein; Sperrfenster nach ihren Angaben.</summary>
    private bool Gleich(Anlagenmerker b) =>
        Vorlauf == b.Vorlauf && Ruecklauf == b.Ruecklauf && TemperaturHerleitung == b.TemperaturHerleitung
        && Grenzleistung == b.Grenzleistung && Betriebszeiten == b.Betriebszeiten && Zeitprogramm == b.Zeitprogramm
        && VorlaufMax == b.VorlaufMax && Sperrung == b.Sperrung && SperrzeitVon == b.SperrzeitVon
        && SperrzeitBis == b.SperrzeitBis
        && (Sperrfenster ?? []).Select(Schluessel).SequenceEqual((b.Sperrfenster ?? []).Select(Schluessel));

    private static (double?, double?, int, bool) Schluessel(SperrfensterZeile f) => (f.VonH, f.DauerH, f.Wochentage, f.HeizstabGesperrt);

    private static List<SperrfensterZeile>? Kopie(IEnumerable<SperrfensterZeile>? fenster) =>
        fenster?.Select(f => f.Kopie()).ToList();
}
