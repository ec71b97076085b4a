/*
 * Renders a 365-day year as a CSS grid of 53 week columns and seven weekday rows, with a month row
 * and one row per track of bars above it, a legend below and buttons for choosing a size and a
 * brush. All data comes in through parameters, and user choices go out only through the callbacks
 * GroesseChanged, PinselChanged, Gemalt and Beruehrt, so the parent must pass the new Groesse or
 * Pinsel back in before the highlight moves. Mouse drags and Shift+arrow selections are kept in
 * private fields between renders. ImZug reads those fields to mark the pending range, and
 * Losgelassen or Geklickt turn them into a JahreskalenderStrich through Malen. Keyboard focus uses
 * a roving tabindex over the captured cell references.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Baustein <see cref="Jahreskalender"/> zeigt ein Kalenderjahr als Raster aus Wochen und Wochentagen.
/// <br/>
/// Über dem Raster stehen die Monate und die <see cref="Spuren"/> mit ihren Balken, darunter die Legende.
/// Mit dem gewählten <see cref="Pinsel"/> malt man einen Zug Tage; <see cref="Gemalt"/> meldet ihn dem Verbund.
/// Der Baustein speichert nichts selbst.
/// </summary>
public class Jahreskalender : ComponentBase
{
    /// <summary>
    /// Die 365 Tage des Jahres.
    /// </summary>
    [Parameter]
    public IReadOnlyList<JahreskalenderTag> Tage {
        get;
        set;
    } = Array.Empty<JahreskalenderTag>();

    /// <summary>
    /// Die Kopfzeile. Bleibt sie leer, setzt der Baustein sie aus <see cref="JahreskalenderTexte.Kopf"/> und dem
    /// Wochentag des 1. Januar zusammen.
    /// </summary>
    [Parameter]
    public string Kopfzeile {
        get;
        set;
    }

    /// <summary>
    /// Der Wochentag des 1. Januar: 0 Montag … 6 Sonntag.
    /// </summary>
    [Parameter]
    public int WochentagErsterJanuar {
        // The default of 6 means Sunday; the grid arithmetic folds the value into 0…6 through W0.
        get;
        set;
    } = 6;

    /// <summary>
    /// Die Zahl der Wochen, über die der Jahreskalender reicht.
    /// </summary>
    public const int WOCHEN = 53;

    /// <summary>Die Tage je Monat eines Gemeinjahres.</summary>
    private static readonly int[] TageJeMonat = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    /// <summary>
    /// Brushes shown in the size group, in this order; the Ferien brush has its own building group
    /// in BuildRenderTree.
    /// </summary>
    private static readonly JahreskalenderPinsel[] PINSEL_DER_GROESSE = { JahreskalenderPinsel.WieSamstag, JahreskalenderPinsel.WieSonntag, JahreskalenderPinsel.Aus, JahreskalenderPinsel.Werktag };

    /// <summary>Die Reihenfolge der Legende.</summary>
    private static readonly JahreskalenderTagtyp[] LEGENDENFOLGE =
        { JahreskalenderTagtyp.Werktag, JahreskalenderTagtyp.Wochenendtag, JahreskalenderTagtyp.Feiertag,
          JahreskalenderTagtyp.Ferien, JahreskalenderTagtyp.WieSamstag, JahreskalenderTagtyp.WieSonntag,
          JahreskalenderTagtyp.Aus, JahreskalenderTagtyp.Ausnahme, JahreskalenderTagtyp.AusserhalbSaison };

    /// <summary>
    /// Last day passed to Beruehrt, so Melden reports a day only once while the pointer or focus
    /// stays on it.
    /// </summary>
    private int? _beruehrt;
    /// <summary>
    /// Start of a Shift+arrow selection. Taste sets it; Escape, a plain arrow key, a click or a
    /// finished drag clear it.
    /// </summary>
    private int? _anker;
    /// <summary>
    /// Day where the mouse button went down; null while no drag is running.
    /// </summary>
    private int? _zugStart;
    /// <summary>
    /// Day the pointer is over during a drag; ImZug marks the days from _zugStart to _zugEnde.
    /// </summary>
    private int? _zugEnde;
    /// <summary>
    /// Button references by day at index tag − 1, filled by the capture in BuildRenderTree so Taste
    /// can move the focus.
    /// </summary>
    private readonly ElementReference[] _zellen = new ElementReference[365];
    /// <summary>
    /// Only this day's button gets tabindex 0, so Tab enters the grid at one cell; it starts at 1
    /// January.
    /// </summary>
    private int _fokus = 1;

    /// <summary>
    /// Die Spuren des Jahres, je mit ihren <see cref="JahreskalenderBalken">Balken</see>; der Baustein zeichnet sie
    /// zwischen die Monatszeile und die Wochentage.
    /// </summary>
    [Parameter]
    public IReadOnlyList<JahreskalenderSpur> Spuren {
        get;
        set;
    } = Array.Empty<JahreskalenderSpur>();

    /// <summary>Die wählbaren Größen mit ihrer Beschriftung; leer gibt es keine Größenknöpfe.</summary>
    [Parameter]
    public IReadOnlyList<(int, string)> Groessen {
        get;
        set;
    } = Array.Empty<(int, string)>();

    /// <summary>Die Texte, die der Baustein zeigt.</summary>
    [Parameter]
    public JahreskalenderTexte Texte {
        get;
        set;
    } = new JahreskalenderTexte();

    /// <summary>
    /// Die gewählte Größe.
    /// </summary>
    [Parameter]
    public int Groesse {
        get;
        set;
    }

    /// <summary>Wird gerufen, wenn man eine andere Größe wählt.</summary>
    [Parameter]
    public EventCallback<int> GroesseChanged {
        get;
        set;
    }

    /// <summary>
    /// Der Pinsel, mit dem der nächste Zug gemalt wird.
    /// </summary>
    [Parameter]
    public JahreskalenderPinsel Pinsel {
        get;
        set;
    }

    /// <summary>Gruppenüberschrift über den Größenknöpfen; leer gilt <see cref="JahreskalenderTexte.Groesse"/>.</summary>
    [Parameter]
    public string GruppeGroesse { get; set; } = "";

    /// <summary>Wird gerufen, wenn man einen anderen Pinsel wählt.</summary>
    [Parameter]
    public EventCallback<JahreskalenderPinsel> PinselChanged {
        get;
        set;
    }

    /// <summary>Wird gerufen, wenn man mit dem Pinsel einen Zug Tage malt.</summary>
    [Parameter]
    public EventCallback<JahreskalenderStrich> Gemalt {
        get;
        set;
    }

    /// <summary>
    /// Die kompakte Darstellung: ohne Kopf und Hinweis, dafür mit der Zeile zur Geltung.
    /// </summary>
    [Parameter]
    public bool Kompakt {
        get;
        set;
    }

    /// <summary>
    /// Wird gerufen, wenn ein Tag mit der Maus oder dem Fokus berührt wird.
    /// </summary>
    [Parameter]
    public EventCallback<int> Beruehrt {
        get;
        set;
    }

    /// <summary>Inhalt, der unter dem Raster steht.</summary>
    [Parameter]
    public RenderFragment UnterRaster {
        get;
        set;
    }

    /// <summary>Der Tag, der den Tastaturfokus hat.</summary>
    public int Fokus => _fokus;

    /// <summary>Nur ein volles Jahr von 365 Tagen wird gemalt.</summary>
    private bool HatTage =>
        Tage.Count == 365;

    /// <summary>
    /// Die Kopfzeile des Verbunds oder, fehlt sie, die aus den Texten gebildete.
    /// </summary>
    private string KopfText =>
        string.IsNullOrEmpty(Kopfzeile)
            ? string.Format(CultureInfo.CurrentCulture, Texte.Kopf, Wochentagname(WochentagErsterJanuar))
            : Kopfzeile;

    /// <summary>
    /// Label and visible title of the size brush group; the group of size buttons above uses
    /// Texte.Groesse directly.
    /// </summary>
    private string GruppeGroesseText =>
        string.IsNullOrEmpty(GruppeGroesse) ? Texte.Groesse : GruppeGroesse;

    /// <summary>Der Wochentag des 1. Januar, auf 0 … 6 gebracht.</summary>
    private int W0 => (WochentagErsterJanuar % 7 + 7) % 7;

    /// <summary>Die Rasterspalte des Tages; Spalte 1 trägt die Beschriftungen.</summary>
    private int Spalte(int tag) => (tag - 1 + W0) / 7 + 2;

    /// <summary>0 Montag … 6 Sonntag.</summary>
    private int Wochentag(int tag) => (tag - 1 + W0) % 7;

    /// <summary>Die Rasterzeile eines Wochentags: unter der Monatszeile und den Spuren.</summary>
    private int Zellzeile(int wochentag) => 2 + Spuren.Count + wochentag;

    /// <summary>Der Tag des Jahres, auf den der 1. des Monats <paramref name="m"/> (0 Januar …) fällt.</summary>
    private static int Monatsanfang(int m)
    {
        // Sums the month lengths before m. For example, m = 2 gives 1 + 31 + 28 = 60, which is 1
        // March. February is fixed at 28 days, so every year is laid out as a common year.
        var tag = 1;
        for (var i = 0; i < m; i++) {
            tag += TageJeMonat[i];
        }
        return tag;
    }

    /// <summary>
    /// Ein Balken über den Jahreswechsel (Beginn nach Ende) zerfällt in zwei Teile; ungültige Tage ergeben keinen.
    /// </summary>
    private static IEnumerable<(int Beginn, int Ende)> Teile(int beginn, int ende)
    {
        // A day outside 1…365 at either end yields no parts, so such a bar is simply not drawn.
        if (beginn < 1 || beginn > 365 || ende < 1 || ende > 365) {
            yield break;
        }
        if (beginn <= ende) {
            yield return (beginn, ende);
            yield break;
        }
        // Wraps over the year end: a bar from 350 to 10 becomes 350–365 and 1–10, two separate
        // grid spans.
        yield return (beginn, 365);
        yield return (1, ende);
    }

    /// <summary>„TT.MM.“ eines Tages im Gemeinjahr.</summary>
    private static string Datum(int tag)
    {
        // Subtracts whole months until the rest fits. For 60, January leaves 29, and since 29 > 28
        // February leaves 1, giving 01.03. The monat < 11 guard stops in December, so 365 gives
        // 31.12.
        var monat = 0;
        var i = tag;
        while (monat < 11 && i > TageJeMonat[monat]) {
            i -= TageJeMonat[monat];
            monat++;
        }
        return i.ToString("00", CultureInfo.InvariantCulture) + "." + (monat + 1).ToString("00", CultureInfo.InvariantCulture) + ".";
    }

    /// <summary>Abgekürzter Monatsname ohne Punkt am Ende.</summary>
    private static string Monatsname(int m) =>
        CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedMonthNames[m].TrimEnd('.');

    /// <summary>Wochentagsname (0 Montag … 6 Sonntag).</summary>
    private static string Wochentagname(int wochentag) =>
        CultureInfo.CurrentUICulture.DateTimeFormat.DayNames[(wochentag % 7 + 1) % 7];

    /// <summary>Wochentagsname abgekürzt, ohne Punkt am Ende.</summary>
    private static string Wochentagkurz(int wochentag) =>
        CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[(wochentag % 7 + 1) % 7].TrimEnd('.');

    /// <summary>
    /// Any type not listed falls to the default arm, AusserhalbSaison among them. WieSamstag,
    /// WieSonntag and Aus reuse the brush texts.
    /// </summary>
    private string Tagtypname(JahreskalenderTagtyp art) =>
        art switch {
            JahreskalenderTagtyp.Werktag => Texte.Werktag,
            JahreskalenderTagtyp.Wochenendtag => Texte.Wochenendtag,
            JahreskalenderTagtyp.Feiertag => Texte.Feiertag,
            JahreskalenderTagtyp.Ferien => Texte.Ferien,
            JahreskalenderTagtyp.Ausnahme => Texte.Ausnahme,
            JahreskalenderTagtyp.WieSamstag => Texte.PinselWieSamstag,
            JahreskalenderTagtyp.WieSonntag => Texte.PinselWieSonntag,
            JahreskalenderTagtyp.Aus => Texte.PinselAus,
            _ => Texte.AusserhalbSaison,
        };

    /// <summary>Der Name, den der Baustein diesem Tagtyp gibt.</summary>
    public string Name(JahreskalenderTagtyp art) => Tagtypname(art);

    /// <summary>
    /// Same mapping as Tagtypname, but with the plural legend texts for the five day kinds; the
    /// three brush-like types keep the brush texts.
    /// </summary>
    private string Legendenname(JahreskalenderTagtyp art) =>
        art switch {
            JahreskalenderTagtyp.Werktag => Texte.LegendeWerktage,
            JahreskalenderTagtyp.Wochenendtag => Texte.LegendeWochenendtage,
            JahreskalenderTagtyp.Feiertag => Texte.LegendeFeiertage,
            JahreskalenderTagtyp.Ferien => Texte.LegendeFerientage,
            JahreskalenderTagtyp.Ausnahme => Texte.LegendeAusnahmen,
            JahreskalenderTagtyp.WieSamstag => Texte.PinselWieSamstag,
            JahreskalenderTagtyp.WieSonntag => Texte.PinselWieSonntag,
            JahreskalenderTagtyp.Aus => Texte.PinselAus,
            _ => Texte.AusserhalbSaison,
        };

    /// <summary>
    /// Any brush not listed, Werktag among them, is labelled with PinselWerktag.
    /// </summary>
    private string Pinselname(JahreskalenderPinsel p) =>
        p switch {
            JahreskalenderPinsel.Ferien => Texte.PinselFerien,
            JahreskalenderPinsel.WieSonntag => Texte.PinselWieSonntag,
            JahreskalenderPinsel.WieSamstag => Texte.PinselWieSamstag,
            JahreskalenderPinsel.Aus => Texte.PinselAus,
            _ => Texte.PinselWerktag,
        };

    private string Zellentext(JahreskalenderTag t)
    {
        // Builds the tooltip and aria-label: short weekday, TT.MM. date and type name, then the
        // source in parentheses if set and the bridge-day text if flagged. Weekday names come from
        // CurrentUICulture, whose DayNames start on Sunday. That is why the name helpers shift by
        // (w + 1) % 7: 0 Monday maps to index 1, and 6 Sunday to index 0.
        var w = Wochentagkurz(Wochentag(t.Tag)) + " " + Datum(t.Tag) + " · " + Tagtypname(t.Art);
        if (!string.IsNullOrEmpty(t.Quelle)) {
            w += " (" + t.Quelle + ")";
        }
        if (t.Brueckentag) {
            w += " · " + Texte.Brueckentag;
        }
        return w;
    }

    /// <summary>Die Zahl der Tage dieses Tagtyps.</summary>
    public int Anzahl(JahreskalenderTagtyp art) =>
        Tage.Count(t => t.Art == art);

    /// <summary>
    /// One brush button. A click only raises PinselChanged through PinselWaehlen; the pressed state
    /// follows the Pinsel parameter on the next render.
    /// </summary>
    private RenderFragment Pinselknopf(JahreskalenderPinsel p) => builder =>
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-jk-pinsel " + (p == Pinsel ? "epos-knopf--gewaehlt" : ""));
        builder.AddAttribute(3, "data-pinsel", (int)p);
        builder.AddAttribute(4, "aria-pressed", p == Pinsel ? "true" : "false");
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PinselWaehlen(p)));
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "epos-jk-muster epos-jk-pinsel-" + (int)p);
        builder.AddAttribute(8, "aria-hidden", "true");
        builder.CloseElement();
        builder.AddContent(9, Pinselname(p));
        builder.CloseElement();
    };

    /// <summary>
    /// Sequence numbers are fixed per call site, as Blazor's diff requires; loops reuse the same
    /// numbers for each item.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-jk " + (Kompakt ? "epos-jk--kompakt" : ""));
        builder.AddAttribute(2, "data-wochentag-jan1", WochentagErsterJanuar);

        // The compact form drops this header and the closing hint, and adds the validity line
        // below the brush bar.
        if (!Kompakt) {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "epos-jk-kopf");
            builder.OpenElement(5, "h4");
            builder.AddAttribute(6, "class", "epos-jk-titel");
            builder.AddContent(7, Texte.Titel);
            builder.CloseElement();
            builder.AddMarkupContent(8, " ");
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "epos-jk-kopfzeile");
            builder.AddContent(11, KopfText);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Anything other than exactly 365 days shows only the empty text, because the toolbar,
        // grid and legend all assume one entry per day.
        if (!HatTage) {
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", "epos-leisezeile epos-jk-leer");
            builder.AddContent(14, Texte.Leer);
            builder.CloseElement();
        } else {
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "epos-jk-leiste");
            // Size buttons appear only when sizes are given; picking the current size does nothing
            // (see GroesseWaehlen).
            if (Groessen.Count > 0) {
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "epos-jk-groessen");
                builder.AddAttribute(19, "role", "group");
                builder.AddAttribute(20, "aria-label", Texte.Groesse);
                foreach (var (g, text) in Groessen) {
                    builder.OpenElement(21, "button");
                    builder.AddAttribute(22, "type", "button");
                    builder.AddAttribute(23, "class", "epos-knopf epos-jk-groesse " + (g == Groesse ? "epos-knopf--gewaehlt" : ""));
                    builder.AddAttribute(24, "data-groesse", g);
                    builder.AddAttribute(25, "aria-pressed", g == Groesse ? "true" : "false");
                    builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GroesseWaehlen(g)));
                    builder.AddContent(27, text);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "epos-jk-pinselwahl");
            builder.AddAttribute(30, "data-pinsel", (int)Pinsel);
            builder.OpenElement(31, "span");
            builder.AddAttribute(32, "class", "epos-jk-pinseltitel");
            builder.AddContent(33, Texte.Pinsel);
            builder.CloseElement();
            builder.AddMarkupContent(34, " ");

            // The Ferien brush sits alone in the building group; the four brushes of
            // PINSEL_DER_GROESSE follow in the size group.
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "epos-jk-pinselgruppe");
            builder.AddAttribute(37, "role", "group");
            builder.AddAttribute(38, "aria-label", Texte.GruppeGebaeude);
            builder.AddAttribute(39, "data-gruppe", "gebaeude");
            builder.OpenElement(40, "span");
            builder.AddAttribute(41, "class", "epos-jk-gruppentitel");
            builder.AddAttribute(42, "aria-hidden", "true");
            builder.AddContent(43, Texte.GruppeGebaeude);
            builder.CloseElement();
            builder.AddMarkupContent(44, " ");
            builder.AddContent(45, Pinselknopf(JahreskalenderPinsel.Ferien));
            builder.CloseElement();
            builder.AddMarkupContent(46, " ");

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "epos-jk-pinselgruppe");
            builder.AddAttribute(49, "role", "group");
            builder.AddAttribute(50, "aria-label", GruppeGroesseText);
            builder.AddAttribute(51, "data-gruppe", "groesse");
            builder.OpenElement(52, "span");
            builder.AddAttribute(53, "class", "epos-jk-gruppentitel");
            builder.AddAttribute(54, "aria-hidden", "true");
            builder.AddContent(55, GruppeGroesseText);
            builder.CloseElement();
            foreach (var p in PINSEL_DER_GROESSE) {
                builder.AddContent(56, Pinselknopf(p));
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            if (Kompakt) {
                builder.OpenElement(57, "p");
                builder.AddAttribute(58, "class", "epos-leisezeile epos-jk-geltung");
                builder.AddContent(59, Texte.Geltung);
                builder.AddContent(60, " ");
                builder.OpenElement(61, "span");
                builder.AddAttribute(62, "class", "epos-jk-nurbreit");
                builder.AddContent(63, Texte.GeltungBedienung);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "epos-jk-rolle");
            builder.OpenElement(66, "div");
            builder.AddAttribute(67, "class", "epos-jk-raster");
            builder.AddAttribute(68, "role", "group");
            builder.AddAttribute(69, "aria-label", Texte.Titel);
            // Leaving the grid drops a running drag, so a button released outside cannot complete
            // it; a Shift anchor stays.
            builder.AddAttribute(70, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, ZugAbbrechen));

            // Each month label spans from the column of its first day to that of the next month's
            // first day. With WochentagErsterJanuar 6 (Sunday), 1 January lands in column (0 + 6)
            // / 7 + 2 = 2 and 2 January in column 3. Day 365 lands in column (364 + 6) / 7 + 2 =
            // 54, so December's end line of 55 closes the last week.
            for (var m = 0; m < 12; m++) {
                var von = Spalte(Monatsanfang(m));
                var bis = m < 11 ? Spalte(Monatsanfang(m + 1)) : 55;
                builder.OpenElement(71, "span");
                builder.AddAttribute(72, "class", "epos-jk-monat");
                // If a month began in the same column as the next one, the span would be empty;
                // Math.Max keeps it at least one column wide.
                builder.AddAttribute(73, "style", "grid-row:1;grid-column:" + von + " / " + Math.Max(bis, von + 1));
                builder.AddAttribute(74, "aria-hidden", "true");
                builder.AddContent(75, Monatsname(m));
                builder.CloseElement();
            }

            // Track s takes grid row s + 2, just below the month row; Zellzeile moves the weekday
            // rows down by Spuren.Count to make room.
            for (var s = 0; s < Spuren.Count; s++) {
                var spur = Spuren[s];
                var zeile = s + 2;
                builder.OpenElement(76, "span");
                builder.AddAttribute(77, "class", "epos-jk-spurname");
                builder.AddAttribute(78, "style", "grid-row:" + zeile + ";grid-column:1");
                builder.AddAttribute(79, "title", spur.Name);
                builder.AddContent(80, spur.Kurz);
                builder.CloseElement();
                builder.AddMarkupContent(81, " ");
                builder.OpenElement(82, "span");
                builder.AddAttribute(83, "class", "epos-jk-spurlinie");
                // The line runs under all 53 week columns, 2 to 54.
                builder.AddAttribute(84, "style", "grid-row:" + zeile + ";grid-column:2 / 55");
                builder.AddAttribute(85, "aria-hidden", "true");
                builder.CloseElement();
                // Teile may split a bar into two parts. The tooltip always shows the bar's whole
                // Beginn–Ende range, while data-beginn and data-ende hold only the part.
                foreach (var balken in spur.Balken) {
                    var erster = true;
                    foreach (var (beginn, ende) in Teile(balken.Beginn, balken.Ende)) {
                        var titel = spur.Name + " · " + (string.IsNullOrEmpty(balken.Text) ? "" : balken.Text + " · ") + Datum(balken.Beginn) + "–" + Datum(balken.Ende);
                        builder.OpenElement(86, "span");
                        builder.AddAttribute(87, "class", "epos-jk-balken epos-jk-spur-" + (int)spur.Art);
                        builder.AddAttribute(88, "data-spur", (int)spur.Art);
                        builder.AddAttribute(89, "data-beginn", beginn);
                        builder.AddAttribute(90, "data-ende", ende);
                        // Spans from the week of beginn through the week of ende; the grid end
                        // line is exclusive, hence + 1.
                        builder.AddAttribute(91, "style", "grid-row:" + zeile + ";grid-column:" + Spalte(beginn) + " / " + (Spalte(ende) + 1));
                        builder.AddAttribute(92, "title", titel);
                        // Only the first part carries the label, and holiday tracks show none,
                        // leaving the text to the tooltip.
                        builder.AddContent(93, erster && spur.Art != JahreskalenderSpurart.Feiertage ? balken.Text : "");
                        builder.CloseElement();
                        erster = false;
                    }
                }
            }

            // Weekday labels go in column 1; with two tracks, Monday sits in row 2 + 2 + 0 = 4.
            for (var w = 0; w < 7; w++) {
                builder.OpenElement(94, "span");
                builder.AddAttribute(95, "class", "epos-jk-wochentag");
                builder.AddAttribute(96, "style", "grid-row:" + Zellzeile(w) + ";grid-column:1");
                builder.AddAttribute(97, "aria-hidden", "true");
                builder.AddContent(98, Wochentagkurz(w));
                builder.CloseElement();
            }

            // Each day becomes a button placed by t.Tag at its weekday row and week column,
            // whatever its position in the list.
            for (var i = 0; i < Tage.Count; i++) {
                var t = Tage[i];
                var tag = t.Tag;
                var text = Zellentext(t);
                builder.OpenElement(99, "button");
                builder.AddAttribute(100, "type", "button");
                // The class combines the type colour, the bridge-day marker and the pending-range
                // marker from ImZug.
                builder.AddAttribute(101, "class", "epos-jk-tag epos-jk-art-" + (int)t.Art + " " + (t.Brueckentag ? "epos-jk-tag--bruecke" : "") + " " + (ImZug(tag) ? "epos-jk-tag--zug" : ""));
                builder.AddAttribute(102, "data-tag", tag);
                builder.AddAttribute(103, "data-art", (int)t.Art);
                // Roving tabindex: only the day in _fokus is reachable with Tab; arrow keys move
                // between days.
                builder.AddAttribute(104, "tabindex", tag == _fokus ? 0 : -1);
                builder.AddAttribute(105, "style", "grid-row:" + Zellzeile(Wochentag(tag)) + ";grid-column:" + Spalte(tag));
                builder.AddAttribute(106, "title", text);
                builder.AddAttribute(107, "aria-label", text);
                // Mouse down starts a drag, mouse over extends it and reports the day, and mouse
                // up finishes a drag over several days; a press on a single day is left to
                // onclick. Each callback is created with this as receiver, so the component
                // re-renders afterwards and the ImZug marks refresh.
                builder.AddAttribute(108, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, () => Gedrueckt(tag)));
                builder.AddAttribute(109, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, () => Ueber(tag)));
                builder.AddAttribute(110, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, () => Losgelassen(tag)));
                builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geklickt(tag)));
                builder.AddAttribute(112, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => Taste(e, tag)));
                builder.AddAttribute(113, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => Fokussiert(tag)));
                // Keys the button by day, so Blazor matches buttons across renders and each
                // captured reference stays with its day.
                builder.SetKey(tag);
                // Stores the reference at tag − 1, which requires Tag to lie in 1…365.
                builder.AddElementReferenceCapture(114, zelle => _zellen[tag - 1] = zelle);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Caller content placed between the grid and the legend.
            builder.AddContent(115, UnterRaster);

            builder.OpenElement(116, "ul");
            builder.AddAttribute(117, "class", "epos-jk-legende");
            foreach (var art in LEGENDENFOLGE) {
                // Ausnahme is listed only when at least one day has it; every other type always
                // appears, even with a count of 0.
                if (art == JahreskalenderTagtyp.Ausnahme && Anzahl(art) == 0) {
                    continue;
                }
                builder.OpenElement(118, "li");
                builder.AddAttribute(119, "data-art", (int)art);
                builder.OpenElement(120, "span");
                builder.AddAttribute(121, "class", "epos-jk-muster epos-jk-art-" + (int)art);
                builder.AddAttribute(122, "aria-hidden", "true");
                builder.CloseElement();
                builder.AddContent(123, Legendenname(art));
                builder.AddContent(124, " ");
                builder.OpenElement(125, "strong");
                builder.AddAttribute(126, "class", "epos-jk-anzahl");
                builder.AddContent(127, Anzahl(art));
                builder.CloseElement();
                builder.CloseElement();
            }
            // The bridge-day entry appears only when some day is flagged.
            if (Tage.Any(t => t.Brueckentag)) {
                builder.OpenElement(128, "li");
                builder.AddAttribute(129, "class", "epos-jk-legende-bruecke");
                builder.OpenElement(130, "span");
                builder.AddAttribute(131, "class", "epos-jk-muster epos-jk-tag--bruecke");
                builder.AddAttribute(132, "aria-hidden", "true");
                builder.CloseElement();
                builder.AddContent(133, Texte.Brueckentag);
                builder.AddContent(134, " ");
                builder.OpenElement(135, "strong");
                builder.AddAttribute(136, "class", "epos-jk-anzahl");
                builder.AddContent(137, Tage.Count(t => t.Brueckentag));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            if (!Kompakt) {
                builder.OpenElement(138, "p");
                builder.AddAttribute(139, "class", "epos-leisezeile epos-jk-hinweis");
                builder.AddContent(140, Texte.Hinweis);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Only a different size raises GroesseChanged; the component never stores the size itself.
    /// </summary>
    private async Task GroesseWaehlen(int g)
    {
        if (g == Groesse) {
            return;
        }
        await GroesseChanged.InvokeAsync(g);
    }

    /// <summary>
    /// Only a different brush raises PinselChanged; Pinsel changes only when the parent passes it
    /// back.
    /// </summary>
    private async Task PinselWaehlen(JahreskalenderPinsel p)
    {
        if (p == Pinsel) {
            return;
        }
        await PinselChanged.InvokeAsync(p);
    }

    /// <summary>
    /// A pending range comes from one of two sources: the mouse drag from _zugStart to _zugEnde, or
    /// else a Shift anchor together with the focused day. For example, anchor 10 with focus 24
    /// marks days 10 to 24, and with neither set nothing is marked. Min and Max make the direction
    /// irrelevant.
    /// </summary>
    private bool ImZug(int tag)
    {
        var aktiv = _zugStart ?? _anker;
        var ende = _zugStart.HasValue ? _zugEnde : _anker.HasValue ? _fokus : default(int?);
        if (aktiv is not int a || ende is not int b) {
            return false;
        }
        return tag >= Math.Min(a, b) && tag <= Math.Max(a, b);
    }

    /// <summary>
    /// Start and end are equal, so a plain press marks one day until the pointer moves on.
    /// </summary>
    private void Gedrueckt(int tag)
    {
        _zugStart = tag;
        _zugEnde = tag;
    }

    /// <summary>
    /// Extends the range only while a drag runs, but reports the hovered day in every case.
    /// </summary>
    private async Task Ueber(int tag)
    {
        if (_zugStart.HasValue) {
            _zugEnde = tag;
        }
        await Melden(tag);
    }

    /// <summary>
    /// Nothing is sent without a listener, and the same day twice in a row is reported once,
    /// because _beruehrt remembers the last report.
    /// </summary>
    private async Task Melden(int tag)
    {
        if (!Beruehrt.HasDelegate || _beruehrt == tag) {
            return;
        }
        _beruehrt = tag;
        await Beruehrt.InvokeAsync(tag);
    }

    /// <summary>
    /// Moves the roving tabindex to the focused day, so later renders keep that cell tabbable, then
    /// reports it.
    /// </summary>
    private async Task Fokussiert(int tag)
    {
        _fokus = tag;
        await Melden(tag);
    }

    /// <summary>Ein Zug über mehrere Tage endet beim Loslassen; ein einzelner Tag bleibt dem Klick.</summary>
    private async Task Losgelassen(int tag)
    {
        // With no drag, or a release on the start day, nothing happens here; the click handler
        // then paints the single day and clears the drag.
        if (_zugStart is not int start || start == tag) {
            return;
        }
        // Clears all pending state before raising Gemalt, so the next render shows no range; the
        // release day takes the focus.
        _zugStart = null;
        _zugEnde = null;
        _anker = null;
        _fokus = tag;
        await Malen(start, tag);
    }

    private async Task Geklickt(int tag)
    {
        // With a Shift anchor the click paints from the anchor to this day, otherwise just this
        // day. For example, anchor 10 plus a click (or Enter, which clicks a button) on 17 gives
        // Malen(10, 17).
        var a = _anker ?? tag;
        _zugStart = null;
        _zugEnde = null;
        _anker = null;
        _fokus = tag;
        await Malen(a, tag);
    }

    /// <summary>
    /// Drops only the mouse drag; the keyboard anchor survives unless Escape also clears it.
    /// </summary>
    private void ZugAbbrechen()
    {
        _zugStart = null;
        _zugEnde = null;
    }

    /// <summary>
    /// Orders the ends so the stroke always runs from low to high: a drag from 20 back to 12 sends
    /// 12…20 with the current brush.
    /// </summary>
    private async Task Malen(int a, int b)
        => await Gemalt.InvokeAsync(new JahreskalenderStrich(Math.Min(a, b), Math.Max(a, b), Pinsel));

    private async Task Taste(KeyboardEventArgs e, int tag)
    {
        // Rows are weekdays and columns are weeks, so up and down move one day and left and right
        // move one week.
        var schritt = e.Key switch {
            "ArrowUp" => -1,
            "ArrowDown" => 1,
            "ArrowLeft" => -7,
            "ArrowRight" => 7,
            _ => 0,
        };
        // Home and End jump to the first or last day; every other key aims at tag + schritt.
        var ziel = e.Key switch {
            "Home" => 1,
            "End" => 365,
            _ => tag + schritt,
        };
        // Escape ends both kinds of selection without moving the focus.
        if (e.Key == "Escape") {
            _anker = null;
            ZugAbbrechen();
            return;
        }
        // Other keys are ignored, and so is a move that stays on the same day, such as Home on day
        // 1. Taste never paints; painting happens only through a click.
        if (ziel == tag || schritt == 0 && e.Key != "Home" && e.Key != "End") {
            return;
        }
        // Clamping holds the edges: ArrowRight on day 362 goes to 365, and ArrowLeft on day 3 goes
        // to 1.
        ziel = Math.Clamp(ziel, 1, 365);
        // Shift keeps the first anchor across several moves, so Shift+Right twice from day 10
        // marks 10 to 24. Without Shift any anchor is dropped.
        if (e.ShiftKey) {
            _anker ??= tag;
        } else {
            _anker = null;
        }
        // _fokus is set first, so the next render gives the target day tabindex 0 even if focusing
        // fails.
        _fokus = ziel;
        // Focusing the captured button fires its onfocus handler, which runs Fokussiert and Melden
        // for the new day. Any exception from FocusAsync is caught and ignored, and _fokus keeps
        // the new day.
        try {
            await _zellen[ziel - 1].FocusAsync();
        } catch (Exception) {
        }
    }
}
