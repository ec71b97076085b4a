/*
 * Renders the view area of a building-area shell and works out the gaps in its table. Ansichtblock
 * shows status lines, then either a GebaeudeAnsicht wired to this component's handlers or, without
 * a view, a header with an optional file button followed by Tabellenleiste, and always a
 * Rueckfrage dialog. Tabellenluecken walks the groups, builds and component rows of _gesamt and
 * tags each row "fehlt" or "teilweise". Tabellenleisteneintraege counts those tags for the
 * Lueckenleiste, and TabellenluckeWaehlen cycles through them to set _auswahl. NaechsteLueckeKopf
 * picks the zone level, the view's own gap stepping or the table gaps, using LueckenAusTabelle and
 * _ansichtRef.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    /// <summary>
    /// Hülle des Gebäude-Arbeitsblatts: die Ansicht mit ihrer Lückenleiste und die Tabelle.
    /// </summary>
    public partial class BereichHuelle : ComponentBase
    {
        /// <summary>
        /// The outer div opened here is closed only at the very end, after the Rueckfrage, so both
        /// branches and the dialog render inside it.
        /// </summary>
        private Microsoft.AspNetCore.Components.RenderFragment Ansichtblock => __builder =>
        {
            // GezeigteAnsicht is read once, so the null check and every parameter below use the
            // same instance within one render.
            var ansicht = GezeigteAnsicht;
            __builder.OpenElement(112, "div");
            __builder.AddAttribute(113, "class", "epos-gebg-huelle-ansicht");
            __builder.AddAttribute(114, "data-quelle", Ansichtsquelle);
            // Blazor leaves out an attribute whose value is null, so data-altbestand appears only
            // while ImAltbestand is true.
            __builder.AddAttribute(115, "data-altbestand", ImAltbestand ? "true" : null);
            if (_dateiLaeuft)
            {
                __builder.OpenElement(116, "p");
                __builder.AddAttribute(117, "class", "epos-leisezeile epos-gebg-huelle-laeuft");
                __builder.AddAttribute(118, "role", "status");
                __builder.AddContent(119, WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ANS_DATEI_LAEUFT);
                __builder.CloseElement();
            }

            // An empty _nachtragMeldung shows nothing, and a null one would throw here, so the
            // field must hold a string.
            if (_nachtragMeldung.Length > 0)
            {
                __builder.OpenElement(120, "p");
                __builder.AddAttribute(121, "class", "epos-leisezeile epos-gebg-huelle-nachtragmeldung");
                __builder.AddAttribute(122, "role", "status");
                __builder.AddContent(123, _nachtragMeldung);
                __builder.CloseElement();
            }

            if (ansicht is not null)
            {
                // When a file view exists, the texts read from the file (_dateiTexte) go to the
                // view instead of _standTexte.
                bool veraltet = _dateiAnsicht is not null;
                // A view without build stages and without findings, or any view in Altbestand,
                // gets the table gap bar as Bildkarte. This is the same rule that makes
                // LueckenAusTabelle true.
                bool vonHand = (ansicht.HatAufbaustufen == false && ansicht.HatBefunde == false) || ImAltbestand;
                RenderFragment? bildfuss = ImAltbestand ? Altbestandkarte(ansicht) : null;
                RenderFragment? bildkarte = vonHand ? Tabellenleiste : null;
                // The callback for all missing items is created only when the parent listens on
                // NebenwegOeffnen. Otherwise a default EventCallback with no delegate is passed.
                var alleFehlenden = NebenwegOeffnen.HasDelegate
                    ? EventCallback.Factory.Create(this, () => BeiNebenweg("c"))
                    : default(EventCallback);

                __builder.OpenComponent<GebaeudeAnsicht>(124);
                // Lueckenzaehlung is called once for each of these two parameters. If the delegate
                // is missing or returns null, this gives 0 groups and a null OhneBauteilZahl.
                __builder.AddComponentParameter(125, "LueckenGruppen", Lueckenzaehlung?.Invoke()?.Gruppen ?? 0);
                __builder.AddComponentParameter(126, "OhneBauteilZahl", Lueckenzaehlung?.Invoke()?.FlaechenOhneBauteil);
                __builder.AddComponentParameter(127, "AlleFehlenden", alleFehlenden);
                __builder.AddComponentParameter(128, "Daten", ansicht);
                __builder.AddComponentParameter(129, "Texte", veraltet ? _dateiTexte : _standTexte);
                // The view is inactive while a file read is running.
                __builder.AddComponentParameter(130, "Aktiv", !_dateiLaeuft);
                __builder.AddComponentParameter(131, "Bauteilwahl", _ansichtWahl);
                __builder.AddComponentParameter(132, "BauteilwahlChanged",
                    EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiAnsichtswahl));
                __builder.AddComponentParameter(133, "ZoneGewaehlt",
                    EventCallback.Factory.Create<string>(this, ZoneWaehlen));
                __builder.AddComponentParameter(134, "RaumGewaehlt",
                    EventCallback.Factory.Create<string>(this, BeiRaumwahl));
                __builder.AddComponentParameter(135, "NurFehlendeChanged",
                    EventCallback.Factory.Create<bool>(this, (bool wert) => { _nurFehlende = wert; }));
                __builder.AddComponentParameter(136, "LueckeGewaehlt",
                    EventCallback.Factory.Create<GebaeudeVollstaendigkeitsflaeche>(this, BeiLuecke));
                __builder.AddComponentParameter(137, "AufbauZuordnen",
                    EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this, AnsichtszuordnungWirt));
                __builder.AddComponentParameter(138, "LueckenImKopf", true);
                __builder.AddComponentParameter(139, "KoerperZuerst", true);
                __builder.AddComponentParameter(140, "KoerperSperrgrund", KoerperSperrgrund);
                __builder.AddComponentParameter(141, "OhneSteckbrief", true);
                __builder.AddComponentParameter(142, "Lueckenfilter", LueckenfilterWirt);
                __builder.AddComponentParameter(143, "NurZone", NurZoneSchluessel);
                __builder.AddComponentParameter(144, "FarbmodusVorgabe", ansicht.BefundWaehlbar ? "befund" : null);
                __builder.AddComponentParameter(145, "Darstellung", _darstellung);
                __builder.AddComponentParameter(146, "DarstellungChanged",
                    EventCallback.Factory.Create<string>(this, BeiDarstellung));
                __builder.AddComponentParameter(147, "Geschoss", _ansichtGeschoss);
                __builder.AddComponentParameter(148, "GeschossChanged",
                    EventCallback.Factory.Create<string>(this, BeiAnsichtGeschoss));
                __builder.AddComponentParameter(149, "Geschossfilter", _geschossfilter);
                __builder.AddComponentParameter(150, "GeschossfilterChanged",
                    EventCallback.Factory.Create<string>(this, BeiGeschossfilter));
                __builder.AddComponentParameter(151, "LegendeImKopf", true);
                __builder.AddComponentParameter(152, "Zuordnungsziele", Zonenziele(ansicht));
                __builder.AddComponentParameter(153, "Quellzeile", Quellzeile(ansicht));
                __builder.AddComponentParameter(154, "Bildkarte", bildkarte);
                __builder.AddComponentParameter(155, "Bildfuss", bildfuss);
                __builder.AddComponentParameter(156, "Kopfknopf", Grossknopf);
                // _ansichtRef is set only once the view has actually been rendered. Until then
                // NaechsteLueckeKopf and KopfLueckenzahl see null.
                __builder.AddComponentReferenceCapture(157, wert => _ansichtRef = (GebaeudeAnsicht)wert);
                __builder.CloseComponent();
            }
            else if (!_dateiLaeuft)
            {
                // This branch runs only when there is no view and no file read is running. It
                // counts as by hand when neither AnsichtAusDatei nor FlaechenLesen is set, and
                // then the hand note replaces the file button. While a file read runs without a
                // view, only the status line and the dialog are shown.
                bool vonHand = AnsichtAusDatei == null && FlaechenLesen == null;

                __builder.OpenElement(158, "div");
                __builder.AddAttribute(159, "class", "epos-gebg-huelle-ansichtkopf");
                __builder.OpenElement(160, "span");
                __builder.AddAttribute(161, "class", "epos-leisezeile epos-gebg-huelle-ohne-grundriss");
                __builder.AddContent(162, OhneGrundriss ?? WindowsFormsApplication1.MyResource.Resource.GEBANS_TXT_OHNE_GRUNDRISS);
                __builder.CloseElement();
                if (!vonHand)
                {
                    __builder.OpenElement(163, "span");
                    __builder.AddAttribute(164, "class", "epos-gebg-huelle-ansichtknoepfe");
                    __builder.OpenElement(165, "button");
                    __builder.AddAttribute(166, "type", "button");
                    __builder.AddAttribute(167, "class", "epos-knopf epos-gebg-huelle-datei");
                    // Blazor drops a false boolean attribute. The button is therefore disabled
                    // only when there is no DateiSperrgrund and no AnsichtAusDatei. With a
                    // DateiSperrgrund it stays clickable but is marked aria-disabled and shows the
                    // reason as its title.
                    __builder.AddAttribute(168, "disabled", DateiSperrgrund is null && AnsichtAusDatei is null);
                    __builder.AddAttribute(169, "aria-disabled", DateiSperrgrund is null ? null : "true");
                    // The title uses DateiSperrgrund first. Otherwise it uses one of two resource
                    // texts, chosen by whether AnsichtAusDatei is set.
                    __builder.AddAttribute(170, "title", DateiSperrgrund ??
                                                         (AnsichtAusDatei is null
                                                              ? WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ANS_DATEI_GESPERRT
                                                              : WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ANS_DATEI_HINWEIS));
                    __builder.AddAttribute(171, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DateiLesen));
                    __builder.AddContent(172, WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ANS_DATEI);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(173, "\r\n                            ");
                    __builder.AddContent(174, Dateisperrmeldung);
                    __builder.CloseElement();
                }

                // Closes the header div, so the hand note and the gap bar below sit outside it.
                __builder.CloseElement();
                if (vonHand)
                {
                    __builder.OpenElement(175, "p");
                    __builder.AddAttribute(176, "class", "epos-leisezeile epos-gebg-huelle-vonhand");
                    __builder.AddContent(177, WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_VON_HAND);
                    __builder.CloseElement();
                }

                __builder.AddContent(178, Tabellenleiste);
            }

            __builder.OpenComponent<Rueckfrage>(179);
            // The dialog is open exactly while _nachtrag is set. The question falls back to an
            // empty string when _nachtrag is null.
            __builder.AddComponentParameter(180, "Offen", _nachtrag is not null);
            __builder.AddComponentParameter(181, "TitelText", WindowsFormsApplication1.MyResource.Resource.GEBANS_NT_TITEL);
            __builder.AddComponentParameter(182, "Frage", _nachtrag?.Hinweis ?? "");
            __builder.AddComponentParameter(183, "Beantwortet",
                EventCallback.Factory.Create<bool?>(this, NachtragBeantwortet));
            __builder.AddComponentParameter(184, "JaText", WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ALT_OK);
            __builder.AddComponentParameter(185, "NeinText", WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ALT_ABBRECHEN);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Die Lücken der Tabelle: Bauteile ohne Werte ("fehlt") und Bauteile mit unvollständigem
        /// Aufbau ("teilweise"), je mit ihrer Kennung.
        /// </summary>
        public IReadOnlyList<(string, string)> Tabellenluecken()
        {
            // With no _gesamt the result is empty. Rows come out in group, build and component
            // order, and a Kennung that occurs in several builds is listed once for each
            // occurrence.
            var luecken = new List<(string, string)>();
            foreach (var gruppe in _gesamt?.Gruppen ?? System.Array.Empty<ArbeitsflaecheArtgruppe>())
            {
                foreach (var aufbau in gruppe.Aufbauten)
                {
                    foreach (var zeile in aufbau.Bauteile)
                    {
                        // A row that resolves and lacks area or U-value is "fehlt", and the
                        // continue keeps it from also counting as "teilweise". A row that does not
                        // resolve can still be "teilweise" by its stage.
                        if (GebaeudebereichDaten.Aufloesen(Stand, zeile.Kennung) is { } treffer
                            && OhneEigenschaften(treffer.Item3))
                        {
                            luecken.Add((zeile.Kennung, "fehlt"));
                            continue;
                        }

                        if (zeile.Stufe is Aufbaustufe.Pauschal or Aufbaustufe.Teilweise)
                        {
                            luecken.Add((zeile.Kennung, "teilweise"));
                        }
                    }
                }
            }

            return luecken;
        }

        /// <summary>Wählt die nächste Tabellenlücke; fehlende Werte kommen vor unvollständigen Aufbauten.</summary>
        public void TabellenluckeWaehlen()
        {
            // The list is rebuilt on every call and reordered so that all "fehlt" entries come
            // before all "teilweise" entries.
            var luecken = Tabellenluecken();
            var reihe = luecken.Where(x => x.Item2 == "fehlt")
                .Concat(luecken.Where(x => x.Item2 == "teilweise"))
                .ToList();
            // With no gaps, the index and selection stay unchanged, and the modulo below never
            // divides by zero.
            if (reihe.Count == 0)
            {
                return;
            }

            // The index advances and wraps around. With 3 gaps and _tabellenluecke at 2, (2+1)%3
            // gives 0. The modulo also pulls a stale index back into range when the list has
            // shrunk.
            _tabellenluecke = (_tabellenluecke + 1) % reihe.Count;
            _auswahl = new[] { reihe[_tabellenluecke].Item1 };
            // Clears any gap chosen in the view, because the selection now comes from the table.
            _lueckenflaeche = null;
        }

        /// <summary>
        /// Counts the areas of the shown view that are flagged Unbeheizt. UnbeheizterEintrag uses
        /// this count.
        /// </summary>
        private IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> UnbeheizteLuecken()
            => GebaeudeAnsichtVollstaendigkeit.Flaechen(GezeigteAnsicht).Where(f => f.Unbeheizt).ToList();

        private Luecke UnbeheizterEintrag()
            => new Luecke("teilweise", UnbeheizteLuecken().Count,
                   WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_OHNE_BAUTEIL_UNBEHEIZT,
                   WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_AKTION_ANLEGEN, null)
               {
                   Sorte = "ohne_bauteil"
               };

        /// <summary>
        /// Always returns four entries in a fixed order: ohne_werte, ohne_bauteil, ohne_aufbau and
        /// innen. An entry is included even when its count is 0. For example, 2 "fehlt" rows and 1
        /// "teilweise" row give the counts 2 and 1 for the first and third entries.
        /// </summary>
        public IReadOnlyList<Luecke> Tabellenleisteneintraege()
        {
            var luecken = Tabellenluecken();
            var eintraege = new List<Luecke>
            {
                new Luecke("fehlt", luecken.Count(x => x.Item2 == "fehlt"),
                    WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_OHNE_WERTE,
                    WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_AKTION_WERTE, null)
                {
                    Sorte = "ohne_werte"
                },
                UnbeheizterEintrag(),
                new Luecke("teilweise", luecken.Count(x => x.Item2 == "teilweise"),
                    WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_OHNE_AUFBAU,
                    WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_AKTION_ZUORDNEN, null)
                {
                    Sorte = "ohne_aufbau"
                }
            };
            // The inner-area count comes from Lueckenzaehlung. It is 0 when the delegate or its
            // result is missing.
            eintraege.Add(new Luecke("teilweise", Lueckenzaehlung?.Invoke()?.Innenflaechen ?? 0,
                WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_LEISTE,
                WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_AKTION, null)
            {
                Sorte = "innen"
            });
            return eintraege;
        }

        private Microsoft.AspNetCore.Components.RenderFragment Tabellenleiste => __builder =>
        {
            // The entries are recomputed on every render of the bar, so the counts follow the
            // current data.
            var eintraege = Tabellenleisteneintraege();
            __builder.OpenElement(186, "div");
            __builder.AddAttribute(187, "class", "epos-gebg-huelle-tabellenleiste");
            __builder.OpenComponent<Lueckenleiste>(188);
            __builder.AddComponentParameter(189, "Eintraege", eintraege);
            __builder.AddComponentParameter(190, "Vollstaendigtext", WindowsFormsApplication1.MyResource.Resource.GANS_VOLLST_FERTIG);
            __builder.AddComponentParameter(191, "NaechsteLuecke", EventCallback.Factory.Create(this, TabellenluckeWaehlen));
            __builder.AddComponentParameter(192, "AktionGewaehlt",
                EventCallback.Factory.Create<Luecke>(this, TabellenaktionWaehlen));
            // A null _nurFehlende is shown as false.
            __builder.AddComponentParameter(193, "NurFehlende", _nurFehlende ?? false);
            __builder.AddComponentParameter(194, "NurFehlendeChanged",
                EventCallback.Factory.Create<bool>(this, (bool wert) => { _nurFehlende = wert; }));
            // The bar's own next button is turned off. NaechsteLuecke still receives
            // TabellenluckeWaehlen as its callback.
            __builder.AddComponentParameter(195, "OhneNaechste", true);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>Ein Bauteil ohne Fläche oder ohne U-Wert (auch nicht aus seinem Aufbau) hat keine Werte.</summary>
        public static bool OhneEigenschaften(BauteilDaten b)
        {
            // The check "is not > 0d" is true for a null, zero or negative area. An area of 12
            // with a U-value passes and returns false.
            if (b.Flaeche is not > 0d)
            {
                return true;
            }

            // A direct U-value is enough.
            if (b.UWert.HasValue)
            {
                return false;
            }

            // Without a direct U-value, the row needs both MitAufbau and a UAufbau. For example,
            // area 12, no UWert, MitAufbau true and UAufbau 0.3 gives false. The same row with
            // MitAufbau false gives true.
            return !b.MitAufbau || !b.UAufbau.HasValue;
        }

        /// <summary>Die Aktion, die das Bauteil als nächstes braucht: "werte", "zuordnen" oder keine.</summary>
        public string? NaechsteAktion(string kennung)
        {
            // A Kennung that does not resolve needs no action.
            if (GebaeudebereichDaten.Aufloesen(Stand, kennung) is not { } treffer)
            {
                return null;
            }

            if (OhneEigenschaften(treffer.Item3))
            {
                return "werte";
            }

            // The stage is looked up in _daten, not _gesamt, and the first row with this Kennung
            // is used. A null _daten or no match gives a null stage and no action.
            var stufe = _daten?.Gruppen
                .SelectMany(g => g.Aufbauten)
                .SelectMany(a => a.Bauteile)
                .FirstOrDefault(b => b.Kennung == kennung)?.Stufe;
            return stufe is Aufbaustufe.Pauschal or Aufbaustufe.Teilweise ? "zuordnen" : null;
        }

        /// <summary>Die Zone der Auswahl, wenn alle gewählten Bauteile in derselben liegen; sonst 0.</summary>
        public int ZoneDerAuswahl
        {
            get
            {
                // Keys that do not resolve are skipped. Item1.Id is used as the zone number. Two
                // keys in zone 4 give 4, while keys in zones 4 and 7, or no resolvable key at all,
                // give 0.
                var zonen = _auswahl
                    .Select(k => GebaeudebereichDaten.Aufloesen(Stand, k))
                    .Where(x => x.HasValue)
                    .Select(x => x.Value.Item1.Id)
                    .Distinct()
                    .ToList();
                return zonen.Count == 1 ? zonen[0] : 0;
            }
        }

        private bool LueckenAusTabelle
        {
            get
            {
                // Gaps come from the view only when a view is shown that has stages or findings
                // and it is not Altbestand. In every other case the table supplies them.
                if (MitAnsicht && GezeigteAnsicht is { } ansicht && (ansicht.HatAufbaustufen || ansicht.HatBefunde))
                {
                    return ImAltbestand;
                }

                return true;
            }
        }

        public void NaechsteLueckeKopf()
        {
            // When the head has no gaps left but zones do, this switches to the zone level, resets
            // _zonenLueckenstelle to -1 and steps to the next zone gap.
            if (KopfLueckenzahl == 0 && ZonenLueckenzahl > 0)
            {
                _ebene = EBENE_ZONEN;
                _zonenLueckenstelle = -1;
                ZonenNaechsteLuecke();
                return;
            }

            // Stepping through the view's gaps needs the captured reference. Without it, control
            // falls through to the table gaps.
            if (!LueckenAusTabelle && _ansichtRef is not null)
            {
                _ansichtRef.NaechsteLuecke();
                return;
            }

            TabellenluckeWaehlen();
        }

        /// <summary>
        /// When the view supplies the gaps but has no reference yet, the count is taken as 1. This
        /// keeps the zone switch in NaechsteLueckeKopf from being taken before the view has
        /// rendered.
        /// </summary>
        private int KopfLueckenzahl => !LueckenAusTabelle
            ? _ansichtRef?.Lueckenzahl ?? 1
            : Tabellenluecken().Count;

        /// <summary>
        /// Blazor sets these properties from the parent's attributes each time the parent renders.
        /// </summary>
        [Parameter]
        public Zonenebenenzustand ZonenEbene { get; set; }

        [Parameter]
        public string? Startebene { get; set; }

        [Parameter]
        public System.Func<IReadOnlyDictionary<int, WindowsFormsApplication1.ZonenRaumsumme.Raumsumme>>? Raumsummen { get; set; }

        [Parameter]
        public System.Func<string, string>? Vorgabeprofil { get; set; }

        [Parameter]
        public KonditionierungWeg Konditionierung { get; set; }

        [Parameter]
        public EventCallback<string> SammelblattOeffnen { get; set; }

        [Parameter]
        public EventCallback ZoneNeu { get; set; }

        [Parameter]
        public string? NeueZoneSperre { get; set; }

        [Parameter]
        public EventCallback ZonenUebernehmen { get; set; }

        [Parameter]
        public string? UebernahmeSperre { get; set; }

        [Parameter]
        public EventCallback<(int, int)> ZoneVerschieben { get; set; }

        [Parameter]
        public EventCallback<int> ZoneDuplizieren { get; set; }

        [Parameter]
        public EventCallback<int> ZoneEntfernen { get; set; }
    }
}
