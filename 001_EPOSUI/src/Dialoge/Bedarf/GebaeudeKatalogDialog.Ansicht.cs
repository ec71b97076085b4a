/*
 * Builds the building dialog's markup in code with RenderTreeBuilder. BuildRenderTree opens one
 * root element and, depending on GeruestSichtbar, fills it either with the scaffolding (header,
 * section bar, the chosen section's content followed by every side sheet, footer) or with template
 * management and multi-zone import; the questions come last in both cases. Every part goes through
 * Region, which gives it its own sequence-number space, so each drawing method can number its
 * frames from 0. The section content switches on _bereich. Each section component gets the shared
 * working state _arbeit and callbacks into this dialog's handlers, through which it reports
 * changes, marks and messages back.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Ansicht des Dialogs aus seinen Teilen: die Wurzel (fokussierbar, von
    /// <see cref="WurzelMerken"/> gehalten), solange kein Blatt darüber liegt
    /// (<see cref="GeruestSichtbar"/>) Kopf, Bereichsleiste, der Inhalt des gewählten Bereichs mit
    /// den Nebenblättern und die Fußzeile mit OK/Abbrechen; sonst die Vorlagenverwaltung oder der
    /// Mehrzonen-Import. Die Rückfragen stehen darüber.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The root element is emitted in both branches, so switching between scaffolding and
        // template sheets keeps the same element and its captured reference. tabindex -1 makes it
        // focusable from script without putting it into the tab order.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog epos-gebaeude-dialog");
        __builder.AddAttribute(2, "tabindex", "-1");
        // WurzelMerken receives the element reference only after the render has been applied to
        // the page. The reference cannot be used while this method runs.
        __builder.AddElementReferenceCapture(3, WurzelMerken);
        if (GeruestSichtbar)
        {
            Region(__builder, 4, KopfZeichnen);
            // This wrapper holds the section bar and the content element. The footer is opened
            // only after the second CloseElement below ends this wrapper, so the footer is its
            // sibling inside the root.
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "epos-gebg-geruest");
            __builder.OpenComponent<Bereichsleiste>(12);
            __builder.AddComponentParameter(13, "Bereiche", SichtbareBereiche);
            __builder.AddComponentParameter(14, "Aktiv", _bereich);
            // Aktiv is fed from _bereich on every render. The bar's choice comes back as a string
            // through AktivChanged to BereichAusLeiste, the usual value and changed pair of a
            // two-way parameter.
            __builder.AddComponentParameter(15, "AktivChanged", EventCallback.Factory.Create<string>(this, BereichAusLeiste));
            __builder.AddComponentParameter(16, "Marken", Bereichsmarken);
            __builder.AddComponentParameter(17, "Ursachen", Bereichsursachen);
            __builder.AddComponentParameter(18, "Bezeichnung", Resource.GEBG_LEISTE);
            __builder.AddComponentParameter(19, "LegendeVollstaendig", Resource.GEBG_LEGENDE_VOLLSTAENDIG);
            __builder.AddComponentParameter(20, "LegendeHinweis", Resource.GEBG_LEGENDE_HINWEIS);
            __builder.AddComponentParameter(21, "LegendeFehler", Resource.GEBG_LEGENDE_FEHLER);
            __builder.CloseComponent();
            // Die Klasse ist der Selektor, in dem AnkerInSicht den Anker sucht.
            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "epos-gebg-inhalt");
            // The element carries _bereich, not the local value that BereichZeichnen computes.
            // While the import step is forced, data-bereich therefore still names the chosen
            // section rather than the import key.
            __builder.AddAttribute(24, "data-bereich", _bereich);
            __builder.AddElementReferenceCapture(25, InhaltMerken);
            // BereichZeichnen and every sheet method after it are called on each render, whichever
            // sheet is open. SammelblattZeichnen, for example, emits nothing unless a list is
            // open, so an open sheet appears after the section content inside this same element.
            Region(__builder, 26, BereichZeichnen);
            Region(__builder, 27, ZonenwahlZeichnen);
            Region(__builder, 28, BlattAZeichnen);
            Region(__builder, 29, BlattBZeichnen);
            Region(__builder, 30, BlattCZeichnen);
            Region(__builder, 31, BlattDZeichnen);
            Region(__builder, 32, VorgabenblattZeichnen);
            Region(__builder, 33, LuftaustauschZeichnen);
            Region(__builder, 34, BrauchwasserZeichnen);
            Region(__builder, 35, AnteileZeichnen);
            Region(__builder, 36, BaustoffzuordnungenZeichnen);
            Region(__builder, 37, AufheizblattZeichnen);
            Region(__builder, 38, NutzungsblattZeichnen);
            Region(__builder, 39, SammelblattZeichnen);
            // The first close ends the content element; the second ends the scaffolding wrapper
            // that also holds the section bar.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(38, "div");
            __builder.AddAttribute(39, "class", "epos-gebg-fuss");
            // The footer row is drawn in its own region before the save bar, so its frame numbers
            // stay independent of the numbers 41 to 46 used here.
            Region(__builder, 40, FusszeileZeichnen);
            __builder.OpenComponent<SpeichernLeiste>(41);
            __builder.AddComponentParameter(42, "OkText", OkText);
            __builder.AddComponentParameter(43, "AbbrechenText", AbbrechenText);
            // Ein gesperrter Satz lässt den Klick durch (BeiErgebnis meldet den Sperrgrund); Fehler im
            // Katalog sperren OK, da BeiErgebnis sie nicht selbst prüft.
            __builder.AddComponentParameter(44, "OkErlaubt", FehlerSperrgrund == null);
            // OkErlaubt and OkSperrgrund are computed separately. A locked set without catalogue
            // errors has OK enabled but still shows SperrGrund. An unlocked set with errors has OK
            // disabled and shows FehlerSperrgrund. When both hold, OK is disabled and the lock
            // reason is the text shown.
            __builder.AddComponentParameter(45, "OkSperrgrund", IstGesperrt ? SperrGrund : FehlerSperrgrund);
            // The callback is created with this as receiver, so, as with every callback created
            // here, the dialog re-renders after BeiErgebnis has finished.
            __builder.AddComponentParameter(46, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        else
        {
            // Without the scaffolding, these two regions take the place of header, content and
            // footer inside the same root. The question region below is drawn in both branches.
            Region(__builder, 50, VorlagenverwaltungZeichnen);
            Region(__builder, 51, MehrzonenImportZeichnen);
        }
        // The questions come after all other content in both branches, so any open question
        // follows the dialog content inside the root in document order.
        Region(__builder, 52, RueckfragenZeichnen);
        __builder.CloseElement();
    }

    /// <summary>Zeichnet einen Teil in eigener Region, damit sich seine Folgenummern nicht mit denen der Nachbarn treffen.</summary>
    private static void Region(RenderTreeBuilder b, int folge, Action<RenderTreeBuilder> teil)
    {
        // A region starts a new sequence-number scope. Frames inside teil can reuse small numbers
        // such as 0 without being matched against the caller's frames with the same number, while
        // folge identifies the region itself among its siblings.
        b.OpenRegion(folge);
        teil(b);
        b.CloseRegion();
    }

    /// <summary>Der Kopf: Titel mit Gebäudename, Hilfe, Schließkreuz und die Kopfzeile mit dem Rechenweg.</summary>
    private void KopfZeichnen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-dialog-kopf");
        // The title is optional. The help button is always added and gets TitelText as the dialog
        // name, regardless of TitelAnzeigen and of the displayed Kopftitel.
        if (TitelAnzeigen)
        {
            b.OpenElement(2, "h1");
            b.AddAttribute(3, "class", "epos-dialog-titel");
            b.AddContent(4, Kopftitel);
            b.CloseElement();
        }
        b.OpenComponent<InfoKnopf>(5);
        b.AddComponentParameter(6, "Schluessel", HilfeSchluessel);
        b.AddComponentParameter(7, "Dialogname", TitelText);
        b.CloseComponent();
        b.OpenComponent<Schliesskreuz>(8);
        // The close cross calls Abbrechen directly and does not go through BeiErgebnis, which the
        // footer buttons use.
        b.AddComponentParameter(9, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
        b.CloseComponent();
        b.CloseElement();
        // The header line with the calculation method is opened after the header element is
        // closed, so it sits next to the header, not inside it.
        b.OpenElement(10, "p");
        b.AddAttribute(11, "class", "epos-gebg-kopfzeile");
        b.AddContent(12, Kopfzeile);
        b.CloseElement();
    }

    /// <summary>Der Inhalt des gewählten Bereichs; vor dem Lesen des Imports (<see cref="BereicheSichtbar"/>) der Importschritt.</summary>
    private void BereichZeichnen(RenderTreeBuilder b)
    {
        // Before the import has been read, the import step is forced whatever _bereich holds.
        // Example: with _bereich = "huelle" and BereicheSichtbar false, bereich becomes
        // BEREICH_IMPORT, only the import step is visible, and the switch adds nothing.
        string bereich = BereicheSichtbar ? _bereich : BEREICH_IMPORT;
        // Der Importschritt bleibt an seiner Stelle stehen (in einem anderen Bereich verborgen),
        // damit sein gelesener Stand den Wechsel der Bereiche übersteht.
        if (Importschritt != null)
        {
            // The sequence numbers 900 to 902 lie above all those used by the switch cases (1 to
            // 181), so the import wrapper never shares a number with a section component in this
            // region.
            b.OpenElement(900, "div");
            // When a boolean attribute is false, the framework leaves the attribute out. The
            // import step is therefore visible exactly when bereich is the import key, and
            // otherwise stays in the tree hidden.
            b.AddAttribute(901, "hidden", bereich != BEREICH_IMPORT);
            b.AddContent(902, Importschritt);
            b.CloseElement();
        }
        switch (bereich)
        {
            // The import case adds nothing, because the import step above already shows for it.
            case BEREICH_IMPORT:
                break;
            case "uebersicht":
                b.OpenComponent<BereichUebersicht>(1);
                b.AddComponentParameter(2, "IdProjekt", IdProjekt);
                b.AddComponentParameter(3, "IdGebaeude", IdGebaeude);
                b.AddComponentParameter(4, "Stand", _arbeit);
                b.AddComponentParameter(5, "Geaendert", EventCallback.Factory.Create(this, BereichGeaendert));
                b.AddComponentParameter(6, "MarkeGeaendert", EventCallback.Factory.Create<GebaeudebereichMarke>(this, UebersichtMarkeGemeldet));
                b.AddComponentParameter(7, "Springen", EventCallback.Factory.Create<GebaeudeBereichssprung>(this, SpringeZu));
                b.AddComponentParameter(8, "Meldungen", Bereichsmeldungen);
                // ToList hands the overview a fresh copy on each render, so later changes to
                // _herkunftHinweise reach it only with the next render.
                b.AddComponentParameter(9, "Herkunftshinweise", (IReadOnlyList<string>)_herkunftHinweise.ToList());
                b.AddComponentParameter(10, "Steckbrief", UebersichtSteckbrief);
                b.AddComponentParameter(11, "Importquelle", Importquelle);
                b.AddComponentParameter(12, "DateiNeuLesen", NeuLesenRueckruf);
                b.AddComponentParameter(13, "Importzustand", IstImportzustand);
                b.CloseComponent();
                // The classification group is drawn in its own region right after the overview
                // component, and only in this case.
                Region(b, 14, EinordnungGruppe);
                break;
            case "huelle":
                b.OpenComponent<BereichHuelle>(20);
                b.AddComponentParameter(21, "IdProjekt", IdProjekt);
                b.AddComponentParameter(22, "IdGebaeude", IdGebaeude);
                b.AddComponentParameter(23, "Stand", _arbeit);
                b.AddComponentParameter(24, "Geaendert", EventCallback.Factory.Create(this, HuelleGeaendert));
                b.AddComponentParameter(25, "MarkeGeaendert", EventCallback.Factory.Create<GebaeudebereichMarke>(this, HuelleMarkeGemeldet));
                b.AddComponentParameter(26, "MeldungenGeaendert", EventCallback.Factory.Create<IReadOnlyList<GebaeudeMeldung>>(this, HuelleMeldungenGemeldet));
                b.AddComponentParameter(27, "ZonenMeldungenGeaendert", EventCallback.Factory.Create<IReadOnlyList<GebaeudeMeldung>>(this, ZonenMeldungenGemeldet));
                b.AddComponentParameter(28, "BauteilBearbeiten", EventCallback.Factory.Create<string>(this, HuelleBauteilOeffnen));
                b.AddComponentParameter(29, "BauteilAnlegen", EventCallback.Factory.Create<int>(this, BauteilNeuInZone));
                b.AddComponentParameter(30, "BauteileDuplizieren", EventCallback.Factory.Create<IReadOnlyList<string>>(this, HuelleDuplizieren));
                b.AddComponentParameter(31, "BauteileEntfernen", EventCallback.Factory.Create<IReadOnlyList<string>>(this, HuelleEntfernen));
                b.AddComponentParameter(32, "Sperre", Zonensperre);
                b.AddComponentParameter(33, "ZonenEbene", _zonenebene);
                b.AddComponentParameter(34, "Startebene", _huelleStartebene);
                b.AddComponentParameter(35, "Raumsummen", GeometrieRaumsummen);
                // When Konditionierung is null, _kond.Weg is passed instead. The usage section
                // gets the same expression, so both sections see the same value within one render.
                b.AddComponentParameter(36, "Konditionierung", Konditionierung ?? _kond.Weg);
                b.AddComponentParameter(37, "SammelblattOeffnen", EventCallback.Factory.Create<string>(this, SammelblattOeffnen));
                b.AddComponentParameter(38, "ZoneNeu", EventCallback.Factory.Create(this, BeiNeueZone));
                b.AddComponentParameter(39, "NeueZoneSperre", NeueZoneSperre);
                b.AddComponentParameter(40, "ZonenUebernehmen", EventCallback.Factory.Create(this, BeiUebernehmen));
                b.AddComponentParameter(41, "UebernahmeSperre", UebernahmeSperre);
                b.AddComponentParameter(42, "ZoneVerschieben", EventCallback.Factory.Create<(int, int)>(this, ZoneVerschobenGemeldet));
                b.AddComponentParameter(43, "ZoneDuplizieren", EventCallback.Factory.Create<int>(this, BeiDuplizieren));
                b.AddComponentParameter(44, "ZoneEntfernen", EventCallback.Factory.Create<int>(this, BeiEntfernen));
                // The airflow lock uses the zone path's coupling lock when Zonen exists and yields
                // one, and otherwise the general zone lock. The plant section's air exchange lock
                // is built the same way.
                b.AddComponentParameter(45, "LuftstromSperre", Zonen?.KopplungSperre ?? Zonensperre);
                b.AddComponentParameter(46, "Springen", EventCallback.Factory.Create<GebaeudeBereichssprung>(this, SpringeZu));
                b.AddComponentParameter(47, "AnteilePflegen", EventCallback.Factory.Create(this, AnteileOeffnen));
                b.AddComponentParameter(48, "Gesperrt", EventCallback.Factory.Create<string>(this, HinweisGemeldet));
                b.AddComponentParameter(49, "ZonenProfile", EventCallback.Factory.Create(this, ZonenProfileOeffnen));
                b.AddComponentParameter(50, "Zonenregel", ZonenregelText);
                b.AddComponentParameter(51, "Zonenregeln", ZonenregelListe);
                b.AddComponentParameter(52, "ZonenregelGewaehlt", EventCallback.Factory.Create<int>(this, ZonenregelAusKopf));
                b.AddComponentParameter(53, "RestNachRegel", RestAusKopfWeg);
                b.AddComponentParameter(54, "TrennzeichenGewaehlt", EventCallback.Factory.Create<char>(this, TrennzeichenAusKopf));
                b.AddComponentParameter(55, "AufbautenUndBaustoffe", EventCallback.Factory.Create<string>(this, HuelleAufbautenUndBaustoffe));
                b.AddComponentParameter(56, "FlaecheAnlegen", EventCallback.Factory.Create<(string, int, int)>(this, HuelleFlaecheAnlegen));
                // The cast turns the method group into a concrete Func. AddComponentParameter
                // takes its value as object, and a method group has no delegate type of its own.
                b.AddComponentParameter(57, "FlaechenVorbelegung", (Func<string, int, Flaechenvorbelegung?>)HuelleFlaechenvorbelegung);
                b.AddComponentParameter(58, "FlaecheDirektAnlegen", EventCallback.Factory.Create<FlaechenanlageAuftrag>(this, HuelleFlaecheDirekt));
                b.AddComponentParameter(59, "FlaecheDirektAnhaengen", EventCallback.Factory.Create<FlaechenanlageAuftrag>(this, HuelleFlaecheAnhaengen));
                // The lambda defers the count: Lueckenzahl runs each time the component invokes
                // the function, not while this tree is built.
                b.AddComponentParameter(60, "Lueckenzaehlung", (Func<Lueckenzaehler>)(() => Lueckenzahl()!));
                b.AddComponentParameter(61, "Beheben", EventCallback.Factory.Create<BehebungAuftrag>(this, HuelleBeheben));
                b.AddComponentParameter(62, "Projektaufbauten", (IReadOnlyList<AufbauWahl>)_projektaufbauten);
                // Die Katalogaufbauten des Zonenwegs, vorn die für das Bauteil gereihten.
                b.AddComponentParameter(62, "Katalogaufbauten", Zonen?.Katalogaufbauten ?? Array.Empty<AufbauWahl>());
                b.AddComponentParameter(62, "Aufbaurang", HuelleAufbaurang);
                // HuellschrittRendern is passed as a RenderFragment, so the component renders this
                // markup wherever it places it. The cast is needed for the same reason as the Func
                // above.
                b.AddComponentParameter(63, "Uebergang", (RenderFragment)HuellschrittRendern);
                b.AddComponentParameter(64, "Sprung", SprungFuer("huelle"));
                b.AddComponentParameter(65, "Ansicht", _ansicht);
                b.AddComponentParameter(66, "AnsichtNeuBilden", EventCallback.Factory.Create(this, AnsichtNeuBilden));
                b.AddComponentParameter(67, "RaumZuordnen", EventCallback.Factory.Create<(string, int)>(this, RaumZuordnen));
                b.AddComponentParameter(68, "DateiSperrgrund", ImportGesperrt);
                b.AddComponentParameter(69, "KoerperSperrgrund", KoerperGesperrt);
                b.AddComponentParameter(70, "DateiGrenze", DateiGrenze);
                b.AddComponentParameter(71, "BauteilTexte", BauteilDialogTexte);
                b.AddComponentParameter(72, "KonditionierungTexte", KonditionierungTexte);
                b.AddComponentParameter(73, "HuelleTexte", Texte);
                b.AddComponentParameter(74, "Beschriftungen", Beschriftungen);
                b.AddComponentParameter(75, "Prueftexte", _prueftexte);
                b.AddComponentParameter(76, "ZonenTexte", ZonenTexte);
                // Im Importzustand mit Profilweg übernimmt der Planlauf das gewählte Profil einer Zone; sonst fragt die Zone selbst.
                if (IstImportzustand && ZonenProfilWeg != null) b.AddComponentParameter(78, "ProfilGewaehlt", EventCallback.Factory.Create<(int, long)>(this, ImportProfilGewaehlt));
                // Hat eine Zone das Profil in ihre Konditionierung übernommen, baut sich die Nutzung beim nächsten Öffnen frisch auf.
                b.AddComponentParameter(79, "KonditionierungGeaendert", EventCallback.Factory.Create<int>(this, _ => { _nutzungFassung++; BereichGeaendert(); }));
                // Die Nebenblätter der Hülle (b Schnellzuordnung, c fehlende Bauteile) öffnet der Dialog.
                b.AddComponentParameter(80, "NebenwegOeffnen", EventCallback.Factory.Create<(string, string)>(this, BlattOeffnenAsync));
                // Die Ansicht aus der Datei (Neu lesen) liest der Wirt des Dialogs.
                b.AddComponentParameter(81, "AnsichtAusDatei", AnsichtAusDatei);
                // HuelleBereichSetzen receives the BereichHuelle instance the framework creates,
                // which gives the dialog a direct reference to it in addition to the parameters.
                b.AddComponentReferenceCapture(77, HuelleBereichSetzen);
                b.CloseComponent();
                break;
            case "nutzung":
                b.OpenComponent<BereichNutzung>(80);
                // Die Fassung baut den Bereich beim erneuten Öffnen frisch auf (NutzungNeuOeffnen).
                b.SetKey(_nutzungFassung);
                // Incrementing _nutzungFassung, as the envelope section's KonditionierungGeaendert
                // callback does, changes this key. The framework then disposes the old
                // BereichNutzung and creates a new one with fresh internal state instead of
                // updating it.
                b.AddComponentParameter(81, "IdProjekt", IdProjekt);
                b.AddComponentParameter(82, "IdGebaeude", IdGebaeude);
                b.AddComponentParameter(83, "Stand", _arbeit);
                b.AddComponentParameter(84, "Geaendert", EventCallback.Factory.Create(this, BereichGeaendert));
                b.AddComponentParameter(85, "MarkeGeaendert", EventCallback.Factory.Create<GebaeudebereichMarke>(this, NutzungMarkeSetzen));
                b.AddComponentParameter(86, "MeldungenGeaendert", EventCallback.Factory.Create<IReadOnlyList<GebaeudeMeldung>>(this, NutzungMeldungenSetzen));
                b.AddComponentParameter(87, "Bearbeitung", _kond);
                b.AddComponentParameter(88, "Konditionierung", Konditionierung ?? _kond.Weg);
                // Projekt is true only in GebaeudeKatalogModus.Projekt, and Lesemodus on the next
                // line follows IstGesperrt.
                b.AddComponentParameter(89, "Projekt", Modus == GebaeudeKatalogModus.Projekt);
                b.AddComponentParameter(90, "Lesemodus", IstGesperrt);
                b.AddComponentParameter(91, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
                b.AddComponentParameter(92, "VorlagenVerwalten", EventCallback.Factory.Create<KonditionierungGroesse>(this, VorlagenVerwaltenOeffnen));
                b.AddComponentParameter(93, "Vorn", _kondVorn);
                b.AddComponentParameter(94, "AufgeklappteGroesse", _kondAufgeklappt);
                b.AddComponentParameter(95, "Aufheizzeit", Aufheizzeit);
                b.AddComponentParameter(96, "NutzungsprofileVerwalten", EventCallback.Factory.Create(this, NutzungsprofileOeffnen));
                b.AddComponentParameter(97, "ZonenSperre", Zonensperre);
                b.AddComponentParameter(98, "Sprung", SprungFuer("nutzung"));
                b.AddComponentParameter(99, "Brauchwasserseite", BrauchwasserSeite);
                b.AddComponentParameter(100, "WeiterZuAnlage", EventCallback.Factory.Create(this, AnlageWaehlen));
                b.AddComponentParameter(101, "KonditionierungTexte", KonditionierungTexte);
                b.AddComponentParameter(102, "KonditionierungFragen", KonditionierungFragen);
                b.AddComponentParameter(103, "HuelleTexte", Texte);
                b.AddComponentParameter(104, "RaumnutzungTexte", RaumnutzungTexte);
                b.AddComponentParameter(105, "Prueftexte", _prueftexte);
                b.AddComponentParameter(106, "Texte", _bereichTexte);
                b.AddComponentParameter(107, "LabelMaxTemperatur", LabelMaxTemperatur);
                b.AddComponentParameter(108, "GruppeFerienAnfang", GruppeFerienAnfang);
                b.AddComponentParameter(109, "GruppeFerienEnde", GruppeFerienEnde);
                b.AddComponentParameter(110, "Ferienzeitraeume", Ferienzeitraeume);
                b.AddComponentParameter(111, "LabelTag", LabelTag);
                b.AddComponentParameter(112, "LabelMonat", LabelMonat);
                // The yes and no captions come from the zone texts, the same ones FrageZeichnen
                // passes to every question.
                b.AddComponentParameter(113, "JaText", ZonenTexte.Ja);
                b.AddComponentParameter(114, "NeinText", ZonenTexte.Nein);
                b.AddComponentParameter(115, "EntprellungMs", EntprellungMs);
                b.AddComponentParameter(116, "GruppeSonstiges", GruppeSonstiges);
                b.AddComponentParameter(117, "LabelBrauchwasserprofile", LabelBrauchwasserprofile);
                b.AddComponentParameter(118, "BtnBrauchwasserText", BtnBrauchwasserText);
                b.CloseComponent();
                break;
            case "anlage":
                b.OpenComponent<BereichAnlage>(120);
                b.AddComponentParameter(121, "IdProjekt", IdProjekt);
                b.AddComponentParameter(122, "IdGebaeude", IdGebaeude);
                b.AddComponentParameter(123, "Stand", _arbeit);
                b.AddComponentParameter(124, "Geaendert", EventCallback.Factory.Create(this, BereichGeaendert));
                b.AddComponentParameter(125, "MarkeGeaendert", EventCallback.Factory.Create<GebaeudebereichMarke>(this, AnlageMarkeSetzen));
                b.AddComponentParameter(126, "MeldungenGeaendert", EventCallback.Factory.Create<IReadOnlyList<GebaeudeMeldung>>(this, AnlageMeldungenSetzen));
                b.AddComponentParameter(127, "ProjektKoppelt", AnlageKoppelt);
                b.AddComponentParameter(128, "UebergabeHerleitung", UebergabeHerleitung);
                b.AddComponentParameter(129, "WochenVorschau", WochenVorschau);
                b.AddComponentParameter(130, "Luftaustausch", EventCallback.Factory.Create(this, BeiLuftaustausch));
                // This uses the same fallback as LuftstromSperre in the envelope section: the
                // coupling lock when one is available, otherwise the zone lock.
                b.AddComponentParameter(131, "LuftaustauschSperre", Zonen?.KopplungSperre ?? Zonensperre);
                b.AddComponentParameter(132, "ZonenSperre", Zonensperre);
                b.AddComponentParameter(133, "Sprung", SprungFuer("anlage"));
                b.AddComponentParameter(134, "Gesperrt", EventCallback.Factory.Create<string>(this, HinweisMelden));
                b.AddComponentParameter(135, "Projekt", AnlageProjekt);
                b.AddComponentParameter(136, "WeiterPruefen", EventCallback.Factory.Create(this, PruefenWaehlen));
                b.AddComponentParameter(137, "AufheizEinstellungen", EventCallback.Factory.Create(this, AufheizblattOeffnen));
                b.AddComponentParameter(138, "Uebertragen", EventCallback.Factory.Create(this, AnlageKopieOeffnen));
                b.AddComponentParameter(139, "UebertragenSperre", AnlageKopieSperre);
                b.AddComponentParameter(140, "UebertragenZeile", AnlageKopieZeile);
                b.AddComponentParameter(141, "HuelleTexte", Texte);
                b.AddComponentParameter(142, "Beschriftungen", Beschriftungen);
                b.AddComponentParameter(143, "Prueftexte", _prueftexte);
                b.AddComponentParameter(144, "ZonenTexte", ZonenTexte);
                b.AddComponentParameter(145, "ZonendialogTexte", ZonenDialogTexte);
                b.AddComponentParameter(146, "EntprellungMs", EntprellungMs);
                b.AddComponentParameter(148, "InDenKalender", EventCallback.Factory.Create(this, InDenKalenderUebernehmen));
                // AnlageBereichSetzen receives the BereichAnlage instance, just as
                // HuelleBereichSetzen does for the envelope section.
                b.AddComponentReferenceCapture(147, AnlageBereichSetzen);
                b.CloseComponent();
                break;
            case "pruefen":
                b.OpenComponent<BereichPruefen>(150);
                b.AddComponentParameter(151, "IdProjekt", IdProjekt);
                b.AddComponentParameter(152, "IdGebaeude", IdGebaeude);
                b.AddComponentParameter(153, "Stand", _arbeit);
                // The check section gets PruefMeldungen, while the overview and simulation
                // sections get Bereichsmeldungen.
                b.AddComponentParameter(154, "Meldungen", PruefMeldungen);
                b.AddComponentParameter(155, "Geaendert", EventCallback.Factory.Create(this, BereichGeaendert));
                b.AddComponentParameter(156, "MarkeGeaendert", EventCallback.Factory.Create<GebaeudebereichMarke>(this, PruefenMarkeSetzen));
                b.AddComponentParameter(157, "Springen", EventCallback.Factory.Create<GebaeudeBereichssprung>(this, SpringeZu));
                // Confirming takes a GebaeudeMeldung, while lifting takes only a string. The two
                // bulk variants take lists of those same two types.
                b.AddComponentParameter(158, "Bestaetigen", EventCallback.Factory.Create<GebaeudeMeldung>(this, PruefenMeldungBestaetigen));
                b.AddComponentParameter(159, "Aufheben", EventCallback.Factory.Create<string>(this, PruefenBestaetigungAufheben));
                b.AddComponentParameter(160, "BestaetigenAlle", EventCallback.Factory.Create<IReadOnlyList<GebaeudeMeldung>>(this, PruefenMeldungenBestaetigen));
                b.AddComponentParameter(161, "AufhebenAlle", EventCallback.Factory.Create<IReadOnlyList<string>>(this, PruefenBestaetigungenAufheben));
                b.AddComponentParameter(162, "WeiterZuSimulation", EventCallback.Factory.Create(this, SimulationWaehlen));
                b.AddComponentParameter(163, "Nachsatz", Pruefnachsatz);
                b.CloseComponent();
                break;
            case "simulation":
                b.OpenComponent<BereichSimulation>(170);
                b.AddComponentParameter(171, "IdProjekt", IdProjekt);
                b.AddComponentParameter(172, "IdGebaeude", IdGebaeude);
                b.AddComponentParameter(173, "Stand", _arbeit);
                b.AddComponentParameter(174, "Geaendert", EventCallback.Factory.Create(this, BereichGeaendert));
                b.AddComponentParameter(175, "MarkeGeaendert", EventCallback.Factory.Create<GebaeudebereichMarke>(this, SimulationMarkeSetzen));
                // SimulationGaben, SimulationBefund and _simLauf are read afresh on each render of
                // the dialog, so the section always gets their current values.
                b.AddComponentParameter(176, "Rechnen", SimulationGaben);
                b.AddComponentParameter(177, "Befund", SimulationBefund);
                b.AddComponentParameter(178, "Lauf", _simLauf);
                b.AddComponentParameter(179, "Springen", EventCallback.Factory.Create<GebaeudeBereichssprung>(this, SpringeZu));
                b.AddComponentParameter(180, "Texte", _bereichTexte);
                b.AddComponentParameter(181, "Meldungen", Bereichsmeldungen);
                b.CloseComponent();
                break;
        }
    }

    /// <summary>Das offene Sammelblatt der Hülle: Raumliste ("r") oder Raumartenliste ("a").</summary>
    private void SammelblattZeichnen(RenderTreeBuilder b)
    {
        // Only the keys r and a open a sheet. Any other value emits nothing, so setting
        // _sammelblatt to anything else closes the sheet on the next render.
        if (_sammelblatt == "r")
        {
            b.OpenComponent<RaeumeSammelnBlatt>(0);
            // AddMultipleAttributes spreads the dictionary from SammelblattRGaben into separate
            // component parameters, so this sheet's parameters are defined there rather than here.
            b.AddMultipleAttributes(1, SammelblattRGaben());
            b.CloseComponent();
        }
        else if (_sammelblatt == "a")
        {
            b.OpenComponent<ProfileSammelnBlatt>(2);
            b.AddMultipleAttributes(3, SammelblattAGaben());
            b.CloseComponent();
        }
    }

    /// <summary>Die Rückfragen des Dialogs; jede steht nur, solange ihre Frage offen ist.</summary>
    private void RueckfragenZeichnen(RenderTreeBuilder b)
    {
        // All eight questions are emitted by FrageZeichnen at the same sequence number 0 inside
        // this region. Their keys 0 to 7 are what keeps each open question tied to its own
        // component instance when another one opens or closes.
        FrageZeichnen(b, 0, NachfrageOffen, _frageTitel, _frageText, NachfrageBeantwortet);
        FrageZeichnen(b, 1, _entfernId != null, ZonenTexte.KnopfEntfernen, Entfernfrage, EntfernenBeantwortet);
        FrageZeichnen(b, 2, UebernahmefrageOffen, ZonenTexte.KnopfUebernehmen, Uebernahmefrage, UebernahmeBeantwortet);
        // The save-as question uses _speichernUnterText and falls back to SpeichernUnterFrage when
        // that is null.
        FrageZeichnen(b, 3, _speichernUnterFrage, BtnSpeichernUnterText, _speichernUnterText ?? SpeichernUnterFrage, SpeichernUnterBeantwortet);
        FrageZeichnen(b, 4, _kopieFrage != null, Kopftitel, _kopieFrageText, AnlageKopieBeantwortet);
        // A null AnlageFrage becomes an empty question text. Whether the question shows at all
        // depends only on AnlageFrageOffen.
        FrageZeichnen(b, 5, AnlageFrageOffen, Kopftitel, AnlageFrage ?? "", AnlageBeantwortet);
        FrageZeichnen(b, 6, BrauchwasserFrageOffen, Resource.GBW_FRAGE_TITEL, Resource.GBW_FRAGE, BrauchwasserBeantwortet);
        // Title and text come from _regelkopfFrage. The empty fallbacks never reach the screen,
        // because this question is open only while _regelkopfFrage is not null.
        FrageZeichnen(b, 7, _regelkopfFrage != null, _regelkopfFrage?.Titel ?? "", _regelkopfFrage?.Text ?? "", RegelkopfBeantwortet);
    }

    private void FrageZeichnen(RenderTreeBuilder b, int schluessel, bool offen, string titel, string frage, Action<bool?> beantwortet)
    {
        // A closed question adds no frame at all, so its component is removed, and opening it
        // later creates a new one.
        if (!offen) return;
        b.OpenComponent<Bausteine.Rueckfrage>(0);
        b.SetKey(schluessel);
        // Offen is always true because closed questions are never emitted; whether a question
        // shows depends only on whether it is in the tree.
        b.AddComponentParameter(1, "Offen", true);
        b.AddComponentParameter(2, "TitelText", titel);
        b.AddComponentParameter(3, "Frage", frage);
        b.AddComponentParameter(4, "JaText", ZonenTexte.Ja);
        b.AddComponentParameter(5, "NeinText", ZonenTexte.Nein);
        // The bool? answer goes unchanged to the handler the caller passed in, for example
        // NachfrageBeantwortet for question 0.
        b.AddComponentParameter(6, "Beantwortet", EventCallback.Factory.Create<bool?>(this, beantwortet));
        b.CloseComponent();
    }
}
