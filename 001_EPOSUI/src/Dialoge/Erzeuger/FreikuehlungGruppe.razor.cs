using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Freikühlung: die Eingabegruppe für Freikühlleistung, Außentemperatur,
/// Rücklauftemperatur und Hilfsstrom einer Kältemaschine, mit Erklärung
/// und Vorschauzeile der Rechnung.
/// </summary>
public partial class FreikuehlungGruppe : ComponentBase
{
    /// <summary>
    /// Der Kältemaschinendatensatz, an dem die Gruppe schreibt.
    /// </summary>
    [Parameter] public KaeltemaschineDaten Wirt { get; set; } = new();

    /// <summary>
    /// Die Texte der Gruppe: Bezeichnungen, Einheiten, Hilfen und Platzhalter.
    /// </summary>
    [Parameter] public KaeltemaschineFreikuehlungTexte Texte { get; set; } = new();

    /// <summary>
    /// Wird nach jeder Änderung gerufen, damit der Bedarf neu gerechnet wird.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Die Gruppe wird gezeigt, wenn Freikühlung gewählt und der Satz luftgekühlt ist.
    /// </summary>
    public static bool Sichtbar(KaeltemaschineDaten d)
        => d.IstFreikuehlungGewaehlt && d.IstLuftgekuehlt;

    /// <summary>
    /// Freikühlung ist gewählt, der Satz aber nicht luftgekühlt.
    /// </summary>
    public static bool LuftVerlangt(KaeltemaschineDaten d)
        => d.IstFreikuehlungGewaehlt && !d.IstLuftgekuehlt;

    /// <summary>
    /// Ein Feld ändern, dann den Bedarf nachrechnen.
    /// </summary>
    private Task Feld(Action schreiben)
    {
        // The value is written before the callback fires, so the parent recalculates with the new
        // field value already on Wirt.
        schreiben();
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Die Beschreibung über der Gruppe, mit dem vorgegebenen Temperaturabstand.
    /// </summary>
    public static string Erklaerung(KaeltemaschineFreikuehlungTexte t)
        => string.Format(
            System.Globalization.CultureInfo.CurrentCulture, t.Erklaerung,
            Zahl(FreikuehlungVorschau.VorgabeAbstandK));

    /// <summary>
    /// Die Vorschauzeile der Rechnung aus den Katalogangaben des Satzes.
    /// </summary>
    public static string Vorschauzeile(KaeltemaschineDaten d, KaeltemaschineFreikuehlungTexte t)
        => FreikuehlungVorschau.Zeile(FreikuehlungVorschau.AusKatalog(d), t);

    /// <summary>
    /// Die Beispielwerte aus den Katalogangaben des Satzes für die Platzhalter:
    /// die Nennleistung; die Außentemperatur um den vorgegebenen Abstand unter
    /// der Vorlauftemperatur; die Rücklauftemperatur um die Spreizung darüber;
    /// der Hilfsstrom, wenn er größer als null ist. Fehlt ein Wert, steht der
    /// vorgegebene Platzhalter da.
    /// </summary>
    public static (string Leistung, string Aussen, string Ruecklauf, string Hilfsstrom) Platzhalter(
        KaeltemaschineDaten d, KaeltemaschineFreikuehlungTexte t)
    {
        var vorlauf = FreikuehlungVorschau.VorlaufAusKatalog(d);
        var nennleistung = FreikuehlungVorschau.NennleistungAusKatalog(d);
        // The placeholders show only the catalogue values, and entered Fk values never change
        // them.
        double? aussen = vorlauf is { } v ? v - FreikuehlungVorschau.VorgabeAbstandK : null;
        double? sollKaelte = vorlauf is { } s ? s + FreikuehlungVorschau.SpreizungK : null;
        // The Rücklauf placeholder is built from sollKaelte, not from aussen, so it always sits
        // exactly VorgabeAbstandK + SpreizungK above the outdoor placeholder. With a catalogue
        // Vorlauf of 15, for instance, it shows 15 minus the gap and 15 plus the spread. Without a
        // Vorlauf, both fields fall back to PlatzhalterVorgabe.
        return (nennleistung is { } n ? Zahl(n) : t.PlatzhalterVorgabe,
                aussen is { } r ? Zahl(r) : t.PlatzhalterVorgabe,
                sollKaelte is { } k ? Zahl(k) : t.PlatzhalterVorgabe,
                d.Hilfsstrom is > 0 and { } h ? Zahl(h) : t.PlatzhalterVorgabe);
    }

    /// <summary>
    /// Die vier Werte des Satzes für das Stammblatt: Freikühlleistung,
    /// Außentemperatur, Rücklauftemperatur und Hilfsstrom. Fehlt ein Wert,
    /// steht der Platzhalter da und die Einheit bleibt leer.
    /// </summary>
    public static IReadOnlyList<Stammblattwert> Werte(
        KaeltemaschineDaten d, KaeltemaschineFreikuehlungTexte t)
    {
        // The sheet reads only the entered Fk values and never the catalogue data. A field left
        // empty shows the default placeholder rather than an example value.
        string W(double? x) => x is { } v ? Zahl(v) : t.PlatzhalterVorgabe;
        // The unit is dropped exactly when the value is null, so a placeholder never appears with
        // kW or °C after it.
        string E(double? x, string einheit) => x is null ? "" : einheit;
        return
        [
            new Stammblattwert(t.LabelLeistung, W(d.FkLeistung), E(d.FkLeistung, t.EinheitKw)),
            new Stammblattwert(t.LabelAussen, W(d.FkAussen), E(d.FkAussen, t.EinheitGradC)),
            new Stammblattwert(t.LabelRuecklauf, W(d.FkRuecklauf), E(d.FkRuecklauf, t.EinheitGradC)),
            new Stammblattwert(t.LabelHilfsstrom, W(d.FkHilfsstrom), E(d.FkHilfsstrom, t.EinheitKw)),
        ];
    }

    /// <summary>
    /// The format "0.##" keeps at most two decimals and drops trailing zeros, so 12.5 prints as
    /// "12.5" and 3.456 as "3.46". The separator follows the current culture, for example "12,5"
    /// under German settings.
    /// </summary>
    private static string Zahl(double v) => v.ToString("0.##",
        System.Globalization.CultureInfo.CurrentCulture);
}
