/*
 * Keeps a building view component in step with its parameters and renders parts of it: the floor
 * plan (with a tab per floor when there are several), the colour mode buttons, the boundary group
 * legend, the SVG hatch patterns, and room edges and openings. OnParametersSet copies each
 * parameter into a private field only when it differs from the value seen on the previous call, so
 * choices the user makes inside the view survive re-renders. Button handlers change that private
 * state (colour mode, visible groups, component bodies), and the render fragments read it back on
 * the next render. Switching the colour mode, whether from a parameter, the part selection or a
 * button, always clears the current hit and resets the legend first.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht : ComponentBase
{
    /// <summary>
    /// Each block compares the incoming parameter with the last value seen, not with the current
    /// private state. A parameter that stays the same therefore never overwrites what the user
    /// changed inside the view. Zone and part selection are applied last, after the view, floor and
    /// filter fields have been set.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Runs once per component instance, so a later change of KoerperZuerst no longer switches
        // the view.
        if (!_startGesetzt)
        {
            _startGesetzt = true;

            if (KoerperZuerst && !KoerperGesperrt)
            {
                _ansicht = SCHLUESSEL_KOERPER;
            }
        }

        if (!string.Equals(Darstellung, _darstellungParameter, StringComparison.Ordinal))
        {
            _darstellungParameter = Darstellung;

            // "koerper" only switches to the body view while that view is not locked. Any value
            // other than the two recognised ones leaves the current view unchanged.
            if (string.Equals(Darstellung, "koerper", StringComparison.Ordinal) && !KoerperGesperrt)
            {
                _ansicht = SCHLUESSEL_KOERPER;
            }
            else if (string.Equals(Darstellung, DARSTELLUNG_GRUNDRISS, StringComparison.Ordinal))
            {
                _ansicht = SCHLUESSEL_GRUNDRISS;
            }
        }

        if (!string.Equals(FarbmodusVorgabe, _gezeigteVorgabe, StringComparison.Ordinal))
        {
            _gezeigteVorgabe = FarbmodusVorgabe;

            // An empty preset, or one equal to the active mode, is only recorded. This avoids
            // resetting the hit and legend when nothing would change.
            if (!string.IsNullOrEmpty(FarbmodusVorgabe) && !string.Equals(_farbmodus, FarbmodusVorgabe, StringComparison.Ordinal))
            {
                _treffer = null;
                LegendeZuruecksetzen();
                _farbmodus = FarbmodusVorgabe;
            }
        }

        if (!string.Equals(Geschoss, _geschossParameter, StringComparison.Ordinal))
        {
            _geschossParameter = Geschoss;
            _geschoss = Geschoss;
        }

        if (!string.Equals(Geschossfilter, _geschossfilterParameter, StringComparison.Ordinal))
        {
            _geschossfilterParameter = Geschossfilter;
            _geschossfilter = Geschossfilter;
        }

        // Both helpers run on every parameter pass. Each one decides for itself whether its input
        // has changed.
        NurZoneAnwenden();

        BauteilwahlAnwenden();
    }

    /// <summary>
    /// Die gewählten Steckbriefe.
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Bauteilwahl { get; set; }

    /// <summary>
    /// Meldet die geänderte Wahl der Steckbriefe zurück.
    /// </summary>
    [Parameter]
    public EventCallback<IReadOnlyList<string>> BauteilwahlChanged { get; set; }

    /// <summary>
    /// Übernimmt eine geänderte Bauteilwahl aus dem Parameter.
    /// </summary>
    private void BauteilwahlAnwenden()
    {
        // Reference comparison: a new list with the same content counts as a change, but mutating
        // the same list instance does not.
        if (ReferenceEquals(Bauteilwahl, _bauteilwahlParameter))
        {
            return;
        }

        // The reference is stored before the null check. If Daten is still null, this selection
        // stays unapplied until a different list instance arrives.
        _bauteilwahlParameter = Bauteilwahl;

        if (Bauteilwahl == null || Daten == null)
        {
            return;
        }

        // Drops keys that have no profile and keeps the first occurrence of duplicates in order.
        // Example: ["A","B","A","X"] with no profile for X gives ["A","B"].
        var neu = Bauteilwahl.Where(Daten.Steckbriefe.ContainsKey).Distinct(StringComparer.Ordinal).ToList();

        // An unchanged result leaves the current profile, the open assignment and the colour mode
        // as they are.
        if (neu.SequenceEqual(_auswahl, StringComparer.Ordinal))
        {
            return;
        }

        _auswahl.Clear();
        _auswahl.AddRange(neu);
        // The last selected key becomes the shown profile. In the example above that is "B"; an
        // empty selection gives null.
        _steckbrief = neu.Count > 0 ? neu[^1] : null;
        _zuordnungOffen = false;

        // A non-empty selection switches to the build-up colouring, but only when that mode can be
        // chosen and the view is not already in part mode.
        if (neu.Count > 0 && Daten.AufbauWaehlbar && !ImBauteilmodus)
        {
            _treffer = null;
            LegendeZuruecksetzen();
            _farbmodus = FARBMODUS_AUFBAU;
        }
    }

    /// <summary>
    /// Meldet die Bauteilwahl an den Verwender.
    /// </summary>
    private void WahlMelden()
    {
        // Sends a copy of the selection, so the receiver does not hold the component's own list.
        // Without a bound handler, nothing is reported.
        if (BauteilwahlChanged.HasDelegate)
        {
            BauteilwahlChanged.InvokeAsync(_auswahl.ToList());
        }
    }

    /// <summary>
    /// Der Grundriss des Bereichs, nach Geschossen geteilt.
    /// </summary>
    private RenderFragment Grundriss(GebaeudeAnsichtDaten daten)

        => builder =>
        {
            // With several floors each one gets a tab sheet. With exactly one, a title paragraph
            // is shown followed by that floor. This path relies on at least one floor being
            // present, because it reads Geschosse[0].
            if (daten.Geschosse.Count > 1)
            {
                builder.OpenComponent<Reiter>(92);
                builder.AddComponentParameter(93, nameof(Reiter.Bezeichnung), Texte.Geschosse);
                builder.AddComponentParameter(94, nameof(Reiter.Aktiv), Geschossschluessel(daten));
                builder.AddComponentParameter(95, nameof(Reiter.AktivChanged), EventCallback.Factory.Create<string>(this, BeiGeschossreiter));
                builder.AddAttribute(96, nameof(Reiter.KindInhalt), (RenderFragment)(__builder => {

                    for (var index = 0; index < daten.Geschosse.Count; index++)
                    {
                        var g = daten.Geschosse[index];
                        // Tab keys are built from the floor index with invariant digits, for
                        // example the third floor gets SCHLUESSEL_GESCHOSS + "2".
                        // Geschossschluessel and BeiGeschossreiter must use the same scheme.
                        var schluessel = SCHLUESSEL_GESCHOSS + index.ToString(CultureInfo.InvariantCulture);

                        __builder.OpenComponent<Reiterblatt>(97);
                        __builder.AddComponentParameter(98, nameof(Reiterblatt.Schluessel), schluessel);
                        __builder.AddComponentParameter(99, nameof(Reiterblatt.Titel), Geschosstitel(g));
                        __builder.AddAttribute(100, nameof(Reiterblatt.KindInhalt), (RenderFragment)(__builder2 =>
                        {
                            __builder2.AddContent(101, BaueGeschoss(g, daten));
                        }));
                        // Keys the sheet by index, so the diff matches sheets by floor position
                        // rather than by order of appearance alone.
                        __builder.SetKey(index);
                        __builder.CloseComponent();
                    }
                }));
                builder.CloseComponent();
            }
            else
            {
                var g = daten.Geschosse[0];

                builder.OpenElement(102, "p");
                builder.AddAttribute(103, "class", "epos-gebansicht-geschossname");
                builder.AddContent(104, Geschosstitel(g));
                builder.CloseElement();

                builder.AddContent(105, BaueGeschoss(g, daten));
            }
        };

    /// <summary>
    /// Die Knöpfe zur Wahl der Farbgebung; gesperrte Modi nennen ihren Grund.
    /// </summary>
    private RenderFragment Farbmodusschalter(GebaeudeAnsichtDaten daten) => builder =>
    {
        // The group's data-farbmodus carries the active mode, while each button carries the mode
        // it selects.
        builder.OpenElement(162, "div");
        builder.AddAttribute(163, "class", "epos-gebansicht-farbmodus");
        builder.AddAttribute(164, "role", "group");
        builder.AddAttribute(165, "aria-label", Texte.Farbmodus);
        builder.AddAttribute(166, "data-farbmodus", Farbmodus);

        builder.OpenElement(167, "button");
        builder.AddAttribute(168, "type", "button");
        builder.AddAttribute(169, "class", "epos-diagramm-knopf epos-gebansicht-farbmodusknopf");
        builder.AddAttribute(170, "data-farbmodus", FARBMODUS_ZONEN);
        // The zones button is pressed whenever the view is not in group mode. The other buttons
        // are pressed only when their own mode is active.
        builder.AddAttribute(171, "aria-pressed", ImGruppenmodus ? "false" : "true");
        builder.AddAttribute(172, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiFarbmodus(FARBMODUS_ZONEN)));
        builder.AddContent(173, Texte.FarbmodusZonen);
        builder.CloseElement();
        builder.AddMarkupContent(174, "\r\n            ");

        builder.OpenElement(175, "button");
        builder.AddAttribute(176, "type", "button");
        builder.AddAttribute(177, "class", "epos-diagramm-knopf epos-gebansicht-farbmodusknopf");
        builder.AddAttribute(178, "data-farbmodus", FARBMODUS_RAND);
        builder.AddAttribute(179, "aria-pressed", ImRandmodus ? "true" : "false");
        // Locked modes use aria-disabled instead of disabled, so a click still reaches
        // BeiFarbmodus and shows the reason. A null value leaves the attribute and the tooltip
        // out.
        builder.AddAttribute(180, "aria-disabled", daten.RandbedingungWaehlbar ? null : "true");
        builder.AddAttribute(181, "title", daten.RandbedingungWaehlbar ? null : RandGrund(daten));
        builder.AddAttribute(182, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiFarbmodus(FARBMODUS_RAND)));
        builder.AddContent(183, Texte.FarbmodusRand);
        builder.CloseElement();
        builder.AddMarkupContent(184, "\r\n            ");

        builder.OpenElement(185, "button");
        builder.AddAttribute(186, "type", "button");
        builder.AddAttribute(187, "class", "epos-diagramm-knopf epos-gebansicht-farbmodusknopf");
        builder.AddAttribute(188, "data-farbmodus", FARBMODUS_AUFBAU);
        builder.AddAttribute(189, "aria-pressed", ImAufbaumodus ? "true" : "false");
        builder.AddAttribute(190, "aria-disabled", daten.AufbauWaehlbar ? null : "true");
        builder.AddAttribute(191, "title", daten.AufbauWaehlbar ? null : AufbauGrund(daten));
        builder.AddAttribute(192, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiFarbmodus(FARBMODUS_AUFBAU)));
        builder.AddContent(193, Texte.FarbmodusAufbau);
        builder.CloseElement();
        builder.AddMarkupContent(194, "\r\n            ");

        builder.OpenElement(195, "button");
        builder.AddAttribute(196, "type", "button");
        builder.AddAttribute(197, "class", "epos-diagramm-knopf epos-gebansicht-farbmodusknopf");
        builder.AddAttribute(198, "data-farbmodus", FARBMODUS_BEFUND);
        builder.AddAttribute(199, "aria-pressed", ImVollstaendigkeitsmodus ? "true" : "false");
        builder.AddAttribute(200, "aria-disabled", daten.BefundWaehlbar ? null : "true");
        builder.AddAttribute(201, "title", daten.BefundWaehlbar ? null : BefundGrund(daten));
        builder.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiFarbmodus(FARBMODUS_BEFUND)));
        builder.AddContent(203, Texte.FarbmodusBefund);
        builder.CloseElement();

        // The usage button appears only when that mode can be chosen, unlike the other locked
        // modes, which stay visible.
        if (daten.NutzungWaehlbar)
        {
            builder.OpenElement(204, "button");
            builder.AddAttribute(205, "type", "button");
            builder.AddAttribute(206, "class", "epos-diagramm-knopf epos-gebansicht-farbmodusknopf");
            builder.AddAttribute(207, "data-farbmodus", FARBMODUS_NUTZUNG);
            builder.AddAttribute(208, "aria-pressed", ImNutzungsmodus ? "true" : "false");
            builder.AddAttribute(209, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiFarbmodus(FARBMODUS_NUTZUNG)));
            builder.AddContent(210, Texte.FarbmodusNutzung);
            builder.CloseElement();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// Der Grund, aus dem die Farbgebung nach Randbedingung gesperrt ist.
    /// </summary>
    private string RandGrund(GebaeudeAnsichtDaten daten) =>

        daten.Altbestand
            ? Altbestandgrund(daten)
            : daten.RandgruppenZuGross || (daten.HatRandgruppen && daten.DateikoerperZuGross)
                ? Texte.RandZuGross
                : Texte.RandOhneKlassifikation;

    /// <summary>
    /// Die Legende der Randgruppen mit ihren Schaltern, wahlweise mit dem Schalter der Bauteilkörper.
    /// </summary>
    private RenderFragment Randlegende(GebaeudeAnsichtDaten daten, bool mitBauteilen) => builder =>
    {
        builder.OpenElement(211, "ul");
        builder.AddAttribute(212, "class", "epos-gebansicht-legende epos-gebansicht-randlegende");
        builder.AddAttribute(213, "aria-label", Texte.RandLegende);

        // The optional first entry toggles the component bodies. It shows their count with group
        // separators in the current culture.
        if (mitBauteilen)
        {
            builder.OpenElement(214, "li");
            builder.AddAttribute(215, "class", "epos-gebansicht-legendeneintrag epos-gebansicht-randeintrag epos-gebansicht-randeintrag--bauteile");
            builder.AddAttribute(216, "data-bauteile", "true");
            builder.OpenElement(217, "button");
            builder.AddAttribute(218, "type", "button");
            builder.AddAttribute(219, "class", "epos-diagramm-knopf epos-gebansicht-randschalter epos-gebansicht-bauteilschalter");
            builder.AddAttribute(220, "aria-pressed", _bauteileSichtbar ? "true" : "false");
            builder.AddAttribute(221, "aria-label", Format(Texte.RandSchalter, Texte.RandBauteilkoerper));
            builder.AddAttribute(222, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiBauteilen));
            builder.OpenElement(223, "span");
            builder.AddAttribute(224, "class", "epos-gebansicht-zonenname");
            builder.AddContent(225, Texte.RandBauteilkoerper);
            builder.CloseElement();
            builder.AddMarkupContent(226, "\r\n                        ");
            builder.OpenElement(227, "span");
            builder.AddAttribute(228, "class", "epos-gebansicht-randflaeche");
            builder.AddContent(229, daten.Bauteilkoerper.Count.ToString("N0", CultureInfo.CurrentCulture));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // Groups with neither area nor triangles are left out of the legend.
        foreach (var flaechen in daten.Flaechengruppen.Where(x => x.FlaecheM2 > 0 || x.DreieckZahl > 0))
        {
            var gruppe = flaechen.Gruppe;
            var name = Texte.Gruppenname(gruppe);

            builder.OpenElement(230, "li");
            builder.AddAttribute(231, "class", "epos-gebansicht-legendeneintrag epos-gebansicht-randeintrag");
            builder.AddAttribute(232, "data-gruppe", gruppe);
            builder.OpenElement(233, "button");
            builder.AddAttribute(234, "type", "button");
            builder.AddAttribute(235, "class", "epos-diagramm-knopf epos-gebansicht-randschalter");
            builder.AddAttribute(236, "data-gruppe", gruppe);
            // Visibility is indexed by the enum's integer value, so _sichtbar must have a slot for
            // every Randgruppe.
            builder.AddAttribute(237, "aria-pressed", _sichtbar[(int)gruppe] ? "true" : "false");
            builder.AddAttribute(238, "aria-label", Format(Texte.RandSchalter, name));
            builder.AddAttribute(239, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiGruppe(gruppe)));
            builder.OpenElement(240, "span");
            builder.AddAttribute(241, "class", "epos-gebansicht-farbfeld");
            builder.AddAttribute(242, "style", "background:" + GebaeudeAnsichtRandgruppen.Farbe(gruppe));
            builder.AddAttribute(243, "aria-hidden", "true");
            builder.CloseElement();
            builder.AddMarkupContent(244, "\r\n                        ");
            builder.OpenElement(245, "span");
            builder.AddAttribute(246, "class", "epos-gebansicht-zonenname");
            builder.AddContent(247, name);
            builder.CloseElement();
            builder.AddMarkupContent(248, "\r\n                        ");
            builder.OpenElement(249, "span");
            builder.AddAttribute(250, "class", "epos-gebansicht-randflaeche");
            // The area is shown with two decimals in the current culture.
            builder.AddContent(251, Format(Texte.RandFlaeche, flaechen.FlaecheM2.ToString("N2", CultureInfo.CurrentCulture)));
            builder.CloseElement();

            // Adds a marker for groups that NurLegende flags.
            if (GebaeudeAnsichtRandgruppen.NurLegende(gruppe))
            {
                builder.OpenElement(252, "span");
                builder.AddAttribute(253, "class", "epos-gebansicht-marke");
                builder.AddContent(254, Texte.RandNurLegende);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// Die Schraffurmuster der Randgruppen R3 und R4, passend zur Schriftgröße.
    /// </summary>
    private static RenderFragment Schraffuren(double schrift) => builder =>
    {
        // Pattern size scales with the font size, with a floor of 0.01. Example: font 10 gives
        // tile 6 and stroke 6 × 0.35 = 2.1, while a font of 0 or less gives 0.006 and 0.0021.
        var weite = GebaeudeAnsichtZeichnung.Zahl(Math.Max(schrift, 0.01) * 0.6);
        var strich = GebaeudeAnsichtZeichnung.Zahl(Math.Max(schrift, 0.01) * 0.6 * 0.35);

        builder.OpenElement(255, "defs");

        // Patterns exist only for R3 and R4. Bodenstil therefore hatches only these two groups.
        foreach (var g in new[] { Randgruppe.R3, Randgruppe.R4 })
        {
            builder.OpenElement(256, "pattern");
            builder.AddAttribute(257, "id", Schraffurkennung(g));
            builder.AddAttribute(258, "class", "epos-gebansicht-schraffur");
            builder.AddAttribute(259, "data-gruppe", g);
            builder.AddAttribute(260, "patternUnits", "userSpaceOnUse");
            builder.AddAttribute(261, "width", weite);
            builder.AddAttribute(262, "height", weite);
            // A white square tile with a vertical line at its left edge, rotated by 45 degrees,
            // yields diagonal stripes in the group colour.
            builder.AddAttribute(263, "patternTransform", "rotate(45)");
            builder.OpenElement(264, "rect");
            builder.AddAttribute(265, "width", weite);
            builder.AddAttribute(266, "height", weite);
            builder.AddAttribute(267, "fill", "#ffffff");
            builder.CloseElement();
            builder.AddMarkupContent(268, "\r\n                    ");
            builder.OpenElement(269, "line");
            builder.AddAttribute(270, "x1", "0");
            builder.AddAttribute(271, "y1", "0");
            builder.AddAttribute(272, "x2", "0");
            builder.AddAttribute(273, "y2", weite);
            builder.AddAttribute(274, "stroke", GebaeudeAnsichtRandgruppen.Farbe(g));
            builder.AddAttribute(275, "stroke-width", strich);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// Die Kennung des Schraffurmusters einer Randgruppe.
    /// </summary>
    internal static string Schraffurkennung(Randgruppe g) =>

        "epos-gebansicht-schraffur-" + ((int)g).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Null data gives a null group and thus plain white. R3 or R4 hatch the floor only while that
    /// group is switched visible.
    /// </summary>
    private string Bodenstil(GebaeudeAnsichtKoerperraum angaben)
    {
        var g = angaben?.Bodengruppe;

        return g is (Randgruppe.R3 or Randgruppe.R4) && _sichtbar[(int)g]
            ? "fill:url(#" + Schraffurkennung(g.Value) + ")"
            : "fill:#ffffff";
    }

    /// <summary>
    /// Die Kanten der Polygone eines Raums nach ihren Randgruppen, dazu die Öffnungen.
    /// </summary>
    private RenderFragment Kanten(GebaeudeAnsichtRaum r, GebaeudeAnsichtKoerperraum angaben) => builder =>
    {
        // Kantengruppen is indexed per polygon, then per edge, and may be null. Both loops stop at
        // the shorter of the geometry and the group lists, so mismatched counts skip edges instead
        // of failing.
        var je = angaben.Kantengruppen;

        if (je != null)
        {
            for (var i = 0; i < r.Polygone.Count && i < je.Count; i++)
            {
                var poly = r.Polygone[i];

                // Fewer than three points form no polygon, so these are skipped.
                if (poly.Count < 3)
                {
                    continue;
                }

                for (var k = 0; k < poly.Count && k < je[i].Count; k++)
                {
                    // Edges without a group, or with a hidden group, are not drawn.
                    if (je[i][k] is not { } g || !_sichtbar[(int)g])
                    {
                        continue;
                    }

                    // Draws edge k of the polygon over its full span 0 to 1. The opening marks
                    // below pass their own Von and Bis instead.
                    var s = GebaeudeAnsichtZeichnung.StreckeVon(poly, k, 0, 1);
                    // The component number is optional and falls back to null when its list is
                    // missing or shorter than the edge lists.
                    var nummer = angaben.Kantenbauteile is { } kb && i < kb.Count && k < kb[i].Count
                        ? kb[i][k]
                        : null;

                    builder.OpenElement(276, "line");
                    builder.AddAttribute(277, "class", Kantenklasse(nummer));
                    builder.AddAttribute(278, "data-gruppe", g);
                    // data-kante records the position as "polygon:edge", for example "0:3" for the
                    // fourth edge of the first polygon.
                    builder.AddAttribute(279, "data-kante", i.ToString(CultureInfo.InvariantCulture) + ":" + k.ToString(CultureInfo.InvariantCulture));
                    builder.AddAttribute(280, "x1", s.X1);
                    builder.AddAttribute(281, "y1", s.Y1);
                    builder.AddAttribute(282, "x2", s.X2);
                    builder.AddAttribute(283, "y2", s.Y2);
                    builder.AddAttribute(284, "stroke", GebaeudeAnsichtRandgruppen.Farbe(g));
                    builder.CloseElement();
                }
            }
        }

        // Openings belong to R7 and are drawn only while that group is visible.
        if (_sichtbar[(int)Randgruppe.R7])
        {
            foreach (var ko in angaben.Kantenmarken)
            {
                // Marks that point outside the room's polygons or edges, or at a polygon with
                // fewer than three points, are skipped.
                if (ko.Polygon < 0 || ko.Polygon >= r.Polygone.Count || r.Polygone[ko.Polygon].Count < 3 || ko.Kante >= r.Polygone[ko.Polygon].Count)
                {
                    continue;
                }

                var s = GebaeudeAnsichtZeichnung.StreckeVon(r.Polygone[ko.Polygon], ko.Kante, ko.Von, ko.Bis);

                builder.OpenElement(285, "line");
                builder.AddAttribute(286, "class", "epos-gebansicht-oeffnung");
                builder.AddAttribute(287, "data-gruppe", Randgruppe.R7);
                builder.AddAttribute(288, "data-bauteil", ko.Bauteil);
                builder.AddAttribute(289, "x1", s.X1);
                builder.AddAttribute(290, "y1", s.Y1);
                builder.AddAttribute(291, "x2", s.X2);
                builder.AddAttribute(292, "y2", s.Y2);
                builder.AddAttribute(293, "stroke", GebaeudeAnsichtRandgruppen.Farbe(Randgruppe.R7));
                builder.CloseElement();
            }
        }
    };

    private void BeiFarbmodus(string schluessel)
    {
        // Any earlier lock message is cleared first, so it stays only for the click that caused
        // it.
        _sperrmeldung = "";

        // A locked mode keeps the current mode and only sets the reason text. The pattern match
        // also fails when Daten is null.
        if (schluessel == FARBMODUS_RAND && Daten is { RandbedingungWaehlbar: false } rand)
        {
            _sperrmeldung = RandGrund(rand);

            return;
        }

        if (schluessel == FARBMODUS_AUFBAU && Daten is { AufbauWaehlbar: false } aufbau)
        {
            _sperrmeldung = AufbauGrund(aufbau);

            return;
        }

        if (schluessel == FARBMODUS_BEFUND && Daten is { BefundWaehlbar: false } befund)
        {
            _sperrmeldung = BefundGrund(befund);

            return;
        }

        // Without data no mode is taken over.
        if (Daten == null)
        {
            return;
        }

        // Clicking the active mode again keeps the hit and the legend. A real change clears both
        // before switching.
        if (!string.Equals(_farbmodus, schluessel, StringComparison.Ordinal))
        {
            _treffer = null;
            LegendeZuruecksetzen();
        }

        _farbmodus = schluessel;
    }

    /// <summary>
    /// Blendet die Kanten einer Randgruppe ein oder aus.
    /// </summary>
    private void BeiGruppe(Randgruppe g)
    {
        // Flips visibility for one group. The legend and edge drawing pick it up on the next
        // render.
        _sichtbar[(int)g] = !_sichtbar[(int)g];
    }

    private void BeiBauteilen()
    {
        _bauteileSichtbar = !_bauteileSichtbar;
    }

    /// <summary>
    /// Der Stand der Schalter, des gefilterten Geschosses und der Hervorhebung in einer Zeichenkette.
    /// </summary>
    private string Schalterstand =>
        string.Concat(_sichtbar.Select(x => x ? '1' : '0')) + (_bauteileSichtbar ? 'b' : '-')
        + string.Concat(_stufeSichtbar.Select(x => x ? '1' : '0'))
        + "|" + Sichtstand + "|g" + GefiltertesGeschoss?.Kennung + "|"
        + (Daten is { } d ? Hervorhebung(d)?.Schluessel : null) + (_nurFehlende ? "|n" : "");

    /// <summary>
    /// Der Grund, aus dem die Farbgebung nach Aufbau gesperrt ist.
    /// </summary>
    private string AufbauGrund(GebaeudeAnsichtDaten daten) =>

        daten.Altbestand
            ? Altbestandgrund(daten)
            : daten.HatAufbaustufen ? RandGrund(daten)
                : string.IsNullOrEmpty(daten.Vorschlagsgrund) ? Texte.AufbauOhneStufen
                : Format(Texte.AufbauOhneVorschlag, daten.Vorschlagsgrund);
}
