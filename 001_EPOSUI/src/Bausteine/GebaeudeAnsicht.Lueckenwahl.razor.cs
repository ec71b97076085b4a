/*
 * Drives the completeness view of the building view: it turns the completeness mode into attribute
 * values, picks gaps, and renders the gap legend, the model-check line and the usage table with
 * their suggestion buttons, plus the surface profile. Choosing a gap first restores the
 * inner-courtyard transparency, then sets the current gap and camera target, and opens either a
 * component profile or a surface profile. The selection, profile and pending-assignment fields are
 * shared by the selecting, opening and closing methods, and each of them clears whatever the other
 * leaves behind. Suggestion buttons route through BeiVorschlaegen, whose _pruefungLaeuft flag
 * disables both buttons while a call runs. Hervorhebung resolves one highlight with the priority
 * selection, then surface jump, then check, and caches the latter two by reference.
 */
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht
{
    // ---- Innenhof -------------------------------------------------

    /// <summary>
    /// Stellt die alte Durchsicht zurueck.
    /// </summary>
    private void InnenZuruecksetzen()
    {
        // Without a saved value there is nothing to restore, so a repeated call returns here and
        // leaves _durchscheinend as it is.
        if (_transparentVorInnen is not { } alt) return;
        _durchscheinend = alt;
        _transparentVorInnen = null;
        _innenLuecke = null;
        // The saved value was cleared just above, so the restore happens once; the returned task
        // is discarded, so this method returns before the transparency call has finished.
        if (_modul is { } m)
            _ = VollstInnenhofTransparenzSetzenAsync(m);
    }
    
    /// <summary>
    /// Outside completeness mode the value is null, and Blazor leaves an attribute with a null
    /// value out of the markup entirely.
    /// </summary>
    private string? Vollstaendigwert(Aufbaustufe stufe) =>
        ImVollstaendigkeitsmodus ? GebaeudeAnsichtVollstaendigkeit.Art(stufe) : null;

    /// <summary>
    /// Die im Modell zusammengefassten Zonen erhalten eine eigene Schraffur.
    /// </summary>
    private string? Vereinfachtwert(string? bauteil) =>
        ImVollstaendigkeitsmodus && Daten is { } d && GebaeudeAnsichtVollstaendigkeit.Vereinfacht(d, bauteil)
            ? "true" : null;

    /// <summary>
    /// Bauteile, nach denen nicht gesucht wird, treten zurueck — <b>nicht</b> die im Modell
    /// fehlenden.
    /// </summary>
    private string? Gedimmtwert(Aufbaustufe stufe)
    {
        // Dimming needs both completeness mode and the missing-only filter; a stage whose art is
        // "fehlt" or "teilweise" stays lit (null), any other art yields "true", e.g. "fehlt" gives
        // null.
        if (!ImVollstaendigkeitsmodus || !_nurFehlende) return null;
        string art = GebaeudeAnsichtVollstaendigkeit.Art(stufe);
        return art is "fehlt" or "teilweise" ? null : "true";
    }
    
    /// <summary>
    /// In completeness mode the colour comes from a table picked by _nurFehlende and indexed by the
    /// stage's numeric value; otherwise the per-stage build colour applies.
    /// </summary>
    private string? Kantenfarbe(Aufbaustufe stufe) =>
        ImVollstaendigkeitsmodus
            ? GebaeudeAnsichtVollstaendigkeit.Farbtafel(_nurFehlende)[(byte)stufe]
            : GebaeudeAnsichtAufbaustufen.Farbe(stufe);
    
    // ---- Der Baukasten-Modus -------------------------------------

    private void NaechsteLueckeWaehlen()
    {
        // Naechste gets the current gap key and yields the following surface or null; on null the
        // current gap stays selected.
        if (Daten is null) return;
        if (GebaeudeAnsichtVollstaendigkeit.Naechste(Lueckenflaechen, _aktuelleLuecke) is { } f)
            LueckeWaehlen(f);
    }

    /// <summary>Die noch nicht erklaerten Luecken.</summary>
    public int Lueckenzahl => Lueckenflaechen.Count(f => f.Art is "fehlt" or "teilweise");

    /// <summary>Die naechste noch nicht erklaerte Luecke anfliegen.</summary>
    public void NaechsteLuecke()
    {
        NaechsteLueckeWaehlen();
        // This public entry is called from outside the component's own event handling, so it
        // re-renders explicitly; the legend path through an EventCallback re-renders on its own.
        StateHasChanged();
    }

    /// <summary>
    /// Eine Luecke waehlen. Die Kamera fliegt dann zu ihr.
    /// </summary>
    internal void LueckeWaehlen(GebaeudeVollstaendigkeitsflaeche f)
    {
        if (Daten is null) return;

        // Erst aufraeumen, dann die neue Luecke.
        InnenZuruecksetzen();

        // The key becomes both the current gap, so the next Naechste call continues from here, and
        // the camera target.
        _aktuelleLuecke = f.Schluessel;
        _kameraZu = f.Schluessel;
        // Der alte Antrag gilt der alten Luecke.
        _zuordnungOffen = false;
        // A body hit is set only for a gap without a component, taking that gap's room; a gap with
        // a component clears the hit.
        _treffer = f.Bauteil is null
            ? new Koerpertreffer(f.Raum, ImAufbaumodus || ImVollstaendigkeitsmodus ? 4 : null, null)
            : null;
        // The parent is notified without awaiting, so its handler may still run while the profiles
        // below change.
        if (LueckeGewaehlt.HasDelegate)
            _ = LueckeGewaehlt.InvokeAsync(f);

        // A component gap closes any surface profile, then opens the component's profile when one
        // exists, or else selects that component alone and reports the selection.
        if (f.Bauteil is { } bauteil)
        {
            FlaecheSchliessen();
            if (Daten.Steckbriefe.ContainsKey(bauteil))
                SteckbriefOeffnen(bauteil);
            else
            {
                _steckbrief = null;
                _auswahl.Clear();
                _auswahl.Add(bauteil);
                WahlMelden();
            }
            return;
        }

        // A gap without a component clears the component selection and reports it, then opens the
        // surface profile at the gap's room and triangle; FlaecheOeffnen closes instead when the
        // triangle is null or negative.
        _steckbrief = null;
        _auswahl.Clear();
        WahlMelden();
        FlaecheOeffnen(null, f.Raum, f.Dreieck);
    }
    
    private void BeiNurFehlende(bool an)
    {
        // The value is kept locally and handed to NurFehlendeChanged, so a parent bound to the
        // pair sees the same filter state.
        _nurFehlende = an;
        if (NurFehlendeChanged.HasDelegate) _ = NurFehlendeChanged.InvokeAsync(an);
    }

    [Parameter] public EventCallback<bool> NurFehlendeChanged { get; set; }
    
    [Parameter] public EventCallback<GebaeudeVollstaendigkeitsflaeche> LueckeGewaehlt { get; set; }
    
    private RenderFragment Vollstaendigkeitslegende(GebaeudeAnsichtDaten daten) => __builder =>
    {
        // The number of simplified surfaces decides whether the footnote below is written and what
        // it counts.
        int vereinfacht = Vollstaendigkeitsflaechen.Count(f => f.Vereinfacht);

        __builder.OpenElement(397, "div");
        __builder.AddAttribute(398, "class", "epos-gebansicht-vollstaendigkeit");
        // Formatting with the invariant culture keeps the attribute as plain digits whatever the
        // user's culture.
        __builder.AddAttribute(399, "data-flaechen", Vollstaendigkeitsflaechen.Count.ToString(CultureInfo.InvariantCulture));

        // The gap bar is rendered here only when the gaps are not shown in the header instead.
        if (!LueckenImKopf)
        {
            __builder.OpenComponent<Lueckenleiste>(400);
            __builder.AddComponentParameter(401, nameof(Lueckenleiste.Eintraege), Lueckeneintraege());
            __builder.AddComponentParameter(402, nameof(Lueckenleiste.Vollstaendigtext), Texte.VollstFertig);
            // NaechsteLueckeWaehlen is wrapped in an EventCallback on this component, so Blazor
            // re-renders after it without the StateHasChanged that NaechsteLuecke needs.
            __builder.AddComponentParameter(403, nameof(Lueckenleiste.NaechsteLuecke), EventCallback.Factory.Create(this, NaechsteLueckeWaehlen));
            __builder.AddComponentParameter(404, nameof(Lueckenleiste.Erledigte), ErledigteEintraege());
            __builder.AddComponentParameter(405, nameof(Lueckenleiste.AktionGewaehlt), EventCallback.Factory.Create<Luecke>(this, LueckeDerSorteWaehlen));
            __builder.AddComponentParameter(406, nameof(Lueckenleiste.NurFehlende), _nurFehlende);
            __builder.AddComponentParameter(407, nameof(Lueckenleiste.NurFehlendeChanged), EventCallback.Factory.Create<bool>(this, BeiNurFehlende));
            __builder.AddComponentParameter(408, nameof(Lueckenleiste.Gruppen), LueckenGruppen);
            __builder.AddComponentParameter(409, nameof(Lueckenleiste.OhneBauteilZahl), OhneBauteilZahl);
            __builder.AddComponentParameter(410, nameof(Lueckenleiste.AlleFehlenden), EventCallback.Factory.Create(this, AlleFehlenden));
            __builder.CloseComponent();
        }

        // The footnote appears only when at least one surface is simplified; with three,
        // data-vereinfacht reads "3" and the text is formatted with 3.
        if (vereinfacht > 0)
        {
            __builder.OpenElement(411, "p");
            __builder.AddAttribute(412, "class", "epos-leisezeile epos-gebansicht-vereinfacht-fussnote");
            __builder.AddAttribute(413, "data-vereinfacht", vereinfacht.ToString(CultureInfo.InvariantCulture));
            __builder.AddMarkupContent(414, "<span class=\"epos-gebansicht-schraffurmarke\" aria-hidden=\"true\"></span>\r\n                    ");
            __builder.AddContent(415, Format(Texte.VollstVereinfacht, vereinfacht));
            __builder.AddContent(416, " ");
            __builder.AddContent(417, Texte.VollstFussnote);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    };

    // ---- Die Modellpruefung und die Nutzungslegende ----------------

    private RenderFragment Pruefzeile(GebaeudeAnsichtDaten daten) => __builder =>
    {
        // Without a check the fragment renders nothing at all, not even the wrapping div.
        GebaeudeAnsichtPruefung? pruefung = Pruefung;
        if (pruefung is null) return;

        int bauteile = pruefung.Bauteilkennungen(daten).Count;
        int zonen = pruefung.Zonenschluessel(daten).Count;
        ModellpruefungAuswahl auswahl = pruefung.AuswahlAlle(daten);

        __builder.OpenElement(418, "div");
        __builder.AddAttribute(419, "class", "epos-gebansicht-pruefzeile");
        __builder.AddAttribute(420, "role", "status");
        __builder.AddAttribute(421, "data-gruppe", (int)pruefung.Gruppe);
        __builder.AddAttribute(422, "data-bauteile", bauteile);
        __builder.AddAttribute(423, "data-zonen", zonen);

        __builder.AddMarkupContent(424, "<span class=\"epos-gebansicht-pruefmarke\" aria-hidden=\"true\"></span>\r\n                ");

        __builder.OpenElement(425, "span");
        __builder.AddAttribute(426, "class", "epos-gebansicht-prueftext");
        // With two components and no zones the sum is 2 and PruefHervor is used; only when both
        // counts are zero does the shorter PruefOhne text appear.
        __builder.AddContent(427, bauteile + zonen > 0
            ? Format(Texte.PruefHervor, pruefung.Name, bauteile, zonen)
            : Format(Texte.PruefOhne, pruefung.Name));
        __builder.CloseElement();

        // The suggestion count is for the selection over everything; the buttons appear only when
        // it is above zero.
        if (pruefung.Vorschlaege(auswahl) > 0)
            __builder.AddContent(428, Vorschlagsknoepfe(pruefung.Name, auswahl, pruefung.Vorschlaege(auswahl)));

        __builder.CloseElement();
    };

    /// <summary>
    /// Die Spalte gilt der Pruefung – nicht den Vorschlaegen in ihr: stuende der Kopf in der Zeile,
    /// die zuerst einen braechte, versaetze jede spaetere den ihren, sobald die Pruefung neu
    /// laeuft.
    /// </summary>
    private bool MitVorschlagsspalte(GebaeudeAnsichtDaten daten)
    {
        GebaeudeAnsichtPruefung? pruefung = Pruefung;
        // The column depends only on the check over all data, so it stays in place while single
        // rows gain or lose suggestions.
        return pruefung is not null && pruefung.Vorschlaege(pruefung.AuswahlAlle(daten)) > 0;
    }

    private RenderFragment Vorschlagszelle(GebaeudeAnsichtDaten daten, string zeile, ModellpruefungAuswahl auswahl) => __builder =>
    {
        // With no check n is 0, but the cell is still written empty so every row keeps the same
        // column count as the header.
        int n = Pruefung?.Vorschlaege(auswahl) ?? 0;
        __builder.OpenElement(429, "td");
        __builder.AddAttribute(430, "class", "epos-gebansicht-vorschlag");
        __builder.AddAttribute(431, "data-vorschlaege", n);
        if (n > 0) __builder.AddContent(432, Vorschlagsknoepfe(zeile, auswahl, n));
        __builder.CloseElement();
    };

    /// <summary>
    /// Beide Knoepfe gehoeren der Pruefung, nicht einer Zeile.
    /// </summary>
    private RenderFragment Vorschlagsknoepfe(string zeile, ModellpruefungAuswahl auswahl, int n) => __builder =>
    {
        __builder.OpenElement(433, "span");
        __builder.AddAttribute(434, "class", "epos-gebansicht-vorschlagszahl");
        __builder.AddContent(435, Format(Texte.PruefZahl, n));
        __builder.CloseElement();

        // Each button exists only when the parent bound its callback; both capture the selection
        // of this render and are disabled while a call runs.
        if (PruefungUebernehmen.HasDelegate)
        {
            __builder.OpenElement(436, "button");
            __builder.AddAttribute(437, "type", "button");
            __builder.AddAttribute(438, "class", "epos-knopf epos-gebansicht-uebernehmen");
            __builder.AddAttribute(439, "title", Format(Texte.PruefUebernehmenHinweis, zeile));
            __builder.AddAttribute(440, "aria-label", Format(Texte.PruefUebernehmenHinweis, zeile));
            __builder.AddAttribute(441, "disabled", _pruefungLaeuft);
            __builder.AddAttribute(442, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => BeiVorschlaegen(PruefungUebernehmen, auswahl)));
            __builder.AddContent(443, Texte.PruefUebernehmen);
            __builder.CloseElement();
        }

        if (PruefungVerwerfen.HasDelegate)
        {
            __builder.OpenElement(444, "button");
            __builder.AddAttribute(445, "type", "button");
            __builder.AddAttribute(446, "class", "epos-knopf epos-gebansicht-verwerfen");
            __builder.AddAttribute(447, "title", Format(Texte.PruefVerwerfenHinweis, zeile));
            __builder.AddAttribute(448, "aria-label", Format(Texte.PruefVerwerfenHinweis, zeile));
            __builder.AddAttribute(449, "disabled", _pruefungLaeuft);
            __builder.AddAttribute(450, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => BeiVorschlaegen(PruefungVerwerfen, auswahl)));
            __builder.AddContent(451, Texte.PruefVerwerfen);
            __builder.CloseElement();
        }
    };

    private async Task BeiVorschlaegen(EventCallback<ModellpruefungAuswahl> weg, ModellpruefungAuswahl auswahl)
    {
        // A second click while a call runs returns at once; the finally block resets the flag even
        // when the callback throws, so the buttons cannot stay disabled.
        if (_pruefungLaeuft) return;
        _pruefungLaeuft = true;
        try { await weg.InvokeAsync(auswahl); }
        finally { _pruefungLaeuft = false; }
    }

    private RenderFragment Nutzungslegende(GebaeudeAnsichtDaten daten) => __builder =>
    {
        // Decided once per render so the header cell and every row's suggestion cell agree.
        bool mitVorschlag = MitVorschlagsspalte(daten);

        __builder.OpenElement(452, "table");
        __builder.AddAttribute(453, "class", "epos-raster epos-gebansicht-nutzungslegende");
        __builder.AddAttribute(454, "aria-label", Texte.NutzungLegende);
        __builder.OpenElement(455, "thead");
        __builder.OpenElement(456, "tr");
        __builder.OpenElement(457, "th"); __builder.AddContent(458, Texte.NutzungLegende); __builder.CloseElement();
        __builder.AddMarkupContent(459, "\r\n                    ");
        __builder.OpenElement(460, "th");
        __builder.AddAttribute(461, "class", "epos-gebimport-zahl");
        __builder.AddContent(462, Texte.NutzungZonenKopf);
        __builder.CloseElement();
        if (mitVorschlag)
        {
            __builder.OpenElement(463, "th");
            __builder.AddAttribute(464, "class", "epos-gebansicht-vorschlagskopf");
            __builder.AddContent(465, Texte.PruefVorschlaege);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.AddMarkupContent(466, "\r\n            ");
        __builder.OpenElement(467, "tbody");
        // Rows follow the order of Nutzungssummen; the colour class is the stelle modulo PALETTE,
        // so stelle equal to PALETTE gets the same class as stelle 0, matching Nutzungsklasse on
        // the building.
        foreach (GebaeudeAnsichtNutzungssumme eintrag in daten.Nutzungssummen())
        {
            __builder.OpenElement(468, "tr");
            __builder.AddAttribute(469, "class", "epos-gebansicht-nutzungseintrag");
            __builder.AddAttribute(470, "data-stelle", eintrag.Stelle);
            __builder.OpenElement(471, "td");
            __builder.OpenElement(472, "span");
            __builder.AddAttribute(473, "class", "epos-gebansicht-farbfeld epos-gebansicht-zone--" + (eintrag.Stelle % PALETTE).ToString(CultureInfo.InvariantCulture));
            __builder.AddAttribute(474, "aria-hidden", "true");
            __builder.CloseElement();
            __builder.AddMarkupContent(475, "\r\n                            ");
            __builder.OpenElement(476, "span");
            __builder.AddAttribute(477, "class", "epos-gebansicht-zonenname");
            __builder.AddContent(478, eintrag.Profil);
            __builder.CloseElement();
            // The category badge is written only for a non-empty category.
            if (eintrag.Kategorie.Length > 0)
            {
                __builder.OpenElement(479, "span");
                __builder.AddAttribute(480, "class", "epos-gebansicht-marke");
                __builder.AddContent(481, eintrag.Kategorie);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(482, "\r\n                        ");
            __builder.OpenElement(483, "td");
            __builder.AddAttribute(484, "class", "epos-gebimport-zahl epos-gebansicht-nutzung-zahl");
            __builder.AddContent(485, Format(Texte.NutzungZonen, eintrag.Zonen));
            __builder.CloseElement();
            // The row's selection is the zones whose usage stelle equals this row's; the
            // null-forgiving operator holds because mitVorschlag is true only when a check exists.
            if (mitVorschlag)
                __builder.AddContent(486, Vorschlagszelle(daten, eintrag.Profil,
                    Pruefung!.AuswahlZonen(daten, z => daten.Nutzungsstelle(z) == eintrag.Stelle)));
            __builder.CloseElement();
        }

        // Ohne Profil ist auch keine Stelle.
        if (daten.ZonenOhneProfil > 0)
        {
            __builder.OpenElement(487, "tr");
            __builder.AddAttribute(488, "class", "epos-gebansicht-nutzungseintrag epos-gebansicht-nutzungseintrag--fehlt");
            // The -1 matches the negative stelle that Nutzungsstelle gives for zones without a
            // profile.
            __builder.AddAttribute(489, "data-stelle", "-1");
            __builder.OpenElement(490, "td");
            __builder.AddMarkupContent(491, "<span class=\"epos-gebansicht-farbfeld epos-gebansicht-zone--ohne\" aria-hidden=\"true\"></span>\r\n                            ");
            __builder.OpenElement(492, "span");
            __builder.AddAttribute(493, "class", "epos-gebansicht-zonenname");
            __builder.AddContent(494, Texte.NutzungFehlt);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(495, "\r\n                        ");
            __builder.OpenElement(496, "td");
            __builder.AddAttribute(497, "class", "epos-gebimport-zahl epos-gebansicht-nutzung-zahl");
            __builder.AddContent(498, Format(Texte.NutzungZonen, daten.ZonenOhneProfil));
            __builder.CloseElement();
            // This row's selection is every zone with a negative stelle, the same zones counted in
            // ZonenOhneProfil.
            if (mitVorschlag)
                __builder.AddContent(499, Vorschlagszelle(daten, Texte.NutzungFehlt,
                    Pruefung!.AuswahlZonen(daten, z => daten.Nutzungsstelle(z) < 0)));
            __builder.CloseElement();
        }

        __builder.CloseElement();
        __builder.CloseElement();
    };

    /// <summary>
    /// Die Stellen – dieselben wie die Legende, dieselben wie die Farben am Bau; reiht das Modell
    /// um, folgen alle drei zugleich. Ohne Profil kommt eine eigene Farbe.
    /// </summary>
    private static string Nutzungsklasse(GebaeudeAnsichtDaten daten, string zone)
    {
        int stelle = daten.Nutzungsstelle(zone);
        // A negative stelle means no profile and gets its own class; otherwise the same modulo as
        // the legend, so legend, colours and stelle move together.
        return stelle < 0
            ? "epos-gebansicht-zone--ohne"
            : "epos-gebansicht-zone--" + (stelle % PALETTE).ToString(CultureInfo.InvariantCulture);
    }
    
    private string Hervorklasse(GebaeudeAnsichtDaten daten, GebaeudeAnsichtRaum r)
    {
        GebaeudeAnsichtHervorhebung? h = Hervorhebung(daten);
        // The class is appended to an existing class string, hence the leading space; without any
        // highlight nothing is appended.
        if (h is null) return "";
        // Only the selection highlight, recognised by reference, marks its rooms as chosen; any
        // other highlight marks them as checked, and in both cases rooms outside it are dimmed.
        if (_auswahlHervor is not null && ReferenceEquals(h, _auswahlHervor))
            return h.Raeume.Contains(r.Kennung) ? " epos-gebansicht-raum--gewaehlt" : " epos-gebansicht-raum--gedimmt";
        return h.Raeume.Contains(r.Kennung) ? " epos-gebansicht-raum--geprueft" : " epos-gebansicht-raum--gedimmt";
    }

    private string Kantenklasse(string? bauteil)
    {
        // A null component or missing data skips the highlight lookup and yields the plain edge
        // class.
        GebaeudeAnsichtHervorhebung? h = bauteil is not null && Daten is { } d ? Hervorhebung(d) : null;
        return bauteil is not null && h is not null && h.Bauteile.Contains(bauteil)
            ? "epos-gebansicht-kante epos-gebansicht-kante--geprueft"
            : "epos-gebansicht-kante";
    }
    
    internal GebaeudeAnsichtHervorhebung? Hervorhebung(GebaeudeAnsichtDaten daten)
    {
        // Die Auswahl schlägt die Fläche, die Fläche die Pruefung:
        // wer einen Körper wählt, weiß, was er wählt.
        GebaeudeAnsichtHervorhebung? vonAuswahl = Auswahlhervorhebung(daten);
        // The selection wins first; only without it do the surface jump and then the check count.
        if (vonAuswahl is not null) return vonAuswahl;

        FehlbtAnsichtSprung? sprung = FlaechenSprung;
        if (sprung is not null)
        {
            // The surface highlight is rebuilt only for a different jump object or an empty cache,
            // so repeated renders with the same jump reuse one instance.
            if (!ReferenceEquals(sprung, _hervorSprung) || _hervorFlaeche is null)
            {
                _hervorSprung = sprung;
                _hervorFlaeche = GebaeudeAnsichtHervorhebung.AusFlaeche(sprung.Raumkennung, sprung.Dreiecke);
            }
            return _hervorFlaeche;
        }

        if (Pruefung is null) return null;
        // The check highlight is rebuilt only when the data or the check is another instance, by
        // reference; an equal but new object still forces a rebuild.
        if (!ReferenceEquals(daten, _hervorDaten) || !ReferenceEquals(Pruefung, _hervorPruefung))
        {
            _hervorDaten = daten;
            _hervorPruefung = Pruefung;
            _hervor = GebaeudeAnsichtHervorhebung.Von(daten, Pruefung);
        }
        return _hervor;
    }
    
    private void SteckbriefSchliessen()
    {
        // Read before clearing, so WahlMelden reports only when something was actually selected.
        bool gewaehlt = _auswahl.Count > 0;
        _steckbrief = null;
        _auswahl.Clear();
        if (gewaehlt) WahlMelden();
        // Zusammen mit dem Steckbrief: offen bliebe der Antrag nur an etwas, das der Benutzer
        // eben weggeklickt hat.
        _zuordnungOffen = false;
        // The surface profile closes too, leaving no profile of either kind open.
        FlaecheSchliessen();
    }

    // ---- Die Flaechensteckbrief --------------------------------

    /// <summary>
    /// Oeffnet den Flaechensteckbrief — und schließt damit <i>jeden</i> Steckbrief der Ansicht.
    /// </summary>
    private void FlaecheOeffnen(string? bauteil, string? raum, int? dreieck)
    {
        // Without a lookup function nothing happens, and an open surface profile stays open.
        if (FlaecheSuchen is null) return;
        // A component, a missing room, a missing triangle or a negative triangle number all close
        // the surface profile instead of opening it.
        if (bauteil is not null || raum is null || dreieck is not { } nr || nr < 0)
        {
            FlaecheSchliessen();
            return;
        }
        FlaechensteckbriefDaten? daten = FlaecheSuchen(raum, nr);
        // A lookup that finds no data also closes, so an old profile never stays beside a new hit.
        if (daten is null) { FlaecheSchliessen(); return; }

        // Opening the surface profile drops the component profile, the selection and any pending
        // assignment, so only one profile is open.
        _steckbrief = null;
        _auswahl.Clear();
        _zuordnungOffen = false;
        _flaechensteckbrief = daten;
        _flaechentreffer = (raum, nr);
    }

    private void FlaecheSchliessen()
    {
        _flaechensteckbrief = null;
        _flaechentreffer = null;
    }

    private async Task FlaecheSchritt(FlaechensteckbriefAuftrag auftrag)
    {
        // The profile data is captured before the call, and its Sperre is read afterwards on that
        // same instance.
        if (_flaechensteckbrief is not { } daten) return;
        // The running flag reaches the profile as Laeuft during the call; finally clears it even
        // if the call throws, in which case the closing steps below are skipped.
        _flaecheLaeuft = true;
        try { await FlaecheAusfuehren.InvokeAsync(auftrag); }
        finally { _flaecheLaeuft = false; }

        // A profile that carries a Sperre after the step is closed; otherwise only the
        // Zuruecknehmen step closes it.
        if (daten.Sperre is not null)
        {
            FlaecheSchliessen();
            return;
        }
        if (auftrag.Schritt == FlaechensteckbriefSchritt.Zuruecknehmen) FlaecheSchliessen();
    }

    private RenderFragment Flaechenblock() => __builder =>
    {
        if (_flaechensteckbrief is { } daten)
        {
            __builder.OpenComponent<Flaechensteckbrief>(500);
            __builder.AddComponentParameter(501, nameof(Flaechensteckbrief.Daten), daten);
            __builder.AddComponentParameter(502, nameof(Flaechensteckbrief.Laeuft), _flaecheLaeuft);
            __builder.AddComponentParameter(503, nameof(Flaechensteckbrief.Geschlossen), EventCallback.Factory.Create(this, FlaecheSchliessen));
            // The profile gets a working Ausgefuehrt callback only when the parent bound
            // FlaecheAusfuehren; otherwise the default, unbound callback is passed.
            __builder.AddComponentParameter(504, nameof(Flaechensteckbrief.Ausgefuehrt), FlaecheAusfuehren.HasDelegate
                ? EventCallback.Factory.Create<FlaechensteckbriefAuftrag>(this, FlaecheSchritt)
                : default);
            __builder.CloseComponent();
        }
    };
    
    /// <summary>
    /// Die gewaehlten Bauteilkennungen.
    /// </summary>
    public IReadOnlyList<string> Auswahl => _auswahl;

    /// <summary>
    /// Die hervorzuhebenden Bauteile der aktuellen Hervorhebung.
    /// </summary>
    public IReadOnlySet<string>? HervorgehobeneBauteile =>
        Daten is { } daten ? Hervorhebung(daten)?.Bauteile : null;

    /// <summary>
    /// Die Hervorhebung selbst.
    /// </summary>
    public GebaeudeAnsichtHervorhebung? AktuelleHervorhebung =>
        Daten is { } daten ? Hervorhebung(daten) : null;

    [Parameter] public EventCallback<Aufbauzuordnungsauftrag> AufbauZuordnen { get; set; }

}
