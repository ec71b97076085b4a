/*
 * Builds the "Bedarf" step of the buffer sizing page directly with a RenderTreeBuilder. It starts
 * with a table of load series showing peak kW and annual MWh, or a warning when series errors
 * exist. Heating-only groups for handover and lock window follow, then a targets group and a
 * tapping-profile group for domestic hot water. Which groups and fields appear depends on the
 * class flags of _eingabe and on AbStandard and Experte. Edits write back into _eingabe through
 * callbacks routed via Zahl, Schalten and the *Gewaehlt handlers. The step ends with Klassenfelder
 * and, while _veraltet is set, a recalculate button wired to NeuRechnen.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Pufferspeicher
{
    public partial class PufferAuslegungSeite : ComponentBase, IDisposable
    {
        /// <summary>Schritt „Bedarf“ — Reihen, Übergabe, Heizgrenze, Sperre,
        /// Ziele und Zapfprofil (D-BUB-19).</summary>
        private RenderFragment SchrittBedarf => __builder =>
        {
            // Local helper that emits one Zahlenfeld bound to a nullable number and is used for
            // every numeric input in this step. Einheit, Platzhalter, Min and Max are passed only
            // when given, so a field such as the Heizgrenze field (null min and max) sets no
            // bounds at all. The setter lambda is the only way the entered value reaches _eingabe.
            void ZahlenEingabe(RenderTreeBuilder b, int seq, string bezeichnung, string? einheit,
                               double? wert, string? platzhalter, double? min, double? max,
                               Action<double?> setzen)
            {
                // The region gives the fixed inner sequence numbers 0 to 7 their own scope. That
                // lets every call reuse them while callers pass distinct seq values, such as 8, 11
                // and 13 in the handover grid, without colliding in the diff.
                b.OpenRegion(seq);
                b.OpenComponent<Zahlenfeld>(0);
                b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
                if (einheit != null)
                    b.AddComponentParameter(2, "Einheit", einheit);
                b.AddComponentParameter(3, "Wert", wert);
                if (platzhalter != null)
                    b.AddComponentParameter(4, "Platzhalter", platzhalter);
                if (min.HasValue)
                    b.AddComponentParameter(5, "Min", min);
                if (max.HasValue)
                    b.AddComponentParameter(6, "Max", max);
                // The setter is wrapped in Zahl, so every numeric edit passes through that shared
                // method. Because the callback's receiver is this page, the page re-renders after
                // the handler finishes.
                b.AddComponentParameter(7, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => Zahl(() => setzen(w))));
                b.CloseComponent();
                b.CloseRegion();
            }

            // Outer container for the whole step. It stays open across all groups and is closed by
            // the final CloseElement, so any early return or unbalanced Open/Close inside would
            // corrupt the render tree.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-pausl-schritt epos-pausl-schritt--bedarf");

            __builder.OpenComponent<Gruppenkopf>(2);
            __builder.AddComponentParameter(3, "Titel", Texte.GruppeReihen);
            __builder.AddComponentParameter(4, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // When ReihenFehler has any entries, a warning banner replaces the series table.
                // Its text comes from formatting Texte.ReihenFehler with those errors, so no
                // partial table is ever shown next to errors.
                if (D.ReihenFehler.Length > 0)
                {
                    inhalt.OpenComponent<Warnbanner>(0);
                    inhalt.AddComponentParameter(1, "Stufe", WarnStufe.Warnung);
                    inhalt.AddComponentParameter(2, "Text", Format(Texte.ReihenFehler, D.ReihenFehler));
                    inhalt.CloseComponent();
                }
                else
                {
                    inhalt.OpenElement(3, "table");
                    inhalt.AddAttribute(4, "class", "epos-raster epos-pausl-reihen");
                    inhalt.OpenElement(5, "thead");
                    inhalt.OpenElement(6, "tr");
                    inhalt.OpenElement(7, "th");
                    inhalt.AddContent(8, Texte.SpalteKanal);
                    inhalt.CloseElement();
                    // Single spaces between cells keep the whitespace the equivalent markup would
                    // produce; they do not affect layout logic.
                    inhalt.AddMarkupContent(9, " ");
                    inhalt.OpenElement(10, "th");
                    inhalt.AddContent(11, Texte.SpalteSpitze);
                    inhalt.CloseElement();
                    inhalt.AddMarkupContent(12, " ");
                    inhalt.OpenElement(13, "th");
                    inhalt.AddContent(14, Texte.SpalteJahr);
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.AddMarkupContent(15, " ");
                    inhalt.OpenElement(16, "tbody");
                    foreach (PufferReiheDaten reihe in D.Reihen)
                    {
                        inhalt.OpenElement(17, "tr");
                        // Rows are keyed by channel so the diff matches rows by Kanal when the
                        // series list changes order or length. Channels must therefore be unique
                        // within Reihen, since Blazor rejects duplicate keys among siblings.
                        inhalt.SetKey(reihe.Kanal);
                        inhalt.OpenElement(18, "td");
                        inhalt.AddContent(19, reihe.Kanal);
                        inhalt.CloseElement();
                        inhalt.AddMarkupContent(20, " ");
                        inhalt.OpenElement(21, "td");
                        // The peak is formatted with "N1" (one decimal place) and the unit kW is
                        // appended as plain text.
                        inhalt.AddContent(22, Z(reihe.SpitzeKw, "N1") + " kW");
                        inhalt.CloseElement();
                        inhalt.AddMarkupContent(23, " ");
                        inhalt.OpenElement(24, "td");
                        // Annual energy is held in kWh. It is converted with
                        // Energieeinheit.MWh.AusKWh, formatted by the same unit and suffixed with
                        // that unit's text, so the displayed number and label always come from one
                        // unit object.
                        inhalt.AddContent(25,
                            WindowsFormsApplication1.Energieeinheit.MWh.Formatiere(
                                WindowsFormsApplication1.Energieeinheit.MWh.AusKWh(reihe.JahrKwh))
                            + " " + WindowsFormsApplication1.Energieeinheit.MWh.Text);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    // The source marker is added only in the table branch, after the table is
                    // closed, so it appears below the table and not in the warning case.
                    inhalt.AddContent(26, Marke("Reihen", Texte.QuelleReihe));
                }
                // This hint paragraph sits outside the if/else, so it is shown both under the
                // table and under the error banner.
                inhalt.OpenElement(27, "p");
                inhalt.AddAttribute(28, "class", "epos-leisezeile");
                inhalt.AddContent(29, Texte.ReihenHinweis);
                inhalt.CloseElement();
            }));
            __builder.CloseComponent();

            // Übergabe und Sperre (D-BUB-02) — nur Heizung; Brauchwasser
            // hat keine Übergabe und kein Sperrfenster.
            if (_eingabe.KlasseHeizung)
            {
                // Handover and lock groups use outer sequence numbers 5 to 10. These stay reserved
                // even when the heating class is off, which keeps later groups' numbers stable for
                // diffing.
                __builder.OpenComponent<Gruppenkopf>(5);
                __builder.AddComponentParameter(6, "Titel", Texte.GruppeUebergabe);
                __builder.AddComponentParameter(7, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<Formularraster>(0);
                    inhalt.AddComponentParameter(1, "KindInhalt", (RenderFragment)(raster =>
                    {
                        raster.OpenComponent<Auswahlfeld>(0);
                        raster.AddComponentParameter(1, "Bezeichnung", Texte.Uebergabeart);
                        // The select works on an index into Uebergabeeintraege. The chosen index
                        // goes to UebergabeGewaehlt, which is responsible for mapping it back into
                        // _eingabe.
                        raster.AddComponentParameter(2, "Eintraege", Uebergabeeintraege);
                        raster.AddComponentParameter(3, "Auswahl", UebergabeIndex);
                        raster.AddComponentParameter(4, "AuswahlChanged",
                            EventCallback.Factory.Create<int?>(this, new Action<int?>(UebergabeGewaehlt)));
                        raster.CloseComponent();
                        raster.AddMarkupContent(5, " ");
                        raster.AddContent(6, Marke("Uebergabeart", null));
                        raster.AddMarkupContent(7, " ");
                        // The heating limit has no min or max, so any number (or empty, shown with
                        // the LeerVorgabe placeholder) is accepted here.
                        ZahlenEingabe(raster, 8, Texte.Heizgrenze, "°C", _eingabe.HeizgrenzeC,
                                      Texte.LeerVorgabe, null, null, w => _eingabe.HeizgrenzeC = w);
                        raster.AddMarkupContent(9, " ");
                        raster.AddContent(10, Marke("HeizgrenzeC", null));
                        // Heat load and system volume appear only at AbStandard. Both have a lower
                        // bound of 0 and no upper bound.
                        if (AbStandard)
                        {
                            ZahlenEingabe(raster, 11, Texte.Heizlast, "kW", _eingabe.AuslegungsheizlastKw,
                                          Texte.HeizlastLeer, 0, null, w => _eingabe.AuslegungsheizlastKw = w);
                            raster.AddContent(12, Marke("AuslegungsheizlastKw", Texte.QuelleReihe));
                            ZahlenEingabe(raster, 13, Texte.Anlagenvolumen, "l", _eingabe.AnlagenvolumenL,
                                          Texte.AnlagenvolumenLeer, 0, null, w => _eingabe.AnlagenvolumenL = w);
                            raster.AddContent(14, Marke("AnlagenvolumenL", null));
                        }
                    }));
                    inhalt.CloseComponent();
                }));
                __builder.CloseComponent();

                __builder.OpenComponent<Gruppenkopf>(8);
                __builder.AddComponentParameter(9, "Titel", Texte.GruppeSperre);
                __builder.AddComponentParameter(10, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<Formularraster>(0);
                    inhalt.AddComponentParameter(1, "KindInhalt", (RenderFragment)(raster =>
                    {
                        // The lock profile select is bound by index like the handover select.
                        // Changes go through SperrprofilGewaehlt.
                        raster.OpenComponent<Auswahlfeld>(0);
                        raster.AddComponentParameter(1, "Bezeichnung", Texte.Sperrprofil);
                        raster.AddComponentParameter(2, "Eintraege", Sperreintraege);
                        raster.AddComponentParameter(3, "Auswahl", SperrIndex);
                        raster.AddComponentParameter(4, "AuswahlChanged",
                            EventCallback.Factory.Create<int?>(this, new Action<int?>(SperrprofilGewaehlt)));
                        raster.CloseComponent();
                        raster.AddMarkupContent(5, " ");
                        raster.AddContent(6, Marke("Sperrfenster", null));
                        // Start and duration fields appear only when Sperrprofil is exactly
                        // "EIGEN" (ordinal, case-sensitive comparison). Both are bounded to 0 to
                        // 24 h.
                        if (_eingabe.Sperrprofil == "EIGEN")
                        {
                            ZahlenEingabe(raster, 7, Texte.Sperrbeginn, "h", _eingabe.SperrbeginnH,
                                          null, 0, 24, w => _eingabe.SperrbeginnH = w);
                            raster.AddMarkupContent(8, " ");
                            ZahlenEingabe(raster, 9, Texte.Sperrdauer, "h", _eingabe.SperrdauerH,
                                          null, 0, 24, w => _eingabe.SperrdauerH = w);
                        }
                    }));
                    // The expert switch is placed after the grid inside the same group, using
                    // sequence numbers 2 to 5 after the grid's 0 to 1.
                    inhalt.CloseComponent();
                    // Der Expertenweg gehört sachlich zur Sperre (D-BUB-25).
                    if (Experte)
                    {
                        // Bound to SperrzeitExpertenweg. The toggle is routed through Schalten,
                        // not Zahl, and the page re-renders after the handler.
                        inhalt.OpenComponent<Schalter>(2);
                        inhalt.AddComponentParameter(3, "Bezeichnung", Texte.Expertenweg);
                        inhalt.AddComponentParameter(4, "Wert", _eingabe.SperrzeitExpertenweg);
                        inhalt.AddComponentParameter(5, "WertChanged",
                            EventCallback.Factory.Create<bool>(this,
                                w => Schalten(() => _eingabe.SperrzeitExpertenweg = w)));
                        inhalt.CloseComponent();
                    }
                    // The lock hint is shown whether or not the expert switch is present.
                    inhalt.OpenElement(6, "p");
                    inhalt.AddAttribute(7, "class", "epos-leisezeile");
                    inhalt.AddContent(8, Texte.SperreHinweis);
                    inhalt.CloseElement();
                }));
                __builder.CloseComponent();
            }

            // The targets group needs both AbStandard and at least one of the heating or process
            // classes. A hot-water-only input never sees it.
            if (AbStandard && (_eingabe.KlasseHeizung || _eingabe.KlasseProzess))
            {
                __builder.OpenComponent<Gruppenkopf>(11);
                __builder.AddComponentParameter(12, "Titel", Texte.GruppeZiele);
                __builder.AddComponentParameter(13, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<Formularraster>(0);
                    inhalt.AddComponentParameter(1, "KindInhalt", (RenderFragment)(raster =>
                    {
                        // Minimum run time and starts per day both take values of 0 or more with
                        // no upper bound. Their markers carry the template source text.
                        ZahlenEingabe(raster, 0, Texte.Mindestlaufzeit, "min", _eingabe.MindestlaufzeitMin,
                                      Texte.LeerVorgabe, 0, null, w => _eingabe.MindestlaufzeitMin = w);
                        raster.AddMarkupContent(1, " ");
                        raster.AddContent(2, Marke("MindestlaufzeitMin", Texte.QuelleVorlage));
                        raster.AddMarkupContent(3, " ");
                        ZahlenEingabe(raster, 4, Texte.Startziel, Texte.EinheitJeTag, _eingabe.StartzielJeTag,
                                      Texte.LeerVorgabe, 0, null, w => _eingabe.StartzielJeTag = w);
                        raster.AddMarkupContent(5, " ");
                        raster.AddContent(6, Marke("StartzielJeTag", Texte.QuelleVorlage));
                        raster.AddMarkupContent(7, " ");
                        // The coverage target is bounded to 0 to 100 percent.
                        ZahlenEingabe(raster, 8, Texte.Deckungsziel, "%", _eingabe.DeckungszielProzent,
                                      Texte.LeerVorgabe, 0, 100, w => _eingabe.DeckungszielProzent = w);
                        raster.AddMarkupContent(9, " ");
                        raster.AddContent(10, Marke("Deckungsziel", null));
                        if (Experte)
                        {
                            // Minimum output is shown only in expert mode. It is marked under the
                            // key "Erzeuger" with the cascade source, not under its own field
                            // name.
                            ZahlenEingabe(raster, 11, Texte.Mindestleistung, "kW", _eingabe.MindestleistungKw,
                                          Texte.LeerVorgabe, 0, null, w => _eingabe.MindestleistungKw = w);
                            raster.AddContent(12, Marke("Erzeuger", Texte.QuelleKaskade));
                        }
                    }));
                    inhalt.CloseComponent();
                }));
                __builder.CloseComponent();
            }

            if (_eingabe.KlasseBrauchwasser)
            {
                __builder.OpenComponent<Gruppenkopf>(14);
                __builder.AddComponentParameter(15, "Titel", Texte.GruppeZapf);
                __builder.AddComponentParameter(16, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    // Without a tapping profile, a hint-level banner replaces the profile rows.
                    // The expert inputs further down still render in that case.
                    if (!D.ZapfVorhanden)
                    {
                        inhalt.OpenComponent<Warnbanner>(0);
                        inhalt.AddComponentParameter(1, "Stufe", WarnStufe.Hinweis);
                        inhalt.AddComponentParameter(2, "Text", Texte.ZapfKein);
                        inhalt.CloseComponent();
                    }
                    else
                    {
                        inhalt.OpenElement(3, "div");
                        inhalt.AddAttribute(4, "class", "epos-pausl-zeile");
                        inhalt.OpenElement(5, "span");
                        inhalt.AddAttribute(6, "class", "epos-pausl-beschriftung");
                        inhalt.AddContent(7, Texte.ZapfTopologie);
                        inhalt.CloseElement();
                        inhalt.AddMarkupContent(8, " ");
                        inhalt.OpenElement(9, "span");
                        inhalt.AddAttribute(10, "class", "epos-pausl-topologie");
                        // The topology value is passed through Texte.Topologie before display, not
                        // shown raw.
                        inhalt.AddContent(11, Texte.Topologie(D.ZapfTopologie));
                        inhalt.CloseElement();
                        inhalt.AddMarkupContent(12, " ");
                        inhalt.AddContent(13, Marke("Zapfprofil", Texte.QuelleZapfprofil));
                        inhalt.CloseElement();
                        // Each detail row is rendered only when its value matches double, so an
                        // absent value drops the whole row rather than showing an empty cell.
                        if (D.ZapfDmaxKwh is double dmax)
                        {
                            inhalt.OpenElement(14, "div");
                            inhalt.AddAttribute(15, "class", "epos-pausl-zeile");
                            inhalt.OpenElement(16, "span");
                            inhalt.AddAttribute(17, "class", "epos-pausl-beschriftung");
                            inhalt.AddContent(18, Texte.ZapfDmax);
                            inhalt.CloseElement();
                            inhalt.AddMarkupContent(19, " ");
                            inhalt.OpenElement(20, "span");
                            // Maximum demand is shown with one decimal place and a kWh suffix.
                            inhalt.AddContent(21, Z(dmax, "N1") + " kWh");
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                        if (D.ZapfPersonen is double pers)
                        {
                            inhalt.OpenElement(22, "div");
                            inhalt.AddAttribute(23, "class", "epos-pausl-zeile");
                            inhalt.OpenElement(24, "span");
                            inhalt.AddAttribute(25, "class", "epos-pausl-beschriftung");
                            inhalt.AddContent(26, Texte.ZapfPersonen);
                            inhalt.CloseElement();
                            inhalt.AddMarkupContent(27, " ");
                            inhalt.OpenElement(28, "span");
                            // The person count is formatted with "N0", so a fractional value is
                            // shown rounded to a whole number.
                            inhalt.AddContent(29, Z(pers, "N0"));
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                        if (D.ZapfTagesbedarfL is double tag)
                        {
                            inhalt.OpenElement(30, "div");
                            inhalt.AddAttribute(31, "class", "epos-pausl-zeile");
                            inhalt.OpenElement(32, "span");
                            inhalt.AddAttribute(33, "class", "epos-pausl-beschriftung");
                            inhalt.AddContent(34, Texte.ZapfTagesbedarf);
                            inhalt.CloseElement();
                            inhalt.AddMarkupContent(35, " ");
                            inhalt.OpenElement(36, "span");
                            // Daily demand is shown with "N0" and a litre suffix.
                            inhalt.AddContent(37, Z(tag, "N0") + " l");
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                    }
                    // The expert grid sits outside the profile if/else. It appears whenever
                    // Experte is set for the hot-water class, profile or not.
                    if (Experte)
                    {
                        inhalt.OpenComponent<Formularraster>(38);
                        inhalt.AddComponentParameter(39, "KindInhalt", (RenderFragment)(raster =>
                        {
                            raster.OpenComponent<Auswahlfeld>(0);
                            raster.AddComponentParameter(1, "Bezeichnung", Texte.Zirkulation);
                            raster.AddComponentParameter(2, "Eintraege", Zirkulationseintraege);
                            // Circulation is selected by index into Zirkulationseintraege.
                            // ZirkulationGewaehlt applies the choice.
                            raster.AddComponentParameter(3, "Auswahl", ZirkulationIndex);
                            raster.AddComponentParameter(4, "AuswahlChanged",
                                EventCallback.Factory.Create<int?>(this, new Action<int?>(ZirkulationGewaehlt)));
                            raster.CloseComponent();
                            raster.AddMarkupContent(5, " ");
                            raster.AddContent(6, Marke("ZirkulationWeg", null));
                            // The dwelling-unit count appears only for the "JE_WE" circulation
                            // path. It has no unit, a lower bound of 0 and no upper bound.
                            if (_eingabe.ZirkulationWeg == "JE_WE")
                            {
                                ZahlenEingabe(raster, 7, Texte.Wohneinheiten, null, _eingabe.Wohneinheiten,
                                              null, 0, null, w => _eingabe.Wohneinheiten = w);
                            }
                            // Upper buffer temperature has no bounds, while the temperature
                            // difference below it must be 0 or more.
                            ZahlenEingabe(raster, 8, Texte.TOben, "°C", _eingabe.TPufferObenC,
                                          Texte.LeerVorgabe, null, null, w => _eingabe.TPufferObenC = w);
                            raster.AddMarkupContent(9, " ");
                            raster.AddContent(10, Marke("TPufferObenC", null));
                            raster.AddMarkupContent(11, " ");
                            ZahlenEingabe(raster, 12, Texte.DeltaTB, "K", _eingabe.DeltaTBK,
                                          Texte.LeerVorgabe, 0, null, w => _eingabe.DeltaTBK = w);
                            raster.AddMarkupContent(13, " ");
                            raster.AddContent(14, Marke("DeltaTBK", null));
                        }));
                        inhalt.CloseComponent();
                    }
                }));
                __builder.CloseComponent();
            }

            // Klassenfelder is added after all groups regardless of which class flags are set.
            __builder.AddContent(17, Klassenfelder);

            // Endet die Seite als „veraltet", steht hier neben dem Hinweis
            // der Neurechnen-Knopf (D-BUB-26).
            if (_veraltet)
            {
                // Stale-result notice with a recalculate button, shown only while _veraltet is
                // true.
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "epos-pausl-veraltet");
                __builder.OpenElement(20, "p");
                __builder.AddAttribute(21, "class", "epos-leisezeile");
                __builder.AddContent(22, Texte.VeraltetHinweis);
                __builder.CloseElement();
                __builder.AddMarkupContent(23, " ");
                __builder.OpenElement(24, "button");
                // type="button" keeps the button from submitting any enclosing form. The click
                // runs NeuRechnen through an EventCallback on this page, which re-renders
                // afterwards.
                __builder.AddAttribute(25, "type", "button");
                __builder.AddAttribute(26, "class", "epos-knopf epos-pausl-neurechnen");
                __builder.AddAttribute(27, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, NeuRechnen));
                __builder.AddContent(28, Texte.NeuRechnen);
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Closes the outer step container opened at the start of the fragment.
            __builder.CloseElement();
        };
    }
}
