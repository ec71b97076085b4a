/*
 * Renders the heat recovery part of a coupling form for a chiller plan held in Daten. It shows
 * three number fields, an optional suggestion for the Grenzleistungszahl with a button to adopt
 * it, a two-way choice for surplus heat, an error line and a preview table. Every input handler
 * writes straight into Daten and then raises Geaendert, so the parent is notified only after the
 * data already holds the change. Defaults, the check and the preview come from the optional Gaben
 * delegates; when Gaben or a delegate is absent, fixed fallbacks apply or that part is left out.
 * Aktiv is passed to every input, so the whole form locks together.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Wärmerückgewinnung des Kopplungswizards: Grenzleistungszahl, Hochdruck, maximale Wärmeleistung, Wahl, was mit
/// überschüssiger Wärme geschieht, und die Wärme-Vorschautafel über den Lufteintrittstemperaturen.
/// </summary>
/// <remarks>
/// Eine angegebene Zahl überschreibt die Vorgabe, ein leeres Feld zeigt die Vorgabe als Platzhalter.
/// <see cref="Aktiv"/> schaltet die Eingabe der Felder frei oder sperrt sie.
/// </remarks>
public class KopplungWrgFelder : ComponentBase
{
    /// <summary>Die Texte.</summary>
    [Parameter]
    public KopplungWrgTexte Texte { get; set; } = new();

    /// <summary>Das zu bearbeitende Vorhaben.</summary>
    [Parameter, EditorRequired]
    public KaeltemaschineAnlageDaten Daten { get; set; } = null!;

    /// <summary>Prüfung, Vorgaben und Vorschau der Wärmerückgewinnung.</summary>
    [Parameter]
    public KopplungGaben? Gaben { get; set; }

    /// <summary>Präfix für den Gruppennamen der Optionsgruppe.</summary>
    [Parameter]
    public string Gruppenname { get; set; } = "epos-kopplung";

    /// <summary>Ob die Eingabe offen steht.</summary>
    [Parameter]
    public bool Aktiv { get; set; } = true;

    /// <summary>Meldet eine vorgenommene Änderung.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Builds a fixed layout whose sequence numbers are spaced so that each helper's offsets never
    /// run into the next block. Herleitung uses two numbers and ZahlenfeldAnlegen up to eight, and
    /// Blazor's diff relies on these numbers to match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kopplung-wrg");
        builder.AddAttribute(2, "data-feld", "kopplung-wrg");

        builder.OpenElement(3, "p");
        builder.AddAttribute(4, "class", "epos-leisezeile epos-kopplung-wrg-titel");
        builder.AddContent(5, Texte.Titel);
        builder.CloseElement();

        Herleitung(builder, 6, Texte.Einleitung);
        // The system variant hint appears only when Daten names a variant; the hint text is a
        // format string whose first placeholder takes that name.
        if (!string.IsNullOrEmpty(Daten.WrgSystemvariante))
        {
            Herleitung(builder, 8, string.Format(CultureInfo.CurrentCulture, Texte.HinweisSystemvariante, Daten.WrgSystemvariante));
        }

        // A null value leaves the field blank, so the default text from VorgabeGrenzleistungszahl
        // shows as its placeholder.
        ZahlenfeldAnlegen(builder, 10, Texte.LabelGrenzleistungszahl, null, Daten.KopplungGrenzleistungszahl,
            VorgabeGrenzleistungszahl, BeiGrenzleistungszahl);

        var vorschlag = VorschlagZeile;
        if (vorschlag is not null)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "epos-kopplung-wrg-vorschlag");
            builder.AddAttribute(22, "data-feld", "kopplung-wrg-vorschlag");
            Herleitung(builder, 23, vorschlag);
            // The adopt button needs an open form, a suggestion value and a current value that
            // differs from it. For example, a suggestion of 3.5 with the field empty or at 3.0
            // shows the button, while a field already at 3.5 hides it. The pattern copies the
            // value into vw, so the click handler sets exactly the value the button was rendered
            // for.
            if (Aktiv && Daten.WrgVorschlagWert is { } vw && Daten.KopplungGrenzleistungszahl != vw)
            {
                builder.OpenElement(25, "button");
                builder.AddAttribute(26, "type", "button");
                builder.AddAttribute(27, "class", "epos-knopf");
                builder.AddAttribute(28, "data-aktion", "wrg-vorschlag");
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiGrenzleistungszahl(vw)));
                builder.AddContent(30, Texte.VorschlagUebernehmen);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        Herleitung(builder, 35, Texte.GrenzleistungszahlErl);

        ZahlenfeldAnlegen(builder, 40, Texte.LabelHochdruck, Texte.EinheitBar, Daten.KopplungHochdruckMaxBar,
            VorgabeHochdruck, BeiHochdruck);
        Herleitung(builder, 50, Texte.HochdruckErl);

        // Unlike the other two fields, the placeholder for the maximum heat output is taken from
        // Texte as it stands, with no computed default.
        ZahlenfeldAnlegen(builder, 55, Texte.LabelLeistung, Texte.EinheitKw, Daten.KopplungWrgLeistungMaxKw,
            Texte.VorgabeLeistung, BeiLeistung);
        Herleitung(builder, 65, Texte.LeistungErl);

        builder.OpenComponent<Optionsgruppe>(70);
        builder.AddComponentParameter(71, "Bezeichnung", Texte.LabelUeberschuss);
        builder.AddComponentParameter(72, "Eintraege", UeberschussEintraege);
        builder.AddComponentParameter(73, "Beschreibungen", UeberschussBeschreibungen);
        // KopplungWrgWahl reads the selected key from the data, matching the keys 0 and 1 listed
        // in UeberschussEintraege; the nullable int matches the type of the AuswahlChanged
        // callback.
        builder.AddComponentParameter(74, "Auswahl", (int?)KopplungWrgWahl.Waerme(Daten));
        // The suffix keeps this radio group's name apart from other groups built with the same
        // prefix.
        builder.AddComponentParameter(75, "Gruppenname", Gruppenname + "-wrg-ueberschuss");
        builder.AddComponentParameter(76, "Aktiv", Aktiv);
        builder.AddComponentParameter(77, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiUeberschuss));
        builder.CloseComponent();

        // Reading Fehler runs the check delegate, and the result is kept here so the message shown
        // is the one just tested.
        var fehler = Fehler;
        if (fehler is not null)
        {
            builder.OpenElement(80, "p");
            builder.AddAttribute(81, "class", "epos-leisezeile epos-feldfehler");
            builder.AddAttribute(82, "role", "alert");
            builder.AddAttribute(83, "data-feld", "kopplung-wrg-fehler");
            builder.AddContent(84, fehler);
            builder.CloseElement();
        }

        // The preview is offered only while the check reports nothing, so a table never appears
        // next to an error; Fehler is evaluated again here, which runs the check a second time.
        if (Fehler is null && Gaben?.WrgVorschau is not null)
        {
            builder.AddContent(90, Vorschaubild());
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Adds one explanation line component, using the sequence numbers sequenz and sequenz+1.
    /// </summary>
    private static void Herleitung(RenderTreeBuilder builder, int sequenz, string text)
    {
        builder.OpenComponent<Herleitungszeile>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Text", text);
        builder.CloseComponent();
    }

    /// <summary>
    /// Adds a number field using sequence numbers sequenz to sequenz+7. The label doubles as the
    /// field name, the unit is added only when given, and value changes go through geaendert.
    /// </summary>
    private void ZahlenfeldAnlegen(RenderTreeBuilder builder, int sequenz, string bezeichnung, string? einheit,
        double? wert, string platzhalter, Func<double?, Task> geaendert)
    {
        builder.OpenComponent<Zahlenfeld>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(sequenz + 2, "Feldname", bezeichnung);
        if (einheit is not null)
        {
            builder.AddComponentParameter(sequenz + 3, "Einheit", einheit);
        }
        builder.AddComponentParameter(sequenz + 4, "Wert", wert);
        builder.AddComponentParameter(sequenz + 5, "Platzhalter", platzhalter);
        builder.AddComponentParameter(sequenz + 6, "Aktiv", Aktiv);
        builder.AddComponentParameter(sequenz + 7, "WertChanged", EventCallback.Factory.Create<double?>(this, geaendert));
        builder.CloseComponent();
    }

    /// <summary>
    /// Also called by the adopt button with the suggestion value; a null value clears the override,
    /// so the placeholder default shows again.
    /// </summary>
    private Task BeiGrenzleistungszahl(double? wert)
    {
        Daten.KopplungGrenzleistungszahl = wert;
        return Melden();
    }

    private Task BeiHochdruck(double? wert)
    {
        Daten.KopplungHochdruckMaxBar = wert;
        return Melden();
    }

    private Task BeiLeistung(double? wert)
    {
        Daten.KopplungWrgLeistungMaxKw = wert;
        return Melden();
    }

    /// <summary>
    /// Storing the choice is left to KopplungWrgWahl, which writes the key back into the data.
    /// </summary>
    private Task BeiUeberschuss(int? wahl)
    {
        KopplungWrgWahl.WaermeSetzen(Daten, wahl);
        return Melden();
    }

    /// <summary>
    /// Each handler calls this only after writing Daten.
    /// </summary>
    private Task Melden() => Geaendert.InvokeAsync();

    /// <summary>
    /// Was die Prüfung der Wärmerückgewinnung beanstandet. Ein leerer Hinweis oder eine fehlschlagende Prüfung gilt als kein Fehler.
    /// </summary>
    internal string? Fehler
    {
        get
        {
            try
            {
                // A missing Gaben or a missing delegate yields null, which the next line treats as
                // no error, just like an empty string.
                var hinweis = Gaben?.WrgPruefen?.Invoke(Daten);
                return hinweis is { Length: > 0 } ? hinweis : null;
            }
            catch
            {
                // Any exception from the check is swallowed, so a failing check hides the error
                // line and no longer blocks the preview.
                return null;
            }
        }
    }

    /// <summary>
    /// Der hergeleitete Vorschlag zur Grenzleistungszahl in einem Satz mit seiner Herleitung. Ohne Herleitung wird nichts gezeigt;
    /// ohne Vorschlagswert nennt der Satz die Vorgabe.
    /// </summary>
    internal string? VorschlagZeile
    {
        get
        {
            // Without a derivation text there is no suggestion block at all, even when a
            // suggestion value exists.
            if (string.IsNullOrEmpty(Daten.WrgVorschlagHerleitung))
            {
                return null;
            }

            var kultur = CultureInfo.CurrentCulture;
            var wert = Daten.WrgVorschlagWert;
            // The two format strings take their arguments in different orders: Vorschlag gets the
            // value first and the derivation second, while VorschlagKeiner gets the derivation
            // first and the default second. A value of 3.46 prints as 3.5 with one decimal, and
            // with no Gaben the default shown is 3.0.
            return wert is { } v
                ? string.Format(kultur, Texte.Vorschlag, v.ToString("0.0", kultur), Daten.WrgVorschlagHerleitung)
                : string.Format(kultur, Texte.VorschlagKeiner, Daten.WrgVorschlagHerleitung,
                    (Gaben?.WrgGrenzleistungszahlVorgabe ?? 3.0).ToString("0.0", kultur));
        }
    }

    /// <summary>
    /// Was mit überschüssiger Wärme geschieht: 0 an die Luft, 1 in den Speicher.
    /// </summary>
    internal IReadOnlyList<(int Schlüssel, string Text)> UeberschussEintraege =>
        new[] { (0, Texte.UeberschussLuft), (1, Texte.UeberschussSpeicher) };

    /// <summary>
    /// The keys must match those in UeberschussEintraege so each option finds its description; a
    /// new dictionary is built on every render.
    /// </summary>
    private IReadOnlyDictionary<int, string> UeberschussBeschreibungen => new Dictionary<int, string>
    {
        [0] = Texte.UeberschussLuftErl,
        [1] = Texte.UeberschussSpeicherErl,
    };

    private string VorgabeGrenzleistungszahl
    {
        get
        {
            var kultur = CultureInfo.CurrentCulture;
            // One decimal is always shown, so a default of 3 reads 3.0 in an English culture and
            // 3,0 in a German one.
            return string.Format(kultur, Texte.Vorgabe, (Gaben?.WrgGrenzleistungszahlVorgabe ?? 3.0).ToString("0.0", CultureInfo.CurrentCulture));
        }
    }

    private string VorgabeHochdruck
    {
        get
        {
            var kultur = CultureInfo.CurrentCulture;
            // The plan's own R744 maximum high pressure takes precedence over the Gaben default,
            // and 120 bar applies when neither is set. The "0.#" format drops a trailing zero, so
            // 120 prints as 120 and 92.5 as 92.5.
            var bar = Daten.R744HochdruckMaxBar ?? Gaben?.R744HochdruckVorgabeBar ?? 120.0;
            return string.Format(kultur, Texte.VorgabeHochdruck, bar.ToString("0.#", CultureInfo.CurrentCulture));
        }
    }

    /// <summary>
    /// Die Wärme-Vorschautafel aus der Vorschau der Gaben. Ohne Zeilen wird nur deren Meldung gezeigt; schlägt die Vorschau fehl,
    /// wird nichts gezeigt.
    /// </summary>
    private RenderFragment Vorschaubild() => builder =>
    {
        KopplungWrgVorschau? tafel;
        try
        {
            // Any exception from the preview delegate ends the fragment before anything is
            // written, so not even the wrapper div appears.
            tafel = Gaben?.WrgVorschau?.Invoke(Daten);
        }
        catch
        {
            return;
        }

        // A null table, including one caused by a missing Gaben or delegate, also renders nothing.
        if (tafel is null) return;

        var kultur = CultureInfo.CurrentCulture;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-r744-vorschau epos-kopplung-wrg-vorschau");
        // With no rows the wrapper div is still written, holding only the message, and only when
        // that message is not empty.
        if (tafel.Zeilen.Count == 0)
        {
            if (!string.IsNullOrEmpty(tafel.Meldung))
            {
                Herleitung(builder, 2, tafel.Meldung);
            }
        }
        else
        {
            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "class", "epos-leisezeile epos-r744-vorschau-titel");
            builder.AddContent(7, tafel.Kopf);
            builder.CloseElement();

            builder.OpenElement(10, "table");
            builder.AddAttribute(11, "class", "epos-raster epos-r744-vorschautafel");
            builder.OpenElement(12, "thead");
            builder.OpenElement(13, "tr");
            // Only the air temperature and high pressure headers carry a unit.
            Kopfzelle(builder, 20, Texte.SpalteLuft, Texte.EinheitGradC);
            Kopfzelle(builder, 30, Texte.SpalteHochdruck, Texte.EinheitBar);
            Kopfzelle(builder, 40, Texte.SpalteEer, null);
            Kopfzelle(builder, 50, Texte.SpalteWaerme, null);
            Kopfzelle(builder, 60, Texte.SpalteArt, null);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(70, "tbody");
            // Every row reuses the same sequence numbers, which Blazor accepts for frames produced
            // in a loop; each cell takes two numbers, hence the steps of two.
            foreach (KopplungWrgVorschauzeile z in tafel.Zeilen)
            {
                builder.OpenElement(71, "tr");
                builder.AddAttribute(72, "class", "epos-kopplung-wrg-zeile");
                // Air temperature rounds to whole degrees (32.6 shows as 33), pressure to one
                // decimal, and EER and heat per kWh of cooling to two decimals.
                Zelle(builder, 73, z.LufteintrittC.ToString("0", kultur));
                Zelle(builder, 75, z.HochdruckBar.ToString("0.0", kultur));
                Zelle(builder, 77, z.Eer.ToString("0.00", kultur));
                Zelle(builder, 79, z.WaermeJeKwhKaelte.ToString("0.00", kultur));
                Zelle(builder, 81, z.Art);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            Herleitung(builder, 90, Texte.VorschauErl);
        }
        builder.CloseElement();
    };

    /// <summary>
    /// Writes a header cell as the text followed by " [unit]" when a unit is given, using up to
    /// five sequence numbers starting at sequenz.
    /// </summary>
    private static void Kopfzelle(RenderTreeBuilder builder, int sequenz, string text, string? einheit)
    {
        builder.OpenElement(sequenz, "th");
        builder.AddContent(sequenz + 1, text);
        if (einheit is not null)
        {
            builder.AddContent(sequenz + 2, " [");
            builder.AddContent(sequenz + 3, einheit);
            builder.AddContent(sequenz + 4, "]");
        }
        builder.CloseElement();
    }

    /// <summary>
    /// A null text renders as an empty cell.
    /// </summary>
    private static void Zelle(RenderTreeBuilder builder, int sequenz, string? text)
    {
        builder.OpenElement(sequenz, "td");
        builder.AddContent(sequenz + 1, text);
        builder.CloseElement();
    }
}
