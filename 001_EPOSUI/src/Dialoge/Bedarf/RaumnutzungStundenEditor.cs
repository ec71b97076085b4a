/*
 * Renders one section per day type in RaumnutzungBild.Tagesarten, each with 24 hourly values read
 * from the profile through RaumnutzungBild.Stunden. In read-only mode the values appear as text;
 * otherwise each hour is a Zahlenfeld bounded by the effective limits G. Each hour edit goes
 * through StundeSetzen, which maps the value with RaumnutzungBild.Profilwert, writes it into
 * Profil and then raises Geaendert. In edit mode each day type also gets a paste field and button:
 * the text is held per day type in _einfuegen, and Einfuegen either replaces all hours of that day
 * through RaumnutzungBild.ZeileLesen and StundenSetzen, or stores a message in _meldung for the
 * next render.
 */
using System.Globalization;

using EPOS.UI.Dialoge.Bedarf;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Stundenbearbeitung (§10.3.1, §10.4.3): je ein 24-Felder-Raster
/// nach Tagesart — je Stunde ein Zahlenfeld in den Grenzen der
/// Bedarfsgröße, dazu ein Einfügefeld für den ganzen Tag.
/// </summary>
public class RaumnutzungStundenEditor : ComponentBase
{
    /// <summary>Welche der zwei Raumnutzungen: Teilnehmende oder Geräte.</summary>
    [Parameter]
    public KonditionierungGroesse Groesse { get; set; }

    /// <summary>Welche Profildaten das Editor anzeigt und ändert.</summary>
    [Parameter, EditorRequired]
    public RaumnutzungProfilDaten Profil { get; set; } = new();

    /// <summary>Die Bildgrenzen; <c>null</c> = nach der Größe offen.</summary>
    [Parameter] public RaumnutzungBildgrenzen Grenzen { get; set; }

    /// <summary>Alle Bildbeschriftungen, alle vorbelegt (<see cref="RaumnutzungBildTexte"/>).</summary>
    [Parameter] public RaumnutzungBildTexte Texte { get; set; } = new();

    /// <summary>Das Schlüsselwort „kein Wert" (eingetippt wie angezeigt).</summary>
    [Parameter] public string AusText { get; set; } = "aus";

    /// <summary>
    /// Nur Lesen (§10.4.3): die Werte als Text, ohne Zahlenfelder
    /// und ohne Einfügefeld.
    /// </summary>
    [Parameter] public bool NurLesen { get; set; }

    /// <summary>Meldet jede übernommene Stunde oder Einfügung.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    // Der Einfügetext und seine Meldung je Tagesart:
    private readonly Dictionary<RaumnutzungTagesart, string> _einfuegen = new();
    /// <summary>
    /// Both maps belong to this component instance only. A message is dropped as soon as the paste
    /// text of its day type changes or a paste succeeds, so it stays on screen only while the text
    /// that caused it is unchanged.
    /// </summary>
    private readonly Dictionary<RaumnutzungTagesart, string> _meldung = new();

    /// <summary>Die Bildgrenzen — offen nach der Größe, wenn keine gegeben sind.</summary>
    private RaumnutzungBildgrenzen G => Grenzen ?? RaumnutzungBildgrenzen.Offen(Groesse);

    /// <summary>
    /// The sequence numbers are fixed literals that repeat inside the loops. The SetKey calls on
    /// each section and each hour cell let the diff match those elements by day type and hour
    /// instead of by position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-raumnutzung-stundeneditor");
        builder.AddAttribute(2, "data-groesse", (int)Groesse);
        foreach (RaumnutzungTagesart tagesart in RaumnutzungBild.Tagesarten)
        {
            // The result may be null; then every hour gets a null value, shown as "—" in read-only
            // mode or as an empty input.
            double[] stunden = RaumnutzungBild.Stunden(Profil, Groesse, tagesart);
            builder.OpenElement(3, "section");
            builder.AddAttribute(4, "class", "epos-raumnutzung-stundentag");
            builder.AddAttribute(5, "data-tagesart", (int)tagesart);
            builder.AddAttribute(6, "aria-label", Tagesname(tagesart));
            // SetKey applies to the section element opened just above, keyed by its day type.
            builder.SetKey(tagesart);

            builder.OpenElement(7, "h4");
            builder.AddAttribute(8, "class", "epos-raumnutzung-ueberschrift");
            builder.AddContent(9, Tagesname(tagesart));
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "epos-raumnutzung-stundenraster");
            // Hours run from 0 to 23, so a non-null stunden array must hold at least 24 entries.
            for (int i = 0; i < 24; i++)
            {
                // Copies the loop counter because a for variable is shared by all iterations; a
                // lambda capturing i would see 24 when it runs later.
                int stunde = i;
                // Texte.LabelStunde is a format string with the day name as {0} and the hour as
                // {1}. The result serves as label, field name, data-feld and title.
                string feld = string.Format(CultureInfo.CurrentCulture, Texte.LabelStunde,
                                            Tagesname(tagesart), stunde);
                // RaumnutzungBild.Anzeige turns the stored profile value into the value shown,
                // using the same limits G that StundeSetzen uses to map it back.
                double? wert = stunden != null ? RaumnutzungBild.Anzeige(stunden[stunde], G) : null;

                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "epos-raumnutzung-stunde");
                builder.AddAttribute(15, "data-stunde", stunde);
                builder.SetKey(stunde);

                builder.OpenElement(16, "span");
                builder.AddAttribute(17, "class", "epos-raumnutzung-stunde-kopf");
                builder.AddAttribute(18, "aria-hidden", "true");
                builder.AddContent(19, stunde);
                builder.CloseElement();

                // Read-only mode renders text through Werttext: null becomes "—", NaN becomes
                // AusText, any other number is shown with up to four decimals in the current
                // culture, for example 0.123456 becomes "0.1235".
                if (NurLesen)
                {
                    builder.OpenElement(20, "span");
                    builder.AddAttribute(21, "class", "epos-kond-text");
                    builder.AddAttribute(22, "data-feld", feld);
                    builder.AddAttribute(23, "title", feld);
                    builder.AddContent(24, Werttext(wert));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenComponent<Zahlenfeld>(25);
                    builder.AddComponentParameter(26, "Bezeichnung", feld);
                    builder.AddComponentParameter(27, "Feldname", feld);
                    builder.AddComponentParameter(28, "Min", (double?)G.Min);
                    builder.AddComponentParameter(29, "Max", (double?)G.Max);
                    // The off keyword is passed only when the limits allow the off value;
                    // otherwise an empty string is passed.
                    builder.AddComponentParameter(30, "AusText", G.MitAus ? AusText : "");
                    builder.AddComponentParameter(31, "Wert", wert);
                    builder.AddComponentParameter(32, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => StundeSetzen(tagesart, stunde, w)));
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(34, "p");
            builder.AddAttribute(35, "class", "epos-leisezeile epos-raumnutzung-stunden-einheit");
            builder.AddContent(36, G.Einheit);
            builder.CloseElement();

            // The paste controls and their message exist only in edit mode.
            if (!NurLesen)
            {
                // A null reason means a non-blank paste text is stored for this day type.
                string grund = Einfuegegrund(tagesart);
                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "epos-raumnutzung-einfuegen");

                builder.OpenComponent<Textfeld>(39);
                builder.AddComponentParameter(40, "Bezeichnung",
                    string.Format(CultureInfo.CurrentCulture, Texte.LabelEinfuegen, Tagesname(tagesart)));
                builder.AddComponentParameter(41, "Platzhalter", Texte.PlatzhalterEinfuegen);
                // The paste text is limited to 600 characters.
                builder.AddComponentParameter(42, "Hoechstlaenge", (int?)600);
                // The stored text is passed back on every render, so a typed but not yet applied
                // text survives re-renders.
                builder.AddComponentParameter(43, "Wert",
                    _einfuegen.TryGetValue(tagesart, out string text) ? text : "");
                builder.AddComponentParameter(44, "WertChanged",
                    EventCallback.Factory.Create<string>(this, v => EinfuegetextSetzen(tagesart, v)));
                builder.CloseComponent();

                builder.OpenElement(46, "button");
                builder.AddAttribute(47, "type", "button");
                builder.AddAttribute(48, "class", "epos-knopf epos-raumnutzung-einfuegen-knopf");
                // aria-disabled is used instead of disabled, so the button stays clickable and
                // Einfuegen can show the reason. A null value leaves the attribute out entirely.
                builder.AddAttribute(49, "aria-disabled", grund == null ? null : "true");
                // The title shows the reason why the paste is not possible, or the placeholder
                // text when a paste is possible.
                builder.AddAttribute(50, "title", grund ?? Texte.PlatzhalterEinfuegen);
                builder.AddAttribute(51, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Einfuegen(tagesart)));
                builder.AddContent(52, Texte.KnopfEinfuegen);
                builder.CloseElement();

                builder.CloseElement();

                // The message is rendered as an alert, so assistive technology reads it out when
                // it appears.
                if (_meldung.TryGetValue(tagesart, out string meldung))
                {
                    builder.OpenElement(53, "p");
                    builder.AddAttribute(54, "class", "epos-raumnutzung-einfuegen-meldung");
                    builder.AddAttribute(55, "role", "alert");
                    builder.AddContent(56, meldung);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Every value other than Frei is named as a working day.
    /// </summary>
    private string Tagesname(RaumnutzungTagesart t) =>
        t == RaumnutzungTagesart.Frei ? Texte.TagesartFrei : Texte.TagesartWerktag;

    /// <summary>Wie der Wert angezeigt wird — der Sonderwert als sein Schlüsselwort.</summary>
    private string Werttext(double? w)
    {
        // A missing value is shown as "—" and the NaN marker as the off keyword.
        if (w == null) return "—";
        double v = (double)w;
        return double.IsNaN(v) ? AusText : v.ToString("0.####", CultureInfo.CurrentCulture);
    }

    /// <summary>Der Grund, warum der Einfügetext nicht übernommen wird; null = darf.</summary>
    private string Einfuegegrund(RaumnutzungTagesart t) =>
        (!_einfuegen.TryGetValue(t, out string v) || string.IsNullOrWhiteSpace(v))
            ? Texte.GrundEinfuegen
            : null;

    /// <summary>Setzt den Einfügetext und verwirft die Meldung der Tagesart.</summary>
    private void EinfuegetextSetzen(RaumnutzungTagesart t, string v)
    {
        // A null text is stored as "", which Einfuegegrund treats like a missing entry.
        _einfuegen[t] = v ?? "";
        _meldung.Remove(t);
    }

    /// <summary>
    /// Übernimmt eine Stunde — ergibt der Wert nach den Grenzen nichts,
    /// bleibt die Stunde unverändert.
    /// </summary>
    private async Task StundeSetzen(RaumnutzungTagesart t, int stunde, double? w)
    {
        // A cleared field (null) leaves the hour unchanged instead of erasing it.
        if (w == null) return;
        // Profilwert can reject a value by returning null; in that case the hour also keeps its
        // old value and no change is reported.
        double? uebernommen = RaumnutzungBild.Profilwert(w, G);
        if (uebernommen == null) return;
        RaumnutzungBild.StundeSetzen(Profil, Groesse, t, stunde, (double)uebernommen);
        // Geaendert is raised only after a value has actually been written.
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Übernimmt den Einfügetext — ist er lesbar, ersetzt er alle Stunden
    /// des Tags; sonst wird die Meldung gezeigt.
    /// </summary>
    private async Task Einfuegen(RaumnutzungTagesart t)
    {
        // A blank text is not parsed; the reason is stored and appears after the next render.
        string grund = Einfuegegrund(t);
        if (grund != null)
        {
            _meldung[t] = grund;
            return;
        }
        // The key exists here because a null reason requires a stored, non-blank entry.
        double[] ausgelesen = RaumnutzungBild.ZeileLesen(_einfuegen[t], G, AusText, Texte,
                                                         out string meldung);
        if (ausgelesen == null)
        {
            // If the parser gives no message of its own, the generic reason is shown.
            _meldung[t] = meldung ?? Texte.GrundEinfuegen;
            return;
        }
        RaumnutzungBild.StundenSetzen(Profil, Groesse, t, ausgelesen);
        // After a successful paste, the text and its message are cleared so the field starts empty
        // again.
        _einfuegen.Remove(t);
        _meldung.Remove(t);
        await Geaendert.InvokeAsync();
    }
}
