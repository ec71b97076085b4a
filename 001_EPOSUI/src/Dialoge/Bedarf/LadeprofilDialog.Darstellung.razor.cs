/*
 * Builds the whole charging-profile dialog on each render: a header, two independent banners, an
 * optional template panel, five tab sheets and a save bar, all inside one focusable root element.
 * Most inputs read a member of _satz and write back through Aendern. Panel flags, row selections
 * and staging inputs (template id and power, template name, mileage, annual sum) are dialog fields
 * assigned directly. Limit windows and standing times are each shown twice, as a week chart and as
 * a table, linked by a shared 1-based selection, _grenzZeile or _zeile. The preview sheet depends
 * on _vorschau, which is filled when that sheet is entered, and the save bar is captured into
 * _leiste once rendered.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class LadeprofilDialog
{
    /// <summary>
    /// Blazor calls this for every render and diffs the new tree against the previous one. The
    /// first argument of each builder call is the sequence number that diff uses to match frames.
    /// It belongs to a source position and must not depend on data, so each loop below reuses the
    /// same numbers on every pass. Rows are therefore matched by their position. When a middle row
    /// is removed, each later row's components take over the values of the row after them instead
    /// of moving.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Everything the dialog shows, the save bar included, is nested in this root element. Its
        // matching CloseElement is the last call of the method, so any new top-level part must be
        // added before that call.
        __builder.OpenElement(0, "div");
        // epos-dialog is the shared dialog class and epos-ladeprofil marks this dialog. The more
        // specific classes on inner elements all start with the epos-ladeprofil prefix.
        __builder.AddAttribute(1, "class", "epos-dialog epos-ladeprofil");
        __builder.AddAttribute(2, "tabindex", "-1");
        // tabindex -1 lets the root div take focus from script without entering the tab order.
        // That is what allows the keydown handler on this element to receive keys while focus is
        // on the dialog itself.
        __builder.AddAttribute(3, "onkeydown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, BeiTaste));
        // The header row holds, in this order, the title, the context text, the help button and
        // the close cross.
        __builder.OpenElement(4, "div");
        // The modifier class is added only when the title is hidden. The close cross below is also
        // shown only together with the title.
        __builder.AddAttribute(5, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        // When TitelAnzeigen is false the heading is left out of the tree entirely, not hidden by
        // styling.
        if (TitelAnzeigen)
        {
            __builder.OpenElement(6, "h1");
            __builder.AddAttribute(7, "class", "epos-dialog-titel");
            // AddContent inserts a string as text, so markup characters in resource texts appear
            // literally. The only AddMarkupContent calls in this method carry whitespace or a
            // fixed check mark.
            __builder.AddContent(8, Resource.LAD_TITEL);
            __builder.CloseElement();
        }
        // The context span is rendered whether or not the title is shown. With an empty Kontext it
        // is simply an empty span.
        __builder.OpenElement(9, "span");
        __builder.AddAttribute(10, "class", "epos-dialog-kontext");
        // The context text is also set as the title attribute, so its full text is available as a
        // tooltip.
        __builder.AddAttribute(11, "title", Kontext);
        __builder.AddContent(12, Kontext);
        __builder.CloseElement();
        // Whitespace-only markup frames like this one keep the spacing the markup had between
        // inline elements. They hold no content.
        __builder.AddMarkupContent(13, "\r\n        ");
        // The help button receives only the key HilfeSchluessel. Which help it shows is left to
        // InfoKnopf.
        __builder.OpenComponent<InfoKnopf>(14);
        // TypeCheck<T> only fixes the argument's type at compile time and returns the value
        // unchanged. The string before it must match a parameter declared on the child component,
        // or Blazor throws when it sets the parameters.
        __builder.AddComponentParameter(15, "Schluessel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(HilfeSchluessel));
        __builder.CloseComponent();
        if (TitelAnzeigen)
        {
            // The close cross is a separate component whose Geschlossen callback runs Abbrechen.
            __builder.OpenComponent<Schliesskreuz>(16);
            // Because this is passed as the receiver, Blazor re-renders the dialog after Abbrechen
            // completes, awaiting it first if it returns a Task.
            __builder.AddComponentParameter(17, "Geschlossen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Abbrechen)));
            __builder.CloseComponent();
        }
        // Closes the header row. The banners and panels that follow sit directly in the root
        // element, outside the header.
        __builder.CloseElement();
        // The findings banner appears only while FehlerZahl is above zero and shows BefundText
        // with BefundListe. It is independent of the message banner below, so both can be visible
        // at once.
        if (FehlerZahl > 0)
        {
            __builder.OpenComponent<Warnbanner>(18);
            // The findings banner always uses warning level, whatever kind the findings are. Only
            // the message banner below takes its level from a field.
            __builder.AddComponentParameter(19, "Stufe", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WarnStufe>(WarnStufe.Warnung));
            __builder.AddComponentParameter(20, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(BefundText));
            // FehlerZahl only decides whether this banner is shown. Its content comes from
            // BefundText as the main text and BefundListe as the list of hints.
            __builder.AddComponentParameter(21, "Hinweise", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<string>>(BefundListe));
            __builder.CloseComponent();
        }
        // This second banner is separate from the findings banner and is driven only by _meldung
        // and _meldungStufe. _meldung must stay non-null; an empty string hides the banner.
        if (_meldung.Length > 0)
        {
            __builder.OpenComponent<Warnbanner>(22);
            // _meldungStufe is read in the same pass as _meldung. A message and its level should
            // be set together, or the banner shows the new text with an old level.
            __builder.AddComponentParameter(23, "Stufe", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WarnStufe>(_meldungStufe));
            __builder.AddComponentParameter(24, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_meldung));
            __builder.CloseComponent();
        }
        // The template panel is rendered only while _vorlagenOffen is true. The template button in
        // the save bar switches it on and off.
        if (_vorlagenOffen)
        {
            // The template panel is a group holding the selection and power fields, followed by
            // its own button bar. It sits above the tabs, so it stays visible whichever sheet is
            // active.
            __builder.OpenComponent<Gruppenkopf>(25);
            __builder.AddComponentParameter(26, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KNOPF_VORLAGE));
            // Child content is passed as a RenderFragment lambda. The child component runs it with
            // its own builder when it renders, so the fields the lambda reads are read at that
            // moment, not when this line runs.
            __builder.AddAttribute(27, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
                __builder2.OpenComponent<Formularraster>(28);
                __builder2.AddAttribute(29, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    // The template list works on int ids. _vorlageId holds the chosen id, or null
                    // while nothing is chosen.
                    __builder3.OpenComponent<Auswahlfeld>(30);
                    __builder3.AddComponentParameter(31, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_VORLAGE));
                    // Each entry pairs an int id with its display text, and the selection is
                    // matched against the int part.
                    __builder3.AddComponentParameter(32, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(VorlagenEintraege));
                    __builder3.AddComponentParameter(33, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_vorlageId));
                    // Picking a template only stores the id. Nothing is copied into _satz until
                    // VorlageUebernehmen runs. The assignment also bypasses Aendern, unlike the
                    // edits to _satz.
                    __builder3.AddComponentParameter(34, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => _vorlageId = v)));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(35, "\r\n                        ");
                    // This power input belongs to the template panel, not to _satz. Unlike the
                    // power fields of the vehicle sheet, an empty entry here stays null, because
                    // the handler stores w unchanged.
                    __builder3.OpenComponent<Zahlenfeld>(36);
                    __builder3.AddComponentParameter(37, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_VORLAGE_LEISTUNG));
                    __builder3.AddComponentParameter(38, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_VORLAGE_LEISTUNG_HILFE));
                    // Units are fixed strings here and in every other field of this method; only
                    // labels and help texts come from resources.
                    __builder3.AddComponentParameter(39, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kW"));
                    // Every Feldname in this method is different. The fields inside table rows and
                    // the month loop append a number to stay distinct.
                    __builder3.AddComponentParameter(40, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("vorlage_leistung_max"));
                    __builder3.AddComponentParameter(41, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_vorlageLeistung));
                    // The template power is held in a dialog field outside _satz and set directly,
                    // so typing here does not go through Aendern.
                    __builder3.AddComponentParameter(42, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => _vorlageLeistung = w)));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(43, "\r\n                ");
                // epos-leiste is the class of every button bar in this dialog.
                __builder2.OpenElement(44, "div");
                __builder2.AddAttribute(45, "class", "epos-leiste");
                __builder2.OpenElement(46, "button");
                // type=button stops the button from acting as a submit button, which is the HTML
                // default inside a form.
                __builder2.AddAttribute(47, "type", "button");
                __builder2.AddAttribute(48, "class", "epos-knopf epos-ladeprofil-vorlage-uebernehmen");
                // Applying stays disabled until a template is chosen, because VorlageUebernehmen
                // needs _vorlageId.
                __builder2.AddAttribute(49, "disabled", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_vorlageId is null));
                // VorlageUebernehmen is the step that uses the chosen template. Its click is wired
                // only while the panel is rendered.
                __builder2.AddAttribute(50, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, VorlageUebernehmen));
                __builder2.AddContent(51, Resource.LAD_KNOPF_VORLAGE_UEBERNEHMEN);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(52, "\r\n                    ");
                __builder2.OpenElement(53, "button");
                __builder2.AddAttribute(54, "type", "button");
                __builder2.AddAttribute(55, "class", "epos-knopf");
                // Cancel only hides the panel. _vorlageId and _vorlageLeistung are kept and shown
                // again the next time it opens.
                __builder2.AddAttribute(56, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _vorlagenOffen = false));
                __builder2.AddContent(57, Resource.SIM_BTN_ABBRECHEN);
                __builder2.CloseElement();
                // Closes the panel's button bar. The group component closes right after the
                // fragment ends.
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        }
        // The tab control receives the key of the active sheet in _reiter. A change goes through
        // BeiReiter rather than a plain assignment to _reiter.
        __builder.OpenComponent<Reiter>(58);
        __builder.AddComponentParameter(59, "Aktiv", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_reiter));
        __builder.AddComponentParameter(60, "AktivChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, BeiReiter)));
        __builder.AddComponentParameter(61, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_REITER_BEZEICHNUNG));
        // The sheets are declared in the order FAHRZEUGE, LADEN, STANDZEITEN, KALENDER, VORSCHAU,
        // all inside this one fragment.
        __builder.AddAttribute(62, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __builder2.OpenComponent<Reiterblatt>(63);
            __builder2.AddComponentParameter(64, "Schluessel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("FAHRZEUGE"));
            __builder2.AddComponentParameter(65, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_REITER_FAHRZEUGE));
            // The tab keys FAHRZEUGE, LADEN and STANDZEITEN are passed both as Schluessel and to
            // Warnpunkt and Stufe, so the same string must be used in all three places. KALENDER
            // and VORSCHAU get no status marker.
            __builder2.AddComponentParameter(66, "Status", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Warnpunkt("FAHRZEUGE")));
            __builder2.AddComponentParameter(67, "Statusstufe", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Statusstufe>(Stufe("FAHRZEUGE")));
            __builder2.AddAttribute(68, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                // The first group on the vehicle sheet holds name and description. The groups
                // after it hold the vehicle data, the charge point and the limit profile.
                __builder3.OpenComponent<Gruppenkopf>(69);
                __builder3.AddComponentParameter(70, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_BEZEICHNUNG));
                __builder3.AddAttribute(71, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Formularraster>(72);
                    __builder4.AddAttribute(73, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        __builder5.OpenComponent<Textfeld>(74);
                        __builder5.AddComponentParameter(75, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_BEZEICHNUNG));
                        // The null-forgiving operator only silences the nullable warning and
                        // changes nothing at run time. After the first edit the value can no
                        // longer be null, since the handler maps null to an empty string.
                        __builder5.AddComponentParameter(76, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_satz.Bezeichnung!));
                        // Edits to _satz go through Aendern. Fields held outside _satz, such as
                        // the template fields, the mileage, the annual sum and the template name,
                        // are assigned directly instead.
                        __builder5.AddComponentParameter(77, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string?>>(EventCallback.Factory.Create<string?>(this, w => Aendern(() => _satz.Bezeichnung = w ?? string.Empty))));
                        // When BezeichnungFest is set, name and description become read-only
                        // together, and the hint line below explains why.
                        __builder5.AddComponentParameter(78, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(BezeichnungFest));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(79, "\r\n                                ");
                        __builder5.OpenComponent<Textfeld>(80);
                        __builder5.AddComponentParameter(81, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_BESCHREIBUNG));
                        __builder5.AddComponentParameter(82, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_satz.Beschreibung!));
                        __builder5.AddComponentParameter(83, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string?>>(EventCallback.Factory.Create<string?>(this, w => Aendern(() => _satz.Beschreibung = w ?? string.Empty))));
                        __builder5.AddComponentParameter(84, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(BezeichnungFest));
                        // Mehrzeilig with Zeilen set to 2 makes the description a two-line text
                        // area. It is the only multi-line field in the dialog.
                        __builder5.AddComponentParameter(85, "Mehrzeilig", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                        __builder5.AddComponentParameter(86, "Zeilen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(2));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    // The hint line sits outside the form grid, below both fields, and appears
                    // only while the fields are read-only.
                    if (BezeichnungFest)
                    {
                        __builder4.OpenComponent<Herleitungszeile>(87);
                        __builder4.AddComponentParameter(88, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_HINW_KATALOG_AUSGELIEFERT));
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(89, "\r\n                ");
                // The vehicle data group holds count, battery capacity and consumption per 100 km.
                __builder3.OpenComponent<Gruppenkopf>(90);
                __builder3.AddComponentParameter(91, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_FAHRZEUGE));
                __builder3.AddAttribute(92, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Formularraster>(93);
                    __builder4.AddAttribute(94, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        __builder5.OpenComponent<Zahlenfeld>(95);
                        __builder5.AddComponentParameter(96, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_ANZAHL));
                        __builder5.AddComponentParameter(97, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_ANZAHL_HILFE));
                        // The count is shown with the unit text Stk. The field works with double?,
                        // but the handler turns the value into an int before storing it in _satz.
                        __builder5.AddComponentParameter(98, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("Stk."));
                        __builder5.AddComponentParameter(99, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.Anzahl));
                        __builder5.AddComponentParameter(100, "Nachkommastellen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(0));
                        __builder5.AddComponentParameter(101, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("anzahl"));
                        // An empty field becomes 0, not null, because of GetValueOrDefault.
                        // Math.Round uses its default midpoint rule, rounding to even, so 2.5
                        // vehicles become 2 and 3.5 become 4. Nachkommastellen 0 only affects how
                        // the field shows the value; the rounding here is what makes the stored
                        // count whole.
                        __builder5.AddComponentParameter(102, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.Anzahl = (int)Math.Round(w.GetValueOrDefault())))));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(103, "\r\n                                ");
                        __builder5.OpenComponent<Zahlenfeld>(104);
                        __builder5.AddComponentParameter(105, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KAPAZITAET));
                        __builder5.AddComponentParameter(106, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kWh"));
                        __builder5.AddComponentParameter(107, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("kapazitaet"));
                        // Capacity takes the entered double as it is. Clearing the field stores 0,
                        // not null.
                        __builder5.AddComponentParameter(108, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.KapazitaetKwh));
                        __builder5.AddComponentParameter(109, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.KapazitaetKwh = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(110, "\r\n                                ");
                        __builder5.OpenComponent<Zahlenfeld>(111);
                        __builder5.AddComponentParameter(112, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_VERBRAUCH));
                        __builder5.AddComponentParameter(113, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_VERBRAUCH_HILFE));
                        __builder5.AddComponentParameter(114, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kWh/100 km"));
                        __builder5.AddComponentParameter(115, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("verbrauch"));
                        // Consumption has a help title and capacity has none, so capacity shows
                        // only label and unit. Clearing consumption also stores 0.
                        __builder5.AddComponentParameter(116, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.VerbrauchKwhJe100Km));
                        __builder5.AddComponentParameter(117, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.VerbrauchKwhJe100Km = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(118, "\r\n                ");
                __builder3.OpenComponent<Gruppenkopf>(119);
                __builder3.AddComponentParameter(120, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_LADEPUNKT));
                __builder3.AddAttribute(121, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Formularraster>(122);
                    __builder4.AddAttribute(123, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        // The charging type is offered as an option group fed from Ladearten and
                        // laid out horizontally. The group name ladeart sets it apart from the
                        // other option groups.
                        __builder5.OpenComponent<Optionsgruppe>(124);
                        __builder5.AddComponentParameter(125, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LADEART));
                        __builder5.AddComponentParameter(126, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(Ladearten));
                        __builder5.AddComponentParameter(127, "Waagerecht", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                        __builder5.AddComponentParameter(128, "Gruppenname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("ladeart"));
                        __builder5.AddComponentParameter(129, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(Ladeart));
                        // The charging type goes through LadeartWaehlen instead of a direct
                        // assignment. Ladeart is a dialog property, not a field of _satz.
                        __builder5.AddComponentParameter(130, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, LadeartWaehlen)));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(131, "\r\n                                ");
                        // Maximum power follows the charging type. Like every power field here
                        // except the limit, clearing it stores 0.
                        __builder5.OpenComponent<Zahlenfeld>(132);
                        __builder5.AddComponentParameter(133, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNG_MAX));
                        __builder5.AddComponentParameter(134, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNG_MAX_HILFE));
                        __builder5.AddComponentParameter(135, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kW"));
                        __builder5.AddComponentParameter(136, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("leistung_max"));
                        __builder5.AddComponentParameter(137, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.LeistungMaxKw));
                        __builder5.AddComponentParameter(138, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.LeistungMaxKw = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(139, "\r\n                                ");
                        __builder5.OpenComponent<Optionsgruppe>(140);
                        __builder5.AddComponentParameter(141, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_PHASEN));
                        // The phase options come from Phasen and are laid out horizontally, like
                        // the charging types.
                        __builder5.AddComponentParameter(142, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(Phasen));
                        __builder5.AddComponentParameter(143, "Waagerecht", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                        // Each option group carries its own Gruppenname, distinct from ladeart and
                        // lademodus. The name is used as it stands.
                        __builder5.AddComponentParameter(144, "Gruppenname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("kleinste_leistung"));
                        __builder5.AddComponentParameter(145, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(Phase));
                        // The phase choice also goes through a handler, PhaseWaehlen, rather than
                        // being written directly.
                        __builder5.AddComponentParameter(146, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, PhaseWaehlen)));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(147, "\r\n                                ");
                        // Minimum power sits directly after the phase choice and is stored like
                        // the maximum: the double as entered, or 0 when empty.
                        __builder5.OpenComponent<Zahlenfeld>(148);
                        __builder5.AddComponentParameter(149, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNG_MIN));
                        __builder5.AddComponentParameter(150, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNG_MIN_HILFE));
                        __builder5.AddComponentParameter(151, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kW"));
                        __builder5.AddComponentParameter(152, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("leistung_min"));
                        __builder5.AddComponentParameter(153, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.LeistungMinKw));
                        __builder5.AddComponentParameter(154, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.LeistungMinKw = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(155, "\r\n                                ");
                        __builder5.OpenComponent<Zahlenfeld>(156);
                        // Efficiency is entered without a unit or help text. An empty field stores
                        // 0.
                        __builder5.AddComponentParameter(157, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_WIRKUNGSGRAD));
                        __builder5.AddComponentParameter(158, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("wirkungsgrad"));
                        __builder5.AddComponentParameter(159, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.Wirkungsgrad));
                        __builder5.AddComponentParameter(160, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.Wirkungsgrad = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(161, "\r\n                                ");
                        __builder5.OpenComponent<Zahlenfeld>(162);
                        __builder5.AddComponentParameter(163, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNGSGRENZE));
                        __builder5.AddComponentParameter(164, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNGSGRENZE_HILFE));
                        __builder5.AddComponentParameter(165, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kW"));
                        __builder5.AddComponentParameter(166, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("leistungsgrenze"));
                        __builder5.AddComponentParameter(167, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.LeistungsgrenzeKw));
                        // Unlike the other power fields, the limit keeps null. Clearing the field
                        // stores null in LeistungsgrenzeKw instead of 0, so an empty field and a
                        // limit of 0 kW stay distinguishable.
                        __builder5.AddComponentParameter(168, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.LeistungsgrenzeKw = w))));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(169, "\r\n                        ");
                    __builder4.OpenComponent<Herleitungszeile>(170);
                    // The same help text appears twice: as the field's title and as a visible line
                    // under the group.
                    __builder4.AddComponentParameter(171, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LEISTUNGSGRENZE_HILFE));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(172, "\r\n                ");
                // The limit-profile group contains a help line, the week chart, add and remove
                // buttons, and the window table.
                __builder3.OpenComponent<Gruppenkopf>(173);
                __builder3.AddComponentParameter(174, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_GRENZPROFIL));
                __builder3.AddAttribute(175, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Herleitungszeile>(176);
                    __builder4.AddComponentParameter(177, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRENZPROFIL_HILFE));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(178, "\r\n                        ");
                    // Grenzwoche receives the list _satz.Leistungsgrenzen itself, so edits made in
                    // the table show in the chart on the next render.
                    __builder4.OpenComponent<Grenzwoche>(179);
                    // The chart and the table below share _grenzZeile. It is 1-based, like zeile
                    // in the table, and Grenzbefunde is keyed by the same row numbers.
                    __builder4.AddComponentParameter(180, "Fenster", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<GrenzfensterZeile>>(_satz.Leistungsgrenzen));
                    // Grenzbefunde maps a 1-based row number to a check result. A row without an
                    // entry is simply absent from the map.
                    __builder4.AddComponentParameter(181, "Befunde", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<int, bool>>(Grenzbefunde));
                    __builder4.AddComponentParameter(182, "Gewaehlt", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_grenzZeile));
                    // Selecting a window in the chart sets _grenzZeile directly, without Aendern.
                    // The selection lives only in the dialog, not in _satz.
                    __builder4.AddComponentParameter(183, "ZeileGewaehlt", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int>>(EventCallback.Factory.Create<int>(this, z => _grenzZeile = z)));
                    // Tage, the list of day labels, is also passed to the standing-time chart, so
                    // both charts label the days alike.
                    __builder4.AddComponentParameter(184, "Tage", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<string>>(Tage));
                    __builder4.AddComponentParameter(185, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRENZ_WOCHE_BEZEICHNUNG));
                    __builder4.AddComponentParameter(186, "LegendeGrenze", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRENZ_LEGENDE));
                    __builder4.AddComponentParameter(187, "LegendeSperre", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRENZ_LEGENDE_SPERRE));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(188, "\r\n                        ");
                    __builder4.OpenElement(189, "div");
                    __builder4.AddAttribute(190, "class", "epos-leiste");
                    // Adding goes through GrenzfensterHinzufuegen. The new window appears in chart
                    // and table on the next render.
                    __builder4.OpenElement(191, "button");
                    __builder4.AddAttribute(192, "type", "button");
                    __builder4.AddAttribute(193, "class", "epos-knopf epos-ladeprofil-grenz-neu");
                    __builder4.AddAttribute(194, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, GrenzfensterHinzufuegen));
                    __builder4.AddContent(195, Resource.LAD_KNOPF_GRENZ_NEU);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(196, "\r\n                            ");
                    __builder4.OpenElement(197, "button");
                    __builder4.AddAttribute(198, "type", "button");
                    __builder4.AddAttribute(199, "class", "epos-knopf epos-ladeprofil-grenz-weg");
                    // Removing stays disabled until a row is selected, either in the chart or
                    // through a row-number button in the table.
                    __builder4.AddAttribute(200, "disabled", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_grenzZeile is null));
                    // GrenzfensterEntfernen works on _grenzZeile. A disabled HTML button fires no
                    // click, so the handler is not reached while no row is selected.
                    __builder4.AddAttribute(201, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, GrenzfensterEntfernen));
                    __builder4.AddContent(202, Resource.LAD_KNOPF_GRENZ_ENTFERNEN);
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    // The limit table is rendered only when at least one window exists. The
                    // standing-time table, by contrast, is always rendered with its header.
                    if (_satz.Leistungsgrenzen.Count > 0)
                    {
                        // The wrapper carries a second class, epos-ladeprofil-grenzfenster, which
                        // sets this table apart from the standing-time table that uses the same
                        // table classes.
                        __builder4.OpenElement(203, "div");
                        __builder4.AddAttribute(204, "class", "epos-raster-huelle epos-ladeprofil-grenzfenster");
                        // The header has seven columns: number, day from, day to, hour from, hour
                        // to, limit and check. Each row below must emit its cells in the same
                        // order.
                        __builder4.OpenElement(205, "table");
                        __builder4.AddAttribute(206, "class", "epos-raster epos-ladeprofil-tabelle");
                        __builder4.OpenElement(207, "thead");
                        __builder4.OpenElement(208, "tr");
                        __builder4.OpenElement(209, "th");
                        __builder4.AddContent(210, Resource.LAD_SP_NR);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(211, "\r\n                                            ");
                        __builder4.OpenElement(212, "th");
                        __builder4.AddContent(213, Resource.LAD_SP_TAG_VON);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(214, "\r\n                                            ");
                        __builder4.OpenElement(215, "th");
                        __builder4.AddContent(216, Resource.LAD_SP_TAG_BIS);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(217, "\r\n                                            ");
                        __builder4.OpenElement(218, "th");
                        __builder4.AddContent(219, Resource.LAD_SP_STUNDE_VON);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(220, "\r\n                                            ");
                        __builder4.OpenElement(221, "th");
                        __builder4.AddContent(222, Resource.LAD_SP_STUNDE_BIS);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(223, "\r\n                                            ");
                        __builder4.OpenElement(224, "th");
                        __builder4.AddContent(225, Resource.LAD_SP_GRENZE);
                        // The unit is added as separate text after the resource label, so the
                        // header shows the label followed by [kW] without the resource having to
                        // contain it.
                        __builder4.AddContent(226, " [kW]");
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(227, "\r\n                                            ");
                        __builder4.OpenElement(228, "th");
                        __builder4.AddContent(229, Resource.LAD_SP_PRUEFUNG);
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(230, "\r\n                                    ");
                        // The body holds one row per window, in list order.
                        __builder4.OpenElement(231, "tbody");
                        // Two locals are taken on each pass because the click and change lambdas
                        // below capture them. The loop variable __i is one variable shared by
                        // every pass. A lambda capturing it would read its final value, which
                        // equals Count, at click time, and would address a row past the end of the
                        // list. zeile is the 1-based row number used for selection, the check
                        // lookup and the field names. manual is the row object itself, so every
                        // edit in this row writes straight into that list element.
                        for (var __i = 0; __i < _satz.Leistungsgrenzen.Count; __i++)
                        {
                            var zeile = __i + 1; var manual = _satz.Leistungsgrenzen[__i];
                            // The row carries the selection in three ways: the highlight class,
                            // the data attribute and aria-current.
                            __builder4.OpenElement(232, "tr");
                            // Only the selected row gets the highlight class and aria-current. A
                            // null attribute value on an element makes Blazor omit the attribute
                            // entirely, so other rows carry no aria-current at all.
                            __builder4.AddAttribute(233, "class", zeile == _grenzZeile ? "epos-zeile--gewaehlt" : "");
                            // data-grenzzeile holds the same 1-based number as the selection, e.g.
                            // 3 for the third window in the list.
                            __builder4.AddAttribute(234, "data-grenzzeile", zeile);
                            __builder4.AddAttribute(235, "aria-current", zeile == _grenzZeile ? "true" : null);
                            __builder4.OpenElement(236, "td");
                            // The row number is rendered as a text button. Clicking it is how the
                            // table selects a row; the chart's ZeileGewaehlt is the other way.
                            __builder4.OpenElement(237, "button");
                            __builder4.AddAttribute(238, "type", "button");
                            __builder4.AddAttribute(239, "class", "epos-textknopf");
                            __builder4.AddAttribute(240, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _grenzZeile = zeile));
                            __builder4.AddContent(241, zeile);
                            __builder4.CloseElement();
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(242, "\r\n                                                ");
                            __builder4.OpenElement(243, "td");
                            // Day from and day to are separate selects that draw on the same
                            // TagEintraege list.
                            __builder4.OpenComponent<Auswahlfeld>(244);
                            __builder4.AddComponentParameter(245, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(TagEintraege));
                            // Each select's Kurzname adds the row number to the column label, so
                            // the selects in different rows get distinct names.
                            __builder4.AddComponentParameter(246, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(manual.TagVon));
                            __builder4.AddComponentParameter(247, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_TAG_VON + " " + zeile));
                            // An emptied day falls back to 1 for both the from and to columns.
                            __builder4.AddComponentParameter(248, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => manual.TagVon = v ?? 1))));
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(249, "\r\n                                                ");
                            __builder4.OpenElement(250, "td");
                            __builder4.OpenComponent<Auswahlfeld>(251);
                            __builder4.AddComponentParameter(252, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(TagEintraege));
                            __builder4.AddComponentParameter(253, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(manual.TagBis));
                            __builder4.AddComponentParameter(254, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_TAG_BIS + " " + zeile));
                            __builder4.AddComponentParameter(255, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => manual.TagBis = v ?? 1))));
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(256, "\r\n                                                ");
                            __builder4.OpenElement(257, "td");
                            __builder4.OpenComponent<Auswahlfeld>(258);
                            // Start and end hours use different lists, StundenVon and StundenBis,
                            // so their ranges can differ. The fallback values below also differ, 0
                            // for the start and 24 for the end.
                            __builder4.AddComponentParameter(259, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(StundenVon));
                            __builder4.AddComponentParameter(260, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(manual.StundeVon));
                            __builder4.AddComponentParameter(261, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_STUNDE_VON + " " + zeile));
                            // Emptied hours fall back to 0 for the start and 24 for the end. A
                            // cleared field therefore moves to the outer bound of its range
                            // instead of collapsing the window to nothing.
                            __builder4.AddComponentParameter(262, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => manual.StundeVon = v ?? 0))));
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(263, "\r\n                                                ");
                            __builder4.OpenElement(264, "td");
                            __builder4.OpenComponent<Auswahlfeld>(265);
                            __builder4.AddComponentParameter(266, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(StundenBis));
                            __builder4.AddComponentParameter(267, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(manual.StundeBis));
                            __builder4.AddComponentParameter(268, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_STUNDE_BIS + " " + zeile));
                            __builder4.AddComponentParameter(269, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => manual.StundeBis = v ?? 24))));
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(270, "\r\n                                                ");
                            __builder4.OpenElement(271, "td");
                            // The limit of a window is a number field without a label; the column
                            // header supplies its meaning and unit.
                            __builder4.OpenComponent<Zahlenfeld>(272);
                            __builder4.AddComponentParameter(273, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(manual.GrenzeKw));
                            // The row number makes each limit field's name unique, grenze_1,
                            // grenze_2 and so on.
                            __builder4.AddComponentParameter(274, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("grenze_" + zeile));
                            // Clearing a window's limit stores 0 kW. The overall limit on this
                            // sheet, by contrast, keeps null for an empty field.
                            __builder4.AddComponentParameter(275, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => manual.GrenzeKw = w.GetValueOrDefault()))));
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(276, "\r\n                                                ");
                            __builder4.OpenElement(277, "td");
                            __builder4.OpenElement(278, "span");
                            // Class and text of the check marker are both looked up by the 1-based
                            // row number, the same number used for selection.
                            __builder4.AddAttribute(279, "class", GrenzAmpelKlasse(zeile));
                            __builder4.AddContent(280, GrenzAmpelText(zeile));
                            __builder4.CloseElement();
                            __builder4.CloseElement();
                            __builder4.CloseElement();
                        }
                        // These three calls close tbody, table and wrapper div, in that order.
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                    }
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(281, "\r\n\r\n        ");
            // The charging sheet holds three groups: mode, charge levels and sources.
            __builder2.OpenComponent<Reiterblatt>(282);
            __builder2.AddComponentParameter(283, "Schluessel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("LADEN"));
            __builder2.AddComponentParameter(284, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_REITER_LADEN));
            // Warnpunkt and Stufe are evaluated on every render, so the marker on this tab
            // reflects the state at the time of the render.
            __builder2.AddComponentParameter(285, "Status", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Warnpunkt("LADEN")));
            __builder2.AddComponentParameter(286, "Statusstufe", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Statusstufe>(Stufe("LADEN")));
            __builder2.AddAttribute(287, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Gruppenkopf>(288);
                // The mode group's title text is also used as the option group's label just below.
                __builder3.AddComponentParameter(289, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_LADEMODUS));
                __builder3.AddAttribute(290, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    // No Waagerecht is passed here, so the mode options use the option group's
                    // default layout, unlike the horizontal charging-type and phase options.
                    __builder4.OpenComponent<Optionsgruppe>(291);
                    __builder4.AddComponentParameter(292, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_LADEMODUS));
                    __builder4.AddComponentParameter(293, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(Modi));
                    __builder4.AddComponentParameter(294, "Gruppenname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("lademodus"));
                    // The enum is passed as its int value. The int keys in Modi, ModiGesperrt and
                    // ModusHilfen must equal the Lademodus values, or the matching option is
                    // neither checked nor described.
                    __builder4.AddComponentParameter(295, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>((int)_satz.Modus));
                    // ModusWaehlen receives the int of the picked option. Since Auswahl is
                    // (int)_satz.Modus, that int stands for a Lademodus value.
                    __builder4.AddComponentParameter(296, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, ModusWaehlen)));
                    // Modes listed in ModiGesperrt remain visible but are refused when picked. The
                    // refusal goes through Verweigert, which posts a hint; the int it receives,
                    // the refused mode, is not used.
                    __builder4.AddComponentParameter(297, "WeichGesperrt", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<int, string>>(ModiGesperrt));
                    __builder4.AddComponentParameter(298, "Beschreibungen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<int, string>>(ModusHilfen));
                    __builder4.AddComponentParameter(299, "Verweigert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int>>(EventCallback.Factory.Create<int>(this, _ => Melden(Resource.LAD_HINWEIS_MODUS_GESPERRT, WarnStufe.Hinweis))));
                    __builder4.CloseComponent();
                    // ModusHinweis is read once into a local, so the property is evaluated only
                    // once per render, and the null check and the output use the same value.
                    var hinweis = ModusHinweis;
                    if (hinweis is not null)
                    {
                        // The mode hint sits directly under the options and before any
                        // mode-specific fields.
                        __builder4.OpenComponent<Herleitungszeile>(300);
                        __builder4.AddComponentParameter(301, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(hinweis));
                        __builder4.CloseComponent();
                    }
                    // The forecast discount and safety time are shown only in Pv mode.
                    // In any other mode their values stay in _satz untouched, just hidden.
                    // MinPv shows only a help line.
                    if (_satz.Modus == Lademodus.Pv)
                    {
                        // In Pv mode two number fields appear in their own grid: forecast discount
                        // in percent and safety time in hours. Clearing either stores 0.
                        __builder4.OpenComponent<Formularraster>(302);
                        __builder4.AddAttribute(303, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                            __builder5.OpenComponent<Zahlenfeld>(304);
                            __builder5.AddComponentParameter(305, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_PROGNOSE_ABSCHLAG));
                            __builder5.AddComponentParameter(306, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_PROGNOSE_ABSCHLAG_HILFE));
                            __builder5.AddComponentParameter(307, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("%"));
                            __builder5.AddComponentParameter(308, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("prognoseabschlag"));
                            __builder5.AddComponentParameter(309, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.PrognoseAbschlagProzent));
                            __builder5.AddComponentParameter(310, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.PrognoseAbschlagProzent = w.GetValueOrDefault()))));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(311, "\r\n                                    ");
                            __builder5.OpenComponent<Zahlenfeld>(312);
                            __builder5.AddComponentParameter(313, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SICHERHEITSZEIT));
                            __builder5.AddComponentParameter(314, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SICHERHEITSZEIT_HILFE));
                            __builder5.AddComponentParameter(315, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("h"));
                            __builder5.AddComponentParameter(316, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("sicherheitszeit"));
                            __builder5.AddComponentParameter(317, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.SicherheitszeitH));
                            __builder5.AddComponentParameter(318, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.SicherheitszeitH = w.GetValueOrDefault()))));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(319, "\r\n                            ");
                        // The fallback hint follows the two Pv fields and is likewise shown only
                        // in Pv mode.
                        __builder4.OpenComponent<Herleitungszeile>(320);
                        __builder4.AddComponentParameter(321, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_RUECKFALL_HILFE));
                        __builder4.CloseComponent();
                    }
                    else if (_satz.Modus == Lademodus.MinPv)
                    {
                        // Modes other than Pv and MinPv add nothing between the mode hint and the
                        // next group.
                        __builder4.OpenComponent<Herleitungszeile>(322);
                        __builder4.AddComponentParameter(323, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_MIN_PV_HILFE));
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(324, "\r\n\r\n                ");
                // The charge-level group shows a bar with the thresholds, the number fields below
                // it, and a note when only two thresholds apply.
                __builder3.OpenComponent<Gruppenkopf>(325);
                __builder3.AddComponentParameter(326, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_LADESTAENDE));
                __builder3.AddAttribute(327, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Ladestandsbalken>(328);
                    // All four thresholds are always passed to the bar, even when
                    // NurReserveUndHoechst hides the immediate and target inputs. Their old values
                    // stay in _satz and reach the bar, which decides itself how to use them
                    // through the NurReserveUndHoechst flag.
                    __builder4.AddComponentParameter(329, "Reserve", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(_satz.ReserveProzent));
                    __builder4.AddComponentParameter(330, "Sofort", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(_satz.SofortProzent));
                    __builder4.AddComponentParameter(331, "Ziel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(_satz.ZielProzent));
                    __builder4.AddComponentParameter(332, "Hoechst", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(_satz.HoechstProzent));
                    __builder4.AddComponentParameter(333, "NurReserveUndHoechst", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(NurReserveUndHoechst));
                    __builder4.AddComponentParameter(334, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_BALKEN_BEZEICHNUNG));
                    __builder4.AddComponentParameter(335, "TextReserve", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_RESERVE));
                    __builder4.AddComponentParameter(336, "TextSofort", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_SOFORT));
                    __builder4.AddComponentParameter(337, "TextZiel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_ZIEL));
                    __builder4.AddComponentParameter(338, "TextHoechst", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_MAX));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(339, "\r\n                        ");
                    __builder4.OpenComponent<Formularraster>(340);
                    __builder4.AddAttribute(341, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        // The reserve field is always shown, whatever NurReserveUndHoechst says;
                        // the maximum at the end of the grid is always shown too.
                        __builder5.OpenComponent<Zahlenfeld>(342);
                        __builder5.AddComponentParameter(343, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_RESERVE));
                        __builder5.AddComponentParameter(344, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_RESERVE_HILFE));
                        __builder5.AddComponentParameter(345, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("%"));
                        __builder5.AddComponentParameter(346, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("reserve"));
                        __builder5.AddComponentParameter(347, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.ReserveProzent));
                        // An empty reserve stores 0 percent.
                        __builder5.AddComponentParameter(348, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.ReserveProzent = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                        // Only the inputs are hidden here. SofortProzent and ZielProzent keep
                        // whatever they held before, because switching the mode does not reset
                        // them in this method.
                        if (!NurReserveUndHoechst)
                        {
                            __builder5.OpenComponent<Zahlenfeld>(349);
                            __builder5.AddComponentParameter(350, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_SOFORT));
                            __builder5.AddComponentParameter(351, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_SOFORT_HILFE));
                            __builder5.AddComponentParameter(352, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("%"));
                            __builder5.AddComponentParameter(353, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("sofort"));
                            __builder5.AddComponentParameter(354, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.SofortProzent));
                            __builder5.AddComponentParameter(355, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.SofortProzent = w.GetValueOrDefault()))));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(356, "\r\n                                    ");
                            __builder5.OpenComponent<Zahlenfeld>(357);
                            __builder5.AddComponentParameter(358, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_ZIEL));
                            __builder5.AddComponentParameter(359, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_ZIEL_HILFE));
                            __builder5.AddComponentParameter(360, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("%"));
                            __builder5.AddComponentParameter(361, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("ziel"));
                            __builder5.AddComponentParameter(362, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.ZielProzent));
                            __builder5.AddComponentParameter(363, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.ZielProzent = w.GetValueOrDefault()))));
                            __builder5.CloseComponent();
                        }
                        // The maximum is the last field of the grid in both layouts, with or
                        // without the immediate and target fields.
                        __builder5.OpenComponent<Zahlenfeld>(364);
                        __builder5.AddComponentParameter(365, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_MAX));
                        __builder5.AddComponentParameter(366, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_STAND_MAX_HILFE));
                        __builder5.AddComponentParameter(367, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("%"));
                        __builder5.AddComponentParameter(368, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("hoechst"));
                        __builder5.AddComponentParameter(369, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.HoechstProzent));
                        __builder5.AddComponentParameter(370, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.HoechstProzent = w.GetValueOrDefault()))));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    if (NurReserveUndHoechst)
                    {
                        __builder4.OpenComponent<Herleitungszeile>(371);
                        // The mode name is inserted with the current culture. The resource text
                        // may use only the placeholder {0}; a higher index would make
                        // string.Format throw while rendering.
                        __builder4.AddComponentParameter(372, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(string.Format(CultureInfo.CurrentCulture, Resource.LAD_STAND_NUR_RESERVE_MAX, ModusText(_satz.Modus))));
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(373, "\r\n\r\n                ");
                // The sources group contains the source line, then either the source choice or the
                // fixed source, the storage switch with its hint, and the rank.
                __builder3.OpenComponent<Gruppenkopf>(374);
                __builder3.AddComponentParameter(375, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_QUELLEN));
                __builder3.AddAttribute(376, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenElement(377, "p");
                    __builder4.AddAttribute(378, "class", "epos-leisezeile epos-ladeprofil-quellen");
                    // QuellenZeile is always shown as a quiet text line, whether or not the
                    // sources are selectable.
                    __builder4.AddContent(379, QuellenZeile);
                    __builder4.CloseElement();
                    // When sources are selectable, both switches are offered. Otherwise the fixed
                    // source is only displayed. The is-patterns also cover a null _quellen, in
                    // which case nothing appears between the source line and the storage switch.
                    if (QuellenWaehlbar)
                    {
                        // The PV switch writes QuellePv through Aendern. Unlike the BHKW switch
                        // below, it has no inactive state.
                        __builder4.OpenComponent<Schalter>(380);
                        __builder4.AddComponentParameter(381, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_QUELLE_PV));
                        __builder4.AddComponentParameter(382, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_satz.QuellePv));
                        __builder4.AddComponentParameter(383, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(EventCallback.Factory.Create<bool>(this, w => Aendern(() => _satz.QuellePv = w))));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(384, "\r\n                            ");
                        __builder4.OpenComponent<Schalter>(385);
                        __builder4.AddComponentParameter(386, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_QUELLE_BHKW));
                        __builder4.AddComponentParameter(387, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_satz.QuelleBhkw));
                        // In NurPv mode the BHKW switch is inactive and shows the reason text.
                        // QuelleBhkw keeps its current value; this setting does not clear it.
                        __builder4.AddComponentParameter(388, "Aktiv", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_satz.Modus != Lademodus.NurPv));
                        __builder4.AddComponentParameter(389, "Grund", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_satz.Modus == Lademodus.NurPv ? Resource.LAD_QUELLE_BHKW_NUR_PV : null));
                        __builder4.AddComponentParameter(390, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(EventCallback.Factory.Create<bool>(this, w => Aendern(() => _satz.QuelleBhkw = w))));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(391, "\r\n                            ");
                        // The BHKW help line follows the switches. It is also shown for a fixed
                        // BHKW source, but not for a fixed PV source.
                        __builder4.OpenComponent<Herleitungszeile>(392);
                        __builder4.AddComponentParameter(393, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_QUELLE_BHKW_HILFE));
                        __builder4.CloseComponent();
                    }
                    else if (_quellen is { HatPv: true })
                    {
                        // With a fixed PV source only a checked text line is shown. data-quelle
                        // marks which fixed source it is, pv here and bhkw in the branch below.
                        __builder4.OpenElement(394, "p");
                        __builder4.AddAttribute(395, "class", "epos-ladeprofil-quelle-fest");
                        __builder4.AddAttribute(396, "data-quelle", "pv");
                        // The check mark is a fixed markup string, followed by the resource text
                        // added as plain text.
                        __builder4.AddMarkupContent(397, "✓ ");
                        __builder4.AddContent(398, Resource.LAD_QUELLE_PV_FEST);
                        __builder4.CloseElement();
                    }
                    else if (_quellen is { HatBhkw: true })
                    {
                        // PV takes precedence: when sources are not selectable and both HatPv and
                        // HatBhkw are true, only the fixed PV line appears.
                        __builder4.OpenElement(399, "p");
                        __builder4.AddAttribute(400, "class", "epos-ladeprofil-quelle-fest");
                        __builder4.AddAttribute(401, "data-quelle", "bhkw");
                        __builder4.AddMarkupContent(402, "✓ ");
                        __builder4.AddContent(403, Resource.LAD_QUELLE_BHKW_FEST);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(404, "\r\n                            ");
                        __builder4.OpenComponent<Herleitungszeile>(405);
                        __builder4.AddComponentParameter(406, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_QUELLE_BHKW_HILFE));
                        __builder4.CloseComponent();
                    }
                    // The storage switch sits outside the source branches and is shown in every
                    // case.
                    __builder4.OpenComponent<Schalter>(407);
                    __builder4.AddComponentParameter(408, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SPEICHER_ERLAUBT));
                    __builder4.AddComponentParameter(409, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_satz.SpeicherErlaubt));
                    __builder4.AddComponentParameter(410, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(EventCallback.Factory.Create<bool>(this, w => Aendern(() => _satz.SpeicherErlaubt = w))));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(411, "\r\n                        ");
                    __builder4.OpenComponent<Herleitungszeile>(412);
                    __builder4.AddComponentParameter(413, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SPEICHER_HILFE));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(414, "\r\n                        ");
                    // Rank sits in its own grid after the storage hint, with no unit.
                    __builder4.OpenComponent<Formularraster>(415);
                    __builder4.AddAttribute(416, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        __builder5.OpenComponent<Zahlenfeld>(417);
                        __builder5.AddComponentParameter(418, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_RANG));
                        __builder5.AddComponentParameter(419, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_RANG_HILFE));
                        __builder5.AddComponentParameter(420, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("rang"));
                        __builder5.AddComponentParameter(421, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.Rang));
                        __builder5.AddComponentParameter(422, "Nachkommastellen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(0));
                        // Same handling as the vehicle count: empty becomes 0, and the value is
                        // rounded half to even before the cast, so 1.5 gives 2 and 2.5 gives 2.
                        __builder5.AddComponentParameter(423, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.Rang = (int)Math.Round(w.GetValueOrDefault())))));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(424, "\r\n                        ");
                    // LAD_FOLGE closes the group as a plain hint line.
                    __builder4.OpenComponent<Herleitungszeile>(425);
                    __builder4.AddComponentParameter(426, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_FOLGE));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(427, "\r\n\r\n        ");
            // The standing-time sheet holds the week chart and its buttons, two optional panels,
            // the confirmation, the table, and the mileage group.
            __builder2.OpenComponent<Reiterblatt>(428);
            __builder2.AddComponentParameter(429, "Schluessel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("STANDZEITEN"));
            __builder2.AddComponentParameter(430, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_REITER_STANDZEITEN));
            __builder2.AddComponentParameter(431, "Status", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Warnpunkt("STANDZEITEN")));
            __builder2.AddComponentParameter(432, "Statusstufe", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Statusstufe>(Stufe("STANDZEITEN")));
            __builder2.AddAttribute(433, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Gruppenkopf>(434);
                __builder3.AddComponentParameter(435, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_STANDZEITWOCHE));
                __builder3.AddAttribute(436, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Standzeitwoche>(437);
                    // The week chart and the table share _zeile, which is 1-based like zeile.
                    // Zeilenbefunde is keyed by the same numbers.
                    __builder4.AddComponentParameter(438, "Standzeiten", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<StandzeitZeile>>(_satz.Standzeiten));
                    __builder4.AddComponentParameter(439, "Befunde", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<int, bool>>(Zeilenbefunde));
                    __builder4.AddComponentParameter(440, "Gewaehlt", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_zeile));
                    // Selecting in the chart sets _zeile directly, as the number buttons in the
                    // table do.
                    __builder4.AddComponentParameter(441, "ZeileGewaehlt", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int>>(EventCallback.Factory.Create<int>(this, c => _zeile = c)));
                    __builder4.AddComponentParameter(442, "Tage", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<string>>(Tage));
                    __builder4.AddComponentParameter(443, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_WOCHE_BEZEICHNUNG));
                    __builder4.AddComponentParameter(444, "LegendeSteht", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_WOCHE_LEGENDE_STEHT));
                    __builder4.AddComponentParameter(445, "LegendeAnkunft", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_WOCHE_LEGENDE_ANKUNFT));
                    __builder4.AddComponentParameter(446, "LegendeHinweis", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_WOCHE_LEGENDE_HINWEIS));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(447, "\r\n                        ");
                    // The button bar under the chart holds add, remove and copy-Monday, then
                    // save-as-template and load-template depending on the state.
                    __builder4.OpenElement(448, "div");
                    __builder4.AddAttribute(449, "class", "epos-leiste");
                    __builder4.OpenElement(450, "button");
                    __builder4.AddAttribute(451, "type", "button");
                    __builder4.AddAttribute(452, "class", "epos-knopf epos-ladeprofil-standzeit-neu");
                    // StandzeitHinzufuegen adds a row. Nothing here selects the new row.
                    __builder4.AddAttribute(453, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, StandzeitHinzufuegen));
                    __builder4.AddContent(454, Resource.LAD_KNOPF_STANDZEIT_NEU);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(455, "\r\n                            ");
                    __builder4.OpenElement(456, "button");
                    __builder4.AddAttribute(457, "type", "button");
                    __builder4.AddAttribute(458, "class", "epos-knopf epos-ladeprofil-standzeit-weg");
                    __builder4.AddAttribute(459, "disabled", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_zeile is null));
                    // StandzeitEntfernen acts on _zeile, and the button stays disabled while no
                    // row is selected.
                    __builder4.AddAttribute(460, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, StandzeitEntfernen));
                    __builder4.AddContent(461, Resource.LAD_KNOPF_STANDZEIT_ENTFERNEN);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(462, "\r\n                            ");
                    __builder4.OpenElement(463, "button");
                    __builder4.AddAttribute(464, "type", "button");
                    __builder4.AddAttribute(465, "class", "epos-knopf epos-ladeprofil-wie-montag");
                    // WieMontag is always enabled, whatever rows exist.
                    __builder4.AddAttribute(466, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WieMontag));
                    __builder4.AddContent(467, Resource.LAD_KNOPF_WIE_MONTAG);
                    __builder4.CloseElement();
                    // Saving as a template is offered only when the VorlageSpeichern callback is
                    // set. The template-loading button appears only when StandzeitVorlagen has
                    // entries.
                    if (VorlageSpeichern is not null)
                    {
                        __builder4.OpenElement(468, "button");
                        __builder4.AddAttribute(469, "type", "button");
                        __builder4.AddAttribute(470, "class", "epos-knopf epos-ladeprofil-als-vorlage");
                        __builder4.AddAttribute(471, "title", Resource.LAD_ALS_VORLAGE_HILFE);
                        // AlsVorlageOeffnen is what opens the naming panel; the load-template
                        // toggle next to it closes that panel.
                        __builder4.AddAttribute(472, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, AlsVorlageOeffnen));
                        __builder4.AddContent(473, Resource.LAD_KNOPF_ALS_VORLAGE);
                        __builder4.CloseElement();
                    }
                    if (StandzeitVorlagen.Count > 0)
                    {
                        __builder4.OpenElement(474, "button");
                        __builder4.AddAttribute(475, "type", "button");
                        __builder4.AddAttribute(476, "class", "epos-knopf epos-ladeprofil-standzeiten-vorlage");
                        // Toggles the template-standing-times panel and always closes the "save as
                        // template" panel. This way the two panels below are not left open
                        // together when this one opens.
                        __builder4.AddAttribute(477, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => { _standVorlageOffen = !_standVorlageOffen; _alsVorlageOffen = false; }));
                        __builder4.AddContent(478, Resource.LAD_KNOPF_STANDZEITEN_VORLAGE);
                        __builder4.CloseElement();
                    }
                    __builder4.CloseElement();
                    // The naming panel shows while _alsVorlageOffen is set. It holds one text
                    // field and its own save and cancel buttons.
                    if (_alsVorlageOffen)
                    {
                        __builder4.OpenElement(479, "div");
                        __builder4.AddAttribute(480, "class", "epos-ladeprofil-als-vorlage-feld");
                        __builder4.OpenComponent<Formularraster>(481);
                        __builder4.AddAttribute(482, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                            __builder5.OpenComponent<Textfeld>(483);
                            __builder5.AddComponentParameter(484, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_VORLAGE_NAME));
                            __builder5.AddComponentParameter(485, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_vorlageName));
                            // The template name is a dialog field set without Aendern. A null from
                            // the field is stored as an empty string.
                            __builder5.AddComponentParameter(486, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string?>>(EventCallback.Factory.Create<string?>(this, w => _vorlageName = w ?? string.Empty)));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(487, "\r\n                                ");
                        __builder4.OpenElement(488, "div");
                        __builder4.AddAttribute(489, "class", "epos-leiste");
                        __builder4.OpenElement(490, "button");
                        __builder4.AddAttribute(491, "type", "button");
                        __builder4.AddAttribute(492, "class", "epos-knopf epos-ladeprofil-als-vorlage-speichern");
                        // Saving stays disabled while the name is null, empty or only whitespace.
                        __builder4.AddAttribute(493, "disabled", string.IsNullOrWhiteSpace(_vorlageName));
                        // A name of only spaces keeps the button disabled, so a click cannot call
                        // AlsVorlageSpeichern with such a name.
                        __builder4.AddAttribute(494, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, AlsVorlageSpeichern));
                        __builder4.AddContent(495, Resource.LAD_KNOPF_ALS_VORLAGE_SPEICHERN);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(496, "\r\n                                    ");
                        __builder4.OpenElement(497, "button");
                        __builder4.AddAttribute(498, "type", "button");
                        __builder4.AddAttribute(499, "class", "epos-knopf");
                        // Cancel only closes the panel. _vorlageName keeps its text and shows it
                        // again the next time the panel opens.
                        __builder4.AddAttribute(500, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _alsVorlageOffen = false));
                        __builder4.AddContent(501, Resource.SIM_BTN_ABBRECHEN);
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                    }
                    // The template-times panel offers a template choice and a take-over button. It
                    // is opened and closed by the toggle in the button bar above.
                    if (_standVorlageOffen)
                    {
                        __builder4.OpenElement(502, "div");
                        __builder4.AddAttribute(503, "class", "epos-ladeprofil-standzeiten-vorlage-feld");
                        __builder4.OpenComponent<Formularraster>(504);
                        __builder4.AddAttribute(505, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                            __builder5.OpenComponent<Auswahlfeld>(506);
                            __builder5.AddComponentParameter(507, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_LBL_STANDZEITEN_VORLAGE));
                            // StandzeitVorlagenEintraege supplies pairs of int id and text. The
                            // choice lands in _standVorlageId without Aendern.
                            __builder5.AddComponentParameter(508, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(StandzeitVorlagenEintraege));
                            __builder5.AddComponentParameter(509, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_standVorlageId));
                            __builder5.AddComponentParameter(510, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => _standVorlageId = v)));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(511, "\r\n                                ");
                        __builder4.OpenElement(512, "div");
                        __builder4.AddAttribute(513, "class", "epos-leiste");
                        __builder4.OpenElement(514, "button");
                        __builder4.AddAttribute(515, "type", "button");
                        __builder4.AddAttribute(516, "class", "epos-knopf epos-ladeprofil-standzeiten-uebernehmen");
                        // Take-over stays disabled until a template is chosen.
                        __builder4.AddAttribute(517, "disabled", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_standVorlageId is null));
                        // Taking over a template only asks first, through
                        // StandzeitenVorlageFragen. The confirmation below decides whether the
                        // standing times are actually replaced.
                        __builder4.AddAttribute(518, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, StandzeitenVorlageFragen));
                        __builder4.AddContent(519, Resource.LAD_KNOPF_STANDZEITEN_UEBERNEHMEN);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(520, "\r\n                                    ");
                        __builder4.OpenElement(521, "button");
                        __builder4.AddAttribute(522, "type", "button");
                        __builder4.AddAttribute(523, "class", "epos-knopf");
                        // Cancel closes the panel and keeps _standVorlageId for the next opening.
                        __builder4.AddAttribute(524, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _standVorlageOffen = false));
                        __builder4.AddContent(525, Resource.SIM_BTN_ABBRECHEN);
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                    }
                    __builder4.OpenComponent<Rueckfrage>(526);
                    // The confirmation is open exactly while _standFrage is non-empty. Whatever
                    // handles the answer must clear _standFrage to close it, and _standFrage must
                    // never be null, or Length throws during rendering.
                    __builder4.AddComponentParameter(527, "Offen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_standFrage.Length > 0));
                    __builder4.AddComponentParameter(528, "Frage", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_standFrage));
                    // The confirmation uses the load-template button text as its title.
                    __builder4.AddComponentParameter(529, "TitelText", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KNOPF_STANDZEITEN_VORLAGE));
                    __builder4.AddComponentParameter(530, "VorgabeNein", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    // The Yes and No texts come from the general ALLG_ resources rather than the
                    // dialog's LAD_ texts.
                    __builder4.AddComponentParameter(531, "JaText", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.ALLG_BTN_JA));
                    __builder4.AddComponentParameter(532, "NeinText", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.ALLG_BTN_NEIN));
                    // The answer arrives as bool?, so the handler has to treat null as well as yes
                    // and no. The question is shown with VorgabeNein set.
                    __builder4.AddComponentParameter(533, "Beantwortet", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool?>>(EventCallback.Factory.Create<bool?>(this, StandzeitenVorlageBeantwortet)));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(534, "\r\n                        ");
                    // The grid hint sits between the confirmation and the table.
                    __builder4.OpenComponent<Herleitungszeile>(535);
                    __builder4.AddComponentParameter(536, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_HINW_RASTER));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(537, "\r\n                        ");
                    __builder4.OpenElement(538, "div");
                    __builder4.AddAttribute(539, "class", "epos-raster-huelle epos-ladeprofil-standzeiten");
                    __builder4.OpenElement(540, "table");
                    __builder4.AddAttribute(541, "class", "epos-raster epos-ladeprofil-tabelle");
                    // The table has eight columns: number, arrival, departure, distance, duration,
                    // driving energy, charging time and check. Arrival and departure cells each
                    // hold a day select and a time select.
                    __builder4.OpenElement(542, "thead");
                    __builder4.OpenElement(543, "tr");
                    __builder4.OpenElement(544, "th");
                    __builder4.AddContent(545, Resource.LAD_SP_NR);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(546, "\r\n                                        ");
                    __builder4.OpenElement(547, "th");
                    __builder4.AddContent(548, Resource.LAD_SP_ANKUNFT);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(549, "\r\n                                        ");
                    __builder4.OpenElement(550, "th");
                    __builder4.AddContent(551, Resource.LAD_SP_ABFAHRT);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(552, "\r\n                                        ");
                    __builder4.OpenElement(553, "th");
                    __builder4.AddContent(554, Resource.LAD_SP_FAHRSTRECKE);
                    __builder4.AddContent(555, " [km]");
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(556, "\r\n                                        ");
                    __builder4.OpenElement(557, "th");
                    __builder4.AddContent(558, Resource.LAD_SP_DAUER);
                    __builder4.AddContent(559, " [h]");
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(560, "\r\n                                        ");
                    __builder4.OpenElement(561, "th");
                    __builder4.AddContent(562, Resource.LAD_SP_FAHRENERGIE);
                    __builder4.AddContent(563, " [kWh]");
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(564, "\r\n                                        ");
                    __builder4.OpenElement(565, "th");
                    __builder4.AddContent(566, Resource.LAD_SP_LADEZEIT);
                    __builder4.AddContent(567, " [h]");
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(568, "\r\n                                        ");
                    __builder4.OpenElement(569, "th");
                    __builder4.AddContent(570, Resource.LAD_SP_PRUEFUNG);
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(571, "\r\n                                ");
                    __builder4.OpenElement(572, "tbody");
                    // The loop reads Count on every pass. Rows added or removed by a handler
                    // appear on the next render, because handlers do not run while this method
                    // builds the tree.
                    for (var __i = 0; __i < _satz.Standzeiten.Count; __i++)
                    {
                        // Copies the row number and row object for the same capture reason as the
                        // limit table. With __i captured, every button and field would act on
                        // index Count and throw or do nothing. zeile is 1-based to match _zeile
                        // and the keys of Zeilenbefunde. wochenzeile is the list element itself,
                        // so day, minute and distance edits change the shared StandzeitZeile in
                        // place.
                        var zeile = __i + 1; var wochenzeile = _satz.Standzeiten[__i];
                        __builder4.OpenElement(573, "tr");
                        // The selected row gets the highlight class; every other row gets an empty
                        // class attribute.
                        __builder4.AddAttribute(574, "class", zeile == _zeile ? "epos-zeile--gewaehlt" : "");
                        // data-zeile holds the 1-based row number, e.g. 2 for the second standing
                        // time.
                        __builder4.AddAttribute(575, "data-zeile", zeile);
                        __builder4.AddAttribute(576, "aria-current", zeile == _zeile ? "true" : null);
                        __builder4.OpenElement(577, "td");
                        __builder4.OpenElement(578, "button");
                        __builder4.AddAttribute(579, "type", "button");
                        __builder4.AddAttribute(580, "class", "epos-textknopf");
                        // Clicking the number selects the row by setting _zeile to this row's
                        // zeile.
                        __builder4.AddAttribute(581, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _zeile = zeile));
                        __builder4.AddContent(582, zeile);
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(583, "\r\n                                            ");
                        __builder4.OpenElement(584, "td");
                        // The day and time for one end of a standing time share a wrapper div with
                        // class epos-ladeprofil-zeitwahl.
                        __builder4.OpenElement(585, "div");
                        __builder4.AddAttribute(586, "class", "epos-ladeprofil-zeitwahl");
                        __builder4.OpenComponent<Auswahlfeld>(587);
                        __builder4.AddComponentParameter(588, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(TagEintraege));
                        __builder4.AddComponentParameter(589, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(wochenzeile.AnkunftTag));
                        __builder4.AddComponentParameter(590, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_ANKUNFT + " " + zeile));
                        // An emptied day falls back to 1 and an emptied time to 0, for arrival
                        // here and for departure below.
                        __builder4.AddComponentParameter(591, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => wochenzeile.AnkunftTag = v ?? 1))));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(592, "\r\n                                                    ");
                        __builder4.OpenComponent<Auswahlfeld>(593);
                        // Zeiten supplies the time entries. The chosen int goes into AnkunftMinute
                        // here and into AbfahrtMinute for departure.
                        __builder4.AddComponentParameter(594, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(Zeiten));
                        __builder4.AddComponentParameter(595, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(wochenzeile.AnkunftMinute));
                        __builder4.AddComponentParameter(596, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_ANKUNFT + " " + zeile));
                        __builder4.AddComponentParameter(597, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => wochenzeile.AnkunftMinute = v ?? 0))));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(598, "\r\n                                            ");
                        __builder4.OpenElement(599, "td");
                        __builder4.OpenElement(600, "div");
                        __builder4.AddAttribute(601, "class", "epos-ladeprofil-zeitwahl");
                        __builder4.OpenComponent<Auswahlfeld>(602);
                        __builder4.AddComponentParameter(603, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(TagEintraege));
                        __builder4.AddComponentParameter(604, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(wochenzeile.AbfahrtTag));
                        __builder4.AddComponentParameter(605, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_ABFAHRT + " " + zeile));
                        __builder4.AddComponentParameter(606, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => wochenzeile.AbfahrtTag = v ?? 1))));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(607, "\r\n                                                    ");
                        __builder4.OpenComponent<Auswahlfeld>(608);
                        __builder4.AddComponentParameter(609, "Eintraege", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int, string)>>(Zeiten));
                        __builder4.AddComponentParameter(610, "Auswahl", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(wochenzeile.AbfahrtMinute));
                        __builder4.AddComponentParameter(611, "Kurzname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_SP_ABFAHRT + " " + zeile));
                        __builder4.AddComponentParameter(612, "AuswahlChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, v => Aendern(() => wochenzeile.AbfahrtMinute = v ?? 0))));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(613, "\r\n                                            ");
                        __builder4.OpenElement(614, "td");
                        __builder4.OpenComponent<Zahlenfeld>(615);
                        __builder4.AddComponentParameter(616, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(wochenzeile.FahrstreckeKm));
                        // The distance field is named fahrstrecke_ plus the row number, e.g.
                        // fahrstrecke_2 for the second row.
                        __builder4.AddComponentParameter(617, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("fahrstrecke_" + zeile));
                        // Clearing the distance stores 0 km.
                        __builder4.AddComponentParameter(618, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => wochenzeile.FahrstreckeKm = w.GetValueOrDefault()))));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(619, "\r\n                                            ");
                        // Duration, driving energy and charging time are computed output cells,
                        // not inputs, and share the class epos-zahl.
                        __builder4.OpenElement(620, "td");
                        __builder4.AddAttribute(621, "class", "epos-zahl");
                        // Duration is stored in quarter hours and shown in hours with two
                        // decimals. Dividing by 4.0 keeps the arithmetic in floating point. With
                        // an integer count and / 4 the fraction would be lost: 38 quarters would
                        // show 9 instead of 9.5, and 39 quarters would show 9 instead of 9.75.
                        __builder4.AddContent(622, Zahl(wochenzeile.DauerViertel / 4.0, 2));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(623, "\r\n                                            ");
                        __builder4.OpenElement(624, "td");
                        __builder4.AddAttribute(625, "class", "epos-zahl");
                        // Driving energy is shown with one decimal and charging time with two.
                        // Both are computed per row by Fahrenergie and Ladezeit from the row
                        // object.
                        __builder4.AddContent(626, Zahl(Fahrenergie(wochenzeile), 1));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(627, "\r\n                                            ");
                        __builder4.OpenElement(628, "td");
                        __builder4.AddAttribute(629, "class", "epos-zahl");
                        __builder4.AddContent(630, Zahl(Ladezeit(wochenzeile), 2));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(631, "\r\n                                            ");
                        __builder4.OpenElement(632, "td");
                        __builder4.OpenElement(633, "span");
                        // The check marker of a standing time uses AmpelKlasse and AmpelText, the
                        // counterparts of GrenzAmpelKlasse and GrenzAmpelText for limit windows,
                        // keyed by the same 1-based number.
                        __builder4.AddAttribute(634, "class", AmpelKlasse(zeile));
                        __builder4.AddContent(635, AmpelText(zeile));
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                    }
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(636, "\r\n\r\n                ");
                // The mileage group holds a help line, the annual mileage with its distribute
                // button, and the annual sum with its scale button.
                __builder3.OpenComponent<Gruppenkopf>(637);
                __builder3.AddComponentParameter(638, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_FAHRLEISTUNG));
                __builder3.AddAttribute(639, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Herleitungszeile>(640);
                    __builder4.AddComponentParameter(641, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_FAHRLEISTUNG_HILFE));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(642, "\r\n                        ");
                    __builder4.OpenComponent<Formularraster>(643);
                    __builder4.AddAttribute(644, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        __builder5.OpenComponent<Zahlenfeld>(645);
                        __builder5.AddComponentParameter(646, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_FAHRLEISTUNG));
                        __builder5.AddComponentParameter(647, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("km/a"));
                        __builder5.AddComponentParameter(648, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("fahrleistung"));
                        __builder5.AddComponentParameter(649, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_fahrleistung));
                        // The annual mileage is a dialog field, not part of _satz. It is set
                        // without Aendern and only takes effect through FahrleistungVerteilen.
                        __builder5.AddComponentParameter(650, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => _fahrleistung = w)));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(651, "\r\n                        ");
                    __builder4.OpenElement(652, "div");
                    __builder4.AddAttribute(653, "class", "epos-leiste");
                    __builder4.OpenElement(654, "button");
                    __builder4.AddAttribute(655, "type", "button");
                    __builder4.AddAttribute(656, "class", "epos-knopf epos-ladeprofil-fahrleistung");
                    // Distributing stays disabled until a mileage is entered.
                    __builder4.AddAttribute(657, "disabled", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_fahrleistung is null));
                    // FahrleistungVerteilen uses _fahrleistung, and the disabled state keeps it
                    // from being clicked while that is null.
                    __builder4.AddAttribute(658, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, FahrleistungVerteilen));
                    __builder4.AddContent(659, Resource.LAD_KNOPF_FAHRLEISTUNG);
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(660, "\r\n                        ");
                    __builder4.OpenComponent<Formularraster>(661);
                    __builder4.AddAttribute(662, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        __builder5.OpenComponent<Zahlenfeld>(663);
                        __builder5.AddComponentParameter(664, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_JAHRESSUMME));
                        __builder5.AddComponentParameter(665, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kWh/a"));
                        __builder5.AddComponentParameter(666, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("jahressumme"));
                        // The annual sum is staged in _summeEingabe and set directly, without
                        // Aendern. It has an effect only through SummeSkalieren.
                        __builder5.AddComponentParameter(667, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_summeEingabe));
                        // Nachkommastellen 0 only shows the sum as a whole number. Unlike count
                        // and rank, the stored double is not rounded.
                        __builder5.AddComponentParameter(668, "Nachkommastellen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(0));
                        __builder5.AddComponentParameter(669, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => _summeEingabe = w)));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(670, "\r\n                        ");
                    __builder4.OpenElement(671, "div");
                    __builder4.AddAttribute(672, "class", "epos-leiste");
                    __builder4.OpenElement(673, "button");
                    __builder4.AddAttribute(674, "type", "button");
                    __builder4.AddAttribute(675, "class", "epos-knopf epos-ladeprofil-summe");
                    // Scaling needs both an annual sum and a SummeAnwenden callback. Without
                    // either, the button stays disabled.
                    __builder4.AddAttribute(676, "disabled", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_summeEingabe is null || SummeAnwenden is null));
                    // SummeSkalieren can only be clicked while both _summeEingabe and
                    // SummeAnwenden are set, because the button is disabled otherwise.
                    __builder4.AddAttribute(677, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SummeSkalieren));
                    __builder4.AddContent(678, Resource.LAD_KNOPF_JAHRESSUMME);
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(679, "\r\n                        ");
                    __builder4.OpenComponent<Herleitungszeile>(680);
                    __builder4.AddComponentParameter(681, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_JAHRESSUMME_HILFE));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(682, "\r\n\r\n        ");
            // The calendar sheet has no status marker and no Betreten callback.
            __builder2.OpenComponent<Reiterblatt>(683);
            __builder2.AddComponentParameter(684, "Schluessel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("KALENDER"));
            __builder2.AddComponentParameter(685, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_REITER_KALENDER));
            __builder2.AddAttribute(686, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Gruppenkopf>(687);
                __builder3.AddComponentParameter(688, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_KALENDER));
                __builder3.AddAttribute(689, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Formularraster>(690);
                    __builder4.AddAttribute(691, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                        __builder5.OpenComponent<Textfeld>(692);
                        __builder5.AddComponentParameter(693, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KALENDER));
                        // The calendar field is read-only; no calendar is chosen on this sheet.
                        __builder5.AddComponentParameter(694, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                        // Without a calendar id, the fixed "no calendar" text is shown instead of
                        // KalenderName. The holiday and vacation rows below appear only when a
                        // calendar is assigned.
                        __builder5.AddComponentParameter(695, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(!_satz.KalenderId.HasValue ? Resource.LAD_KALENDER_OHNE : _satz.KalenderName));
                        __builder5.CloseComponent();
                        if (_satz.KalenderId.HasValue)
                        {
                            // The holiday and vacation rows are part of the same grid as the
                            // calendar name, so they line up with it.
                            __builder5.OpenComponent<Textfeld>(696);
                            __builder5.AddComponentParameter(697, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_FEIERTAG_WIE_SONNTAG));
                            __builder5.AddComponentParameter(698, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            // All calendar values are read-only on this tab. The two flags are
                            // shown as yes or no text, not as switches.
                            __builder5.AddComponentParameter(699, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_satz.FeiertagWieSonntag ? Resource.LAD_JA : Resource.LAD_NEIN));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(700, "\r\n                                    ");
                            __builder5.OpenComponent<Textfeld>(701);
                            __builder5.AddComponentParameter(702, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_FERIEN_WIE_SONNTAG));
                            __builder5.AddComponentParameter(703, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.AddComponentParameter(704, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_satz.FerienWieSonntag ? Resource.LAD_JA : Resource.LAD_NEIN));
                            __builder5.CloseComponent();
                        }
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(705, "\r\n                        ");
                    // The two hint lines follow the grid in every case, with or without a
                    // calendar.
                    __builder4.OpenComponent<Herleitungszeile>(706);
                    __builder4.AddComponentParameter(707, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KALENDER_HINWEIS));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(708, "\r\n                        ");
                    __builder4.OpenComponent<Herleitungszeile>(709);
                    __builder4.AddComponentParameter(710, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_HINWEIS_FERIENFAKTOR));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(711, "\r\n                ");
                // The months group holds a help line, twelve month fields in a number grid, and
                // the buttons for MonateGleich and MonateWinter.
                __builder3.OpenComponent<Gruppenkopf>(712);
                __builder3.AddComponentParameter(713, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_MONATE));
                __builder3.AddAttribute(714, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Herleitungszeile>(715);
                    __builder4.AddComponentParameter(716, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_MONATE_HILFE));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(717, "\r\n                        ");
                    __builder4.OpenElement(718, "div");
                    __builder4.AddAttribute(719, "class", "epos-zahlenraster");
                    // Exactly twelve fields are rendered, for the month indexes 0 to 11.
                    for (var __m = 0; __m < 12; __m++)
                    {
                        // monat copies the loop variable for the same capture reason. If __m were
                        // captured, every month field's change handler would run after the loop
                        // ended with the value 12 and index Monatswerte[12]. Inside the loop the
                        // index runs from 0 to 11, while the field name adds one, so the fields
                        // are named monat_1 to monat_12. Monatswerte must hold at least twelve
                        // entries, or rendering throws on the first missing month.
                        var monat = __m;
                        __builder4.OpenComponent<Zahlenfeld>(720);
                        // Monatsname takes the 0-based index, so Monatsname(0) labels the first
                        // field.
                        __builder4.AddComponentParameter(721, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Monatsname(monat)));
                        __builder4.AddComponentParameter(722, "Feldname", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("monat_" + (monat + 1)));
                        __builder4.AddComponentParameter(723, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_satz.Monatswerte[monat]));
                        // Each month writes into its own slot of Monatswerte through Aendern. An
                        // empty field stores 0.
                        __builder4.AddComponentParameter(724, "WertChanged", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, w => Aendern(() => _satz.Monatswerte[monat] = w.GetValueOrDefault()))));
                        __builder4.CloseComponent();
                    }
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(725, "\r\n                        ");
                    __builder4.OpenElement(726, "div");
                    __builder4.AddAttribute(727, "class", "epos-leiste");
                    __builder4.OpenElement(728, "button");
                    __builder4.AddAttribute(729, "type", "button");
                    __builder4.AddAttribute(730, "class", "epos-knopf epos-ladeprofil-gleich");
                    // MonateGleich and MonateWinter are always enabled; only the winter button has
                    // a help title.
                    __builder4.AddAttribute(731, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, MonateGleich));
                    __builder4.AddContent(732, Resource.LAD_KNOPF_GLEICH);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(733, "\r\n                            ");
                    __builder4.OpenElement(734, "button");
                    __builder4.AddAttribute(735, "type", "button");
                    __builder4.AddAttribute(736, "class", "epos-knopf epos-ladeprofil-winter");
                    __builder4.AddAttribute(737, "title", Resource.LAD_WINTER_HILFE);
                    __builder4.AddAttribute(738, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, MonateWinter));
                    __builder4.AddContent(739, Resource.LAD_KNOPF_WINTER);
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(740, "\r\n\r\n        ");
            // The preview sheet shows key figures and a week curve when a preview exists, and then
            // the check list in every case.
            __builder2.OpenComponent<Reiterblatt>(741);
            __builder2.AddComponentParameter(742, "Schluessel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("VORSCHAU"));
            __builder2.AddComponentParameter(743, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_REITER_VORSCHAU));
            // The preview is computed when the tab is entered, through VorschauRechnen, and not
            // while it is being rendered. The figures below therefore show the state as of that
            // computation.
            __builder2.AddComponentParameter(744, "Betreten", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, VorschauRechnen)));
            __builder2.AddAttribute(745, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                // Before the first computation, _vorschau is null and only the placeholder text is
                // shown. Every read of _vorschau in the else branch depends on this check.
                if (_vorschau is null)
                {
                    __builder3.OpenElement(746, "p");
                    __builder3.AddAttribute(747, "class", "epos-leisezeile");
                    __builder3.AddContent(748, Resource.LAD_VORSCHAU_FEHLT);
                    __builder3.CloseElement();
                }
                else
                {
                    // The key-figure group holds a help line and five read-only figures.
                    __builder3.OpenComponent<Gruppenkopf>(749);
                    __builder3.AddComponentParameter(750, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_KENNZAHLEN));
                    __builder3.AddAttribute(751, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                        __builder4.OpenComponent<Herleitungszeile>(752);
                        __builder4.AddComponentParameter(753, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KENNZAHLEN_HILFE));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(754, "\r\n                            ");
                        __builder4.OpenComponent<Formularraster>(755);
                        __builder4.AddAttribute(756, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
                            __builder5.OpenComponent<Textfeld>(757);
                            __builder5.AddComponentParameter(758, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KZ_FAHRENERGIE_JAHR));
                            __builder5.AddComponentParameter(759, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.AddComponentParameter(760, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kWh/a"));
                            // Decimal places differ by figure: annual figures have none, while the
                            // weekly energy and the peak power have one each.
                            __builder5.AddComponentParameter(761, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Zahl(_vorschau.FahrenergieJahrKwh, 0)));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(762, "\r\n                                    ");
                            __builder5.OpenComponent<Textfeld>(763);
                            __builder5.AddComponentParameter(764, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KZ_JAHRESSUMME));
                            __builder5.AddComponentParameter(765, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.AddComponentParameter(766, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kWh/a"));
                            // The annual sum shown here is the value in _vorschau, not the
                            // _summeEingabe typed on the standing-time sheet.
                            __builder5.AddComponentParameter(767, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Zahl(_vorschau.JahressummeKwh, 0)));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(768, "\r\n                                    ");
                            __builder5.OpenComponent<Textfeld>(769);
                            __builder5.AddComponentParameter(770, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KZ_FAHRENERGIE_WOCHE));
                            __builder5.AddComponentParameter(771, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.AddComponentParameter(772, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kWh"));
                            __builder5.AddComponentParameter(773, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Zahl(_vorschau.FahrenergieJeWocheKwh, 1)));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(774, "\r\n                                    ");
                            __builder5.OpenComponent<Textfeld>(775);
                            __builder5.AddComponentParameter(776, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KZ_SPITZE));
                            __builder5.AddComponentParameter(777, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.AddComponentParameter(778, "Einheit", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kW"));
                            __builder5.AddComponentParameter(779, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Zahl(_vorschau.SpitzeKw, 1)));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(780, "\r\n                                    ");
                            __builder5.OpenComponent<Textfeld>(781);
                            __builder5.AddComponentParameter(782, "Bezeichnung", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_KZ_ANKUENFTE));
                            __builder5.AddComponentParameter(783, "NurLesen", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            // The arrival count is formatted with the current culture, like the
                            // other figures that pass through Zahl.
                            __builder5.AddComponentParameter(784, "Wert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(_vorschau.AnkuenfteJeWoche.ToString(CultureInfo.CurrentCulture)));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(785, "\r\n                    ");
                    // The week-curve group draws an inline SVG chart, followed by a help line.
                    __builder3.OpenComponent<Gruppenkopf>(786);
                    __builder3.AddComponentParameter(787, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_WOCHENGANG));
                    __builder3.AddAttribute(788, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                        __builder4.OpenElement(789, "svg");
                        __builder4.AddAttribute(790, "class", "epos-ladeprofil-wochengang");
                        // The chart's coordinate space is 672 units wide and 100 high. That is
                        // seven days of 96 units each, and 96 matches the 24 × 4 quarter hours
                        // used for the standing durations. Wochengangpunkte must deliver x values
                        // on the same 0 to 672 scale and y values between 0 and 100, or the line
                        // and the day separators drift apart. With preserveAspectRatio set to
                        // none, the drawing stretches to the element's box in both directions
                        // independently.
                        __builder4.AddAttribute(791, "viewBox", "0 0 672 100");
                        __builder4.AddAttribute(792, "preserveAspectRatio", "none");
                        // role img together with aria-label makes the whole chart one labelled
                        // image for assistive technology.
                        __builder4.AddAttribute(793, "role", "img");
                        __builder4.AddAttribute(794, "aria-label", Resource.LAD_WOCHENGANG_BEZEICHNUNG);
                        // Runs from 1 to 6 so that only the six inner day boundaries are drawn, at
                        // x = 96, 192, … 576. No lines are drawn at the outer edges, 0 and 672,
                        // where the frame already ends. With 7 days there are always exactly six
                        // separators.
                        for (var __i = 1; __i < 7; __i++)
                        {
                            __builder4.OpenElement(795, "line");
                            __builder4.AddAttribute(796, "class", "epos-ladeprofil-wochengang-tag");
                            // The loop variable is used directly here, because no lambda captures
                            // it. For example, the third pass draws its line at x = 3 × 96 = 288,
                            // between the third and fourth day.
                            __builder4.AddAttribute(797, "x1", __i * 96);
                            __builder4.AddAttribute(798, "y1", "0");
                            __builder4.AddAttribute(799, "x2", __i * 96);
                            __builder4.AddAttribute(800, "y2", "100");
                            __builder4.CloseElement();
                        }
                        __builder4.OpenElement(801, "polyline");
                        __builder4.AddAttribute(802, "class", "epos-ladeprofil-wochengang-linie");
                        // Wochengangpunkte supplies the points string of the polyline. On the
                        // 96-per-day scale, the middle of the third day sits at x = 2 × 96 + 48 =
                        // 240.
                        __builder4.AddAttribute(803, "points", Wochengangpunkte);
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(804, "\r\n                            ");
                        __builder4.OpenComponent<Herleitungszeile>(805);
                        __builder4.AddComponentParameter(806, "Text", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_WOCHENGANG_HILFE));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                }
                // The check list sits outside the _vorschau check. Findings are therefore shown on
                // this tab even when no preview has been computed yet.
                __builder3.OpenComponent<Gruppenkopf>(807);
                __builder3.AddComponentParameter(808, "Titel", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(Resource.LAD_GRUPPE_PRUEFUNG));
                __builder3.AddAttribute(809, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    // This list is built from _befunde, while the banner at the top uses
                    // FehlerZahl, BefundText and BefundListe.
                    if (_befunde.Count == 0)
                    {
                        __builder4.OpenElement(810, "p");
                        __builder4.AddAttribute(811, "class", "epos-leisezeile epos-ladeprofil-pruefliste-leer");
                        __builder4.AddContent(812, Resource.LAD_PRUEFUNG_OK);
                        __builder4.CloseElement();
                        // The return ends only this fragment. With no findings, just the "all
                        // clear" line is emitted and the list element is skipped. _befunde must
                        // not be null, or Count throws.
                        return;
                    }
                    __builder4.OpenElement(813, "ul");
                    __builder4.AddAttribute(814, "class", "epos-ladeprofil-pruefliste");
                    // Each finding becomes one list item, in the order of _befunde.
                    foreach (var befund in _befunde)
                    {
                        __builder4.OpenElement(815, "li");
                        // Only Fehler gets the error style. Every other finding type falls through
                        // to the hint style, so a new Ladebefundart would show as a hint unless it
                        // is added here.
                        __builder4.AddAttribute(816, "class", befund.Art == Ladebefundart.Fehler
                            ? "epos-ladeprofil-befund--fehler" : "epos-ladeprofil-befund--hinweis");
                        // befund.Text is added as text, so it is shown literally.
                        __builder4.AddContent(817, befund.Text);
                        __builder4.CloseElement();
                    }
                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            return;
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(818, "\r\n\r\n    ");
        // The save bar is the last child of the root element and comes after the tabs.
        __builder.OpenComponent<SpeichernLeiste>(819);
        // The OK and cancel texts come from SIM_ resources; the cancel text is the same one the
        // panel buttons above use.
        __builder.AddComponentParameter(820, "OkText", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.SIM_BTN_OK));
        __builder.AddComponentParameter(821, "AbbrechenText", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.SIM_BTN_ABBRECHEN));
        // The save button is offered only when a Speichern callback is set. SatzMarkiert is always
        // passed as true.
        __builder.AddComponentParameter(822, "MitSpeichern", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Speichern is not null));
        __builder.AddComponentParameter(823, "SatzMarkiert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        // _geaendert and OkSperrgrund are handed to the save bar on every render. It receives the
        // current change state and reason each time.
        __builder.AddComponentParameter(824, "Geaendert", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_geaendert));
        __builder.AddComponentParameter(825, "OkSperrgrund", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>(OkSperrgrund));
        // BeiErgebnis receives a bool from the save bar, and BeiSpeichern is wired separately to
        // Gespeichertwerden.
        __builder.AddComponentParameter(826, "Ergebnis", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(EventCallback.Factory.Create<bool>(this, BeiErgebnis)));
        __builder.AddComponentParameter(827, "Gespeichertwerden", (object?)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, BeiSpeichern)));
        // Aktionen adds extra buttons to the save bar. Here that is the template button, in one of
        // two forms.
        __builder.AddAttribute(828, "Aktionen", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            // The template button only toggles the template panel. The panel itself is rendered
            // near the top of the dialog, under the banners, and not next to this button.
            if (VorlagenListe.Count > 0)
            {
                // When templates exist, the button toggles _vorlagenOffen, so a second click
                // closes the panel again.
                __builder2.OpenElement(829, "button");
                __builder2.AddAttribute(830, "type", "button");
                __builder2.AddAttribute(831, "class", "epos-knopf epos-ladeprofil-vorlage");
                __builder2.AddAttribute(832, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _vorlagenOffen = !_vorlagenOffen));
                __builder2.AddContent(833, Resource.LAD_KNOPF_VORLAGE);
                __builder2.CloseElement();
            }
            else
            {
                // When there is no template, the button is marked aria-disabled instead of getting
                // the disabled attribute. A disabled HTML button fires no click events. This one
                // stays focusable and clickable, so the click can report the reason through Melden
                // as a hint, and the title carries the same text.
                __builder2.OpenElement(834, "button");
                __builder2.AddAttribute(835, "type", "button");
                __builder2.AddAttribute(836, "class", "epos-knopf epos-ladeprofil-vorlage");
                __builder2.AddAttribute(837, "aria-disabled", "true");
                __builder2.AddAttribute(838, "title", Resource.LAD_HINWEIS_KEINE_VORLAGE);
                __builder2.AddAttribute(839, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => Melden(Resource.LAD_HINWEIS_KEINE_VORLAGE, WarnStufe.Hinweis)));
                __builder2.AddContent(840, Resource.LAD_KNOPF_VORLAGE);
                __builder2.CloseElement();
            }
        }));
        // _leiste is filled by the reference capture only after the component has been rendered.
        // It is null during the first BuildRenderTree pass and in any code that runs before that
        // render completes.
        __builder.AddComponentReferenceCapture(841, __value => _leiste = (SpeichernLeiste)__value);
        // Closes the save bar component, then the root element opened at the start of the method.
        __builder.CloseComponent();
        __builder.CloseElement();
    }
}
