/*
 * Builds the body fields of the component dialogs by hand into a Blazor render tree. The order is
 * fixed: draft fields only when Entwurfsfelder is present, then area and inclination, either the
 * azimuth field or a note in its place, the edge selection, the neighbour fields, the unheated
 * block, the U-value and the build-up, and for transparent components two groups with window
 * values and sun protection. Each input is bound to a private field or a draft property through an
 * EventCallback created with this component as receiver. The dialog's other members read those
 * fields back later. Read-only displays get no change callback, and several fields are switched
 * off through Aktiv rather than left out.
 */
#nullable enable

using System;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Gemeinsamer Rumpf der Bauteildialoge: Bezeichnung, Art und Zone im Entwurf, Fläche, Neigung,
/// Azimut, Rand, Temperaturfaktor, U-Wert, Aufbau sowie Fensterwerte und Sonnenschutz.
/// </summary>
public partial class BauteilEditor
{
    /// <summary>
    /// Die Bauteilfelder: im Entwurf zuerst Bezeichnung, Art und Zone, dann Geometrie, Rand,
    /// Temperaturfaktor (unbeheizt), U-Wert und Aufbau; bei transparenten Bauteilen zusätzlich
    /// die Fensterwerte und der Sonnenschutz.
    /// </summary>
    private void BauteilfelderZeichnen(RenderTreeBuilder builder)
    {
        // Entwurfsfelder is read once into a local, so every callback in this block writes to the
        // same object that was rendered, even if the property points elsewhere by the time the
        // user edits.
        var ef = Entwurfsfelder;
        if (ef is not null)
        {
            // Each call site carries a fixed literal sequence number that Blazor uses to match
            // frames between renders. The numbers must stay unique and must not be computed or
            // reused when fields are added or moved.
            builder.OpenComponent<Textfeld>(40);
            builder.AddComponentParameter(41, "Bezeichnung", BauteilTexte.LabelBezeichnung);
            builder.AddComponentParameter(42, "Wert", ef.Bezeichner);
            // The new text is written straight into the draft object. No validation or copy
            // happens here.
            builder.AddComponentParameter(43, "WertChanged", EventCallback.Factory.Create<string>(this, v => ef.Bezeichner = v));
            builder.CloseComponent();

            builder.OpenComponent<Auswahlfeld>(45);
            builder.AddComponentParameter(46, "Bezeichnung", BauteilTexte.LabelArt);
            builder.AddComponentParameter(47, "Eintraege", Arteintraege);
            builder.AddComponentParameter(48, "Auswahl", Artindex);
            // ArtWaehlenEntwurf handles this draft-level type choice. It is a different method
            // from ArtWaehlen, which handles the unheated type choice further down.
            builder.AddComponentParameter(49, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(ArtWaehlenEntwurf)));
            // If Flaechenmarken is null, false is passed to Flaechenmarke, so the title is built
            // as for an unmarked field.
            builder.AddComponentParameter(50, "Titel", Flaechenmarke(Flaechenmarken?.Art ?? false));
            builder.CloseComponent();

            builder.OpenComponent<Auswahlfeld>(52);
            builder.AddComponentParameter(53, "Bezeichnung", Resource.BTE_LBL_ZONE);
            builder.AddComponentParameter(54, "Eintraege", ef.Zonen);
            builder.AddComponentParameter(55, "Auswahl", (int?)ef.IdZone);
            // A cleared selection arrives as null and is ignored, so the zone keeps its previous
            // id. The neighbour zone further down accepts null instead.
            builder.AddComponentParameter(56, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i =>
            {
                if (i is int zone)
                {
                    ef.IdZone = zone;
                }
            }));
            builder.AddComponentParameter(57, "Titel", Flaechenmarke(Flaechenmarken?.Zone ?? false));
            builder.CloseComponent();
        }

        builder.OpenComponent<Zahlenfeld>(58);
        builder.AddComponentParameter(59, "Bezeichnung", BauteilTexte.LabelFlaeche);
        // The area field always gets Flaechenmarke(true) as its title and only a lower bound of 0.
        // No upper bound is given.
        builder.AddComponentParameter(60, "Einheit", "m²");
        builder.AddComponentParameter(61, "Min", (double?)0d);
        builder.AddComponentParameter(62, "Titel", Flaechenmarke(true));
        builder.AddComponentParameter(63, "Wert", _flaeche);
        builder.AddComponentParameter(64, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _flaeche = w));
        builder.CloseComponent();

        builder.OpenComponent<Zahlenfeld>(66);
        // Inclination is limited to 0 to 180 degrees. The azimuth further down is limited to 0 to
        // 360.
        builder.AddComponentParameter(67, "Bezeichnung", BauteilTexte.LabelNeigung);
        builder.AddComponentParameter(68, "Einheit", "°");
        builder.AddComponentParameter(69, "Min", (double?)0d);
        builder.AddComponentParameter(70, "Max", (double?)180d);
        builder.AddComponentParameter(71, "Titel", Flaechenmarke(Flaechenmarken?.Neigung ?? false));
        builder.AddComponentParameter(72, "Wert", _neigung);
        builder.AddComponentParameter(73, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _neigung = w));
        builder.CloseComponent();

        // When AzimutWirksam is false, a quiet paragraph with the reason replaces the azimuth
        // input. _azimut keeps whatever value it had, and it is still used below for the threshold
        // placeholder of the sun protection.
        if (AzimutWirksam)
        {
            builder.OpenComponent<Zahlenfeld>(74);
            builder.AddComponentParameter(75, "Bezeichnung", BauteilTexte.LabelAzimut);
            builder.AddComponentParameter(76, "Einheit", "°");
            builder.AddComponentParameter(77, "Min", (double?)0d);
            builder.AddComponentParameter(78, "Max", (double?)360d);
            builder.AddComponentParameter(79, "Wert", _azimut);
            builder.AddComponentParameter(80, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _azimut = w));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(81, "p");
            builder.AddAttribute(82, "class", "epos-leisezeile epos-bauteileditor-azimutgrund");
            // data-wert attributes such as "azimut-grund" mark rendered parts by a fixed key.
            // Renaming them changes what can be located by that key.
            builder.AddAttribute(83, "data-wert", "azimut-grund");
            builder.AddContent(84, Resource.BTE_AZIMUT_OHNE);
            builder.CloseElement();
        }

        builder.OpenComponent<Auswahlfeld>(85);
        builder.AddComponentParameter(86, "Bezeichnung", BauteilTexte.LabelRand);
        builder.AddComponentParameter(87, "Eintraege", Randeintraege);
        builder.AddComponentParameter(88, "Auswahl", Randindex);
        // RandWaehlen turns the chosen index into the edge value. The code below compares _rand
        // against the literal "ZONE".
        builder.AddComponentParameter(89, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(RandWaehlen)));
        // In a draft the edge selection is always active. Outside a draft it is disabled once
        // _rand is "ZONE". For example, with no draft and _rand "ZONE" the expression is false or
        // false, so the field is inactive, while any other edge value keeps it active.
        builder.AddComponentParameter(90, "Aktiv", Entwurfsfelder is not null || _rand != "ZONE");
        builder.CloseComponent();

        // The neighbour-zone fields need both a draft and the edge "ZONE". Without a draft, a
        // "ZONE" edge only disables the edge field above and shows no neighbour choice.
        var nf = Entwurfsfelder;
        if (nf is not null && _rand == "ZONE")
        {
            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "epos-bauteileditor-nachbar");
            builder.AddAttribute(93, "data-wert", "nachbarzone");
            builder.OpenComponent<Auswahlfeld>(94);
            builder.AddComponentParameter(95, "Bezeichnung", BauteilTexte.LabelNachbarzone);
            builder.AddComponentParameter(96, "Eintraege", Nachbareintraege);
            builder.AddComponentParameter(97, "Auswahl", nf.IdNachbarzone);
            // Unlike the zone selection, a cleared neighbour selection is stored as null.
            builder.AddComponentParameter(98, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => nf.IdNachbarzone = i));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "epos-bauteileditor-nachbar");
            builder.AddAttribute(101, "data-wert", "trennflaeche-zuordnung");
            builder.OpenComponent<Auswahlfeld>(102);
            builder.AddComponentParameter(103, "Bezeichnung", BauteilTexte.LabelZuordnung);
            builder.AddComponentParameter(104, "Eintraege", Zuordnungseintraege);
            builder.AddComponentParameter(105, "Auswahl", Zuordnungsindex);
            // Zuordnungsindex and ZuordnungWaehlen carry the assignment of the separating surface
            // as an index into Zuordnungseintraege.
            builder.AddComponentParameter(106, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(ZuordnungWaehlen)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<Herleitungszeile>(108);
            builder.AddComponentParameter(109, "Text", BauteilTexte.ZeileZone);
            builder.CloseComponent();
        }

        // The unheated block adds the type choice for the temperature factor, the factor itself
        // with suggestion and mark, a derivation line, and for cellars a note and the perimeter
        // insulation switch.
        if (Unbeheizt)
        {
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "epos-bauteileditor-tfart");
            builder.AddAttribute(112, "data-wert", "tf-art");
            builder.OpenComponent<Auswahlfeld>(113);
            builder.AddComponentParameter(114, "Bezeichnung", Resource.BTE_LBL_UNBEHEIZT_ART);
            // ArtEintraege and ArtIndex differ only in casing from Arteintraege and Artindex used
            // for the draft type. They are separate members, and swapping them binds the wrong
            // list.
            builder.AddComponentParameter(115, "Eintraege", ArtEintraege);
            builder.AddComponentParameter(116, "Auswahl", ArtIndex);
            builder.AddComponentParameter(117, "Platzhalter", Resource.BTE_UBART_LEER);
            builder.AddComponentParameter(118, "Eintragstitel", ArtTitel);
            builder.AddComponentParameter(119, "Titel", ArtFeldtitel);
            // Pruefanker passes the string "bauteil.fx.art" to the field unchanged. The perimeter
            // switch uses "bauteil.fx.perimeter" in the same way.
            builder.AddComponentParameter(120, "Pruefanker", "bauteil.fx.art");
            builder.AddComponentParameter(121, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(ArtWaehlen)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(123, "div");
            builder.AddAttribute(124, "class", "epos-bauteileditor-tf");
            builder.AddAttribute(125, "data-wert", "tf");
            builder.OpenComponent<Zahlenfeld>(126);
            builder.AddComponentParameter(127, "Bezeichnung", BauteilTexte.LabelTemperaturfaktor);
            builder.AddComponentParameter(128, "Min", (double?)0d);
            builder.AddComponentParameter(129, "Max", (double?)1d);
            builder.AddComponentParameter(130, "Nachkommastellen", (int?)2);
            builder.AddComponentParameter(131, "Platzhalter", TfPlatzhalter);
            builder.AddComponentParameter(132, "Feldname", "tf");
            // TfFehlerMelden receives the (string, bool) pair that the Zahlenfeld reports for its
            // error state. The field is named "tf" through Feldname.
            builder.AddComponentParameter(133, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, new Action<(string, bool)>(TfFehlerMelden)));
            builder.AddComponentParameter(134, "Wert", _tf);
            // Typing a factor clears _tfVorgabe, while accepting the suggestion below sets it. The
            // flag therefore records whether the current _tf came from the suggestion.
            builder.AddComponentParameter(135, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
            {
                _tf = w;
                _tfVorgabe = false;
            }));
            builder.CloseComponent();
            // The mark is rendered only when TfMarke is non-empty. Its tooltip is set only while
            // _tf is null, because Blazor omits an attribute whose value is null.
            if (TfMarke.Length > 0)
            {
                builder.OpenElement(136, "span");
                builder.AddAttribute(137, "class", "epos-bauteileditor-marke");
                builder.AddAttribute(138, "data-wert", "tf-marke");
                builder.AddAttribute(139, "title", _tf is null ? TfFundstelle : null);
                builder.AddContent(140, TfMarke);
                builder.CloseElement();
            }
            // The suggestion button appears only when TfVorschlag has a value that differs from
            // _tf, compared as exact doubles. For example, a suggestion of 0.5 with _tf null shows
            // the button; after the click _tf is 0.5 and the next render hides it.
            if (TfVorschlag is double tv && _tf != tv)
            {
                builder.OpenElement(141, "button");
                builder.AddAttribute(142, "type", "button");
                builder.AddAttribute(143, "class", "epos-knopf epos-bauteileditor-tfvorschlag");
                builder.AddAttribute(144, "data-aktion", "tf-vorschlag");
                // The suggestion is formatted with "0.0#" in the current culture, so 0.5 gives 0.5
                // and 0.555 rounds to 0.56, with the culture's decimal separator. TfFundstelle is
                // passed as the second format argument.
                builder.AddAttribute(145, "title", string.Format(CultureInfo.CurrentCulture, Resource.BTE_TF_VORSCHLAG_TITEL,
                    tv.ToString("0.0#", CultureInfo.CurrentCulture), TfFundstelle));
                builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    _tf = tv;
                    _tfVorgabe = true;
                }));
                builder.AddContent(147, Resource.BTE_TF_VORSCHLAG_UEBERNEHMEN);
                builder.CloseElement();
            }
            // This closes the "tf" div, which wraps the factor field, the optional mark and the
            // optional suggestion button together.
            builder.CloseElement();

            // TemperaturfaktorZeile is shown as a derivation line under the factor in every
            // unheated case, not only for cellars.
            builder.OpenComponent<Herleitungszeile>(148);
            builder.AddComponentParameter(149, "Text", TemperaturfaktorZeile);
            builder.CloseComponent();

            // Cellars get two consecutive additions, a derivation note and the perimeter switch.
            // Both depend on the same IstKeller condition.
            if (IstKeller)
            {
                builder.OpenElement(150, "p");
                builder.AddAttribute(151, "class", "epos-leisezeile epos-bauteileditor-tfkeller");
                builder.AddAttribute(152, "data-wert", "tf-keller");
                // data-zeile holds the derivation's row number in invariant culture, or an empty
                // string when Kellerherleitung or its Zeile is null.
                builder.AddAttribute(153, "data-zeile", Kellerherleitung?.Zeile?.ToString(CultureInfo.InvariantCulture) ?? "");
                builder.AddContent(154, KellerZeile);
                builder.CloseElement();
            }
            if (IstKeller)
            {
                builder.OpenElement(155, "div");
                builder.AddAttribute(156, "class", "epos-bauteileditor-perimeter");
                builder.AddAttribute(157, "data-wert", "tf-perimeter");
                builder.OpenComponent<Schalter>(158);
                builder.AddComponentParameter(159, "Bezeichnung", Resource.BTE_LBL_PERIMETERDAEMMUNG);
                builder.AddComponentParameter(160, "Pruefanker", "bauteil.fx.perimeter");
                // _perimeter is nullable. The switch shows false while it is null, and the first
                // toggle stores a definite true or false.
                builder.AddComponentParameter(161, "Wert", _perimeter.GetValueOrDefault());
                builder.AddComponentParameter(162, "WertChanged", EventCallback.Factory.Create<bool>(this, w => _perimeter = w));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        builder.OpenComponent<Zahlenfeld>(163);
        builder.AddComponentParameter(164, "Bezeichnung", Resource.BTE_LBL_UWERT);
        builder.AddComponentParameter(165, "Min", (double?)0d);
        // Das leere Feld lässt den U-Wert des Bauteils stehen; der Platzhalter nennt ihn.
        builder.AddComponentParameter(166, "Platzhalter", _daten?.Bauteil.UWert is double uBauteil
            ? uBauteil.ToString("0.0##", CultureInfo.CurrentCulture) : Resource.BTE_PLATZHALTER_U);
        // While _u is null the field stays empty and shows the placeholder built above. For
        // example, a Bauteil.UWert of 0.24 appears as 0.24, and 1.2 stays 1.2, because "0.0##"
        // keeps one to three decimals. When _daten is null the resource placeholder is used
        // instead.
        builder.AddComponentParameter(167, "Wert", _u);
        builder.AddComponentParameter(168, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _u = w));
        builder.CloseComponent();

        // When AufbauAlsText is true, the build-up is shown as read-only text without a change
        // callback. Otherwise it is a selection over Wahleintraege, stored as the index _wahl and
        // applied through AufbauWaehlen, with a placeholder for no build-up.
        if (AufbauAlsText)
        {
            builder.OpenComponent<Textfeld>(169);
            builder.AddComponentParameter(170, "Bezeichnung", Resource.BTE_LBL_AUFBAU);
            builder.AddComponentParameter(171, "Wert", AufbauText);
            builder.AddComponentParameter(172, "NurLesen", true);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<Auswahlfeld>(173);
            builder.AddComponentParameter(174, "Bezeichnung", Resource.BTE_LBL_AUFBAU);
            builder.AddComponentParameter(175, "Eintraege", Wahleintraege);
            builder.AddComponentParameter(176, "Auswahl", _wahl);
            builder.AddComponentParameter(177, "Platzhalter", Resource.BTE_AUFBAU_KEINER);
            builder.AddComponentParameter(178, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(AufbauWaehlen)));
            builder.CloseComponent();
        }

        if (Transparent)
        {
            // Window values and sun protection are each passed as a RenderFragment under the
            // attribute name KindInhalt. Formulargruppe calls that fragment when it renders, so
            // the lambdas read fields such as _daten, _gWert and _ssDir at that moment.
            builder.OpenComponent<Formulargruppe>(179);
            builder.AddComponentParameter(180, "Titel", Resource.BTE_GRP_FENSTERWERTE);
            builder.AddAttribute(181, "KindInhalt", (RenderFragment)(fenster =>
            {
                fenster.OpenElement(182, "p");
                fenster.AddAttribute(183, "class", "epos-leisezeile epos-bauteileditor-fensteraufbau");
                fenster.AddAttribute(184, "data-wert", "fensteraufbau");
                fenster.AddContent(185, Resource.BTE_LBL_FENSTERAUFBAU);
                fenster.AddContent(186, ": ");
                // Without a window card on the component, the paragraph shows the resource text
                // for a missing build-up instead of the card's Aufbau.
                fenster.AddContent(187, _daten.Bauteil.Fenster is { } aufbauFenster
                    ? aufbauFenster.Aufbau
                    : Resource.BTE_FENSTER_KEIN_AUFBAU);
                fenster.CloseElement();

                // Uw, Ug, Uf and the glass-edge psi come from the window card. Each is shown only
                // when the card carries that value, as an inactive field without a change
                // callback, so these values cannot be edited here.
                if (_daten.Bauteil.Fenster is { } karte)
                {
                    if (karte.Uw is double uw)
                    {
                        fenster.OpenComponent<Zahlenfeld>(188);
                        fenster.AddComponentParameter(189, "Bezeichnung", Resource.BTE_LBL_UW);
                        fenster.AddComponentParameter(190, "Einheit", "W/(m²K)");
                        fenster.AddComponentParameter(191, "Nachkommastellen", (int?)2);
                        fenster.AddComponentParameter(192, "Aktiv", false);
                        fenster.AddComponentParameter(193, "Wert", (double?)uw);
                        fenster.AddComponentParameter(194, "Feldname", "fenster-uw");
                        fenster.CloseComponent();
                    }
                    if (karte.Ug is double ug)
                    {
                        fenster.OpenComponent<Zahlenfeld>(195);
                        fenster.AddComponentParameter(196, "Bezeichnung", Resource.BTE_LBL_UG);
                        fenster.AddComponentParameter(197, "Einheit", "W/(m²K)");
                        fenster.AddComponentParameter(198, "Nachkommastellen", (int?)2);
                        fenster.AddComponentParameter(199, "Aktiv", false);
                        fenster.AddComponentParameter(200, "Wert", (double?)ug);
                        fenster.AddComponentParameter(201, "Feldname", "fenster-ug");
                        fenster.CloseComponent();
                    }
                    if (karte.Uf is double uf)
                    {
                        fenster.OpenComponent<Zahlenfeld>(202);
                        fenster.AddComponentParameter(203, "Bezeichnung", Resource.BTE_LBL_UF);
                        fenster.AddComponentParameter(204, "Einheit", "W/(m²K)");
                        fenster.AddComponentParameter(205, "Nachkommastellen", (int?)2);
                        fenster.AddComponentParameter(206, "Aktiv", false);
                        fenster.AddComponentParameter(207, "Wert", (double?)uf);
                        fenster.AddComponentParameter(208, "Feldname", "fenster-uf");
                        fenster.CloseComponent();
                    }
                    if (karte.PsiGlasrand is double psi)
                    {
                        fenster.OpenComponent<Zahlenfeld>(209);
                        fenster.AddComponentParameter(210, "Bezeichnung", Resource.BTE_LBL_PSI_GLASRAND);
                        // The psi value is a linear coefficient in W/(mK) and is shown with three
                        // decimals, while the U-values use W/(m²K) with two.
                        fenster.AddComponentParameter(211, "Einheit", "W/(mK)");
                        fenster.AddComponentParameter(212, "Nachkommastellen", (int?)3);
                        fenster.AddComponentParameter(213, "Aktiv", false);
                        fenster.AddComponentParameter(214, "Wert", (double?)psi);
                        fenster.AddComponentParameter(215, "Feldname", "fenster-psi");
                        fenster.CloseComponent();
                    }
                }

                // The g-value accepts 0.01 to 1 and is editable only when BauteilfelderMitFenster
                // is not null. While _gWert is null, the placeholder is built by AusAufbau from
                // the card's GWert, which is null when there is no card.
                fenster.OpenComponent<Zahlenfeld>(216);
                fenster.AddComponentParameter(217, "Bezeichnung", Resource.BTE_LBL_GWERT);
                fenster.AddComponentParameter(218, "Min", (double?)0.01);
                fenster.AddComponentParameter(219, "Max", (double?)1d);
                fenster.AddComponentParameter(220, "Nachkommastellen", (int?)2);
                fenster.AddComponentParameter(221, "Aktiv", BauteilfelderMitFenster is not null);
                fenster.AddComponentParameter(222, "Platzhalter", AusAufbau(_daten.Bauteil.Fenster?.GWert));
                fenster.AddComponentParameter(223, "Feldname", "fenster-g");
                // The g-value and the frame fraction both report their error state to
                // FensterFehlerMelden, so that method sees both fields, each under its own
                // Feldname.
                fenster.AddComponentParameter(224, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, new Action<(string, bool)>(FensterFehlerMelden)));
                fenster.AddComponentParameter(225, "Wert", _gWert);
                fenster.AddComponentParameter(226, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _gWert = w));
                fenster.CloseComponent();

                fenster.OpenComponent<Zahlenfeld>(228);
                fenster.AddComponentParameter(229, "Bezeichnung", Resource.BTE_LBL_RAHMENANTEIL);
                // The frame fraction is limited to 0.05 to 0.6 and follows the same activation and
                // placeholder rules as the g-value.
                fenster.AddComponentParameter(230, "Min", (double?)0.05);
                fenster.AddComponentParameter(231, "Max", (double?)0.6);
                fenster.AddComponentParameter(232, "Nachkommastellen", (int?)2);
                fenster.AddComponentParameter(233, "Aktiv", BauteilfelderMitFenster is not null);
                fenster.AddComponentParameter(234, "Platzhalter", AusAufbau(_daten.Bauteil.Fenster?.Rahmenanteil));
                fenster.AddComponentParameter(235, "Feldname", "fenster-rahmen");
                fenster.AddComponentParameter(236, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, new Action<(string, bool)>(FensterFehlerMelden)));
                fenster.AddComponentParameter(237, "Wert", _rahmen);
                fenster.AddComponentParameter(238, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _rahmen = w));
                fenster.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Formulargruppe>(240);
            builder.AddComponentParameter(241, "Titel", Resource.BTE_GRP_FENSTER);
            builder.AddAttribute(242, "KindInhalt", (RenderFragment)(schutz =>
            {
                // All sun-protection fields are active only when SsBedienbar is true. Threshold,
                // heating day and automatic are also disabled while the control is permanent.
                schutz.OpenComponent<Zahlenfeld>(243);
                schutz.AddComponentParameter(244, "Bezeichnung", BauteilTexte.LabelSsFcDirekt);
                schutz.AddComponentParameter(245, "Min", (double?)0d);
                schutz.AddComponentParameter(246, "Max", (double?)1d);
                schutz.AddComponentParameter(247, "Nachkommastellen", (int?)2);
                schutz.AddComponentParameter(248, "Platzhalter", BauteilTexte.PlatzhalterSsFcDirekt);
                schutz.AddComponentParameter(249, "Aktiv", SsBedienbar);
                schutz.AddComponentParameter(250, "Feldname", "ssdir");
                schutz.AddComponentParameter(251, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, new Action<(string, bool)>(SsFehlerMelden)));
                schutz.AddComponentParameter(252, "Wert", _ssDir);
                // A manual change of either Fc value clears _ssAusKatalog, so values edited after
                // a catalog transfer no longer count as taken from the catalog.
                schutz.AddComponentParameter(253, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
                {
                    _ssDir = w;
                    _ssAusKatalog = false;
                }));
                schutz.CloseComponent();

                schutz.OpenComponent<Zahlenfeld>(255);
                schutz.AddComponentParameter(256, "Bezeichnung", BauteilTexte.LabelSsFcDiffus);
                schutz.AddComponentParameter(257, "Min", (double?)0d);
                schutz.AddComponentParameter(258, "Max", (double?)1d);
                schutz.AddComponentParameter(259, "Nachkommastellen", (int?)2);
                schutz.AddComponentParameter(260, "Platzhalter", BauteilTexte.PlatzhalterSsFcDiffus);
                schutz.AddComponentParameter(261, "Aktiv", SsBedienbar);
                schutz.AddComponentParameter(262, "Feldname", "ssdif");
                schutz.AddComponentParameter(263, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, new Action<(string, bool)>(SsFehlerMelden)));
                schutz.AddComponentParameter(264, "Wert", _ssDif);
                schutz.AddComponentParameter(265, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
                {
                    _ssDif = w;
                    _ssAusKatalog = false;
                }));
                schutz.CloseComponent();

                schutz.OpenComponent<Auswahlfeld>(267);
                schutz.AddComponentParameter(268, "Bezeichnung", BauteilTexte.LabelSsSteuerung);
                schutz.AddComponentParameter(269, "Eintraege", BauteilTexte.SsSteuerungen);
                // The control selection shows index 1 when SsDauernd is true and 0 otherwise.
                // SsSteuerungWaehlen handles the change.
                schutz.AddComponentParameter(270, "Auswahl", (int?)(SsDauernd ? 1 : 0));
                schutz.AddComponentParameter(271, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, new Action<int?>(SsSteuerungWaehlen)));
                schutz.AddComponentParameter(272, "Aktiv", SsBedienbar);
                schutz.CloseComponent();

                schutz.OpenComponent<Zahlenfeld>(274);
                schutz.AddComponentParameter(275, "Bezeichnung", BauteilTexte.LabelSsSchwelle);
                schutz.AddComponentParameter(276, "Einheit", "W/m²");
                schutz.AddComponentParameter(277, "Min", (double?)0d);
                // The threshold placeholder is recomputed on every render from _azimut, _neigung
                // and SsNichtwohn, so editing azimuth or inclination changes the suggestion shown
                // here.
                schutz.AddComponentParameter(278, "Platzhalter", BauteilTexte.SsSchwellePlatzhalterFuer(_azimut, _neigung, SsNichtwohn));
                schutz.AddComponentParameter(279, "Aktiv", SsBedienbar && !SsDauernd);
                schutz.AddComponentParameter(280, "Feldname", "ssschw");
                schutz.AddComponentParameter(281, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, new Action<(string, bool)>(SsFehlerMelden)));
                schutz.AddComponentParameter(282, "Wert", _ssSchwelle);
                schutz.AddComponentParameter(283, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _ssSchwelle = w));
                schutz.CloseComponent();

                schutz.OpenComponent<Auswahlfeld>(285);
                schutz.AddComponentParameter(286, "Bezeichnung", BauteilTexte.LabelSsHeiztag);
                schutz.AddComponentParameter(287, "Eintraege", BauteilTexte.SsHeiztagWahl);
                // Wahlplatz turns the stored heating-day value into a list index, and AusWahlplatz
                // turns the chosen index back. The automatic selection below uses the same pair.
                schutz.AddComponentParameter(288, "Auswahl", (int?)BauteilDialogTexte.Wahlplatz(_ssHeiztag));
                schutz.AddComponentParameter(289, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => _ssHeiztag = BauteilDialogTexte.AusWahlplatz(i)));
                schutz.AddComponentParameter(290, "Aktiv", SsBedienbar && !SsDauernd);
                schutz.CloseComponent();

                schutz.OpenComponent<Auswahlfeld>(292);
                schutz.AddComponentParameter(293, "Bezeichnung", BauteilTexte.LabelSsAutomatik);
                schutz.AddComponentParameter(294, "Eintraege", BauteilTexte.SsAutomatikWahl);
                schutz.AddComponentParameter(295, "Auswahl", (int?)BauteilDialogTexte.Wahlplatz(_ssAutomatik));
                schutz.AddComponentParameter(296, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => _ssAutomatik = BauteilDialogTexte.AusWahlplatz(i)));
                schutz.AddComponentParameter(297, "Aktiv", SsBedienbar && !SsDauernd);
                schutz.CloseComponent();

                // The catalog button is rendered only when Sonnenschutzkatalog is not null.
                if (Sonnenschutzkatalog is not null)
                {
                    schutz.OpenElement(298, "div");
                    schutz.AddAttribute(299, "class", "epos-ssk-wahl");
                    schutz.AddAttribute(300, "data-wert", "ss-aus-katalog");
                    schutz.OpenElement(301, "button");
                    schutz.AddAttribute(302, "type", "button");
                    schutz.AddAttribute(303, "class", "epos-knopf epos-ssk-aus-katalog");
                    // The button has no HTML disabled attribute, and its click handler is always
                    // attached. A lock is signalled only through aria-disabled and the title text
                    // from SsKatalogSperre.
                    schutz.AddAttribute(304, "title", SsKatalogSperre ?? "");
                    schutz.AddAttribute(305, "aria-disabled", SsKatalogSperre is not null ? "true" : "false");
                    // aria-expanded mirrors _ssKatalogOffen, which SsKatalogOeffnen and the cancel
                    // button change.
                    schutz.AddAttribute(306, "aria-expanded", _ssKatalogOffen ? "true" : "false");
                    schutz.AddAttribute(307, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(SsKatalogOeffnen)));
                    schutz.AddContent(308, Resource.BTDLG_SS_AUS_KATALOG);
                    schutz.CloseElement();

                    // A lock takes precedence: the reason paragraph is shown and the selection
                    // area stays hidden, even while _ssKatalogOffen is true.
                    if (SsKatalogSperre is { } sperre)
                    {
                        schutz.OpenElement(309, "p");
                        schutz.AddAttribute(310, "class", "epos-leisezeile epos-ssk-wahl-sperre");
                        schutz.AddContent(311, sperre);
                        schutz.CloseElement();
                    }
                    else if (_ssKatalogOffen)
                    {
                        schutz.OpenElement(312, "div");
                        schutz.AddAttribute(313, "class", "epos-ssk-wahl-bereich");
                        schutz.AddAttribute(314, "role", "group");
                        schutz.AddAttribute(315, "aria-label", Resource.BTDLG_SS_KATALOG_TITEL);
                        schutz.OpenComponent<Auswahlfeld>(316);
                        schutz.AddComponentParameter(317, "Bezeichnung", Resource.BTDLG_SS_KATALOG_WAHL);
                        schutz.AddComponentParameter(318, "Eintraege", SsKatalogEintraege);
                        schutz.AddComponentParameter(319, "Auswahl", _ssKatalogWahl);
                        // The catalog choice is only stored in _ssKatalogWahl here. The Fc fields
                        // change only when SsKatalogUebernehmen runs.
                        schutz.AddComponentParameter(320, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => _ssKatalogWahl = w));
                        schutz.CloseComponent();

                        schutz.OpenElement(322, "p");
                        schutz.AddAttribute(323, "class", "epos-leisezeile epos-ssk-wahl-hinweis");
                        schutz.AddContent(324, Resource.BTDLG_SS_KATALOG_HINWEIS);
                        schutz.CloseElement();

                        schutz.OpenElement(326, "div");
                        schutz.AddAttribute(327, "class", "epos-zeilenknoepfe");
                        schutz.OpenElement(328, "button");
                        schutz.AddAttribute(329, "type", "button");
                        schutz.AddAttribute(330, "class", "epos-knopf epos-knopf--primaer epos-ssk-wahl-uebernehmen");
                        schutz.AddAttribute(331, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(SsKatalogUebernehmen)));
                        schutz.AddContent(332, Resource.BTDLG_SS_KATALOG_UEBERNEHMEN);
                        schutz.CloseElement();
                        schutz.OpenElement(334, "button");
                        schutz.AddAttribute(335, "type", "button");
                        schutz.AddAttribute(336, "class", "epos-knopf epos-ssk-wahl-abbrechen");
                        // Cancel only closes the area. _ssKatalogWahl keeps its value, so
                        // reopening shows the last choice.
                        schutz.AddAttribute(337, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _ssKatalogOffen = false));
                        schutz.AddContent(338, Resource.BTDLG_SS_KATALOG_ABBRECHEN);
                        schutz.CloseElement();
                        // The first of these closes the button row and the second closes the
                        // selection area. Their order must match the OpenElement calls above.
                        schutz.CloseElement();
                        schutz.CloseElement();
                    }
                    // This closes the outer "ss-aus-katalog" div, which holds the button and
                    // either the lock note or the open selection area.
                    schutz.CloseElement();
                }
            }));
            builder.CloseComponent();
        }
    }
}
