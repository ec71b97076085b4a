/*
 * Builds one step of the buffer sizing page as a hand-written Blazor render tree, and supplies the
 * index helpers that connect option groups to stored choices. The step stacks several Gruppenkopf
 * sections: class toggles, template radio buttons with conditional sub-options, the generator list
 * and, when AbStandard holds, temperatures and thresholds. Every user change runs a lambda that
 * writes into _eingabe through Schalten. _eingabe is the state that the next render reads back.
 * The selection helpers translate between list positions, which the option groups use, and the
 * values stored in _eingabe, falling back to the first entry when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Seiten.Pufferspeicher;

public partial class PufferAuslegungSeite
{
    /// <summary>
    /// Each RenderFragment lambda owns its own builder, so sequence numbers restart at 0 inside
    /// every nested KindInhalt. Within one builder they must stay fixed per call site so the diff
    /// can match frames between renders.
    /// </summary>
    private RenderFragment SchrittAnlage => (RenderTreeBuilder schritt) =>
    {
        schritt.OpenElement(0, "div");
        schritt.AddAttribute(1, "class", "epos-pausl-schritt epos-pausl-schritt--anlage");
        // KlasseUndLader is emitted first inside the step's outer div, ahead of all group
        // sections.
        schritt.AddContent(2, KlasseUndLader);
        schritt.AddMarkupContent(3, "\n");

        schritt.OpenComponent<Gruppenkopf>(4);
        schritt.AddComponentParameter(5, "Titel", Texte.GruppeKlasse);
        schritt.AddComponentParameter(6, "KindInhalt", (RenderFragment)(klasse =>
        {
            klasse.OpenElement(0, "div");
            klasse.AddAttribute(1, "class", "epos-pausl-klassen");

            klasse.OpenComponent<Schalter>(2);
            klasse.AddComponentParameter(3, "Bezeichnung", Texte.KlasseHeizung);
            klasse.AddComponentParameter(4, "Wert", _eingabe.KlasseHeizung);
            // The callback is created with this as receiver, so the page re-renders after the
            // event. The lambda captures w and only assigns it inside Schalten, and the other two
            // toggles repeat this pattern.
            klasse.AddComponentParameter(5, "WertChanged", EventCallback.Factory.Create<bool>(this,
                (bool w) => Schalten(() => { _eingabe.KlasseHeizung = w; })));
            klasse.CloseComponent();
            klasse.AddMarkupContent(6, "\n");

            klasse.OpenComponent<Schalter>(7);
            klasse.AddComponentParameter(8, "Bezeichnung", Texte.KlasseBrauchwasser);
            klasse.AddComponentParameter(9, "Wert", _eingabe.KlasseBrauchwasser);
            klasse.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<bool>(this,
                (bool w) => Schalten(() => { _eingabe.KlasseBrauchwasser = w; })));
            klasse.CloseComponent();
            klasse.AddMarkupContent(11, "\n");

            klasse.OpenComponent<Schalter>(12);
            klasse.AddComponentParameter(13, "Bezeichnung", Texte.KlasseProzess);
            klasse.AddComponentParameter(14, "Wert", _eingabe.KlasseProzess);
            klasse.AddComponentParameter(15, "WertChanged", EventCallback.Factory.Create<bool>(this,
                (bool w) => Schalten(() => { _eingabe.KlasseProzess = w; })));
            klasse.CloseComponent();
            klasse.AddMarkupContent(16, "\n");

            klasse.AddContent(17, Marke("Klassen", null));
            klasse.CloseElement();

            // The warning banner appears only when KlasseGewaehlt is false. Its sequence numbers
            // 18 to 20 stay reserved even when skipped, so the frames after it keep their
            // identity.
            if (!KlasseGewaehlt)
            {
                klasse.OpenComponent<Warnbanner>(18);
                klasse.AddComponentParameter(19, "Stufe", WarnStufe.Warnung);
                klasse.AddComponentParameter(20, "Text", Texte.KlasseLeer);
                klasse.CloseComponent();
            }

            klasse.OpenElement(21, "p");
            klasse.AddAttribute(22, "class", "epos-leisezeile");
            klasse.AddContent(23, Texte.KlasseHinweis);
            klasse.CloseElement();
            klasse.AddMarkupContent(24, "\n");

            klasse.OpenElement(25, "div");
            klasse.AddAttribute(26, "class", "epos-pausl-zeile epos-pausl-nutzungsprofil");
            klasse.OpenElement(27, "span");
            klasse.AddAttribute(28, "class", "epos-pausl-beschriftung");
            klasse.AddContent(29, Texte.Nutzungsprofil);
            klasse.CloseElement();
            klasse.AddMarkupContent(30, "\n");
            klasse.OpenElement(31, "strong");
            klasse.AddContent(32, D.Nutzungsprofil);
            klasse.CloseElement();
            klasse.AddMarkupContent(33, "\n");
            klasse.OpenElement(34, "span");
            klasse.AddAttribute(35, "class", "epos-pausl-marke");
            klasse.AddAttribute(36, "title", D.NutzungsprofilHerkunft);
            // The badge text is QuelleVorgabe when NutzungsprofilVorgabe is true and QuelleProjekt
            // otherwise, while the tooltip carries NutzungsprofilHerkunft.
            klasse.AddContent(37, D.NutzungsprofilVorgabe ? Texte.QuelleVorgabe : Texte.QuelleProjekt);
            klasse.CloseElement();
            klasse.CloseElement();
            klasse.AddMarkupContent(38, "\n");

            klasse.OpenElement(39, "p");
            klasse.AddAttribute(40, "class", "epos-leisezeile");
            klasse.AddContent(41, Texte.NutzungsprofilHinweis);
            klasse.CloseElement();
        }));
        schritt.CloseComponent();
        schritt.AddMarkupContent(7, "\n\n");

        schritt.OpenComponent<Gruppenkopf>(8);
        schritt.AddComponentParameter(9, "Titel", Texte.GruppeVorlage);
        schritt.AddComponentParameter(10, "KindInhalt", (RenderFragment)(vorlage =>
        {
            vorlage.OpenElement(0, "div");
            vorlage.AddAttribute(1, "class", "epos-pausl-vorlagen");
            vorlage.AddAttribute(2, "role", "radiogroup");
            vorlage.AddAttribute(3, "aria-label", Texte.GruppeVorlage);
            // Every template becomes a button with role radio inside a radiogroup. Because all
            // iterations reuse sequence numbers 4 to 24, SetKey below is what lets the diff tell
            // the buttons apart.
            foreach (PufferVorlageDaten v in D.Vorlagen)
            {
                // Held in a local so both the click handler and the key refer to this button's
                // key.
                var schluessel = v.Schluessel;
                // Plain string equality, so the match is ordinal and case-sensitive. At most one
                // button is marked, and none if _eingabe.Vorlage matches no key.
                var gewaehlt = schluessel == _eingabe.Vorlage;
                vorlage.OpenElement(4, "button");
                vorlage.AddAttribute(5, "type", "button");
                vorlage.AddAttribute(6, "role", "radio");
                vorlage.AddAttribute(7, "aria-checked", gewaehlt ? "true" : "false");
                vorlage.AddAttribute(8, "class", "epos-pausl-vorlage" + (gewaehlt ? " epos-pausl-vorlage--gewaehlt" : ""));
                vorlage.AddAttribute(9, "data-vorlage", schluessel);
                vorlage.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => VorlageWaehlen(schluessel)));
                // Keys must be unique among siblings, because Blazor throws when two siblings
                // share a key. A duplicate Schluessel in D.Vorlagen would therefore break
                // rendering.
                vorlage.SetKey(schluessel);

                vorlage.OpenElement(11, "span");
                vorlage.AddAttribute(12, "class", "epos-pausl-vorlage-titel");
                vorlage.AddContent(13, v.Titel);
                vorlage.CloseElement();
                vorlage.AddMarkupContent(14, "\n");

                vorlage.OpenElement(15, "span");
                vorlage.AddAttribute(16, "class", "epos-pausl-vorlage-unter");
                vorlage.AddContent(17, v.Untertitel);
                vorlage.CloseElement();
                vorlage.AddMarkupContent(18, "\n");

                vorlage.OpenElement(19, "span");
                vorlage.AddAttribute(20, "class", "epos-pausl-vorlage-text");
                vorlage.AddContent(21, v.Beschreibung);
                vorlage.CloseElement();

                // Faustwert must be non-null here. An empty string simply leaves out the
                // rule-of-thumb span.
                if (v.Faustwert.Length > 0)
                {
                    vorlage.OpenElement(22, "span");
                    vorlage.AddAttribute(23, "class", "epos-pausl-vorlage-faust");
                    vorlage.AddContent(24, v.Faustwert);
                    vorlage.CloseElement();
                }
                vorlage.CloseElement();
            }
            vorlage.CloseElement();
            vorlage.AddMarkupContent(25, "\n");

            vorlage.OpenElement(26, "div");
            vorlage.AddAttribute(27, "class", "epos-pausl-zeile");
            vorlage.AddContent(28, Marke("Vorlage", null));
            vorlage.CloseElement();
            vorlage.AddMarkupContent(29, "\n");

            vorlage.OpenElement(30, "p");
            vorlage.AddAttribute(31, "class", "epos-leisezeile");
            vorlage.AddContent(32, Texte.VorlageHinweis);
            vorlage.CloseElement();

            // The device-type choice shows only for IstWpVorlage. Index 1 stands for WpGeregelt
            // true and 0 for false. A null selection falls to 0 through GetValueOrDefault, so it
            // clears WpGeregelt.
            if (IstWpVorlage)
            {
                vorlage.OpenElement(33, "div");
                vorlage.AddAttribute(34, "class", "epos-pausl-geraetetyp");
                vorlage.OpenComponent<Optionsgruppe>(35);
                vorlage.AddComponentParameter(36, "Bezeichnung", Texte.Geraetetyp);
                vorlage.AddComponentParameter(37, "Eintraege", Geraetetypen);
                vorlage.AddComponentParameter(38, "Auswahl", (int?)(_eingabe.WpGeregelt ? 1 : 0));
                vorlage.AddComponentParameter(39, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                    (int? w) => Schalten(() => { _eingabe.WpGeregelt = w.GetValueOrDefault() == 1; })));
                vorlage.CloseComponent();
                vorlage.AddMarkupContent(40, "\n");
                vorlage.AddContent(41, Marke("Erzeuger", null));
                vorlage.CloseElement();
            }

            // The second-generator choice depends on the exact key WP_BIVALENT. It maps 1 to
            // ZweiterzeugerFrei true and anything else, including null, to false.
            if (_eingabe.Vorlage == "WP_BIVALENT")
            {
                vorlage.OpenElement(42, "div");
                vorlage.AddAttribute(43, "class", "epos-pausl-zweiterzeuger");
                vorlage.OpenComponent<Optionsgruppe>(44);
                vorlage.AddComponentParameter(45, "Bezeichnung", Texte.Zweiterzeuger);
                vorlage.AddComponentParameter(46, "Eintraege", Zweiterzeugerwege);
                vorlage.AddComponentParameter(47, "Auswahl", (int?)(_eingabe.ZweiterzeugerFrei ? 1 : 0));
                vorlage.AddComponentParameter(48, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                    (int? w) => Schalten(() => { _eingabe.ZweiterzeugerFrei = w.GetValueOrDefault() == 1; })));
                vorlage.CloseComponent();
                vorlage.CloseElement();
            }
        }));
        schritt.CloseComponent();
        schritt.AddMarkupContent(11, "\n\n");

        schritt.OpenComponent<Gruppenkopf>(12);
        schritt.AddComponentParameter(13, "Titel", Texte.GruppeErzeuger);
        schritt.AddComponentParameter(14, "KindInhalt", (RenderFragment)(erzeuger =>
        {
            // With no generators only the note is rendered and the fragment returns early, so
            // neither the list nor the Marke line appears. The other branch starts at sequence 3,
            // so the two branches never share frame numbers.
            if (D.Erzeuger.Count == 0)
            {
                erzeuger.OpenElement(0, "p");
                erzeuger.AddAttribute(1, "class", "epos-leisezeile epos-pausl-erzeuger-keiner");
                erzeuger.AddContent(2, Texte.ErzeugerKeiner);
                erzeuger.CloseElement();
                return;
            }

            erzeuger.OpenElement(3, "ul");
            erzeuger.AddAttribute(4, "class", "epos-pausl-erzeuger");
            // Each generator string becomes one list item in the order of D.Erzeuger. Items carry
            // no key, so the diff matches them by position.
            foreach (string e in D.Erzeuger)
            {
                erzeuger.OpenElement(5, "li");
                erzeuger.AddContent(6, e);
                erzeuger.CloseElement();
            }
            erzeuger.CloseElement();
            erzeuger.AddMarkupContent(7, "\n");

            erzeuger.OpenElement(8, "div");
            erzeuger.AddAttribute(9, "class", "epos-pausl-zeile");
            erzeuger.AddContent(10, Marke("Erzeuger", Texte.QuelleKaskade));
            erzeuger.CloseElement();
        }));
        schritt.CloseComponent();

        // The whole temperature group is omitted unless AbStandard is true. Its sequence numbers
        // 15 to 17 stay reserved either way.
        if (AbStandard)
        {
            schritt.OpenComponent<Gruppenkopf>(15);
            schritt.AddComponentParameter(16, "Titel", Texte.GruppeTemperatur);
            schritt.AddComponentParameter(17, "KindInhalt", (RenderFragment)(temperatur =>
            {
                temperatur.OpenElement(0, "div");
                temperatur.AddAttribute(1, "class", "epos-pausl-zeile");
                temperatur.OpenElement(2, "span");
                temperatur.AddAttribute(3, "class", "epos-pausl-beschriftung");
                temperatur.AddContent(4, Texte.Temperaturpaar);
                temperatur.CloseElement();
                temperatur.AddMarkupContent(5, "\n");
                temperatur.OpenElement(6, "span");
                temperatur.AddContent(7, Z(D.VorlaufC, "N0") + " / " + Z(D.RuecklaufC, "N0") + " °C");
                temperatur.CloseElement();
                temperatur.AddMarkupContent(8, "\n");
                temperatur.AddContent(9, Marke("VorlaufC", null));
                temperatur.CloseElement();
                temperatur.AddMarkupContent(10, "\n");

                temperatur.OpenElement(11, "div");
                temperatur.AddAttribute(12, "class", "epos-pausl-zeile");
                temperatur.OpenElement(13, "span");
                temperatur.AddAttribute(14, "class", "epos-pausl-beschriftung");
                temperatur.AddContent(15, Texte.Schwellen);
                temperatur.CloseElement();
                temperatur.AddMarkupContent(16, "\n");
                temperatur.OpenElement(17, "span");
                // The usable share passed to NutzanteilText is the off threshold minus the on
                // threshold. For example, on 20 and off 80 hand over 60.
                temperatur.AddContent(18, Z(SchwelleEinProzent, "N0") + " % / " + Z(SchwelleAusProzent, "N0") + " % → "
                    + Format(Texte.NutzanteilText, Z(SchwelleAusProzent - SchwelleEinProzent, "N0")));
                temperatur.CloseElement();
                temperatur.AddMarkupContent(19, "\n");
                temperatur.AddContent(20, Marke("SchwelleEin", null));
                temperatur.CloseElement();
                temperatur.AddMarkupContent(21, "\n");
                temperatur.AddContent(25, SchwellenFelder);

                temperatur.OpenElement(22, "p");
                temperatur.AddAttribute(23, "class", "epos-leisezeile");
                temperatur.AddContent(24, Texte.TemperaturBleibt);
                temperatur.CloseElement();
            }));
            schritt.CloseComponent();
        }

        // Closes the outer div opened at the start of the step, so every section above sits inside
        // it.
        schritt.CloseElement();
    };

    // === Übergabe, Sperre, Zirkulation ===========================================

    /// <summary>Die Übergabearten als Einträge der Auswahl, mit Index und Text.</summary>
    private IReadOnlyList<(int Index, string Name)> Uebergabeeintraege =>
        D.Uebergabearten.Select((u, i) => (i, u.Text)).ToList();

    /// <summary>
    /// Index der gewählten Übergabeart. Findet der Wert in der Liste keinen Treffer,
    /// gilt der erste Eintrag; bei leerer Liste keiner.
    /// </summary>
    private int? UebergabeIndex
    {
        get
        {
            // Linear search over Wert, with a null Uebergabeart treated as the empty string, so it
            // can match an entry whose Wert is empty. For entries A and B, a stored B yields 1, a
            // stored X yields 0, and an empty list yields null.
            for (int i = 0; i < D.Uebergabearten.Count; i++)
            {
                if (D.Uebergabearten[i].Wert == (_eingabe.Uebergabeart ?? ""))
                    return i;
            }
            return D.Uebergabearten.Count > 0 ? 0 : null;
        }
    }

    /// <summary>Wahl der Übergabeart.</summary>
    private void UebergabeGewaehlt(int? i)
    {
        // The pattern rejects null and the bounds check drops any index outside the list. Such
        // input changes nothing and never reaches Schalten.
        if (i is { } n && n >= 0 && n < D.Uebergabearten.Count)
            Schalten(() => _eingabe.Uebergabeart = D.Uebergabearten[n].Wert);
    }

    /// <summary>Die Sperrprofile als Einträge der Auswahl, mit Index und Text.</summary>
    private IReadOnlyList<(int Index, string Name)> Sperreintraege =>
        PufferSperrprofilWert.Alle.Select((p, i) => (i, Texte.SperrprofilText(p))).ToList();

    /// <summary>Index des gewählten Sperrprofils; ohne Treffer der erste.</summary>
    private int? SperrIndex
    {
        get
        {
            // Profiles are compared with ==. When no profile matches, the getter returns 0 without
            // looking at how many profiles Alle holds.
            for (int i = 0; i < PufferSperrprofilWert.Alle.Count; i++)
            {
                if (PufferSperrprofilWert.Alle[i] == _eingabe.Sperrprofil)
                    return i;
            }
            return 0;
        }
    }

    /// <summary>Wahl des Sperrprofils.</summary>
    private void SperrprofilGewaehlt(int? i)
    {
        // Same guard as for the handover type: null or out-of-range indices are ignored, and a
        // valid one stores Alle[n] through Schalten.
        if (i is { } n && n >= 0 && n < PufferSperrprofilWert.Alle.Count)
            Schalten(() => _eingabe.Sperrprofil = PufferSperrprofilWert.Alle[n]);
    }

    /// <summary>Die Zirkulationswege als Einträge der Auswahl, mit Index und Text.</summary>
    private IReadOnlyList<(int Index, string Name)> Zirkulationseintraege =>
        D.Zirkulationswege.Select((z, i) => (i, z.Text)).ToList();

    /// <summary>Index des gewählten Zirkulationswegs; Rückfall wie bei der Übergabeart.</summary>
    private int? ZirkulationIndex
    {
        get
        {
            // Same search as the handover index: a null ZirkulationWeg counts as empty, a miss
            // falls back to 0, and an empty list gives null.
            for (int i = 0; i < D.Zirkulationswege.Count; i++)
            {
                if (D.Zirkulationswege[i].Wert == (_eingabe.ZirkulationWeg ?? ""))
                    return i;
            }
            return D.Zirkulationswege.Count > 0 ? 0 : null;
        }
    }

    /// <summary>Wahl des Zirkulationswegs.</summary>
    private void ZirkulationGewaehlt(int? i)
    {
        // Only an index inside D.Zirkulationswege stores that entry's Wert; anything else leaves
        // ZirkulationWeg unchanged.
        if (i is { } n && n >= 0 && n < D.Zirkulationswege.Count)
            Schalten(() => _eingabe.ZirkulationWeg = D.Zirkulationswege[n].Wert);
    }
}
