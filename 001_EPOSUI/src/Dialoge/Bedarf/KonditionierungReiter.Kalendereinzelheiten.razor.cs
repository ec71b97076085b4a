/*
 * Builds the detail block under a calendar card for one conditioning size, plus the helpers that
 * format its values. The detail block renders in this order: an optional hourly values editor,
 * then one of three things, then a week strip, then the card content without its own details.
 * Those three are a status list over all card sizes for zones, the preset bar for non-zones, or a
 * copy-from-source panel. The week strip draws 168 hourly values as a 7×24 grid shaded in five
 * levels between the smallest and largest value. Pressing and releasing the mouse on its cells
 * goes to the week brush handlers. The fields _kopierenOffen, _kopierPlatz and _wlPinsel are set
 * by event callbacks, so each change is followed by a re-render that reads them again.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KonditionierungReiter : ComponentBase
{
    // ---------------------------------------------------------------------
    // Einzelheiten je Karte
    // ---------------------------------------------------------------------

    /// <summary>
    /// Die Einzelheiten der Kalenderkarte einer Größe: die Werte je Stunde, der Zustand
    /// (auf der Zone je Größe), die Vorgabenleiste oder das Kopieren aus einer anderen Quelle,
    /// darunter die Wochenleiste und die Kalenderkarte mit den Vorlagen.
    /// </summary>
    private RenderFragment KalenderEinzelheiten(GebaeudebereichTexte t, KonditionierungGroesse g) => __builder =>
    {
        // Outer wrapper; it is closed only at the very end, after the week strip and the card
        // content, so both sit inside it.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-kond-kal-einzelheiten");
        // The hourly values editor and its heading are rendered only when MitEinzelheiten is true;
        // everything below is rendered either way.
        if (MitEinzelheiten)
        {
            __builder.OpenElement(2, "h4");
            __builder.AddAttribute(3, "class", "epos-kond-abschnitt-titel epos-kalb-werte-titel");
            __builder.AddContent(4, Texte.LabelKalbWerteJeStunde);
            __builder.CloseElement();
            __builder.OpenComponent<KalenderkarteInhalt>(5);
            __builder.AddComponentParameter(6, "Bearbeitung", Bearbeitung);
            __builder.AddComponentParameter(7, "Groesse", g);
            __builder.AddComponentParameter(8, "Texte", Texte);
            __builder.AddComponentParameter(9, "Rastertexte", HuelleTexte.Uebergabe.Raster);
            __builder.AddComponentParameter(10, "Lesemodus", Lesemodus);
            __builder.AddComponentParameter(11, "Geaendert", InhaltGeaendert);
            __builder.AddComponentParameter(12, "FehlerZustand", FehlerZustand);
            // Refusal messages from the child editor are passed on to this component's Verweigert
            // handler.
            __builder.AddComponentParameter(13, "Verweigert", EventCallback.Factory.Create<string>(this, nachricht => Verweigert(nachricht)));
            __builder.AddComponentParameter(14, "EntprellungMs", EntprellungMs);
            // The key joins the edit anchor, a fixed marker and the numeric size, so a different
            // size or anchor makes Blazor build a fresh KalenderkarteInhalt instead of reusing the
            // old instance and its state.
            __builder.SetKey(Bearbeitung.Ankeranfang + "|i|" + (int)g);
            __builder.CloseComponent();
        }

        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "epos-kond-kal-aktionen");
        // data-groesse carries the numeric enum value, e.g. the size cast to int, so styles or
        // scripts can tell the action blocks apart.
        __builder.AddAttribute(17, "data-groesse", (int)g);
        // Zones get one status row per card size; everything else gets a single status line for
        // the current size g.
        if (Bearbeitung.IstZone)
        {
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "epos-kond-zonenzustand");
            __builder.AddAttribute(20, "role", "group");
            __builder.AddAttribute(21, "aria-label", Texte.LabelZoneKalender);
            // One row is rendered for every entry in Kartengroessen, not only for g; the row of g
            // gets the active class.
            foreach (var groesse in Kartengroessen)
            {
                __builder.OpenElement(22, "div");
                __builder.AddAttribute(23, "class", "epos-kond-zonenzeile " + (groesse == g ? "epos-kond--aktiv" : ""));
                __builder.AddAttribute(24, "data-groesse", (int)groesse);
                // Keying each row by its size lets Blazor match rows across renders even if the
                // size list changes order or length.
                __builder.SetKey(groesse);
                __builder.OpenElement(25, "span");
                __builder.AddAttribute(26, "class", "epos-kond-zonenzeile-name");
                __builder.AddContent(27, Bearbeitung.Groessenname(groesse));
                __builder.CloseElement();
                __builder.OpenElement(28, "span");
                __builder.AddAttribute(29, "class", "epos-kond-zonenzeile-zustand");
                __builder.AddContent(30, Bearbeitung.Zonenzustand(groesse));
                __builder.CloseElement();
                // The reason line, and possibly the take-over button, appear only for sizes where
                // VomGebaeude reports true.
                if (Bearbeitung.VomGebaeude(groesse))
                {
                    __builder.OpenElement(31, "span");
                    __builder.AddAttribute(32, "class", "epos-leisezeile epos-kond-zonenzeile-grund");
                    __builder.AddContent(33, Texte.GrundVomGebaeude);
                    __builder.CloseElement();
                    // The button also needs edit mode and the VomGebaeude action being offered;
                    // otherwise only the reason is shown.
                    if (!Lesemodus && Bearbeitung.Bietet(KonditionierungHandlung.VomGebaeude))
                    {
                        __builder.OpenElement(34, "button");
                        __builder.AddAttribute(35, "type", "button");
                        __builder.AddAttribute(36, "class", "epos-knopf epos-kond-vomgebaeude");
                        // The foreach variable is a fresh variable per iteration, so each button's
                        // lambda passes its own row's size.
                        __builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VomGebaeudeUebernehmen(groesse)));
                        __builder.AddContent(38, Texte.KnopfUebernehmenAnpassen);
                        __builder.CloseElement();
                    }
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(39, "p");
            __builder.AddAttribute(40, "class", "epos-kond-kal-zustand");
            // The marker kind is computed from the edit state and size for styling.
            __builder.AddAttribute(41, "data-marke", Markenart(Bearbeitung, g));
            // KalZustand is a format string whose first placeholder gets the current status of g,
            // formatted with the current culture.
            __builder.AddContent(42, string.Format(System.Globalization.CultureInfo.CurrentCulture, t.KalZustand, Bearbeitung.Zustand(g)));
            __builder.CloseElement();
        }
        // Non-zones always get the matrix reduced to its preset bar. Zones get the copy panel only
        // in edit mode and when transfer is available. A read-only zone gets neither.
        if (!Bearbeitung.IstZone)
        {
            __builder.OpenComponent<KonditionierungMatrix>(43);
            __builder.AddComponentParameter(44, "Bearbeitung", Bearbeitung);
            __builder.AddComponentParameter(45, "Texte", Texte);
            __builder.AddComponentParameter(46, "HuelleTexte", HuelleTexte);
            __builder.AddComponentParameter(47, "Lesemodus", Lesemodus);
            __builder.AddComponentParameter(48, "Altweg", Altweg);
            __builder.AddComponentParameter(49, "Bereichstexte", t);
            __builder.AddComponentParameter(50, "NurVorgabenleiste", true);
            __builder.AddComponentParameter(51, "Geaendert", Geaendert);
            // Errors from the matrix arrive as a message with a flag and go to BeiFehler.
            __builder.AddComponentParameter(52, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
            __builder.CloseComponent();
        }
        else if (!Lesemodus && Bearbeitung.MitUebertragung)
        {
            __builder.OpenElement(53, "div");
            __builder.AddAttribute(54, "class", "epos-kond-kal-kopieren");
            __builder.OpenElement(55, "button");
            __builder.AddAttribute(56, "type", "button");
            __builder.AddAttribute(57, "class", "epos-knopf epos-kond-kal-kopieren-oeffnen");
            // aria-expanded mirrors _kopierenOffen so assistive tools know whether the source
            // panel is shown.
            __builder.AddAttribute(58, "aria-expanded", _kopierenOffen ? "true" : "false");
            __builder.AddAttribute(59, "title", t.KalKopierenHinweis);
            // Each click flips _kopierenOffen; the callback's re-render then shows or hides the
            // panel below.
            __builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _kopierenOffen = !_kopierenOffen));
            __builder.AddContent(61, t.KalKopieren);
            __builder.CloseElement();
            if (_kopierenOffen)
            {
                __builder.OpenElement(62, "div");
                __builder.AddAttribute(63, "class", "epos-kond-kal-kopieren-feld");
                __builder.AddAttribute(64, "role", "group");
                __builder.AddAttribute(65, "aria-label", t.KalKopieren);
                __builder.OpenComponent<Auswahlfeld>(66);
                __builder.AddComponentParameter(67, "Bezeichnung", t.KalKopierenQuelle);
                __builder.AddComponentParameter(68, "Eintraege", Kopiereintraege);
                __builder.AddComponentParameter(69, "Auswahl", _kopierPlatz);
                __builder.AddComponentParameter(70, "Platzhalter", "—");
                // The chosen entry is stored in _kopierPlatz; the probe and the OK button appear
                // only while it is not null.
                __builder.AddComponentParameter(71, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, p => _kopierPlatz = p));
                __builder.CloseComponent();
                __builder.OpenElement(72, "p");
                __builder.AddAttribute(73, "class", "epos-leisezeile");
                __builder.AddContent(74, t.KalKopierenHinweis);
                __builder.CloseElement();
                if (_kopierPlatz is not null)
                {
                    // The copy probe is computed during every render while a source is selected,
                    // so the message or preview always follows the current selection.
                    var probe = Bearbeitung.KopierProbe(Kopierquelle(_kopierPlatz));
                    // A failed probe shows its message as an alert in place of the preview; the OK
                    // button is rendered in both cases.
                    if (!probe.Ok)
                    {
                        __builder.OpenElement(75, "p");
                        __builder.AddAttribute(76, "class", "epos-kond-feldmeldung");
                        __builder.AddAttribute(77, "role", "alert");
                        __builder.AddContent(78, probe.Meldung);
                        __builder.CloseElement();
                    }
                    else
                    {
                        __builder.OpenComponent<KalenderUebertragungVorschau>(79);
                        __builder.AddComponentParameter(80, "Zeilen", probe.Zeilen);
                        __builder.AddComponentParameter(81, "Texte", UebertragenTexte);
                        // The size name lookup is handed to the preview as a delegate bound to
                        // Bearbeitung.
                        __builder.AddComponentParameter(82, "Groessenname", new Func<KonditionierungGroesse, string>(Bearbeitung.Groessenname));
                        __builder.CloseComponent();
                    }
                    __builder.OpenElement(83, "div");
                    __builder.AddAttribute(84, "class", "epos-zeilenknoepfe");
                    __builder.OpenElement(85, "button");
                    __builder.AddAttribute(86, "type", "button");
                    __builder.AddAttribute(87, "class", "epos-knopf epos-knopf--primaer epos-kond-kal-kopieren-ok");
                    // A null attribute value is left out by Blazor, so aria-disabled appears only
                    // when the probe reports no change; the click is still wired to Kopieren
                    // either way.
                    __builder.AddAttribute(88, "aria-disabled", probe.Aendert ? null : "true");
                    __builder.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Kopieren));
                    __builder.AddContent(90, t.KalKopierenOk);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        // This closes the actions block; the week strip and card content follow inside the outer
        // wrapper.
        __builder.CloseElement();
        __builder.AddContent(91, Wochenleiste(t, g));
        // Below it the calendar card of the size, without its own details: the template choice,
        // saving as a template and the preview.
        __builder.AddContent(92, KarteInhalt(g, false));
        __builder.CloseElement();
    };

    /// <summary>
    /// Formats one day-type value. Null gives a dash and NaN gives the "off" text. Otherwise the
    /// value is rounded to two decimals and the unit for the size and row is appended after a space
    /// if it is non-empty. Example: 21.456 with unit "K" gives the display text of 21.46 followed
    /// by " K".
    /// </summary>
    private string Tagtypwert(KonditionierungGroesse g, double? w, KonditionierungZeile z)
    {
        if (w is null) return "—";
        if (double.IsNaN(w.Value)) return Texte.ZelleAus;
        var einheit = KonditionierungMatrix.Einheit(g, z);
        return EPOS.UI.Standards.Zahlen.Anzeigetext(Math.Round(w.Value, 2), null)
             + (einheit is { Length: > 0 } ? " " + einheit : "");
    }

    /// <summary>Der Text zu einem Kalendertag der Größe — Samstag und Sonntag getrennt, wo die Größe sie getrennt führt.</summary>
    private string Tageswerte(KonditionierungGroesse g, JahreskalenderTag tag)
    {
        // Texts for the day-type labels come from Bereichstexte, and the size name is placed
        // before every result.
        var t = Bereichstexte;
        var prefix = Bearbeitung.Groessenname(g) + ": ";
        (double Sa, double So)? je = Bearbeitung.WochenendeJeTag(g);
        // Saturday uses the separate value if there is one, else the shared weekend row value.
        string Sa() => je is { } p ? Tagtypwert(g, p.Sa, KonditionierungZeile.Wochenende)
                                   : Tagtypwert(g, Bearbeitung.Wert(g, KonditionierungZeile.Wochenende), KonditionierungZeile.Wochenende);
        // Sunday falls back to the Saturday text when the days are not kept apart. Both local
        // functions run only in the branch that uses them.
        string So() => je is { } p2 ? Tagtypwert(g, p2.So, KonditionierungZeile.Wochenende) : Sa();

        // Workdays show day and night values plus the night window. Saturday-like days use Sa and
        // holiday or Sunday-like days use So. Holidays off school use the Ferien row, and
        // out-of-season or off days show the off text. Any other day type yields an empty string,
        // with no size name.
        return tag.Art switch
        {
            JahreskalenderTagtyp.Werktag =>
                prefix
                + $"{t.KalTtTag} {Tagtypwert(g, Bearbeitung.Wert(g, KonditionierungZeile.Tag), KonditionierungZeile.Tag)}"
                + $" · {t.KalTtNacht} {Tagtypwert(g, Bearbeitung.Wert(g, KonditionierungZeile.Nacht), KonditionierungZeile.Nacht)}"
                + $" ({Nachtfenster(g)})",
            JahreskalenderTagtyp.Wochenendtag or JahreskalenderTagtyp.WieSamstag => prefix + Sa(),
            JahreskalenderTagtyp.Feiertag or JahreskalenderTagtyp.WieSonntag => prefix + So(),
            JahreskalenderTagtyp.Ferien =>
                prefix + Tagtypwert(g, Bearbeitung.Wert(g, KonditionierungZeile.Ferien), KonditionierungZeile.Ferien),
            JahreskalenderTagtyp.AusserhalbSaison or JahreskalenderTagtyp.Aus =>
                prefix + Texte.ZelleAus,
            _ => "",
        };
    }

    /// <summary>Das Nachtfenster der Größe als „21–5".</summary>
    private string Nachtfenster(KonditionierungGroesse g)
    {
        // The night window comes from the Nacht row's start and end of size g.
        var (von, bis) = Bearbeitung.Zeiten(g, KonditionierungZeile.Nacht);
        // If either end is missing the window shows a dash. Otherwise both numbers are joined by
        // an en dash, e.g. 21 and 5 become "21–5".
        return von is null || bis is null
            ? "—"
            : $"{von.Value.ToString(System.Globalization.CultureInfo.CurrentCulture)}–{bis.Value.ToString(System.Globalization.CultureInfo.CurrentCulture)}";
    }

    // ---------------------------------------------------------------------
    // Wochenleiste — ein Blick in die Standardwoche (Zeile = Tag, Zelle = Stunde)
    // ---------------------------------------------------------------------

    /// <summary>
    /// Die Wochenleiste der Größe — die 168 Stunden der Standardwoche als Farbleiste, eine
    /// Zeile je Tag, eine Zelle je Stunde, abgestuft zwischen kleinstem und größtem Wert.
    /// Wo der Wochenpinsel geht, steht darüber seine Wertauswahl.
    /// </summary>
    private RenderFragment Wochenleiste(GebaeudebereichTexte t, KonditionierungGroesse g) => __builder =>
    {
        // The title format receives the size name as its only argument and is reused as the
        // section and grid label.
        var titel = string.Format(System.Globalization.CultureInfo.CurrentCulture, t.KalWl, Bearbeitung.Groessenname(g));
        // The preview week is expected to hold 168 hourly values, 7 days × 24 hours; any other
        // length counts as no week.
        var woche = Bearbeitung.Vorschauwoche(g);
        __builder.OpenElement(0, "section");
        __builder.AddAttribute(1, "class", "epos-gebg-karte epos-kond-bkarte epos-kond-wl-karte");
        __builder.AddAttribute(2, "data-karte", "wochenleiste");
        __builder.AddAttribute(3, "data-groesse", (int)g);
        __builder.AddAttribute(4, "aria-label", titel);
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "epos-kond-bkarte-kopf");
        __builder.OpenElement(7, "h3");
        __builder.AddAttribute(8, "class", "epos-gebg-untertitel epos-kond-bkarte-titel");
        __builder.AddContent(9, titel);
        __builder.CloseElement();
        __builder.OpenElement(10, "span");
        __builder.AddAttribute(11, "class", "epos-kond-bkarte-hinweis");
        __builder.AddContent(12, t.KalWlHinweis);
        __builder.CloseElement();
        __builder.CloseElement();
        // The brush picker appears only when the brush is enabled and a full 168-value week
        // exists.
        if (MitWochenpinsel && woche is { Length: 168 })
        {
            // A non-null lock reason disables the picker and replaces the hint text below it.
            var pinselsperre = WochenpinselSperre(g, t);
            __builder.OpenElement(13, "div");
            __builder.AddAttribute(14, "class", "epos-kond-wl-pinselwahl");
            // The selected brush value is written with invariant culture, or as an empty string
            // when none is chosen.
            __builder.AddAttribute(15, "data-pinsel", _wlPinsel is { } wp ? wp.ToString(System.Globalization.CultureInfo.InvariantCulture) : "");
            __builder.OpenComponent<Auswahlfeld>(16);
            __builder.AddComponentParameter(17, "Bezeichnung", t.KalWlPinsel);
            __builder.AddComponentParameter(18, "Eintraege", Wochenpinseleintraege(g));
            __builder.AddComponentParameter(19, "Auswahl", _wlPinsel);
            __builder.AddComponentParameter(20, "Platzhalter", t.KalWlPinselOhne);
            __builder.AddComponentParameter(21, "Aktiv", pinselsperre is null);
            __builder.AddComponentParameter(22, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, p => _wlPinsel = p));
            __builder.CloseComponent();
            __builder.OpenElement(23, "span");
            __builder.AddAttribute(24, "class", "epos-leisezeile");
            __builder.AddContent(25, pinselsperre ?? t.KalWlPinselHinweis);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // A null or wrongly sized week shows a message instead of the grid. The size's own empty
        // reason is preferred, with the generic empty text as fallback.
        if (woche is not { Length: 168 })
        {
            var leergrund = Bearbeitung.VorschauLeergrund(g);
            __builder.OpenElement(26, "p");
            __builder.AddAttribute(27, "class", "epos-leisezeile epos-kond-wl-leer");
            __builder.AddContent(28, string.IsNullOrEmpty(leergrund) ? t.KalWlLeer : leergrund);
            __builder.CloseElement();
        }
        else
        {
            // NaN marks switched-off hours, so those are left out before taking the minimum and
            // maximum.
            var werte = woche.Where(x => !double.IsNaN(x)).ToArray();
            // If every hour is off, min and max stay 0 and the scale line shows the off text.
            var min = werte.Length == 0 ? 0 : werte.Min();
            var max = werte.Length == 0 ? 0 : werte.Max();
            // Short weekday names come as one semicolon-separated string, in grid order.
            var tage = Texte.WochentageKurz.Split(';');
            var einheit = KonditionierungMatrix.Einheit(g, KonditionierungZeile.Tag);
            __builder.OpenElement(29, "div");
            __builder.AddAttribute(30, "class", "epos-kond-wl");
            __builder.AddAttribute(31, "role", "img");
            __builder.AddAttribute(32, "aria-label", titel);
            __builder.OpenElement(33, "span");
            __builder.AddAttribute(34, "class", "epos-kond-wl-ecke");
            __builder.AddAttribute(35, "aria-hidden", "true");
            __builder.CloseElement();
            // The header row has 24 hour cells, but only every third one is labelled: 0, 3, 6 and
            // so on up to 21.
            for (int s = 0; s < 24; s++)
            {
                __builder.OpenElement(36, "span");
                __builder.AddAttribute(37, "class", "epos-kond-wl-stunde");
                __builder.AddAttribute(38, "aria-hidden", "true");
                __builder.AddContent(39, s % 3 == 0 ? s.ToString(System.Globalization.CultureInfo.CurrentCulture) : "");
                __builder.CloseElement();
            }
            for (int d = 0; d < 7; d++)
            {
                // If fewer than seven names are given, the missing days show their index instead.
                var tag = d < tage.Length ? tage[d] : d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                __builder.OpenElement(40, "span");
                __builder.AddAttribute(41, "class", "epos-kond-wl-tag");
                __builder.AddContent(42, tag);
                __builder.CloseElement();
                for (int h = 0; h < 24; h++)
                {
                    // The for-loop variables are copied because a C# for loop shares one variable
                    // across iterations. Without the copies every cell's handlers would see the
                    // final values 7 and 24.
                    var tagIndex = d;
                    var stunde = h;
                    // Values are laid out day by day, so day 2 at hour 5 reads index 2 × 24 + 5 =
                    // 53.
                    var wert = woche[d * 24 + h];
                    // The level is "aus" for NaN. If all values are equal it is the middle level
                    // 2. Otherwise the value's position between min and max is scaled to 0–4 and
                    // rounded, e.g. min 10, max 20, value 17 gives 0.7 × 4 = 2.8, level 3.
                    // Math.Round rounds halves to even, so 2.5 becomes 2.
                    var stufe = double.IsNaN(wert) ? "aus" : (max - min < 1e-9 ? 2 : (int)Math.Round((wert - min) / (max - min) * 4)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // The cell tooltip format gets the day name, the start hour, the end hour and
                    // the value with its unit, or the off text.
                    var titelZelle = string.Format(System.Globalization.CultureInfo.CurrentCulture, t.KalWlZelle, tag, h, h + 1,
                        double.IsNaN(wert) ? Texte.ZelleAus : EPOS.UI.Standards.Zahlen.Anzeigetext(Math.Round(wert, 2), null) + (einheit.Length > 0 ? " " + einheit : ""));
                    __builder.OpenElement(43, "span");
                    // The brush class marks cells as paintable only while a brush value is
                    // selected.
                    __builder.AddAttribute(44, "class", "epos-kond-wl-zelle " + (_wlPinsel is not null ? "epos-kond-wl-zelle--pinsel" : ""));
                    __builder.AddAttribute(45, "data-stufe", stufe);
                    __builder.AddAttribute(46, "data-tag", d);
                    __builder.AddAttribute(47, "data-stunde", h);
                    __builder.AddAttribute(48, "title", titelZelle);
                    // Mouse down passes this cell to WochenpinselAnker and mouse up passes the
                    // size and cell to WochenpinselMalen. Both are wired on every cell whether or
                    // not a brush is selected.
                    __builder.AddAttribute(49, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, () => WochenpinselAnker(tagIndex, stunde)));
                    __builder.AddAttribute(50, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, () => WochenpinselMalen(g, tagIndex, stunde)));
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
            __builder.OpenElement(51, "p");
            __builder.AddAttribute(52, "class", "epos-leisezeile epos-kond-wl-skala");
            // The scale line fills the format with the rounded minimum, the rounded maximum and
            // the unit; both ends show the off text when no hour has a value.
            __builder.AddContent(53, string.Format(System.Globalization.CultureInfo.CurrentCulture, t.KalWlSkala, (werte.Length == 0 ? Texte.ZelleAus : EPOS.UI.Standards.Zahlen.Anzeigetext(Math.Round(min, 2), null)), (werte.Length == 0 ? Texte.ZelleAus : EPOS.UI.Standards.Zahlen.Anzeigetext(Math.Round(max, 2), null)), einheit));
            __builder.CloseElement();
        }
        __builder.CloseElement();
    };

    /// <summary>Der Wochenpinsel — nur außerhalb des Lesemodus, nicht auf dem alten Weg und mit Kalenderbedienung.</summary>
    private bool MitWochenpinsel => !Lesemodus && !Altweg && Bearbeitung.MitKalenderbedienung;

    /// <summary>
    /// Warum der Wochenpinsel gesperrt ist: kein angelegter Kalender oder keine Standardwoche
    /// (<see cref="KonditionierungHandlung.Standardwoche"/>).
    /// <c>null</c> — das Feld beschreibbar.
    /// </summary>
    private string? WochenpinselSperre(KonditionierungGroesse g, GebaeudebereichTexte t)
    {
        // A lock reason is returned unless the size has a calendar in the Angelegt state and the
        // Standardwoche action is offered. Only then is the result null and the brush usable.
        var k = Bearbeitung.Kalender(g);
        return k is null || k.Zustand != KonditionierungZustand.Angelegt
            ? t.KalWlPinselGesperrt
            : Bearbeitung.Bietet(KonditionierungHandlung.Standardwoche) ? null : t.KalWlPinselGesperrt;
    }
}
