/*
 * Builds the Blazor render fragments for the Teillast part of the KaeltemaschineKatalogDialog: the
 * Teillast input grid, a reading section with optional Lesezeile, hint banner, chart and
 * quick-action buttons, a read-only value list for the Stammblatt, and the Typkennfeld view with
 * two image tabs. Input rows send new values through Feld together with the data object, using
 * EventCallbacks whose receiver is this dialog. Typkennfeld views come from the
 * TypkennfeldKenndaten delegate and are cached in _typansichten, keyed by type and identifier. The
 * chosen image tab for each block is kept in _typreiter, so it survives re-renders.
 */
using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Teillastfelder, Teillastlesung und Typkennfeldansicht des Dialogs.
/// </summary>
public partial class KaeltemaschineKatalogDialog
{
    /// <summary>
    /// Eight rows go into the Formularraster's KindInhalt, each in its own region numbered 0 to 7.
    /// This lets the helper methods reuse sequence numbers 0 to 5 inside every row without
    /// colliding in the render tree diff.
    /// </summary>
    private RenderFragment Teillastfelder(KaeltemaschineDaten d) => builder =>
    {
        builder.OpenComponent<Formularraster>(0);
        builder.AddAttribute(1, "KindInhalt", (RenderFragment)(inhalt =>
        {
            Auswahlzeile(inhalt, 0, Texte.LabelTeillastWeg, Eintraege(Texte.TeillastWege), Texte.TeillastWegBestand,
                         d.TeillastWegIndex, w => Feld(d, () => d.TeillastWegIndex = w));
            Auswahlzeile(inhalt, 1, Texte.LabelVerdichterregelung, Eintraege(Texte.Verdichterregelungen), Texte.RegelungKeine,
                         d.VerdichterregelungIndex, w => Feld(d, () => d.VerdichterregelungIndex = w));
            Zahlzeile(inhalt, 2, Texte.LabelKurveA, Texte.PlatzhalterVorgabe,
                      d.KurveA, w => Feld(d, () => d.KurveA = w));
            Zahlzeile(inhalt, 3, Texte.LabelKurveB, Texte.PlatzhalterVorgabe,
                      d.KurveB, w => Feld(d, () => d.KurveB = w));
            Zahlzeile(inhalt, 4, Texte.LabelKurveC, Texte.PlatzhalterVorgabe,
                      d.KurveC, w => Feld(d, () => d.KurveC = w));
            Zahlzeile(inhalt, 5, Texte.LabelKurveLastgradMin, Texte.PlatzhalterVorgabe,
                      d.KurveLastgradMin, w => Feld(d, () => d.KurveLastgradMin = w));
            Zahlzeile(inhalt, 6, Texte.LabelCd, Texte.PlatzhalterCd,
                      d.Cd, w => Feld(d, () => d.Cd = w));
            Auswahlzeile(inhalt, 7, Texte.LabelRandweg, Eintraege(Texte.Randwege), Texte.PlatzhalterRandweg,
                         d.RandwegIndex, w => Feld(d, () => d.RandwegIndex = w));
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The region takes the caller's bereich, so the inner sequence numbers only have to be unique
    /// within this row. The callback is created with this as receiver, so after setzen runs the
    /// dialog component re-renders.
    /// </summary>
    private void Auswahlzeile(RenderTreeBuilder builder, int bereich, string bezeichnung,
                              IReadOnlyList<(int, string)> eintraege, string platzhalter,
                              int? auswahl, Action<int?> setzen)
    {
        builder.OpenRegion(bereich);
        builder.OpenComponent<Auswahlfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Eintraege", eintraege);
        builder.AddComponentParameter(3, "Platzhalter", platzhalter);
        builder.AddComponentParameter(4, "Auswahl", auswahl);
        builder.AddComponentParameter(5, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Has the same layout as Auswahlzeile, but for nullable numbers and a Zahlenfeld instead of a
    /// list selection.
    /// </summary>
    private void Zahlzeile(RenderTreeBuilder builder, int bereich, string bezeichnung, string platzhalter,
                           double? wert, Action<double?> setzen)
    {
        builder.OpenRegion(bereich);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        // Feldname gets the same text as the visible label.
        builder.AddComponentParameter(2, "Feldname", bezeichnung);
        builder.AddComponentParameter(3, "Platzhalter", platzhalter);
        builder.AddComponentParameter(4, "Wert", wert);
        builder.AddComponentParameter(5, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Every element keeps a fixed sequence number, 0 to 20, even inside the conditional blocks.
    /// Showing or hiding the Lesezeile, banner or chart then does not shift the numbers of the
    /// later elements during diffing.
    /// </summary>
    private RenderFragment Teillastlesung(KaeltemaschineDaten d) => builder =>
    {
        builder.OpenElement(0, "p");
        builder.AddAttribute(1, "class", "epos-leisezeile");
        builder.AddContent(2, Texte.VerweisMindestteillast);
        builder.CloseElement();

        if (Lesezeile != null)
        {
            var l = Lesezeile(d);
            builder.OpenElement(3, "p");
            builder.AddAttribute(4, "class", "epos-leisezeile epos-kaeltemaschine-lesezeile");
            builder.AddContent(5, LesezeileText(l));
            builder.CloseElement();
            // A third paragraph is added only when Hinweis is not empty.
            if (l.Hinweis.Length > 0)
            {
                builder.OpenElement(6, "p");
                builder.AddAttribute(7, "class", "epos-leisezeile epos-kaeltemaschine-teillasthinweis");
                builder.AddContent(8, l.Hinweis);
                builder.CloseElement();
            }
        }

        // The null-conditional Invoke gives null when no NennEerHinweis delegate is set. A null
        // result and an empty string both skip the banner.
        var ennhinweis = NennEerHinweis?.Invoke(d);
        if (ennhinweis != null && ennhinweis.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(9);
            builder.AddComponentParameter(10, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(11, "Text", ennhinweis);
            builder.CloseComponent();
        }

        if (Teillastbild != null)
        {
            builder.OpenComponent<DiagrammSvg>(12);
            builder.AddComponentParameter(13, "Modell", Teillastbild(d));
            builder.AddComponentParameter(14, "Kennung", "km-teillast");
            builder.AddComponentParameter(15, "Bezeichnung", Texte.BildTeillast);
            builder.CloseComponent();
        }

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "epos-knopfreihe epos-kaeltemaschine-schnellwahl");
        // The curve button needs three things: _auslieferung is false, the KurveAusTypkennfeld
        // delegate is set, and at least one Typkennfeld name exists.
        if (!_auslieferung && KurveAusTypkennfeld != null && TypkennfeldVorhanden)
        {
            Textknopf(builder, 18, Texte.KnopfKurveTypkennfeld, () => TypwahlOeffnen(Typwahl.Kurve));
        }
        // Scaling needs both the Skalieren and the Speichern delegates, plus a non-empty
        // Typkennfeld list.
        if (Skalieren != null && Speichern != null && TypkennfeldVorhanden)
        {
            Textknopf(builder, 19, Texte.KnopfSkalieren, () => TypwahlOeffnen(Typwahl.Skalieren));
        }
        if (Auskunft != null)
        {
            Textknopf(builder, 20, Texte.KnopfTeillastpunkte, AuskunftOeffnen);
        }
        builder.CloseElement();
    };

    /// <summary>
    /// type="button" is set explicitly because a button's default HTML type is submit, which would
    /// submit a surrounding form.
    /// </summary>
    private void Textknopf(RenderTreeBuilder builder, int bereich, string text, Action aktion)
    {
        builder.OpenRegion(bereich);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-textknopf");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, aktion));
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Formats the three values G25, G50 and G75 with two decimals in the current culture and
    /// inserts them into the Texte.Lesezeile pattern. For example, 0.8 becomes "0.80", or "0,80"
    /// under a German culture.
    /// </summary>
    private string LesezeileText(KaeltemaschineTeillastLesestand l) => string.Format(
        System.Globalization.CultureInfo.CurrentCulture, Texte.Lesezeile,
        l.G25.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture),
        l.G50.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture),
        l.G75.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture));

    /// <summary>
    /// These are read-only counterparts of the input rows for the Stammblatt. Missing values show
    /// the same placeholder texts that the input fields use. Coefficients A to C keep up to six
    /// decimals, so 0.1234567 becomes "0.123457". The minimum load grade and Cd keep up to three.
    /// </summary>
    private IReadOnlyList<Stammblattwert> Teillastwerte(KaeltemaschineDaten d) => new[]
    {
        new Stammblattwert(Texte.LabelTeillastWeg, Text(Texte.TeillastWege, d.TeillastWegIndex, Texte.TeillastWegBestand)),
        new Stammblattwert(Texte.LabelVerdichterregelung,
                           Text(Texte.Verdichterregelungen, d.VerdichterregelungIndex, Texte.RegelungKeine)),
        new Stammblattwert(Texte.LabelKurveA, Vorgabe(d.KurveA, "0.######")),
        new Stammblattwert(Texte.LabelKurveB, Vorgabe(d.KurveB, "0.######")),
        new Stammblattwert(Texte.LabelKurveC, Vorgabe(d.KurveC, "0.######")),
        new Stammblattwert(Texte.LabelKurveLastgradMin, Vorgabe(d.KurveLastgradMin, "0.###")),
        new Stammblattwert(Texte.LabelCd,
                           d.Cd.HasValue ? d.Cd.Value.ToString("0.###", System.Globalization.CultureInfo.CurrentCulture)
                                         : Texte.PlatzhalterCd),
        new Stammblattwert(Texte.LabelRandweg, Text(Texte.Randwege, d.RandwegIndex, Texte.PlatzhalterRandweg)),
    };

    /// <summary>
    /// A null value gives PlatzhalterVorgabe instead of a number.
    /// </summary>
    private string Vorgabe(double? wert, string format) => wert.HasValue
        ? wert.Value.ToString(format, System.Globalization.CultureInfo.CurrentCulture)
        : Texte.PlatzhalterVorgabe;

    /// <summary>
    /// A null list and an empty list both count as no Typkennfeld.
    /// </summary>
    private bool TypkennfeldVorhanden =>
        Typkennfeldnamen != null && Typkennfeldnamen.Count > 0;

    /// <summary>
    /// Technikansicht eines Typkennfeldsatzes.
    /// </summary>
    [Parameter]
    public Func<string, string, KaeltemaschineTypkennfeldAnsicht> TypkennfeldKenndaten { get; set; }

    /// <summary>
    /// Returns null without caching when the delegate is missing or typ or bezeichner is blank.
    /// Results are cached, including null results, so a pair is not asked again until the cache is
    /// cleared.
    /// </summary>
    private KaeltemaschineTypkennfeldAnsicht Typansicht(string typ, string bezeichner)
    {
        if (TypkennfeldKenndaten == null
         || string.IsNullOrWhiteSpace(typ) || string.IsNullOrWhiteSpace(bezeichner))
        {
            return null;
        }
        // The U+001F separator keeps pairs such as ("ab", "c") and ("a", "bc") on different keys.
        var schluessel = typ + "\u001F" + bezeichner;
        if (_typansichten.TryGetValue(schluessel, out var zwischen))
        {
            return zwischen;
        }
        // The cache is emptied once it holds more than 32 entries, before the new entry is added.
        // So it holds at most 33 views.
        if (_typansichten.Count > 32)
        {
            _typansichten.Clear();
        }
        zwischen = TypkennfeldKenndaten(typ, bezeichner);
        _typansichten[schluessel] = zwischen;
        return zwischen;
    }

    /// <summary>
    /// _gewaehlt only decides whether a view is wanted. The lookup itself uses _daten.Typ and
    /// _daten.Bezeichner.
    /// </summary>
    private KaeltemaschineTypkennfeldAnsicht GewaehlteTypansicht =>
        string.IsNullOrEmpty(_gewaehlt) ? null : Typansicht(_daten.Typ, _daten.Bezeichner);

    /// <summary>
    /// Yields a view only when _typwahlPlatz is set and lies within the name list. For example,
    /// with 3 names, only places 0 to 2 work. The lookup uses the fixed type "Typkennfeld" with the
    /// chosen name.
    /// </summary>
    private KaeltemaschineTypkennfeldAnsicht TypwahlAnsicht =>
        _typwahlPlatz is { } p && Typkennfeldnamen != null && p >= 0 && p < Typkennfeldnamen.Count
            ? Typansicht("Typkennfeld", Typkennfeldnamen[p])
            : null;

    /// <summary>
    /// Ob zum geöffneten Eintrag eine Typkennfeldansicht vorliegt.
    /// </summary>
    public bool TypkennfeldSichtbar => GewaehlteTypansicht != null;

    /// <summary>
    /// Ob eine Typkennfeldliste gerade befragt wird.
    /// </summary>
    public bool TypvorschauSichtbar => _typwahl != Typwahl.Zu && TypwahlAnsicht != null;

    /// <summary>
    /// Builds one Typkennfeld block, keyed by kennung. The chart tab is added only if at least one
    /// of Bild1 and Bild2 exists, and the table only if there are rows. The Nachsatz holds the
    /// Teillast values and the hint when they are not empty.
    /// </summary>
    private RenderFragment Typkennfeldblock(KaeltemaschineTypkennfeldAnsicht a, string kennung) => builder =>
    {
        // When no tab has been chosen yet for this kennung, the first image tab "BILD1" is active.
        var aktiv = _typreiter.TryGetValue(kennung, out var gewaehlt) ? gewaehlt : "BILD1";
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kaeltemaschine-typkennfeld");
        builder.AddAttribute(2, "data-kennung", kennung);
        builder.OpenComponent<Kennfeldblock>(3);
        builder.AddComponentParameter(4, "Kennung", kennung + "-feld");
        builder.AddComponentParameter(5, "Herkunft", WindowsFormsApplication1.MyResource.Resource.KM_HERKUNFT_TYPKENNFELD);
        builder.AddComponentParameter(6, "Nennpunkt", a.Nennwerte);
        builder.AddComponentParameter(7, "Bild", a.Bild1 != null || a.Bild2 != null ? Typbild(a, kennung, aktiv) : null);
        builder.AddComponentParameter(8, "Tafel", a.Zeilen.Count > 0 ? Typtafel(a) : null);
        // Nachsatz is passed as a RenderFragment attribute. It gets its own builder, so its
        // sequence numbers start again at 0.
        builder.AddAttribute(9, "Nachsatz", (RenderFragment)(nachsatz =>
        {
            if (a.Teillast.Count > 0)
            {
                nachsatz.OpenComponent<Stammblattwerte>(0);
                nachsatz.AddComponentParameter(1, "Werte", a.Teillast);
                nachsatz.CloseComponent();
            }
            if (a.Hinweis.Length > 0)
            {
                nachsatz.OpenElement(2, "p");
                nachsatz.AddAttribute(3, "class", "epos-leisezeile epos-kaeltemaschine-typhinweis");
                nachsatz.AddContent(4, a.Hinweis);
                nachsatz.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// AktivChanged stores the chosen tab key under this kennung in _typreiter. The next render of
    /// Typkennfeldblock then reads it back as the active tab.
    /// </summary>
    private RenderFragment Typbild(KaeltemaschineTypkennfeldAnsicht a, string kennung, string aktiv) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kaeltemaschine-kennlinienbild");
        builder.OpenComponent<Reiter>(2);
        builder.AddComponentParameter(3, "Bezeichnung", Texte.TypkennfeldBild);
        builder.AddComponentParameter(4, "Kennung", kennung);
        builder.AddComponentParameter(5, "Aktiv", aktiv);
        builder.AddComponentParameter(6, "AktivChanged",
            EventCallback.Factory.Create<string>(this, (string w) => { _typreiter[kennung] = w; }));
        builder.AddAttribute(7, "KindInhalt", (RenderFragment)(blaetter =>
        {
            // Both sheets are always added, even when one model is null. A null model goes to
            // DiagrammSvg together with PlatzhalterText. The keys "BILD1" and "BILD2" must match
            // the default in Typkennfeldblock.
            Bildblatt(blaetter, 0, "BILD1", a.Reiter1, a.Bild1, kennung + "-bild1");
            Bildblatt(blaetter, 1, "BILD2", a.Reiter2, a.Bild2, kennung + "-bild2");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// The region isolates the inner sequence numbers, like the other row helpers. titel is used
    /// both as the sheet title and as the chart's Bezeichnung.
    /// </summary>
    private void Bildblatt(RenderTreeBuilder builder, int bereich, string schluessel, string titel,
                           WindowsFormsApplication1.Zeichnung.Zeichenmodell modell, string kennung)
    {
        builder.OpenRegion(bereich);
        builder.OpenComponent<Reiterblatt>(0);
        builder.AddComponentParameter(1, "Schluessel", schluessel);
        builder.AddComponentParameter(2, "Titel", titel);
        builder.AddAttribute(3, "KindInhalt", (RenderFragment)(bild =>
        {
            bild.OpenComponent<DiagrammSvg>(0);
            bild.AddComponentParameter(1, "Modell", modell);
            bild.AddComponentParameter(2, "Kennung", kennung);
            bild.AddComponentParameter(3, "Bezeichnung", titel);
            bild.AddComponentParameter(4, "PlatzhalterText", Texte.PlatzhalterKennlinienbild);
            bild.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
