using System.Collections.Generic;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace KiKern;

/// <summary>
/// Die Felder des Nutzungsprofils, das im Blatt „Nutzungsprofile“ einer Gebäudemaske offen ist:
/// Nutzungszeiten, Sollwerte, Außenluft und innere Lasten, mit den Einheiten und Grenzen des Blatts.
/// Gebunden an <c>&lt;Sicht&gt;.Nutzungsprofile.&lt;Eigenschaft&gt;</c>; eine leere Angabe heißt
/// „nicht belegt“.
/// </summary>
public static class KiNutzungsprofilfelder
{
    /// <summary>Sicht der Gebäudekatalog-Maske, an die die Felder ohne Angabe gebunden werden.</summary>
    public const string STANDARDSICHT = "GebaeudeKatalogKiSicht";

    /// <summary>Die Einheiten der Außenluft: Luftwechsel je Stunde oder Volumenstrom je Fläche.</summary>
    public static IReadOnlyList<KiWahleintrag> Lufteinheiten { get; } = new[]
    {
        new KiWahleintrag("0", "1/h"),
        new KiWahleintrag("1", "m³/(h·m²)"),
    };

    /// <summary>Die Felder des Nutzungsprofils, gebunden an die Sicht <paramref name="sicht"/>.</summary>
    /// <param name="sicht">Name der Sicht; ohne Angabe <see cref="STANDARDSICHT"/>.</param>
    public static IEnumerable<KiDialogFeld> Dialogfelder(string? sicht = null)
    {
        string s = (string.IsNullOrWhiteSpace(sicht) ? STANDARDSICHT : sicht.Trim()) + ".Nutzungsprofile.";
        string zeit = R.RNP_LBL_GRUPPE_ZEIT, soll = R.RNP_LBL_GRUPPE_SOLL, luft = R.RNP_LBL_GRUPPE_LUFT,
            lasten = R.RNP_LBL_GRUPPE_LASTEN;

        // Nutzungs- und Betriebszeiten in vollen Stunden; 24 steht für das Ende des Tages.
        yield return Stunde(s, "np_nutzung_von", "NutzungVon", R.RNP_LBL_NUTZUNG_VON, zeit);
        yield return Stunde(s, "np_nutzung_bis", "NutzungBis", R.RNP_LBL_NUTZUNG_BIS, zeit);
        yield return Stunde(s, "np_betrieb_von", "BetriebVon", R.RNP_LBL_BETRIEB_VON, zeit);
        yield return Stunde(s, "np_betrieb_bis", "BetriebBis", R.RNP_LBL_BETRIEB_BIS, zeit);
        // sieben Ziffern Montag bis Sonntag, 1 = genutzt
        yield return new KiDialogFeld("np_nutzungstage_woche", s + "NutzungstageWoche", R.RNP_LBL_WOCHE,
            KiParameterTyp.Text, zeit, null, true);
        yield return new KiDialogFeld("np_feiertage", s + "FeiertageWieSonntag", R.RNP_LBL_FEIERTAGE,
            KiParameterTyp.Ja_Nein, zeit, null, true);

        yield return Zahl(s, "np_heiz_soll", "HeizSoll", R.RNP_LBL_HEIZ_SOLL, soll, "°C", 5, 40);
        yield return Zahl(s, "np_heiz_ausserhalb", "HeizSollAusserhalb", R.RNP_LBL_HEIZ_AUSSERHALB, soll, "°C", 5, 40);
        yield return new KiDialogFeld("np_heiz_aus", s + "HeizAusAusserhalb", R.RNP_LBL_HEIZ_AUS,
            KiParameterTyp.Ja_Nein, soll, null, true);
        yield return Zahl(s, "np_kuehl_soll", "KuehlSoll", R.RNP_LBL_KUEHL_SOLL, soll, "°C", 10, 40);
        yield return Zahl(s, "np_kuehl_ausserhalb", "KuehlSollAusserhalb", R.RNP_LBL_KUEHL_AUSSERHALB, soll, "°C", 10, 40);
        yield return new KiDialogFeld("np_kuehl_aus", s + "KuehlAusAusserhalb", R.RNP_LBL_KUEHL_AUS,
            KiParameterTyp.Ja_Nein, soll, null, true);

        // Die Einheit der beiden Außenluftwerte folgt np_luft_einheit (Lufteinheiten).
        yield return new KiDialogFeld("np_luft_einheit", s + "LuftEinheit", R.RNP_LBL_LUFT_EINHEIT,
            KiParameterTyp.Auswahl, luft);
        yield return Zahl(s, "np_luft", "Aussenluft", R.RNP_LBL_LUFT, luft, null, 0, 20);
        yield return Zahl(s, "np_luft_ausserhalb", "AussenluftAusserhalb", R.RNP_LBL_LUFT_AUSSERHALB, luft, null, 0, 20);
        yield return Zahl(s, "np_luft_person", "AussenluftPerson", R.RNP_LBL_LUFT_PERSON, luft, "m³/(h·Person)", 0, 1000);

        yield return Zahl(s, "np_personen_flaeche", "PersonenFlaeche", R.RNP_LBL_PERSONEN_FLAECHE, lasten, "m²", 1, 200);
        yield return Zahl(s, "np_personen_waerme", "PersonenWaerme", R.RNP_LBL_PERSONEN_WAERME, lasten, "W", 0, 500);
        yield return Zahl(s, "np_personen_anteil", "PersonenAnteil", R.RNP_LBL_PERSONEN_ANTEIL, lasten, "%", 0, 100);
        yield return Zahl(s, "np_personen_ausserhalb", "PersonenAnteilAusserhalb", R.RNP_LBL_PERSONEN_AUSSERHALB, lasten, "%", 0, 100);
        yield return Zahl(s, "np_geraete", "GeraeteLeistung", R.RNP_LBL_GERAETE, lasten, "W/m²", 0, 500);
        yield return Zahl(s, "np_geraete_anteil", "GeraeteAnteil", R.RNP_LBL_GERAETE_ANTEIL, lasten, "%", 0, 100);
        yield return Zahl(s, "np_geraete_ausserhalb", "GeraeteAnteilAusserhalb", R.RNP_LBL_GERAETE_AUSSERHALB, lasten, "%", 0, 100);
        yield return Zahl(s, "np_beleuchtung", "BeleuchtungLeistung", R.RNP_LBL_BELEUCHTUNG, lasten, "W/m²", 0, 500);
        yield return Zahl(s, "np_beleuchtung_anteil", "BeleuchtungAnteil", R.RNP_LBL_BELEUCHTUNG_ANTEIL, lasten, "%", 0, 100);
    }

    private static KiDialogFeld Stunde(string sicht, string name, string eigenschaft, string anzeige, string gruppe) =>
        new(name, sicht + eigenschaft, anzeige, KiParameterTyp.Ganzzahl, gruppe, "h", true, min: 0, max: 24);

    private static KiDialogFeld Zahl(string sicht, string name, string eigenschaft, string anzeige, string gruppe,
        string? einheit, double min, double max) =>
        new(name, sicht + eigenschaft, anzeige, KiParameterTyp.Kommazahl, gruppe, einheit, true, min: min, max: max);
}
