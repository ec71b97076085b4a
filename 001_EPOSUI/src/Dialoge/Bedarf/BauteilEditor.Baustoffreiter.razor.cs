/*
 * Builds the material tab of the component editor into a Blazor render tree, reading the editor's
 * fields and writing user input back into them through event callbacks. When no BaustoffDaten are
 * given, the user first picks a layer from Schichteintraege. Once a material (_baustoff) is
 * present, the tab shows in order: its check status, the editable characteristic values, the
 * action buttons, the optional catalog-name row, the duplicate list or lock note, the master-sheet
 * values, the synonyms with add and remove, and the usage table. Optional extra content closes the
 * tab, with this editor passed down as a named cascading value.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BauteilEditor : ComponentBase, IDisposable
{
    /// <summary>
    /// Writes the whole tab into the given builder in one pass. The sequence numbers 618 to 868
    /// stay constant for each call site so Blazor's diffing can match regions between renders.
    /// Branches that appear or disappear keep their own numbers, so a new element needs its own
    /// unused number rather than a shifted one. The layer-picker branch and the material branch are
    /// checked independently, so both can render in the same pass.
    /// </summary>
    private void BaustoffreiterAufbauen(RenderTreeBuilder __builder3)
    {
        // ----- Schichtenbaustoff -----
        if (BaustoffDaten == null)
        {
            // Only reached without BaustoffDaten. With no layer entries there is nothing to
            // choose, so a single note replaces the picker.
            if (Schichteintraege.Count == 0)
            {
                // The data-wert value tells this muted line apart from the other epos-leisezeile
                // paragraphs in the tab.
                __builder3.OpenElement(618, "p");
                __builder3.AddAttribute(619, "class", "epos-leisezeile");
                __builder3.AddAttribute(620, "data-wert", "keinbaustoff");
                __builder3.AddContent(621, (object)MyResource.Resource.BTE_BAUSTOFF_KEINER);
                __builder3.CloseElement();
            }
            else
            {
                // The picker sits in a single-column form grid. Its content is passed as a
                // RenderFragment under the KindInhalt parameter, so the inner builder lambda runs
                // when the grid renders, not here.
                __builder3.OpenComponent<Bausteine.Formularraster>(622);
                __builder3.AddComponentParameter(623, "Einspaltig", (object)true);
                __builder3.AddAttribute(624, "KindInhalt", (RenderFragment)(__builder4 => 
                {
                    __builder4.OpenComponent<Standards.Auswahlfeld>(625);
                    __builder4.AddComponentParameter(626, "Bezeichnung", (object)MyResource.Resource.BTE_BAUSTOFF_WAHL);
                    __builder4.AddComponentParameter(627, "Eintraege", (object)Schichteintraege);
                    __builder4.AddComponentParameter(628, "Auswahl", (object)_schichtWahl);
                    // A new choice is handed to SchichtWaehlen as a nullable index. Because the
                    // callback is created with this as receiver, the editor re-renders after the
                    // handler returns.
                    __builder4.AddComponentParameter(629, "AuswahlChanged", (object)EventCallback.Factory.Create<int?>((object)this, new Action<int?>(SchichtWaehlen)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                // This note covers a layer that is chosen but has no loaded material. For example,
                // _schichtWahl = 2 with _baustoff null shows it, while _schichtWahl null shows
                // nothing beneath the picker.
                if ((_schichtWahl != null) && (_baustoff == null))
                {
                    __builder3.OpenElement(630, "p");
                    __builder3.AddAttribute(631, "class", "epos-leisezeile");
                    __builder3.AddAttribute(632, "data-wert", "schicht-ohne-baustoff");
                    __builder3.AddContent(633, (object)MyResource.Resource.BTE_BAUSTOFF_FREI_SCHICHT);
                    __builder3.CloseElement();
                }
            }
        }
        // Everything up to the extra content depends on a loaded material. Inside this block,
        // _baustoff and its lists are read without further null checks.
        if (_baustoff != null)
        {
            __builder3.OpenElement(634, "h3");
            __builder3.AddAttribute(635, "class", "epos-bauteileditor-titel");
            __builder3.AddContent(636, (object)MyResource.Resource.BTE_GRP_PRUEFUNG);
            __builder3.CloseElement();
            __builder3.AddMarkupContent(637, "\r\n                ");
            __builder3.OpenElement(638, "p");
            // The CSS modifier is the lower-cased status, so an Ampel of "Gelb" yields the class
            // epos-bauteileditor-ampel--gelb. The data-ampel attribute keeps the original casing.
            __builder3.AddAttribute(639, "class", "epos-bauteileditor-ampel epos-bauteileditor-ampel--" + _baustoff.Ampel.ToLowerInvariant());
            __builder3.AddAttribute(640, "data-wert", "baustoffampel");
            __builder3.AddAttribute(641, "data-ampel", _baustoff.Ampel);
            // With no check hints the OK text is shown. Otherwise the hints are joined with a
            // middle dot, so ["A", "B"] becomes "A · B".
            __builder3.AddContent(642, _baustoff.Pruefhinweise.Count == 0
                ? (object)MyResource.Resource.BTE_BAUSTOFF_PRUEFUNG_OK
                : (object)string.Join(" · ", _baustoff.Pruefhinweise));
            __builder3.CloseElement();
            __builder3.AddMarkupContent(643, "\r\n                ");
            __builder3.OpenElement(644, "h3");
            __builder3.AddAttribute(645, "class", "epos-bauteileditor-titel");
            __builder3.AddContent(646, (object)MyResource.Resource.BTE_GRP_KENNWERTE);
            __builder3.CloseElement();
            // Input fields and the save area appear only for an editable material. For a read-only
            // material, the hint near the end of the tab is rendered instead.
            if (BaustoffBearbeitbar)
            {
                __builder3.OpenComponent<Bausteine.Formularraster>(647);
                __builder3.AddAttribute(648, "KindInhalt", (RenderFragment)(__builder4 => 
                {
                    // Each number field shows a nullable double field of the editor and writes it
                    // straight back on change. Min 0.0 is handed to the field as its lower bound,
                    // and no further checking happens here.
                    __builder4.OpenComponent<Standards.Zahlenfeld>(649);
                    __builder4.AddComponentParameter(650, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_LAMBDA);
                    __builder4.AddComponentParameter(651, "Einheit", (object)"W/(m·K)");
                    __builder4.AddComponentParameter(652, "Min", (object)0.0);
                    __builder4.AddComponentParameter(653, "Wert", (object)_stoffLambda);
                    __builder4.AddComponentParameter(654, "WertChanged", (object)EventCallback.Factory.Create<double?>((object)this, (Action<double?>)((double? w) => _stoffLambda = w)));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(655, "\r\n                            ");
                    __builder4.OpenComponent<Standards.Zahlenfeld>(656);
                    __builder4.AddComponentParameter(657, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_RHO);
                    __builder4.AddComponentParameter(658, "Einheit", (object)"kg/m³");
                    __builder4.AddComponentParameter(659, "Min", (object)0.0);
                    __builder4.AddComponentParameter(660, "Wert", (object)_stoffRho);
                    __builder4.AddComponentParameter(661, "WertChanged", (object)EventCallback.Factory.Create<double?>((object)this, (Action<double?>)((double? w) => _stoffRho = w)));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(662, "\r\n                            ");
                    __builder4.OpenComponent<Standards.Zahlenfeld>(663);
                    __builder4.AddComponentParameter(664, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_CP);
                    __builder4.AddComponentParameter(665, "Einheit", (object)"J/(kg·K)");
                    __builder4.AddComponentParameter(666, "Min", (object)0.0);
                    __builder4.AddComponentParameter(667, "Wert", (object)_stoffCp);
                    __builder4.AddComponentParameter(668, "WertChanged", (object)EventCallback.Factory.Create<double?>((object)this, (Action<double?>)((double? w) => _stoffCp = w)));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(669, "\r\n                            ");
                    // The two µ fields get no Einheit parameter, unlike the three fields above
                    // them.
                    __builder4.OpenComponent<Standards.Zahlenfeld>(670);
                    __builder4.AddComponentParameter(671, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_MUE_MAX);
                    __builder4.AddComponentParameter(672, "Min", (object)0.0);
                    __builder4.AddComponentParameter(673, "Wert", (object)_stoffMueMax);
                    __builder4.AddComponentParameter(674, "WertChanged", (object)EventCallback.Factory.Create<double?>((object)this, (Action<double?>)((double? w) => _stoffMueMax = w)));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(675, "\r\n                            ");
                    __builder4.OpenComponent<Standards.Zahlenfeld>(676);
                    __builder4.AddComponentParameter(677, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_MUE_MIN);
                    __builder4.AddComponentParameter(678, "Min", (object)0.0);
                    __builder4.AddComponentParameter(679, "Wert", (object)_stoffMueMin);
                    __builder4.AddComponentParameter(680, "WertChanged", (object)EventCallback.Factory.Create<double?>((object)this, (Action<double?>)((double? w) => _stoffMueMin = w)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                // The suggestion is read once into a local, so the null check and the three
                // property reads below all use the same object for this render.
                var mueVorschlag = _mueVorschlag;
                if (mueVorschlag != null)
                {
                    __builder3.OpenElement(681, "p");
                    __builder3.AddAttribute(682, "class", "epos-leisezeile");
                    __builder3.AddAttribute(683, "data-wert", "mue-vorschlag");
                    // Formatted with the current culture. The resource text receives the catalog
                    // name, the suggested µ pair, and the currently edited µ pair, both pairs
                    // formatted by MueText. Their order in the output is set by the resource
                    // string.
                    __builder3.AddContent(684, (object)string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.BTE_MUE_VORSCHLAG, mueVorschlag.Katalogname, MueText(mueVorschlag.MueMax, mueVorschlag.MueMin), MueText(_stoffMueMax, _stoffMueMin)));
                    __builder3.CloseElement();
                }
                // In der Entwurfsansicht ist das Speichern verborgen.
                __builder3.OpenElement(685, "div");
                // The wrapper div is emitted even in draft mode, where it stays empty because the
                // save button is left out.
                __builder3.AddAttribute(686, "class", "epos-bauteileditor-zugang");
                if (!Entwurfsmodus)
                {
                    __builder3.OpenElement(687, "button");
                    __builder3.AddAttribute(688, "type", "button");
                    __builder3.AddAttribute(689, "class", "epos-knopf epos-knopf--primaer epos-bauteileditor-baustoffspeichern");
                    // BaustoffSpeichern receives no arguments, so the values it works with come
                    // from the editor's fields bound above.
                    __builder3.AddAttribute(690, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(BaustoffSpeichern)));
                    __builder3.AddContent(691, (object)MyResource.Resource.BTE_BTN_BAUSTOFF_SPEICHERN);
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();
            }
            // These three buttons render whether or not the material is editable.
            __builder3.OpenElement(692, "div");
            __builder3.AddAttribute(693, "class", "epos-zeilenknoepfe epos-bauteileditor-baustoffknoepfe");
            __builder3.OpenElement(694, "button");
            __builder3.AddAttribute(695, "type", "button");
            __builder3.AddAttribute(696, "class", "epos-knopf");
            __builder3.AddAttribute(697, "data-aktion", "mue-nachziehen");
            // MueSperre serves as the blocked flag, the tooltip, and the note below. aria-disabled
            // only marks the state and does not stop clicks, because the handler is attached
            // either way.
            __builder3.AddAttribute(698, "aria-disabled", MueSperre == null ? "false" : "true");
            __builder3.AddAttribute(699, "title", MueSperre ?? "");
            __builder3.AddAttribute(700, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(MueNachziehen)));
            __builder3.AddContent(701, (object)MyResource.Resource.BTE_BTN_MUE_NACHZIEHEN);
            __builder3.CloseElement();
            __builder3.AddMarkupContent(702, "\r\n                    ");
            __builder3.OpenElement(703, "button");
            __builder3.AddAttribute(704, "type", "button");
            __builder3.AddAttribute(705, "class", "epos-knopf");
            __builder3.AddAttribute(706, "data-aktion", "als-katalogbaustoff");
            // The catalog button counts as disabled when Baustoffwege is null or has no
            // AlsKatalogbaustoff delegate. The null-conditional operator covers both cases.
            __builder3.AddAttribute(707, "aria-disabled", (Baustoffwege?.AlsKatalogbaustoff == null) ? "true" : "false");
            __builder3.AddAttribute(708, "title", (object)MyResource.Resource.BTE_KATALOGBAUSTOFF_TITEL);
            __builder3.AddAttribute(709, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(KatalogbaustoffOeffnen)));
            __builder3.AddContent(710, (object)MyResource.Resource.BTE_BTN_ALS_KATALOGBAUSTOFF);
            __builder3.CloseElement();
            __builder3.AddMarkupContent(711, "\r\n                    ");
            __builder3.OpenElement(712, "button");
            __builder3.AddAttribute(713, "type", "button");
            __builder3.AddAttribute(714, "class", "epos-knopf");
            __builder3.AddAttribute(715, "data-aktion", "dublette");
            // The same rule applies to the duplicate check through the Dubletten delegate.
            __builder3.AddAttribute(716, "aria-disabled", (Baustoffwege?.Dubletten == null) ? "true" : "false");
            __builder3.AddAttribute(717, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(DublettePruefen)));
            __builder3.AddContent(718, (object)MyResource.Resource.BTE_BTN_DUBLETTE);
            __builder3.CloseElement();
            __builder3.CloseElement();
            {
                // MueSperre is read once, so the null test and the text shown come from the same
                // value within this render.
                string sperre = MueSperre;
                if (sperre != null)
                {
                    __builder3.OpenElement(719, "p");
                    __builder3.AddAttribute(720, "class", "epos-leisezeile");
                    __builder3.AddAttribute(721, "data-wert", "mue-sperre");
                    __builder3.AddContent(722, sperre);
                    __builder3.CloseElement();
                }
            }
            // The catalog-name row is shown while _katalogbaustoffOffen is set. Its cancel button
            // clears the flag, which hides the row again on the next render.
            if (_katalogbaustoffOffen)
            {
                __builder3.OpenElement(723, "div");
                __builder3.AddAttribute(724, "class", "epos-bauteileditor-katalogzeile");
                __builder3.AddAttribute(725, "data-wert", "katalogbaustoffzeile");
                __builder3.OpenComponent<Standards.Textfeld>(726);
                __builder3.AddComponentParameter(727, "Bezeichnung", (object)MyResource.Resource.BTE_KATALOG_NAME);
                __builder3.AddComponentParameter(728, "Hoechstlaenge", (int?)80);
                __builder3.AddComponentParameter(729, "Pruefanker", (object)"baustoff.katalogname");
                __builder3.AddComponentParameter(730, "Wert", (object)_katalogbaustoffName);
                // A null from the text field is stored as an empty string, so the blank check on
                // the create button and later reads always see a string.
                __builder3.AddComponentParameter(731, "WertChanged", (object)EventCallback.Factory.Create<string>((object)this, (Action<string>)((string w) => _katalogbaustoffName = w ?? string.Empty)));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(732, "\r\n                        ");
                __builder3.OpenElement(733, "button");
                __builder3.AddAttribute(734, "type", "button");
                __builder3.AddAttribute(735, "class", "epos-knopf");
                __builder3.AddAttribute(736, "data-aktion", "katalogbaustoff-anlegen");
                // This is a real disabled attribute: Blazor renders it for true and omits it for
                // false. A name of only spaces, such as "   ", therefore keeps the button
                // disabled.
                __builder3.AddAttribute(737, "disabled", string.IsNullOrWhiteSpace(_katalogbaustoffName));
                __builder3.AddAttribute(738, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(KatalogbaustoffAnlegen)));
                __builder3.AddContent(739, (object)MyResource.Resource.BTE_BTN_KATALOG_ANLEGEN);
                __builder3.CloseElement();
                __builder3.AddMarkupContent(740, "\r\n                        ");
                __builder3.OpenElement(741, "button");
                __builder3.AddAttribute(742, "type", "button");
                __builder3.AddAttribute(743, "class", "epos-knopf");
                __builder3.AddAttribute(744, "data-aktion", "katalogbaustoff-abbrechen");
                __builder3.AddAttribute(745, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Action)(() => _katalogbaustoffOffen = false)));
                __builder3.AddContent(746, (object)MyResource.Resource.BTE_BTN_KATALOG_ABBRECHEN);
                __builder3.CloseElement();
                __builder3.CloseElement();
            }
            {
                // _dubletten has three states. Null means no check result yet, and the lock note
                // may show instead. An empty list shows the "none found" line. A non-empty list
                // shows one row per match.
                var dubletten = _dubletten;
                if (dubletten != null)
                {
                    if (dubletten.Count == 0)
                    {
                        __builder3.OpenElement(747, "p");
                        __builder3.AddAttribute(748, "class", "epos-leisezeile");
                        __builder3.AddAttribute(749, "data-wert", "dubletten-keine");
                        __builder3.AddContent(750, (object)MyResource.Resource.BTE_DUBLETTE_KEINE);
                        __builder3.CloseElement();
                    }
                    else
                    {
                        __builder3.OpenElement(751, "ul");
                        __builder3.AddAttribute(752, "class", "epos-bauteileditor-dubletten");
                        __builder3.AddAttribute(753, "data-wert", "dubletten");
                        foreach (BaustoffWahl dublette in dubletten)
                        {
                            // The id is copied into a local that the row's click lambda captures,
                            // so each button passes its own row's id to DubletteVerwenden.
                            var idDublette = dublette.Id;
                            __builder3.OpenElement(754, "li");
                            __builder3.AddAttribute(755, "data-id", idDublette);
                            __builder3.OpenElement(756, "b");
                            // The bold label falls back to Text when Name is empty.
                            __builder3.AddContent(757, dublette.Name.Length > 0 ? dublette.Name : dublette.Text);
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(758, "\r\n                                    ");
                            __builder3.OpenElement(759, "button");
                            __builder3.AddAttribute(760, "type", "button");
                            __builder3.AddAttribute(761, "class", "epos-knopf");
                            __builder3.AddAttribute(762, "data-aktion", "dublette-verwenden");
                            // Without a _stand the button is marked disabled and gets the
                            // BTE_DUBLETTE_SPERRE tooltip. An empty title is used otherwise, and
                            // the click handler stays attached in both cases.
                            __builder3.AddAttribute(763, "aria-disabled", _stand == null ? "true" : "false");
                            __builder3.AddAttribute(764, "title", (_stand == null) ? MyResource.Resource.BTE_DUBLETTE_SPERRE : "");
                            __builder3.AddAttribute(765, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Action)(() => DubletteVerwenden(idDublette))));
                            __builder3.AddContent(766, (object)MyResource.Resource.BTE_BTN_DUBLETTE_VERWENDEN);
                            __builder3.CloseElement();
                            __builder3.CloseElement();
                        }
                        __builder3.CloseElement();
                    }
                }
                else if (_baustoff.Schlosstext.Length > 0)
                {
                    // The lock note appears only when no duplicate result is pending display and
                    // Schlosstext is non-empty. Running a duplicate check therefore hides it.
                    __builder3.OpenElement(767, "p");
                    __builder3.AddAttribute(768, "class", "epos-leisezeile epos-bauteileditor-schloss");
                    __builder3.AddAttribute(769, "data-wert", "baustoffschloss");
                    // The icon goes in as raw markup, while Schlosstext goes through AddContent
                    // and is HTML-encoded.
                    __builder3.AddMarkupContent(770, "🔒 ");
                    __builder3.AddContent(771, _baustoff.Schlosstext);
                    __builder3.CloseElement();
                }
            }
            __builder3.OpenComponent<Bausteine.Stammblattwerte>(772);
            // Baustoffwerte is handed to the master-sheet component unchanged.
            __builder3.AddComponentParameter(773, "Werte", (object)Baustoffwerte);
            __builder3.CloseComponent();
            __builder3.AddMarkupContent(774, "\r\n                ");
            // ----- Synonyme -----
            __builder3.OpenElement(775, "h3");
            __builder3.AddAttribute(776, "class", "epos-bauteileditor-titel");
            __builder3.AddContent(777, (object)MyResource.Resource.BTE_GRP_SYNONYME);
            __builder3.CloseElement();
            // Structured synonym rows take precedence. Without them, the plain Synonyme list is
            // joined with a middle dot, or the "none" text is shown when that list is empty too.
            if (_baustoff.Synonymzeilen.Count > 0)
            {
                __builder3.OpenElement(778, "ul");
                __builder3.AddAttribute(779, "class", "epos-bauteileditor-synonyme");
                __builder3.AddAttribute(780, "data-wert", "synonymliste");
                foreach (var synonymzeile in _baustoff.Synonymzeilen)
                {
                    __builder3.OpenElement(781, "li");
                    __builder3.AddAttribute(782, "data-id", synonymzeile.Id);
                    __builder3.AddContent(783, synonymzeile.Materialname);
                    __builder3.AddContent(784, " (");
                    __builder3.AddContent(785, synonymzeile.Sprache);
                    // The closing bracket and line break are written as raw markup after the
                    // encoded name and language.
                    __builder3.AddMarkupContent(786, ")\r\n");

                    // Delivered synonyms only show a lock. Any other row gets a remove button only
                    // when a SynonymEntfernen delegate exists and the material has a catalog id.
                    // For example, IdKatalogstoff null leaves every row without a button.
                    if (synonymzeile.Ausgeliefert)
                    {
                        // Ausgelieferte Synonyme sind nur als gesperrt sichtbar, nicht änderbar.
                        __builder3.OpenElement(787, "span");
                        __builder3.AddAttribute(788, "class", "epos-leisezeile");
                        __builder3.AddMarkupContent(789, " 🔒 ");
                        __builder3.AddContent(790, MyResource.Resource.BTE_SYNONYM_AUSGELIEFERT);
                        __builder3.CloseElement();
                    }
                    else if (Baustoffwege?.SynonymEntfernen != null && _baustoff.IdKatalogstoff is { } idStoff)
                    {
                        // The synonym id is captured per row for the click lambda below.
                        var synonymId = synonymzeile.Id;
                        __builder3.OpenElement(791, "button");
                        __builder3.AddAttribute(792, "type", "button");
                        __builder3.AddAttribute(793, "class", "epos-knopf epos-bauteileditor-synonym-entfernen");
                        // The lambda reads Baustoffwege again at click time, calls
                        // SynonymEntfernen with the captured material and synonym ids, and passes
                        // whatever that returns to BaustoffSchreiben.
                        __builder3.AddAttribute(794, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Action)(() => BaustoffSchreiben(Baustoffwege.SynonymEntfernen(idStoff, synonymId)))));
                        __builder3.AddContent(795, MyResource.Resource.BTE_BTN_SYNONYM_ENTFERNEN);
                        __builder3.CloseElement();
                    }
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();
            }
            else
            {
                __builder3.OpenElement(796, "p");
                __builder3.AddAttribute(797, "class", "epos-leisezeile");
                __builder3.AddAttribute(798, "data-wert", "synonyme");
                __builder3.AddContent(799, (object)(_baustoff.Synonyme.Count == 0 ? MyResource.Resource.BTE_SYNONYME_KEINE : string.Join(" · ", _baustoff.Synonyme)));
                __builder3.CloseElement();
            }
            // The add form has the same preconditions as removal: an add delegate and a catalog
            // id. The pattern binds that id so the click lambda can capture it.
            if (Baustoffwege?.SynonymHinzufuegen != null && _baustoff.IdKatalogstoff is { } idKatalogstoff)
            {
                __builder3.OpenComponent<Bausteine.Formularraster>(800);
                __builder3.AddAttribute(801, "KindInhalt", (RenderFragment)(__builder4 => 
                {
                    __builder4.OpenComponent<Standards.Textfeld>(802);
                    __builder4.AddComponentParameter(803, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_SYNONYM_NEU);
                    __builder4.AddComponentParameter(804, "Wert", (object)_synonymNeu);
                    // The new synonym text is stored as typed, including null, and the blank check
                    // on the add button handles both null and whitespace.
                    __builder4.AddComponentParameter(805, "WertChanged", (object)EventCallback.Factory.Create<string>((object)this, (Action<string>)((string w) => _synonymNeu = w)));
                    __builder4.AddComponentParameter(806, "Hoechstlaenge", (int?)120);
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(807, "\r\n                            ");
                    __builder4.OpenComponent<Standards.Auswahlfeld>(808);
                    __builder4.AddComponentParameter(809, "Bezeichnung", (object)MyResource.Resource.BTE_LBL_SPRACHE);
                    __builder4.AddComponentParameter(810, "Eintraege", (object)Spracheintraege);
                    __builder4.AddComponentParameter(811, "Auswahl", (object)_synonymSprache);
                    // Clearing the language choice stores 0, because GetValueOrDefault turns a
                    // null selection into the default int.
                    __builder4.AddComponentParameter(812, "AuswahlChanged", (object)EventCallback.Factory.Create<int?>((object)this, (Action<int?>)((int? i) => _synonymSprache = i.GetValueOrDefault())));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(813, "\r\n                    ");
                __builder3.OpenElement(814, "div");
                __builder3.AddAttribute(815, "class", "epos-bauteileditor-zugang");
                __builder3.OpenElement(816, "button");
                __builder3.AddAttribute(817, "type", "button");
                __builder3.AddAttribute(818, "class", "epos-knopf epos-bauteileditor-synonym-hinzu");
                // The add button stays disabled while the new synonym is null, empty, or
                // whitespace only.
                __builder3.AddAttribute(819, "disabled", string.IsNullOrWhiteSpace(_synonymNeu));
                // SynonymHinzu gets the catalog id captured above. The text and language are left
                // for it to read from _synonymNeu and _synonymSprache.
                __builder3.AddAttribute(820, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Action)(() => SynonymHinzu(idKatalogstoff))));
                __builder3.AddContent(821, (object)MyResource.Resource.BTE_BTN_SYNONYM_HINZU);
                __builder3.CloseElement();
                __builder3.CloseElement();
            }
            __builder3.OpenElement(822, "h3");
            __builder3.AddAttribute(823, "class", "epos-bauteileditor-titel");
            __builder3.AddContent(824, (object)MyResource.Resource.BTE_GRP_VERWENDUNG);
            __builder3.CloseElement();
            __builder3.AddMarkupContent(825, "\r\n                ");
            __builder3.OpenElement(826, "p");
            __builder3.AddAttribute(827, "class", "epos-leisezeile");
            __builder3.AddAttribute(828, "data-wert", "baustoffverwendung");
            // The usage summary line is always shown. The table below it appears only when usage
            // rows exist.
            __builder3.AddContent(829, Baustoffverwendung);
            __builder3.CloseElement();
            if (_baustoff.Verwendungszeilen.Count > 0)
            {
                // The table has three columns: the build-up plus two columns right-aligned by the
                // shared number class. Each usage row becomes one table row in the same column
                // order.
                __builder3.OpenElement(830, "table");
                __builder3.AddAttribute(831, "class", "epos-bauteileditor-verwendung");
                __builder3.AddAttribute(832, "data-wert", "baustoffverwendung-tabelle");
                __builder3.OpenElement(833, "thead");
                __builder3.OpenElement(834, "tr");
                __builder3.OpenElement(835, "th");
                __builder3.AddAttribute(836, "scope", "col");
                __builder3.AddContent(837, (object)MyResource.Resource.BTE_VW_AUFBAU);
                __builder3.CloseElement();
                __builder3.OpenElement(838, "th");
                __builder3.AddAttribute(839, "scope", "col");
                __builder3.AddAttribute(840, "class", "epos-uherleitung-zahl");
                __builder3.AddContent(841, (object)MyResource.Resource.BTE_VW_SCHICHT);
                __builder3.CloseElement();
                __builder3.OpenElement(842, "th");
                __builder3.AddAttribute(843, "scope", "col");
                __builder3.AddAttribute(844, "class", "epos-uherleitung-zahl");
                __builder3.AddContent(845, (object)MyResource.Resource.BTE_VW_BAUTEILE);
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(846, "\r\n                        ");
                __builder3.OpenElement(847, "tbody");
                foreach (var zeile in _baustoff.Verwendungszeilen)
                {
                    __builder3.OpenElement(848, "tr");
                    __builder3.OpenElement(849, "td");
                    __builder3.AddContent(850, zeile.Aufbau);
                    __builder3.CloseElement();
                    __builder3.OpenElement(851, "td");
                    __builder3.AddAttribute(852, "class", "epos-uherleitung-zahl");
                    __builder3.AddContent(853, zeile.Schicht);
                    __builder3.CloseElement();
                    __builder3.OpenElement(854, "td");
                    __builder3.AddAttribute(855, "class", "epos-uherleitung-zahl");
                    __builder3.AddContent(856, zeile.Bauteile);
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();
                __builder3.CloseElement();
            }
            // Read-only materials get this closing hint in place of the input fields and save area
            // skipped above.
            if (!BaustoffBearbeitbar)
            {
                __builder3.OpenElement(857, "p");
                __builder3.AddAttribute(858, "class", "epos-leisezeile");
                __builder3.AddContent(859, (object)MyResource.Resource.BTE_HINWEIS_BAUSTOFF);
                __builder3.CloseElement();
            }
        }
        // The extra content renders outside the material block, so it also appears when no
        // material is loaded.
        if (BaustoffreiterZusatz != null)
        {
            __builder3.OpenElement(860, "div");
            __builder3.AddAttribute(861, "class", "epos-bauteileditor-zusatz");
            __builder3.AddAttribute(862, "data-wert", "baustoffreiter-zusatz");
            // The editor itself is cascaded under the name "Bauteileditor". IsFixed true tells
            // Blazor not to track the value for changes, which fits because the same instance is
            // passed on every render.
            __builder3.OpenComponent<CascadingValue<BauteilEditor>>(863);
            __builder3.AddAttribute(864, "Value", this);
            __builder3.AddAttribute(865, "Name", "Bauteileditor");
            __builder3.AddAttribute(866, "IsFixed", true);
            __builder3.AddAttribute(867, "ChildContent", (RenderFragment)(__builder4 => 
            {
                __builder4.AddContent(868, BaustoffreiterZusatz);
            }));
            __builder3.CloseComponent();
            __builder3.CloseElement();
        }
    }
}
