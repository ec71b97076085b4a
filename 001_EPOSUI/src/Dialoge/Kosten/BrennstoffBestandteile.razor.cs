/*
 * Renders an energy carrier's split price components (energy tax, CO₂, network charge, sales)
 * inside a group header, each as a switch plus a number field, with a remainder suggestion, a
 * coherence row, a button bar and a quick-pick overlay. Stand holds the values in ct/kWh, and they
 * are converted to and from the display unit through EnergietraegerPreiskarte with Heizwert only
 * where a field reads or writes them. Switch, field and remainder changes go through Setzen, which
 * writes into Stand and then raises Geaendert, so the parent can recompute Anzeige and
 * VertriebVorschlag. Taking a quick-pick value sets the field, activates its component, records
 * the origin in _quelle and closes the overlay before raising Geaendert itself.
 */
using System.Globalization;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die zerlegten Preisbestandteile eines Energieträgers (doc/gestaltungskonzept.md §5.1/§5.2).
/// Standardkomponente des Systems: hier gibt es nur den stehenden Aufruf.
///
/// Einheiten: das Backend rechnet in ct/kWh Brennstoff, der Anwender liest in der
/// Anzeigeeinheit des Trägers (EUR/kWh, EUR/l). Umgerechnet wird am Rand, nach demselben
/// Heizwert-Prinzip wie der Arbeitspreis. Ohne Heizwert (Wasser) gibt es keine Umrechnung;
/// die Komponente zeigt dann in ct/kWh und nennt es.
/// </summary>
public class BrennstoffBestandteile : ComponentBase
{
    /// <summary>
    /// The component writes straight into this object through the setter lambdas, so the parent
    /// shares the changed instance and learns of a change only through Geaendert.
    /// </summary>
    [Parameter] public BrennstoffBestandteileStand Stand { get; set; } = new();
    /// <summary>
    /// The default carries empty texts and false flags, so the coherence row falls back to
    /// ArbeitspreisZeile and the remainder paragraph stays empty and unmarked.
    /// </summary>
    [Parameter] public PreisblockAnzeige Anzeige { get; set; } = new("", "", false, "", false);

    /// <summary>Arbeitspreis des Trägers in ct/kWh, für die Kohärenzzeile.</summary>
    [Parameter] public double ArbeitspreisCtKwh { get; set; }

    /// <summary>
    /// Schnellwahl-Vorschläge aus dem Katalog (17), z. B. das BAFA-Jahr für die Energiesteuer.
    /// Sie übersteuern die Belegungsregeln nicht; der Anwender übernimmt einen Wert ausdrücklich.
    /// Liegen keine Vorschläge vor, fehlt das zugehörige Knopffeld.
    /// </summary>
    [Parameter] public Schnellwahlsatz? SatzRegel { get; set; }
    /// <summary>
    /// Satz53a and Satz54 also write into the energy tax; a null set renders nothing in the
    /// overlay.
    /// </summary>
    [Parameter] public Schnellwahlsatz? Satz53a { get; set; }
    [Parameter] public Schnellwahlsatz? Satz54 { get; set; }
    /// <summary>
    /// The only quick-pick set that writes into the CO₂ component and activates it.
    /// </summary>
    [Parameter] public Schnellwahlsatz? SatzCo2 { get; set; }

    /// <summary>
    /// Raised after every change; the component does not await the returned task.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Invoked by the second bar button; the component itself changes nothing when it is pressed.
    /// </summary>
    [Parameter] public EventCallback InArbeitspreis { get; set; }

    /// <summary>
    /// Aktiver Heizwert in kWh je Einheit (H_i). Ohne ihn entfällt die Umrechnung in die
    /// Anzeigeeinheit — das System hat für Wasser keinen verlässlichen Wert.
    /// </summary>
    [Parameter] public double Heizwert { get; set; }

    /// <summary>
    /// Errechneter Vertriebsanteil in ct/kWh, wenn die anderen Bestandteile festgesetzt sind
    /// (doc/gestaltungskonzept.md §5.2.2 Punkt 3). System-Vorschlag: die Vergleichsrechnung
    /// berechnet ihn, der Anwender übernimmt ihn durch den Rest-Knopf oder überschreibt ihn.
    /// </summary>
    [Parameter] public double? VertriebVorschlag { get; set; }

    /// <summary>
    /// When non-empty it is shown as a derivation row above the price block.
    /// </summary>
    [Parameter] public string HinweisOhneHeizwert { get; set; } = "";
    [Parameter] public string HerleitungEnergiesteuer { get; set; } = "";
    [Parameter] public string HerleitungCo2 { get; set; } = "";
    [Parameter] public string TitelBestandteile { get; set; } = "Preisbestandteile — Transparenz, ohne Preiswirkung";
    [Parameter] public string LabelEnergiesteuer { get; set; } = "Energiesteuer";
    [Parameter] public string LabelCo2 { get; set; } = "CO₂-Bestandteil (BEHG)";
    [Parameter] public string LabelNetzentgelt { get; set; } = "Netz- und Messentgelt";
    [Parameter] public string LabelVertrieb { get; set; } = "Beschaffung und Vertrieb";
    [Parameter] public string LabelArbeitspreis { get; set; } = "Arbeitspreis (Trägerdialog)";
    [Parameter] public string InArbeitspreisText { get; set; } = "In Arbeitspreis übernehmen";
    [Parameter] public string SchnellwahlText { get; set; } = "Schnellwahl aus Katalog…";
    [Parameter] public string SchnellwahlTitel { get; set; } = "Schnellwahl aus Katalog";
    [Parameter] public string RestKnopfText { get; set; } = "Rest übernehmen";
    /// <summary>
    /// Slot {0} receives the suggestion converted to the display unit and formatted by Zahl, and
    /// slot {1} receives Einheit.
    /// </summary>
    [Parameter] public string VorlageRest { get; set; } = "Rest: {0} {1}";
    /// <summary>
    /// Used only as a label for text and fields; the numeric conversion depends on Heizwert alone,
    /// so the caller must pass a label that matches it.
    /// </summary>
    [Parameter] public string Einheit { get; set; } = "ct/kWh";

    /// <summary>Ob die Schnellwahl geöffnet ist.</summary>
    public bool SchnellwahlOffen => _schnellwahlOffen;

    /// <summary>Bezugshinweis des zuletzt übernommenen Schnellwahl-Werts (für den Prüfbericht).</summary>
    public string Quelle => _quelle;

    /// <summary>
    /// Set by the quick-pick button, cleared by closing the overlay or by taking a value.
    /// </summary>
    private bool _schnellwahlOffen;
    /// <summary>
    /// Kept until another quick-pick value is taken; manual edits and the remainder button leave it
    /// unchanged.
    /// </summary>
    private string _quelle = "";

    /// <summary>Der Kohärenztext; ohne ihn die nüchterne Arbeitspreiszeile als Vorgabe (§5.5).</summary>
    private string KohaerenzText => string.IsNullOrEmpty(Anzeige.KohaerenzText)
        ? ArbeitspreisZeile
        : Anzeige.KohaerenzText;

    /// <summary>
    /// Converts the ct/kWh working price into the display unit before formatting, so it reads in
    /// the same unit as the fields.
    /// </summary>
    private string ArbeitspreisZeile =>
        LabelArbeitspreis + ": " + Zahl(EnergietraegerPreiskarte.AnteilJeEinheit(ArbeitspreisCtKwh, Heizwert)) + " " + Einheit;

    /// <summary>
    /// The 0 fallback is never shown, because the row is rendered only when VertriebVorschlag has a
    /// value.
    /// </summary>
    private string RestZeile =>
        string.Format(CultureInfo.CurrentCulture, VorlageRest,
            Zahl(EnergietraegerPreiskarte.AnteilJeEinheit(VertriebVorschlag ?? 0, Heizwert)), Einheit);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed literals that are unique across all fragments of this
        // component, so the diff can match frames between renders.
        builder.OpenComponent<Gruppenkopf>(0);
        builder.AddComponentParameter(1, "Titel", TitelBestandteile);
        builder.AddComponentParameter(2, "KindInhalt", new RenderFragment(BestandteileInhalt));
        builder.CloseComponent();
    }

    /// <summary>Inhalt der Gruppe: Bestandteile, Rest, Kohärenz, Leiste und Schnellwahl.</summary>
    private void BestandteileInhalt(RenderTreeBuilder builder)
    {
        if (!string.IsNullOrEmpty(HinweisOhneHeizwert))
        {
            builder.OpenComponent<Herleitungszeile>(3);
            builder.AddComponentParameter(4, "Text", HinweisOhneHeizwert);
            builder.CloseComponent();
        }

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-preisblock");
        // Each row gets the current value and flag plus lambdas that write back into the same
        // Stand properties.
        builder.AddContent(7, Komponente(LabelEnergiesteuer, Stand.Energiesteuer, w => Stand.Energiesteuer = w,
            Stand.EnergiesteuerAktiv, w => Stand.EnergiesteuerAktiv = w, HerleitungEnergiesteuer));
        builder.AddContent(9, Komponente(LabelCo2, Stand.CO2, w => Stand.CO2 = w,
            Stand.CO2Aktiv, w => Stand.CO2Aktiv = w, HerleitungCo2));
        builder.AddContent(11, Komponente(LabelNetzentgelt, Stand.Netzentgelt, w => Stand.Netzentgelt = w,
            Stand.NetzentgeltAktiv, w => Stand.NetzentgeltAktiv = w, ""));
        builder.AddContent(13, Komponente(LabelVertrieb, Stand.Vertrieb, w => Stand.Vertrieb = w,
            Stand.VertriebAktiv, w => Stand.VertriebAktiv = w, ""));
        builder.CloseElement();

        // The remainder row exists only while the comparison calculation supplies a suggestion.
        if (VertriebVorschlag.HasValue)
        {
            builder.OpenComponent<Vorschlagszeile>(14);
            builder.AddComponentParameter(15, "Text", RestZeile);
            builder.AddComponentParameter(16, "Knopftext", RestKnopfText);
            builder.AddComponentParameter(17, "Uebernommen", EventCallback.Factory.Create(this, RestUebernehmen));
            builder.CloseComponent();
        }

        builder.OpenComponent<Kohaerenzzeile>(18);
        builder.AddComponentParameter(19, "Text", KohaerenzText);
        // The parent's Abweichend flag alone chooses the state; the component does not compare
        // values itself.
        builder.AddComponentParameter(20, "Zustand",
            Anzeige.Abweichend ? KohaerenzZustand.Abweichend : KohaerenzZustand.Stimmig);
        builder.CloseComponent();

        builder.OpenElement(22, "p");
        // A negative remainder adds the modifier class next to the base class.
        builder.AddAttribute(23, "class",
            Anzeige.RestNegativ ? "epos-preisblock-rest epos-preisblock-rest--negativ" : "epos-preisblock-rest");
        builder.AddContent(24, Anzeige.RestText);
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "epos-leiste");
        builder.OpenElement(28, "button");
        builder.AddAttribute(29, "type", "button");
        builder.AddAttribute(30, "class", "epos-knopf");
        // Only sets the flag; the render that follows the event passes Offen = true to the
        // overlay.
        builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _schnellwahlOffen = true));
        builder.AddContent(32, SchnellwahlText);
        builder.CloseElement();
        builder.AddMarkupContent(33, " ");
        builder.OpenElement(34, "button");
        builder.AddAttribute(35, "type", "button");
        builder.AddAttribute(36, "class", "epos-knopf");
        builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => InArbeitspreis.InvokeAsync()));
        builder.AddContent(38, InArbeitspreisText);
        builder.CloseElement();
        builder.CloseElement();

        // Shows the origin of the last taken quick-pick value once one has been taken.
        if (!string.IsNullOrEmpty(_quelle))
        {
            builder.OpenComponent<Herleitungszeile>(39);
            builder.AddComponentParameter(40, "Text", _quelle);
            builder.CloseComponent();
        }

        // The overlay is always part of the tree, and Offen decides whether it shows; its content
        // is rebuilt on every render.
        builder.OpenComponent<Ueberlagerung>(41);
        builder.AddComponentParameter(42, "Offen", _schnellwahlOffen);
        builder.AddComponentParameter(43, "Titel", SchnellwahlTitel);
        builder.AddComponentParameter(44, "Geschlossen", EventCallback.Factory.Create(this, () => _schnellwahlOffen = false));
        builder.AddComponentParameter(45, "KindInhalt", new RenderFragment(SchnellwahlInhalt));
        builder.CloseComponent();
    }

    /// <summary>Die Vorschläge der Schnellwahl, nach Bestandteil gruppiert.</summary>
    private void SchnellwahlInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(46, "p");
        builder.AddAttribute(47, "class", "epos-untergruppe");
        builder.AddContent(48, LabelEnergiesteuer);
        builder.CloseElement();
        // The true flag makes Uebernehmen activate the energy tax rather than CO₂.
        builder.AddContent(50, Schnellwahlzeile(SatzRegel, w => Stand.Energiesteuer = w, true));
        builder.AddContent(52, Schnellwahlzeile(Satz53a, w => Stand.Energiesteuer = w, true));
        builder.AddContent(54, Schnellwahlzeile(Satz54, w => Stand.Energiesteuer = w, true));

        builder.OpenElement(56, "p");
        builder.AddAttribute(57, "class", "epos-untergruppe");
        builder.AddContent(58, LabelCo2);
        builder.CloseElement();
        builder.AddContent(60, Schnellwahlzeile(SatzCo2, w => Stand.CO2 = w, false));
    }

    /// <summary>
    /// Zahl in der Sprache des Nutzers (Komma, doc/sprache.md). Der Vorgabewert der Oberfläche
    /// ist als lesbarer Text geliefert und geht auf demselben Weg durch.
    /// </summary>
    private static string Zahl(double wert) => wert.ToString("0.####", CultureInfo.CurrentCulture);

    /// <summary>
    /// A null value stays null, so an empty field stays empty; otherwise ct/kWh is converted into
    /// the display unit.
    /// </summary>
    private double? Anzeigewert(double? ctKwh) =>
        ctKwh is double wert ? EnergietraegerPreiskarte.AnteilJeEinheit(wert, Heizwert) : null;

    /// <summary>
    /// Inverse of Anzeigewert: clearing the field stores null in Stand, and an entered value is
    /// converted back to ct/kWh.
    /// </summary>
    private double? Kernwert(double? anzeige) =>
        anzeige is double wert ? EnergietraegerPreiskarte.AnteilCtKwh(wert, Heizwert) : null;

    /// <summary>
    /// The change runs before the notification, so the parent reads the updated Stand.
    /// </summary>
    private void Setzen(Action aendern)
    {
        aendern();
        Geaendert.InvokeAsync();
    }

    private void RestUebernehmen()
    {
        // Without a suggestion nothing happens; the suggestion is already in ct/kWh and is stored
        // without conversion.
        if (VertriebVorschlag is not double rest) return;
        Setzen(() =>
        {
            Stand.Vertrieb = rest;
            // Taking the remainder also switches the sales component on, so it counts without a
            // second click.
            Stand.VertriebAktiv = true;
        });
    }

    /// <summary>
    /// Builds one component row; wert arrives in ct/kWh and is converted for display only.
    /// </summary>
    private RenderFragment Komponente(string beschriftung, double? wert, Action<double?> setzen, bool aktiv,
        Action<bool> setzenAktiv, string herleitung) => builder =>
    {
        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "epos-preiszeile");
        builder.OpenComponent<Schalter>(63);
        builder.AddComponentParameter(64, "Bezeichnung", beschriftung);
        builder.AddComponentParameter(65, "Wert", aktiv);
        // A toggle goes through Setzen, so the parent is notified just as it is for a value
        // change.
        builder.AddComponentParameter(66, "WertChanged",
            EventCallback.Factory.Create<bool>(this, w => Setzen(() => setzenAktiv(w))));
        builder.CloseComponent();
        builder.OpenComponent<Zahlenfeld>(68);
        // The field shows four decimals, the same precision as the "0.####" text format.
        builder.AddComponentParameter(69, "Wert", Anzeigewert(wert));
        builder.AddComponentParameter(70, "Einheit", Einheit);
        builder.AddComponentParameter(71, "Nachkommastellen", (int?)4);
        builder.AddComponentParameter(72, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Setzen(() => setzen(Kernwert(w)))));
        builder.CloseComponent();
        builder.CloseElement();
        // Network charge and sales pass an empty text, so only energy tax and CO₂ can show a
        // derivation line.
        if (!string.IsNullOrEmpty(herleitung))
        {
            builder.OpenElement(73, "p");
            builder.AddAttribute(74, "class", "epos-preiszeile-herleitung");
            builder.AddContent(75, herleitung);
            builder.CloseElement();
        }
    };

    private RenderFragment Schnellwahlzeile(Schnellwahlsatz? satz, Action<double> setzen, bool energiesteuer)
    {
        // A missing set yields an empty fragment, so its button row is left out entirely.
        if (satz is null) return _ => { };

        return builder =>
        {
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "epos-schnellwahl-zeile");
            builder.OpenElement(78, "button");
            builder.AddAttribute(79, "type", "button");
            builder.AddAttribute(80, "class",
                satz.Empfohlen ? "epos-knopf epos-schnellwahl-knopf epos-schnellwahl-knopf--empfohlen" : "epos-knopf epos-schnellwahl-knopf");
            builder.AddAttribute(81, "title", satz.Herkunft);
            // A set without a value is shown but cannot be taken; Uebernehmen guards against it
            // again.
            builder.AddAttribute(82, "disabled", satz.CtKwh is null);
            builder.AddAttribute(83, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen(satz, setzen, energiesteuer)));
            builder.AddContent(84, satz.Beschriftung);
            builder.CloseElement();
            builder.OpenElement(86, "span");
            builder.AddAttribute(87, "class", "epos-schnellwahl-herkunft");
            builder.AddContent(88, satz.Herkunft);
            builder.CloseElement();
            // The ready-made display text is shown only when the set provides one; no conversion
            // happens here.
            if (!string.IsNullOrEmpty(satz.Anzeigewert))
            {
                builder.OpenElement(89, "span");
                builder.AddAttribute(90, "class", "epos-schnellwahl-ziel");
                builder.AddContent(91, satz.Anzeigewert);
                builder.CloseElement();
            }
            builder.CloseElement();
        };
    }

    /// <summary>
    /// Übernimmt einen Schnellwahl-Wert. Der Dialog setzt das Feld, den Nachweis zur Herkunft
    /// und schaltet den zugehörigen Bestandteil (Energiesteuer oder CO₂) aktiv.
    /// </summary>
    private void Uebernehmen(Schnellwahlsatz satz, Action<double> setzen, bool energiesteuer)
    {
        // A set without a ct/kWh value is ignored, so nothing is set, activated or recorded.
        if (satz.CtKwh is not double wert) return;

        setzen(wert);
        // Taking a value switches its component on; the flag chooses between energy tax and CO₂.
        if (energiesteuer) Stand.EnergiesteuerAktiv = true;
        else Stand.CO2Aktiv = true;

        // Recording the origin makes the source row appear on the next render, and the overlay
        // closes before the parent is notified.
        _quelle = satz.Herkunft;
        _schnellwahlOffen = false;
        Geaendert.InvokeAsync();
    }
}
