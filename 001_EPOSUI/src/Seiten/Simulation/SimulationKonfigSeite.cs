/*
 * Builds the simulation configuration page by hand into Blazor's RenderTreeBuilder, reading the
 * component's shared state (_daten, _parameter, _ansicht, the editor levels _ebene1 and _ebene2,
 * and several nullable dialog inputs) and wiring every click, value change and dialog result to a
 * handler method of the same class. Those handlers change the fields, and because each
 * EventCallback is created with this as receiver, the component renders again and this method
 * draws the new state. While the Brauchwasser sheet is open, only the sheet and the overlays are
 * built. Otherwise the page shows the Brauchwasser card, the generator, storage and Kaelte area as
 * a list or a schema, the building table and the network settings. Each of these sits in a
 * fieldset that is disabled while _daten.Gesperrt is true, and the editor overlays at the end
 * appear according to the level fields and the non-null dialog inputs.
 */
using System;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

public partial class SimulationKonfigSeite : ComponentBase, IDisposable
{
	/// <summary>Baut die Seite: Brauchwasser, Erzeuger und Speicher, Kaelte, Gebaeude, Netze und die Ueberlagerungen.</summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Everything this method writes, the overlays included, sits inside this one root div,
		// which the last CloseElement of the method closes. Sequence numbers are literal constants
		// that Blazor's diff uses to match frames between renders. Inside a loop body the same
		// number repeats on every pass, which the diff expects: siblings from one source position
		// are matched by order, or by SetKey where it is set. Gaps in the numbering do no harm.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-simkonfig");

		// The Blattwechsel is written on every render and only its Offen parameter follows
		// BrauchwasserBlattOffen. Its child fragment checks the same flag again and writes no
		// BrauchwasserBlatt while the sheet is closed. Zurueck goes to BrauchwasserBlattZurueck
		// and the sheet's Geschlossen result goes to BrauchwasserBlattFertig, so the page can
		// leave the sheet by either route.
		builder.OpenComponent<Blattwechsel>(2);
		builder.AddComponentParameter(3, "Offen", BrauchwasserBlattOffen);
		builder.AddComponentParameter(4, "WirtTitel", Resource.SIMKONF_GEB_BLATT_WIRT);
		builder.AddComponentParameter(5, "Titel", Resource.SIMKONF_GRP_BRAUCHWASSER);
		builder.AddComponentParameter(6, "ZusatzKlasse", "epos-blatt--breit");
		builder.AddComponentParameter(7, "Zurueck", EventCallback.Factory.Create(this, BrauchwasserBlattZurueck));
		builder.AddAttribute(8, "KindInhalt", new RenderFragment(kind =>
		{
			if (!BrauchwasserBlattOffen)
				return;
			kind.OpenComponent<BrauchwasserBlatt>(9);
			kind.AddComponentParameter(10, "IdProjekt", IdProjekt);
			kind.AddComponentParameter(11, "Gaben", _bwGaben);
			// The sheet receives a Sperrgrund only while _daten.Gesperrt is true. In every other
			// state it receives null, so an old reason left in _daten.Sperrgrund is never passed
			// on.
			kind.AddComponentParameter(12, "Sperrgrund", _daten.Gesperrt ? _daten.Sperrgrund : null);
			kind.AddComponentParameter(13, "Geschlossen",
				EventCallback.Factory.Create<BrauchwasserBlattErgebnis>(this, BrauchwasserBlattFertig));
			kind.CloseComponent();
		}));
		builder.CloseComponent();

		// When the sheet is open, this whole branch is skipped and the page body is not in the
		// render tree at all. The overlays after the branch are outside it, so an editor overlay
		// can still open while the sheet is shown.
		if (!BrauchwasserBlattOffen)
		{
			// Kopf mit Titel, Hilfe und Ansichtswechsler
			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "epos-simkonfig-kopf");
			builder.OpenElement(16, "span");
			builder.AddAttribute(17, "class", "epos-simkonfig-titel");
			builder.AddContent(18, KopfText);
			builder.CloseElement();
			// With HilfePilleImKopfband set, no InfoKnopf is written into this head. Otherwise
			// HilfeSchluessel selects the help entry the button shows.
			if (!HilfePilleImKopfband)
			{
				builder.OpenComponent<InfoKnopf>(19);
				builder.AddComponentParameter(20, "Schluessel", HilfeSchluessel);
				builder.CloseComponent();
			}
			builder.OpenElement(21, "span");
			builder.AddAttribute(22, "class", "epos-simkonfig-ansicht");
			builder.OpenElement(23, "span");
			builder.AddAttribute(24, "class", "epos-simkonfig-ansichtlabel");
			builder.AddContent(25, AnsichtLabel);
			builder.CloseElement();
			builder.OpenElement(27, "button");
			builder.AddAttribute(28, "type", "button");
			// The two buttons act as a toggle pair. Each gets its CSS class from Ansichtklasse and
			// has aria-pressed "true" only when _ansicht equals its constant. A click calls
			// AnsichtWaehlen, and the schema-or-list branch further down reads the new _ansicht on
			// the next render.
			builder.AddAttribute(29, "class", Ansichtklasse(ANSICHT_LISTE));
			builder.AddAttribute(30, "aria-pressed", _ansicht == ANSICHT_LISTE ? "true" : "false");
			builder.AddAttribute(31, "onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, () => AnsichtWaehlen(ANSICHT_LISTE)));
			builder.AddContent(32, AnsichtListe);
			builder.CloseElement();
			builder.OpenElement(34, "button");
			builder.AddAttribute(35, "type", "button");
			builder.AddAttribute(36, "class", Ansichtklasse(ANSICHT_SCHEMA));
			builder.AddAttribute(37, "aria-pressed", _ansicht == ANSICHT_SCHEMA ? "true" : "false");
			builder.AddAttribute(38, "onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, () => AnsichtWaehlen(ANSICHT_SCHEMA)));
			builder.AddContent(39, AnsichtSchema);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// The climate line appears only when Klimazeile is non-empty. Its button appears only
			// when Dienste exists and offers KlimaregionOeffnen; a null Dienste hides the button
			// in the same way through the null-conditional access.
			if (_daten.Klimazeile.Length > 0)
			{
				builder.OpenElement(40, "p");
				builder.AddAttribute(41, "class", "epos-simkonfig-klimazeile");
				builder.OpenElement(42, "span");
				builder.AddAttribute(43, "class", "epos-simkonfig-klima");
				builder.AddContent(44, _daten.Klimazeile);
				builder.CloseElement();
				if (Dienste?.KlimaregionOeffnen != null)
				{
					builder.OpenElement(45, "button");
					builder.AddAttribute(46, "type", "button");
					builder.AddAttribute(47, "class", "epos-knopf epos-simkonfig-klima-knopf");
					builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KlimaregionOeffnen));
					builder.AddContent(49, Resource.SIMKONF_KLIMA_BTN);
					builder.CloseElement();
				}
				builder.CloseElement();
			}
			// This banner shows _daten.Sperrgrund while the page is locked. It is the same text
			// the sheet receives, and here it sits above the disabled fieldsets.
			if (_daten.Gesperrt)
			{
				builder.OpenComponent<Warnbanner>(50);
				builder.AddComponentParameter(51, "Stufe", WarnStufe.Warnung);
				builder.AddComponentParameter(52, "Text", _daten.Sperrgrund);
				builder.CloseComponent();
			}

			// Brauchwasser
			builder.OpenElement(53, "fieldset");
			// A disabled attribute on a fieldset makes the browser disable every form control
			// inside it. Blazor writes a bool attribute on an element only when it is true, so an
			// unlocked page renders no disabled attribute. The other fieldsets use the same
			// pattern, which is why most buttons inside them carry no lock check of their own.
			builder.AddAttribute(54, "class", "epos-simkonfig-brauchwasser");
			builder.AddAttribute(55, "disabled", _daten.Gesperrt);
			builder.AddAttribute(56, "aria-label", Resource.SIMKONF_GRP_BRAUCHWASSER);
			builder.OpenElement(57, "div");
			builder.AddAttribute(58, "class", "epos-simkonfig-bwkarte");
			builder.AddAttribute(59, "data-pruefanker", "simkonfig.brauchwasser");
			builder.OpenElement(60, "div");
			builder.AddAttribute(61, "class", "epos-speicherkachel-kopf epos-simkonfig-bwkarte-kopf");
			builder.OpenElement(62, "span");
			builder.AddAttribute(63, "class", "epos-speicherkachel-name");
			builder.AddContent(64, Resource.SIMKONF_GRP_BRAUCHWASSER);
			builder.CloseElement();
			builder.OpenComponent<InfoKnopf>(66);
			builder.AddComponentParameter(67, "Schluessel", "Form_Simulation_Config_Brauchwasser.btn_Help");
			builder.AddComponentParameter(68, "StandardKurztext", Resource.SIMKONF_PE_HILFE_BRAUCHWASSER);
			builder.AddComponentParameter(69, "MitAssistent", false);
			builder.CloseComponent();
			builder.CloseElement();
			// The card shows exactly one of three states, in this order of priority. A non-empty
			// _bwKarte.Grund gives the reason there is no Brauchwasser. Otherwise Leer offers to
			// create a profile. Otherwise the chips of the current profile are listed. Grund also
			// decides further down whether the sheet button is offered.
			if (_bwKarte.Grund.Length > 0)
			{
				builder.OpenElement(70, "p");
				builder.AddAttribute(71, "class", "epos-simkonfig-hinweis epos-simkonfig-bw-ohne");
				builder.AddContent(72, _bwKarte.Grund);
				builder.CloseElement();
			}
			else if (_bwKarte.Leer)
			{
				// keinWeg holds the lock text when _bwGaben or its ProfileVerwalten is null, and
				// null otherwise. Blazor omits an attribute whose string value is null, so an
				// available action renders plain. An unavailable one gets aria-disabled and the
				// reason as tooltip, but it stays focusable and its click still reaches
				// BrauchwasserProfilAnlegen.
				var keinWeg = _bwGaben?.ProfileVerwalten == null ? Resource.GBW_SPERRE_VERWALTEN : null;
				builder.OpenElement(73, "p");
				builder.AddAttribute(74, "class", "epos-simkonfig-hinweis epos-simkonfig-bw-leer");
				builder.OpenElement(75, "span");
				builder.AddContent(76, Resource.SIMKONF_BW_LEER);
				builder.AddContent(77, " — ");
				builder.CloseElement();
				builder.OpenElement(79, "button");
				builder.AddAttribute(80, "type", "button");
				builder.AddAttribute(81, "class", "epos-knopf epos-simkonfig-bw-anlegen");
				builder.AddAttribute(82, "aria-disabled", keinWeg == null ? null : "true");
				builder.AddAttribute(83, "title", keinWeg);
				builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BrauchwasserProfilAnlegen));
				builder.AddContent(85, Resource.GBW_BTN_ANLEGEN);
				builder.CloseElement();
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(86, "div");
				builder.AddAttribute(87, "class", "epos-stromspeicherkachel-chips epos-simkonfig-bw-chips");
				// The chips are plain strings written as text spans with no key, so the diff
				// matches them by position between renders.
				foreach (var chip in _bwKarte.Chips)
				{
					builder.OpenElement(88, "span");
					builder.AddAttribute(89, "class", "epos-chip");
					builder.AddContent(90, chip);
					builder.CloseElement();
				}
				builder.CloseElement();
			}
			// _bwMeldung is a passing message. When the Warnbanner reports Verfallen, the lambda
			// empties the field and the receiver-bound callback triggers a new render, so the
			// banner drops out because the length check now fails.
			if (_bwMeldung.Length > 0)
			{
				builder.OpenComponent<Warnbanner>(91);
				builder.AddComponentParameter(92, "Stufe", _bwMeldungStufe);
				builder.AddComponentParameter(93, "Text", _bwMeldung);
				builder.AddComponentParameter(94, "Verfallen", EventCallback.Factory.Create(this, () => { _bwMeldung = string.Empty; }));
				builder.CloseComponent();
			}
			builder.OpenElement(95, "div");
			builder.AddAttribute(96, "class", "epos-simkonfig-bw-knoepfe");
			// The sheet button follows the same Grund test as the card. When the card explains why
			// there is no Brauchwasser, the sheet cannot be opened from here.
			if (_bwKarte.Grund.Length == 0)
			{
				builder.OpenElement(97, "button");
				builder.AddAttribute(98, "type", "button");
				builder.AddAttribute(99, "class", "epos-knopf epos-simkonfig-bw-blatt");
				builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BrauchwasserBlattOeffnen));
				builder.AddContent(101, Resource.SIMKONF_BW_BTN_BLATT);
				builder.CloseElement();
			}
			// The buffer sizing button exists only when Dienste offers
			// PufferAuslegungBrauchwasserOeffnen. It is disabled while IdProjekt is zero or
			// negative, and the same project test guards the other sizing and management buttons
			// on the page.
			if (Dienste?.PufferAuslegungBrauchwasserOeffnen != null)
			{
				builder.OpenElement(102, "button");
				builder.AddAttribute(103, "type", "button");
				builder.AddAttribute(104, "class", "epos-knopf epos-simkonfig-pufferauslegung-bw");
				builder.AddAttribute(105, "disabled", IdProjekt <= 0);
				builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PufferAuslegungBrauchwasserOeffnen));
				builder.AddContent(107, Resource.SIMKONF_BTN_PUFFER_AUSLEGEN_BW);
				builder.CloseElement();
			}
			builder.CloseElement();
			// The derivation line repeats the service check of the button above, so the
			// explanation appears exactly when the button it describes is present.
			if (Dienste?.PufferAuslegungBrauchwasserOeffnen != null)
			{
				builder.OpenComponent<Herleitungszeile>(108);
				builder.AddComponentParameter(109, "Text", Resource.SIMKONF_HRL_PUFFER_AUSLEGEN_BW);
				builder.CloseComponent();
			}
			builder.CloseElement();
			// KonfigSpeichernLeiste receives the place constant, so each section builds its own
			// save bar. Because this call comes before the fieldset is closed, the bar sits inside
			// the fieldset and any form controls in it follow the lock.
			builder.AddContent(111, KonfigSpeichernLeiste(ORT_BRAUCHWASSER));
			builder.CloseElement();

			// The profile management overlay is open exactly while _bwVerwaltung is non-null.
			// Closing it through the overlay frame reports false to
			// BrauchwasserVerwaltungGeschlossen, while the dialog itself reports its own bool to
			// the same method.
			builder.OpenComponent<Ueberlagerung>(112);
			builder.AddComponentParameter(113, "Offen", _bwVerwaltung != null);
			builder.AddComponentParameter(114, "Titel", Resource.GBW_BTN_VERWALTEN);
			builder.AddComponentParameter(115, "Geschlossen",
				EventCallback.Factory.Create(this, () => BrauchwasserVerwaltungGeschlossen(false)));
			builder.AddAttribute(116, "KindInhalt", new RenderFragment(kind =>
			{
				if (_bwVerwaltung == null)
					return;
				kind.OpenComponent<BedarfsProfileDialog>(117);
				// AddMultipleAttributes spreads the _bwVerwaltung entries as parameters of
				// BedarfsProfileDialog. Blazor rejects an entry whose name matches no parameter of
				// the component, unless that component captures unmatched values, so the keys must
				// follow the dialog's parameter names.
				kind.AddMultipleAttributes(118, _bwVerwaltung);
				kind.AddComponentParameter(119, "TitelText", "");
				kind.AddComponentParameter(120, "Geschlossen",
					EventCallback.Factory.Create<bool>(this, BrauchwasserVerwaltungGeschlossen));
				kind.CloseComponent();
			}));
			builder.CloseComponent();

			// Erzeuger, Speicher und Kaelte
			builder.OpenElement(121, "fieldset");
			builder.AddAttribute(122, "class", "epos-simkonfig-bereich");
			builder.AddAttribute(123, "disabled", _daten.Gesperrt);
			// With ANSICHT_SCHEMA, the whole generator, storage and Kaelte area is replaced by a
			// single Schema component fed from _schema and _auswahl. Every other _ansicht value
			// falls to the list view. The Kaelte section is built only in the list branch, so the
			// schema view shows no Kaelte section.
			if (_ansicht == ANSICHT_SCHEMA)
			{
				builder.OpenComponent<Schema>(124);
				builder.AddComponentParameter(125, "Layout", _schema);
				builder.AddComponentParameter(126, "Gewaehlt", _auswahl);
				builder.AddComponentParameter(127, "LeerText", SchemaLeerText);
				builder.AddComponentParameter(128, "WarnungText", SchemaWarnungText);
				builder.AddComponentParameter(129, "AbnehmerWarnungText", SchemaAbnehmerWarnungText);
				builder.AddComponentParameter(130, "KetteKopfText", SchemaKetteKopfText);
				builder.AddComponentParameter(131, "KeineKetteText", SchemaKeineKetteText);
				builder.AddComponentParameter(132, "Ausgewaehlt", EventCallback.Factory.Create<string>(this, SchemaAuswahl));
				builder.AddComponentParameter(133, "BearbeitenGewuenscht", EventCallback.Factory.Create<string>(this, SchemaBearbeiten));
				// SchemaEditorhinweis is passed as a Func rather than as a computed text, so
				// Schema can call it with any string it holds and show the text that comes back.
				builder.AddComponentParameter(134, "Editorhinweis", new Func<string, string>(SchemaEditorhinweis));
				builder.CloseComponent();
			}
			else
			{
				builder.OpenElement(135, "div");
				builder.AddAttribute(136, "class", "epos-simkonfig-spalten");

				builder.OpenElement(137, "section");
				builder.AddAttribute(138, "class", "epos-simkonfig-erzeuger");
				builder.OpenComponent<Gruppenkopf>(139);
				builder.AddComponentParameter(140, "Titel", KopfErzeuger);
				builder.CloseComponent();
				builder.OpenElement(142, "p");
				builder.AddAttribute(143, "class", "epos-simkonfig-hinweis");
				builder.OpenComponent<InfoKnopf>(144);
				builder.AddComponentParameter(145, "Schluessel", HilfeSchluesselBerechnung);
				builder.AddComponentParameter(146, "StandardKurztext", HilfeKurztextBerechnung);
				builder.AddComponentParameter(147, "MitAssistent", false);
				builder.CloseComponent();
				builder.CloseElement();
				// The gap notice appears only for a positive LueckeAnzahl. Its button is hidden
				// once _verfuegbareZeigen is true, because the rows it would reveal are already
				// visible and the toggle further down can hide them again.
				if (LueckeAnzahl > 0)
				{
					builder.OpenElement(148, "div");
					builder.AddAttribute(149, "class", "epos-simkonfig-luecke");
					builder.AddAttribute(150, "role", "alert");
					builder.OpenElement(151, "span");
					builder.AddAttribute(152, "class", "epos-simkonfig-luecke-text");
					builder.AddContent(153, LueckeText);
					builder.CloseElement();
					if (!_verfuegbareZeigen)
					{
						builder.OpenElement(154, "button");
						builder.AddAttribute(155, "type", "button");
						builder.AddAttribute(156, "class", "epos-simkonfig-luecke-knopf");
						builder.AddAttribute(157, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VerfuegbareUmschalten));
						builder.AddContent(158, NichtAufgenommenKnopf);
						builder.CloseElement();
					}
					builder.CloseElement();
				}
				// When the cascade has been maintained by hand, this line says so. The button
				// calling AutomatikUebernehmen is added only if Dienste offers that action.
				if (_daten.KaskadeGepflegt)
				{
					builder.OpenElement(159, "p");
					builder.AddAttribute(160, "class", "epos-simkonfig-gepflegt");
					builder.OpenElement(161, "span");
					builder.AddAttribute(162, "class", "epos-simkonfig-gepflegt-text");
					builder.AddContent(163, GepflegtText);
					builder.CloseElement();
					if (Dienste?.AutomatikUebernehmen != null)
					{
						builder.OpenElement(164, "button");
						builder.AddAttribute(165, "type", "button");
						builder.AddAttribute(166, "class", "epos-simkonfig-gepflegt-knopf");
						builder.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AutomatikUebernehmen));
						builder.AddContent(168, GepflegtKnopf);
						builder.CloseElement();
					}
					builder.CloseElement();
				}
				// Each group is written in a fixed order: its heading, an Anlagen line when it has
				// any Anlagen, the tiles that Sichtbare yields, and finally its LeerText. A group
				// whose Sichtbare yields nothing still shows its heading and, if set, its
				// LeerText.
				foreach (var gruppe in _daten.Gruppen)
				{
					builder.OpenElement(169, "h3");
					builder.AddAttribute(170, "class", "epos-simkonfig-gruppe");
					builder.AddContent(171, gruppe.Titel);
					builder.CloseElement();
					if (gruppe.Anlagen.Count > 0)
					{
						builder.OpenElement(172, "p");
						builder.AddAttribute(173, "class", "epos-simkonfig-anlagen");
						builder.AddAttribute(174, "data-pruefanker", "simkonfig.anlagen");
						builder.OpenElement(175, "span");
						builder.AddAttribute(176, "class", "epos-simkonfig-anlagen-text");
						builder.AddContent(177, Resource.SIMKONF_ANL_LBL);
						builder.CloseElement();
						foreach (var anlage in gruppe.Anlagen)
						{
							// anlagenSperre depends only on Dienste, so it is the same for every
							// button of the loop. Without AnlagenOeffnen, each button gets
							// aria-disabled and the lock reason as tooltip. Otherwise the tooltip
							// falls back to the aria text, so hovering always shows some title.
							var anlagenSperre = Dienste?.AnlagenOeffnen == null ? AnlagenSperrgrund : null;
							var anlagenAria = string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_ANL_ARIA, anlage.Name);
							builder.OpenElement(178, "button");
							builder.AddAttribute(179, "type", "button");
							builder.AddAttribute(180, "class", "epos-knopf epos-simkonfig-anlagen-knopf");
							builder.AddAttribute(181, "data-art", anlage.Art);
							builder.AddAttribute(182, "aria-label", anlagenAria);
							builder.AddAttribute(183, "aria-disabled", anlagenSperre == null ? null : "true");
							builder.AddAttribute(184, "title", anlagenSperre ?? anlagenAria);
							// Each foreach pass has its own anlage variable, so every lambda opens
							// the Anlage of its own button and not the last one in the list.
							builder.AddAttribute(185, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AnlagenOeffnen(anlage)));
							// SetKey ties each button to anlage.Art, so the diff follows the
							// buttons by Art rather than by position. Blazor throws on duplicate
							// keys among siblings, so Art must be unique within one group.
							builder.SetKey(anlage.Art);
							builder.AddContent(186, string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_ANL_BTN, anlage.Name));
							builder.CloseElement();
						}
						builder.CloseElement();
					}
					// The generator tiles carry no key and are matched by position. After
					// Verschieben changes the order, each ErzeugerKachel instance keeps its slot
					// and receives the parameters of whichever row now sits there.
					foreach (var zeile in Sichtbare(gruppe))
					{
						builder.OpenComponent<ErzeugerKachel>(187);
						builder.AddComponentParameter(188, "Aufbau", zeile.Kachel);
						builder.AddComponentParameter(189, "Parameterbereich", Erzeugerparameter(zeile));
						builder.AddComponentParameter(190, "AufnehmenText", AufnehmenText);
						builder.AddComponentParameter(191, "TipHoch", TipHoch);
						builder.AddComponentParameter(192, "TipRunter", TipRunter);
						builder.AddComponentParameter(193, "TipBearbeiten", TipBearbeiten);
						builder.AddComponentParameter(194, "TipEntfernen", TipEntfernen);
						builder.AddComponentParameter(195, "TipAufnehmen", TipAufnehmen);
						builder.AddComponentParameter(196, "TipAufklappen", TipAufklappen);
						// The tile's EventCallback<string> argument is ignored here. Each lambda
						// forwards the row captured in this pass, and -1 moves it up while 1 moves
						// it down.
						builder.AddComponentParameter(197, "NachOben", EventCallback.Factory.Create<string>(this, () => Verschieben(zeile, -1)));
						builder.AddComponentParameter(198, "NachUnten", EventCallback.Factory.Create<string>(this, () => Verschieben(zeile, 1)));
						builder.AddComponentParameter(199, "Bearbeiten", EventCallback.Factory.Create<string>(this, () => KachelBearbeiten(zeile)));
						builder.AddComponentParameter(200, "Aufnehmen", EventCallback.Factory.Create<string>(this, () => Aufnehmen(zeile)));
						builder.AddComponentParameter(201, "Entfernen", EventCallback.Factory.Create<string>(this, () => Entfernen(zeile)));
						builder.AddComponentParameter(202, "ChipBearbeiten",
							EventCallback.Factory.Create<ChipDaten>(this, (ChipDaten c) => ChipEditorOeffnen(zeile, c)));
						builder.AddComponentParameter(203, "Umschalten", EventCallback.Factory.Create<string>(this, () => StromUmschalten(zeile)));
						builder.AddComponentParameter(204, "Ausgewaehlt", EventCallback.Factory.Create<string>(this, () => KarteAusgewaehlt(zeile)));
						builder.CloseComponent();
					}
					// A group's LeerText is shown whenever it is set, regardless of how many tiles
					// were written above it.
					if (!string.IsNullOrEmpty(gruppe.LeerText))
					{
						builder.OpenElement(205, "p");
						builder.AddAttribute(206, "class", "epos-simkonfig-hinweis");
						builder.AddContent(207, gruppe.LeerText);
						builder.CloseElement();
					}
				}
				// The toggle stays while the extra rows are shown, so they can be hidden again.
				// Otherwise it appears only while VerfuegbarVersteckt is positive. The count fills
				// the VerfuegbarEinblenden format, so 3 hidden rows put 3 into that text;
				// string.Format here uses the current culture.
				if (_verfuegbareZeigen || VerfuegbarVersteckt > 0)
				{
					builder.OpenElement(208, "button");
					builder.AddAttribute(209, "type", "button");
					builder.AddAttribute(210, "class", "epos-simkonfig-verfuegbar");
					builder.AddAttribute(211, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VerfuegbareUmschalten));
					builder.AddContent(212, _verfuegbareZeigen
						? VerfuegbarAusblenden
						: string.Format(VerfuegbarEinblenden, VerfuegbarVersteckt));
					builder.CloseElement();
				}
				// The Anlagen message follows the same pattern as the Brauchwasser one: Verfallen
				// empties _anlagenMeldung and the next render drops the banner.
				if (_anlagenMeldung.Length > 0)
				{
					builder.OpenComponent<Warnbanner>(213);
					builder.AddComponentParameter(214, "Stufe", _anlagenMeldungStufe);
					builder.AddComponentParameter(215, "Text", _anlagenMeldung);
					builder.AddComponentParameter(216, "Verfallen", EventCallback.Factory.Create(this, () => { _anlagenMeldung = string.Empty; }));
					builder.CloseComponent();
				}
				// Without an AnlagenOeffnen service, the reason replaces the add hint, matching
				// the aria-disabled state of the Anlagen buttons above. With the service, the hint
				// line is shown only when AnlageHinzuText is non-empty.
				if (Dienste?.AnlagenOeffnen == null)
				{
					builder.OpenElement(217, "p");
					builder.AddAttribute(218, "class", "epos-simkonfig-hinweis epos-simkonfig-anlagen-ohneweg");
					builder.AddContent(219, AnlagenSperrgrund);
					builder.CloseElement();
				}
				else if (!string.IsNullOrEmpty(AnlageHinzuText))
				{
					builder.OpenComponent<Herleitungszeile>(220);
					builder.AddComponentParameter(221, "Text", AnlageHinzuText);
					builder.CloseComponent();
				}
				builder.CloseElement();

				builder.OpenElement(223, "section");
				builder.AddAttribute(224, "class", "epos-simkonfig-speicher");
				builder.OpenComponent<Gruppenkopf>(225);
				builder.AddComponentParameter(226, "Titel", KopfSpeicher);
				builder.CloseComponent();
				// _offenerSpeicher holds a single IdPuffer, so at most one storage tile is
				// expanded. That includes the Kaelte storage tiles further down, which read the
				// same field. The tile's int events go to SpeicherUmschalten,
				// PufferVerwaltungOeffnen and SpeicherAusgewaehlt.
				foreach (var speicher in _daten.Speicher)
				{
					builder.OpenComponent<SpeicherKachel>(227);
					builder.AddComponentParameter(228, "Inhalt", speicher);
					builder.AddComponentParameter(229, "Aufgeklappt", speicher.IdPuffer == _offenerSpeicher);
					builder.AddComponentParameter(230, "BilanzText", BilanzText);
					builder.AddComponentParameter(231, "TipBearbeiten", TipSpeicherBearbeiten);
					builder.AddComponentParameter(232, "TipAufklappen", TipSpeicherAufklappen);
					builder.AddComponentParameter(233, "Umschalten", EventCallback.Factory.Create<int>(this, SpeicherUmschalten));
					builder.AddComponentParameter(234, "Bearbeiten", EventCallback.Factory.Create<int>(this, PufferVerwaltungOeffnen));
					builder.AddComponentParameter(235, "Ausgewaehlt", EventCallback.Factory.Create<int>(this, SpeicherAusgewaehlt));
					builder.CloseComponent();
				}
				// Stromspeicher entries are read-only: plain divs with a shared hint as tooltip
				// and no events.
				foreach (var stromspeicher in Stromspeicher)
				{
					builder.OpenElement(236, "div");
					builder.AddAttribute(237, "class", "epos-stromspeicherkachel");
					builder.AddAttribute(238, "title", StromspeicherHinweis);
					builder.OpenElement(239, "div");
					builder.AddAttribute(240, "class", "epos-speicherkachel-kopf");
					builder.OpenElement(241, "span");
					builder.AddAttribute(242, "class", "epos-speicherkachel-name");
					builder.AddContent(243, stromspeicher.Kachel.Titel);
					builder.CloseElement();
					builder.CloseElement();
					builder.OpenElement(245, "div");
					builder.AddAttribute(246, "class", "epos-stromspeicherkachel-chips");
					// At most the first three chips of each tile are shown. A tile with five chips
					// shows chips one to three, each with its Hinweis as tooltip.
					foreach (var chip in stromspeicher.Kachel.Chips.Take(3))
					{
						builder.OpenElement(247, "span");
						builder.AddAttribute(248, "class", "epos-chip");
						builder.AddAttribute(249, "title", chip.Hinweis);
						builder.AddContent(250, chip.Text);
						builder.CloseElement();
					}
					builder.CloseElement();
					builder.CloseElement();
				}
				// The empty hint depends only on _daten.Speicher. Stromspeicher tiles shown above
				// do not suppress it.
				if (_daten.Speicher.Count == 0)
				{
					builder.OpenElement(251, "p");
					builder.AddAttribute(252, "class", "epos-simkonfig-hinweis");
					builder.AddContent(253, _daten.SpeicherLeerText);
					builder.CloseElement();
				}
				builder.OpenElement(254, "button");
				builder.AddAttribute(255, "type", "button");
				builder.AddAttribute(256, "class", "epos-knopf");
				builder.AddAttribute(257, "disabled", IdProjekt <= 0);
				// The general management button calls the handler that the tiles' Bearbeiten event
				// uses, but passes 0 instead of a tile's int.
				builder.AddAttribute(258, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PufferVerwaltungOeffnen(0)));
				builder.AddContent(259, BtnPufferVerwalten);
				builder.CloseElement();
				if (Dienste?.PufferAuslegungOeffnen != null)
				{
					builder.OpenElement(260, "button");
					builder.AddAttribute(261, "type", "button");
					builder.AddAttribute(262, "class", "epos-knopf epos-simkonfig-pufferauslegung");
					builder.AddAttribute(263, "disabled", IdProjekt <= 0);
					builder.AddAttribute(264, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PufferAuslegungOeffnen));
					builder.AddContent(265, BtnPufferAuslegen);
					builder.CloseElement();
				}
				// The sizing button needs both Stromspeicherstand.Vorhanden and an
				// AuslegungOeffnen service, and its click goes through
				// StromspeicherAuslegungOeffnen. If either condition fails, the else branch shows
				// LeerText when it is non-empty, so Vorhanden without the service can still lead
				// to that text.
				if (_daten.Stromspeicherstand.Vorhanden && Dienste?.AuslegungOeffnen != null)
				{
					builder.OpenElement(266, "button");
					builder.AddAttribute(267, "type", "button");
					builder.AddAttribute(268, "class", "epos-knopf epos-simkonfig-auslegung");
					builder.AddAttribute(269, "disabled", IdProjekt <= 0);
					builder.AddAttribute(270, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StromspeicherAuslegungOeffnen));
					builder.AddContent(271, BtnStromspeicherAuslegen);
					builder.CloseElement();
					if (_daten.Stromspeicherstand.Standzeile.Length > 0)
					{
						builder.OpenElement(272, "p");
						builder.AddAttribute(273, "class", "epos-simkonfig-hinweis epos-simkonfig-flottenstand");
						builder.AddContent(274, _daten.Stromspeicherstand.Standzeile);
						builder.CloseElement();
					}
				}
				else if (_daten.Stromspeicherstand.LeerText.Length > 0)
				{
					builder.OpenElement(275, "p");
					builder.AddAttribute(276, "class", "epos-simkonfig-hinweis");
					builder.AddContent(277, _daten.Stromspeicherstand.LeerText);
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();

				// KaeltebereichSichtbar decides whether the section and its heading appear. The
				// generators, storage and decentral table inside it are built only while
				// KuehlungAn is true, so with cooling off the section shows just its heading.
				if (KaeltebereichSichtbar)
				{
					builder.OpenElement(278, "section");
					builder.AddAttribute(279, "class", "epos-simkonfig-kaelte");
					builder.AddAttribute(280, "aria-label", Resource.SIMKONF_GRP_KAELTE);
					builder.OpenComponent<Gruppenkopf>(281);
					builder.AddComponentParameter(282, "Titel", Resource.SIMKONF_GRP_KAELTE);
					builder.CloseComponent();
					// Generators and storage sit in two columns of their own, using the column
					// class of the main list together with a Kaelte variant.
					if (KuehlungAn)
					{
						builder.OpenElement(283, "div");
						builder.AddAttribute(284, "class", "epos-simkonfig-spalten epos-simkonfig-kaelte-spalten");
						builder.OpenElement(285, "div");
						builder.AddAttribute(286, "class", "epos-simkonfig-kaelte-erzeuger");
						builder.OpenElement(287, "h3");
						builder.AddAttribute(288, "class", "epos-simkonfig-gruppe");
						builder.AddContent(289, Resource.SIMKONF_KAELTE_ERZEUGER);
						builder.CloseElement();
						builder.OpenElement(291, "p");
						builder.AddAttribute(292, "class", "epos-simkonfig-anlagen");
						builder.AddAttribute(293, "data-pruefanker", "simkonfig.anlagen.kaelte");
						builder.OpenElement(294, "span");
						builder.AddAttribute(295, "class", "epos-simkonfig-anlagen-text");
						builder.AddContent(296, Resource.SIMKONF_ANL_LBL);
						builder.CloseElement();
						// The Kaeltemaschine button is built from the general Anlagen format
						// strings with SIMKONF_ANL_KAELTE as the name. Unlike the Anlagen buttons
						// above, it has no service check and no aria-disabled.
						var kaelteAria = string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_ANL_ARIA, Resource.SIMKONF_ANL_KAELTE);
						builder.OpenElement(298, "button");
						builder.AddAttribute(299, "type", "button");
						builder.AddAttribute(300, "class", "epos-knopf epos-simkonfig-anlagen-knopf");
						builder.AddAttribute(301, "data-art", "KAELTEMASCHINE");
						builder.AddAttribute(302, "aria-label", kaelteAria);
						builder.AddAttribute(303, "title", kaelteAria);
						builder.AddAttribute(304, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KaeltemaschinenOeffnen));
						builder.AddContent(305, string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_ANL_BTN, Resource.SIMKONF_ANL_KAELTE));
						builder.CloseElement();
						builder.CloseElement();
						// Each Kaelte generator is wrapped in a div keyed by Kachel.Schluessel, so
						// reordering through KaelteFolgeVerschieben moves whole tiles in the diff
						// instead of re-parameterising them by position. The keys must be unique
						// among these divs. data-anlage exposes IdAnlage in the markup.
						foreach (var kz in _daten.Kaeltebereich.Erzeuger)
						{
							builder.OpenElement(306, "div");
							builder.AddAttribute(307, "class", "epos-simkonfig-kaelte-element");
							builder.AddAttribute(308, "data-anlage", kz.IdAnlage);
							builder.SetKey(kz.Kachel.Schluessel);
							builder.OpenComponent<ErzeugerKachel>(309);
							builder.AddComponentParameter(310, "Aufbau", KaelteKachel(kz));
							// KaelteParameter is a delegate called through Invoke for each
							// generator to build its parameter area. Unlike the Dienste members,
							// it has no null check here.
							builder.AddComponentParameter(311, "Parameterbereich", KaelteParameter.Invoke(kz));
							builder.AddComponentParameter(312, "AufnehmenText", Resource.SIMKONF_KAELTE_AN);
							builder.AddComponentParameter(313, "TipHoch", Resource.SIMKONF_KAELTE_TIP_VOR);
							builder.AddComponentParameter(314, "TipRunter", Resource.SIMKONF_KAELTE_TIP_ZURUECK);
							builder.AddComponentParameter(315, "NachOben", EventCallback.Factory.Create<string>(this, () => KaelteFolgeVerschieben(kz, -1)));
							builder.AddComponentParameter(316, "NachUnten", EventCallback.Factory.Create<string>(this, () => KaelteFolgeVerschieben(kz, 1)));
							builder.AddComponentParameter(317, "TipBearbeiten", Resource.SIMKONF_KAELTE_TIP_KONFIG);
							builder.AddComponentParameter(318, "TipEntfernen", Resource.SIMKONF_KAELTE_TIP_AUS);
							builder.AddComponentParameter(319, "TipAufnehmen", Resource.SIMKONF_KAELTE_TIP_AN);
							builder.AddComponentParameter(320, "Bearbeiten", EventCallback.Factory.Create<string>(this, () => KaelteKonfigurieren(kz)));
							// Aufnehmen and Entfernen both route to KuehlbetriebWpSetzen, with
							// true and false. Umschalten, ChipBearbeiten and Ausgewaehlt are not
							// passed to these tiles, so those events are not wired for Kaelte
							// generators.
							builder.AddComponentParameter(321, "Aufnehmen", EventCallback.Factory.Create<string>(this, () => KuehlbetriebWpSetzen(kz, true)));
							builder.AddComponentParameter(322, "Entfernen", EventCallback.Factory.Create<string>(this, () => KuehlbetriebWpSetzen(kz, false)));
							builder.CloseComponent();
							builder.CloseElement();
						}
						if (_daten.Kaeltebereich.Erzeuger.Count == 0)
						{
							builder.OpenElement(323, "p");
							builder.AddAttribute(324, "class", "epos-simkonfig-hinweis epos-simkonfig-kaelte-leer");
							builder.AddContent(325, Resource.SIMKONF_KAELTE_LEER);
							builder.CloseElement();
						}
						// The property pattern both tests FreieKuehlungText for null and binds its
						// value, so the property is read once for the check and the output.
						if (FreieKuehlungText is { } freieKuehlungText)
						{
							builder.OpenElement(326, "p");
							builder.AddAttribute(327, "class", "epos-simkonfig-hinweis epos-simkonfig-kaelte-frei");
							builder.AddContent(328, freieKuehlungText);
							builder.CloseElement();
						}
						builder.OpenElement(329, "div");
						builder.AddAttribute(330, "class", "epos-simkonfig-kaelte-folge");
						builder.OpenComponent<Herleitungszeile>(331);
						builder.AddComponentParameter(332, "Text", KaelteHerleitung);
						builder.CloseComponent();
						// The default order button needs a KaelteVorgabefolge service and at least
						// two generators, because an order over a single generator cannot change.
						// With 2 or more it appears. It is disabled while locked.
						if (Dienste?.KaelteVorgabefolge != null && _daten.Kaeltebereich.Erzeuger.Count > 1)
						{
							builder.OpenElement(333, "button");
							builder.AddAttribute(334, "type", "button");
							builder.AddAttribute(335, "class", "epos-knopf epos-simkonfig-kaelte-vorgabe");
							builder.AddAttribute(336, "disabled", _daten.Gesperrt);
							// When FolgeGepflegt is false, the button is only marked aria-disabled
							// and its title explains that the default order already applies. A
							// click still reaches KaelteVorgabefolgeSetzen. With FolgeGepflegt
							// true, the title offers the reset.
							builder.AddAttribute(337, "aria-disabled", _daten.Kaeltebereich.FolgeGepflegt ? null : "true");
							builder.AddAttribute(338, "title", _daten.Kaeltebereich.FolgeGepflegt
								? Resource.SIMKONF_KAELTE_TIP_VORGABE
								: Resource.SIMKONF_KAELTE_VORGABE_GILT);
							builder.AddAttribute(339, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KaelteVorgabefolgeSetzen));
							builder.AddContent(340, Resource.SIMKONF_KAELTE_BTN_VORGABE);
							builder.CloseElement();
						}
						builder.CloseElement();
						builder.CloseElement();

						builder.OpenElement(342, "div");
						builder.AddAttribute(343, "class", "epos-simkonfig-kaelte-speicher");
						builder.OpenElement(344, "h3");
						builder.AddAttribute(345, "class", "epos-simkonfig-gruppe");
						builder.AddContent(346, Resource.SIMKONF_KAELTE_SPEICHER);
						builder.CloseElement();
						// Kaelte storage tiles reuse the storage callbacks and the shared
						// _offenerSpeicher. Opening one of them collapses any open tile in the
						// main storage column, and the other way round.
						foreach (var kaeltespeicher in _daten.Kaeltebereich.Kaeltespeicher)
						{
							builder.OpenComponent<SpeicherKachel>(347);
							builder.AddComponentParameter(348, "Inhalt", kaeltespeicher);
							builder.AddComponentParameter(349, "Aufgeklappt", kaeltespeicher.IdPuffer == _offenerSpeicher);
							builder.AddComponentParameter(350, "BilanzText", BilanzText);
							builder.AddComponentParameter(351, "TipBearbeiten", TipSpeicherBearbeiten);
							builder.AddComponentParameter(352, "TipAufklappen", TipSpeicherAufklappen);
							builder.AddComponentParameter(353, "Umschalten", EventCallback.Factory.Create<int>(this, SpeicherUmschalten));
							builder.AddComponentParameter(354, "Bearbeiten", EventCallback.Factory.Create<int>(this, PufferVerwaltungOeffnen));
							builder.AddComponentParameter(355, "Ausgewaehlt", EventCallback.Factory.Create<int>(this, SpeicherAusgewaehlt));
							builder.CloseComponent();
						}
						if (_daten.Kaeltebereich.Kaeltespeicher.Count == 0)
						{
							builder.OpenElement(356, "p");
							builder.AddAttribute(357, "class", "epos-simkonfig-hinweis");
							builder.AddContent(358, Resource.SIMKONF_KAELTE_SPEICHER_LEER);
							builder.CloseElement();
						}
						builder.CloseElement();
						builder.CloseElement();

						// The decentral table and its summary lines appear only when at least one
						// Dezentral row exists.
						if (_daten.Kaeltebereich.Dezentral.Count > 0)
						{
							builder.OpenElement(359, "section");
							builder.AddAttribute(360, "class", "epos-simkonfig-kaelte-dezentral");
							builder.AddAttribute(361, "aria-label", Resource.SIMKONF_KAELTE_DEZENTRAL);
							builder.OpenElement(362, "h3");
							builder.AddAttribute(363, "class", "epos-simkonfig-gruppe");
							builder.AddContent(364, Resource.SIMKONF_KAELTE_DEZENTRAL);
							builder.CloseElement();
							builder.OpenElement(366, "div");
							builder.AddAttribute(367, "class", "epos-simkonfig-kaelte-dezentral-huelle");
							builder.OpenElement(368, "table");
							builder.AddAttribute(369, "class", "epos-raster epos-simkonfig-kaelte-dezentral-tabelle");
							builder.OpenElement(370, "thead");
							builder.OpenElement(371, "tr");
							builder.OpenElement(372, "th");
							builder.AddAttribute(373, "scope", "col");
							builder.AddContent(374, Resource.SIMKONF_KAELTE_DEZ_SP_ZEILE);
							builder.CloseElement();
							builder.OpenElement(376, "th");
							builder.AddAttribute(377, "scope", "col");
							builder.AddContent(378, Resource.SIMKONF_KAELTE_DEZ_SP_QUELLE);
							builder.CloseElement();
							builder.OpenElement(380, "th");
							builder.AddAttribute(381, "scope", "col");
							builder.AddAttribute(382, "class", "epos-zahl");
							builder.AddContent(383, Resource.SIMKONF_KAELTE_DEZ_SP_SUMME);
							builder.AddContent(384, "\u00A0[MWh/a]");
							builder.CloseElement();
							builder.OpenElement(386, "th");
							builder.AddAttribute(387, "scope", "col");
							builder.AddContent(388, Resource.SIMKONF_KAELTE_DEZ_SP_EER);
							builder.CloseElement();
							builder.OpenElement(390, "th");
							builder.AddAttribute(391, "scope", "col");
							builder.AddContent(392, Resource.SIMKONF_KAELTE_DEZ_SP_TRAEGER);
							builder.CloseElement();
							builder.OpenElement(394, "th");
							builder.AddAttribute(395, "scope", "col");
							builder.AddContent(396, Resource.SIMKONF_KAELTE_DEZ_SP_ZAEHLER);
							builder.CloseElement();
							// The header cell and the edit cell in each row are gated by the same
							// KaelteDezentralBearbeiten check, so the table never gets a header
							// without cells or cells without a header.
							if (Dienste?.KaelteDezentralBearbeiten != null)
							{
								builder.OpenElement(397, "th");
								builder.AddAttribute(398, "scope", "col");
								builder.OpenElement(399, "span");
								builder.AddAttribute(400, "class", "epos-zeilenstift-kopf");
								builder.AddContent(401, Resource.AUSWAHL_BTN_BEARBEITEN);
								builder.CloseElement();
								builder.CloseElement();
							}
							builder.CloseElement();
							builder.CloseElement();
							builder.OpenElement(403, "tbody");
							foreach (var zeile in _daten.Kaeltebereich.Dezentral)
							{
								builder.OpenElement(404, "tr");
								builder.AddAttribute(405, "data-zuordnung", zeile.IdZuordnung);
								builder.OpenElement(406, "td");
								builder.AddContent(407, zeile.Bezeichner);
								builder.CloseElement();
								builder.OpenElement(409, "td");
								builder.AddContent(410, zeile.Quelle);
								builder.CloseElement();
								builder.OpenElement(412, "td");
								builder.AddAttribute(413, "class", "epos-zahl");
								// A null SummeMwh shows an em dash. Otherwise N2 formats it in the
								// current culture with two decimals: 1234.5 becomes "1,234.50"
								// under en-US and "1.234,50" under de-DE.
								builder.AddContent(414, zeile.SummeMwh?.ToString("N2", CultureInfo.CurrentCulture) ?? "—");
								builder.CloseElement();
								builder.OpenElement(416, "td");
								builder.AddContent(417, zeile.Eer);
								builder.CloseElement();
								builder.OpenElement(419, "td");
								builder.AddContent(420, zeile.Traeger);
								builder.CloseElement();
								builder.OpenElement(422, "td");
								builder.AddContent(423, zeile.Zaehler);
								builder.CloseElement();
								if (Dienste?.KaelteDezentralBearbeiten != null)
								{
									builder.OpenElement(424, "td");
									builder.OpenElement(425, "button");
									builder.AddAttribute(426, "type", "button");
									builder.AddAttribute(427, "class", "epos-knopf epos-simkonfig-kaelte-dezentral-bearbeiten");
									builder.AddAttribute(428, "disabled", _daten.Gesperrt);
									builder.AddAttribute(429, "title", Resource.SIMKONF_KAELTE_DEZ_TIP_BEARBEITEN);
									builder.AddAttribute(430, "onclick",
										EventCallback.Factory.Create<MouseEventArgs>(this, () => KaelteDezentralBearbeiten(zeile)));
									builder.AddContent(431, Resource.AUSWAHL_BTN_BEARBEITEN);
									builder.CloseElement();
									builder.CloseElement();
								}
								builder.CloseElement();
							}
							builder.CloseElement();
							builder.CloseElement();
							builder.CloseElement();
							// After the table come three fixed lines: the decentral sum text, the
							// ZentralZeile as a derivation, and a resource derivation line.
							builder.OpenElement(433, "p");
							builder.AddAttribute(434, "class", "epos-simkonfig-hinweis");
							builder.AddContent(435, _daten.Kaeltebereich.DezentralSumme);
							builder.CloseElement();
							builder.OpenComponent<Herleitungszeile>(437);
							builder.AddComponentParameter(438, "Text", _daten.Kaeltebereich.ZentralZeile);
							builder.CloseComponent();
							builder.OpenComponent<Herleitungszeile>(440);
							builder.AddComponentParameter(441, "Text", Resource.SIMKONF_KAELTE_DEZ_HRL);
							builder.CloseComponent();
							builder.CloseElement();
						}
					}
					builder.CloseElement();
				}
			}
			builder.CloseElement();

			builder.OpenElement(442, "div");
			builder.AddAttribute(443, "class", "epos-simkonfig-fuss");
			builder.OpenElement(444, "div");
			builder.AddAttribute(445, "class", "epos-simkonfig-schalter");
			// The footer is outside every fieldset, so the fieldset lock does not reach it. That
			// is why the Booster Schalter gets Aktiv from !Gesperrt itself. The switch appears
			// only when BoosterSichtbar is true.
			if (_daten.BoosterSichtbar)
			{
				builder.OpenComponent<Schalter>(446);
				builder.AddComponentParameter(447, "Bezeichnung", LesepunktText);
				// Wert shows BoosterDavor, and a change goes to LesepunktGesetzt rather than being
				// written back directly, so the switch follows _daten on the next render.
				builder.AddComponentParameter(448, "Aktiv", !_daten.Gesperrt);
				builder.AddComponentParameter(449, "Wert", _daten.BoosterDavor);
				builder.AddComponentParameter(450, "WertChanged", EventCallback.Factory.Create<bool>(this, LesepunktGesetzt));
				builder.CloseComponent();
			}
			builder.CloseElement();
			// _status is shown only where _statusOrt points. A status set for another place, such
			// as ORT_GEBAEUDE, does not appear here even though _status is non-empty.
			if (!string.IsNullOrEmpty(_status) && _statusOrt == ORT_KOMPONENTEN)
			{
				builder.OpenComponent<Warnbanner>(451);
				builder.AddComponentParameter(452, "Stufe", _statusStufe);
				builder.AddComponentParameter(453, "Text", _status);
				builder.CloseComponent();
			}
			// This save bar is built for ORT_KOMPONENTEN and sits in the footer, outside the
			// fieldset, unlike the save bars of the other sections.
			builder.AddContent(454, KonfigSpeichernLeiste(ORT_KOMPONENTEN));
			builder.CloseElement();

			// Gebaeude
			builder.OpenElement(455, "fieldset");
			builder.AddAttribute(456, "class", "epos-simkonfig-gebaeude");
			builder.AddAttribute(457, "disabled", _daten.Gesperrt);
			builder.OpenComponent<Gruppenkopf>(458);
			builder.AddComponentParameter(459, "Titel", Resource.SIMKONF_GRP_GEBAEUDE);
			// Gebaeude.Zaehler is handed to the group head as its Summe.
			builder.AddComponentParameter(460, "Summe", _daten.Gebaeude.Zaehler);
			builder.CloseComponent();
			builder.OpenElement(462, "div");
			builder.AddAttribute(463, "class", "epos-simkonfig-gebaeude-leiste");
			if (_daten.Gebaeude.Kurzzeile.Length > 0)
			{
				builder.OpenElement(464, "div");
				builder.AddAttribute(465, "class", "epos-simkonfig-gebaeude-kurz");
				builder.OpenElement(466, "p");
				builder.AddAttribute(467, "class", "epos-simkonfig-gebaeude-kurzzeile");
				builder.AddContent(468, _daten.Gebaeude.Kurzzeile);
				builder.CloseElement();
				builder.OpenElement(470, "p");
				builder.AddAttribute(471, "class", "epos-herleitung");
				builder.AddContent(472, Resource.SIMKONF_GEB_KURZZEILE_HRL);
				builder.CloseElement();
				builder.CloseElement();
			}
			// The cooling switch needs KuehlschalterDa and a positive IdProjekt.
			// _kuehlbetriebSchluessel keys the whole section. Changing that key makes Blazor
			// discard the section and build it afresh, including a new Schalter instance, instead
			// of diffing the old one.
			if (KuehlschalterDa && IdProjekt > 0)
			{
				builder.OpenElement(473, "section");
				builder.AddAttribute(474, "class", "epos-simkonfig-kuehlung epos-simkonfig-gebaeude-kuehlung");
				builder.AddAttribute(475, "aria-label", Resource.SIMKONF_GRP_KUEHLUNG);
				builder.AddAttribute(476, "data-pruefanker", "simkonfig.kuehlung");
				// The Schalter shows _parameter.Kuehlbetrieb and reports changes to
				// KuehlbetriebGesetzt. Aktiv also follows the lock, so the switch's own state
				// matches the fieldset around it.
				builder.SetKey(_kuehlbetriebSchluessel);
				builder.OpenElement(477, "div");
				builder.AddAttribute(478, "class", "epos-simkonfig-gebaeude-kuehlung-kopf");
				builder.OpenComponent<Schalter>(479);
				builder.AddComponentParameter(480, "Bezeichnung", Resource.SIMKONF_LBL_KUEHLBETRIEB);
				builder.AddComponentParameter(481, "Wert", _parameter.Kuehlbetrieb);
				builder.AddComponentParameter(482, "Aktiv", !_daten.Gesperrt);
				builder.AddComponentParameter(483, "WertChanged", EventCallback.Factory.Create<bool>(this, KuehlbetriebGesetzt));
				builder.CloseComponent();
				builder.OpenElement(485, "span");
				builder.AddAttribute(486, "class", "epos-simkonfig-gebaeude-kuehlung-hilfe");
				builder.AddAttribute(487, "data-pruefanker", "simkonfig.kuehlung.hilfe");
				builder.OpenComponent<InfoKnopf>(488);
				builder.AddComponentParameter(489, "Schluessel", "Form_Simulation_Config_Kuehlung.btn_Help");
				builder.AddComponentParameter(490, "StandardKurztext", Resource.HILFE_KUEHLUNG_KNOPF);
				builder.AddComponentParameter(491, "MitAssistent", false);
				builder.CloseComponent();
				builder.OpenComponent<InfoKnopf>(493);
				builder.AddComponentParameter(494, "Schluessel", "Form_Simulation_Config_Kuehlung.Grundlagen");
				builder.AddComponentParameter(495, "StandardKurztext", Resource.HILFE_GRUNDLAGEN_KNOPF);
				builder.AddComponentParameter(496, "MitAssistent", false);
				builder.CloseComponent();
				builder.OpenComponent<InfoKnopf>(498);
				builder.AddComponentParameter(499, "Schluessel", "Form_Simulation_Config_Kuehlung.Berechnung");
				// Unlike its two neighbours, this help button has a literal German fallback text
				// instead of a resource.
				builder.AddComponentParameter(500, "StandardKurztext", "Berechnung: Kühlung");
				builder.AddComponentParameter(501, "MitAssistent", false);
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
				builder.OpenElement(503, "p");
				builder.AddAttribute(504, "class", "epos-herleitung epos-simkonfig-gebaeude-kuehlung-wirkung");
				builder.AddContent(505, KuehlWirkungszeile);
				builder.CloseElement();
				builder.CloseElement();
			}
			// The selection button needs a GebaeudeAuswahlOeffnen service. Without it, the block
			// after this leiste shows AuswahlSperrgrund instead, but only when that reason is
			// non-empty.
			if (Dienste?.GebaeudeAuswahlOeffnen != null)
			{
				builder.OpenElement(506, "button");
				builder.AddAttribute(507, "type", "button");
				builder.AddAttribute(508, "class", "epos-knopf epos-simkonfig-gebaeude-auswahl");
				builder.AddAttribute(509, "disabled", IdProjekt <= 0);
				builder.AddAttribute(510, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GebaeudeAuswaehlen));
				builder.AddContent(511, Resource.SIMKONF_GEB_BTN_AUSWAHL);
				builder.CloseElement();
			}
			builder.CloseElement();
			if (Dienste?.GebaeudeAuswahlOeffnen == null && _daten.Gebaeude.AuswahlSperrgrund.Length > 0)
			{
				builder.OpenElement(512, "p");
				builder.AddAttribute(513, "class", "epos-simkonfig-hinweis epos-simkonfig-gebaeude-ohneauswahl");
				builder.AddContent(514, _daten.Gebaeude.AuswahlSperrgrund);
				builder.CloseElement();
			}
			// The building message has no Verfallen callback, so it stays until a handler empties
			// _gebaeudeMeldung.
			if (_gebaeudeMeldung.Length > 0)
			{
				builder.OpenComponent<Warnbanner>(515);
				builder.AddComponentParameter(516, "Stufe", _gebaeudeMeldungStufe);
				builder.AddComponentParameter(517, "Text", _gebaeudeMeldung);
				builder.CloseComponent();
			}
			// With no rows, only the empty hint is shown. The table, its header and the dialog
			// lock reason all belong to the non-empty branch.
			if (_daten.Gebaeude.Zeilen.Count == 0)
			{
				builder.OpenElement(518, "p");
				builder.AddAttribute(519, "class", "epos-simkonfig-hinweis epos-simkonfig-gebaeude-leer");
				builder.AddContent(520, Resource.SIMKONF_GEB_LEER);
				builder.CloseElement();
			}
			else
			{
				// When no building dialog is available, the reason goes above the table, and each
				// row below then has only the Anlage button.
				if (!GebaeudedialogDa && _daten.Gebaeude.DialogSperrgrund.Length > 0)
				{
					builder.OpenElement(521, "p");
					builder.AddAttribute(522, "class", "epos-simkonfig-hinweis epos-simkonfig-gebaeude-ohnedialog");
					builder.AddContent(523, _daten.Gebaeude.DialogSperrgrund);
					builder.CloseElement();
				}
				builder.OpenElement(524, "div");
				builder.AddAttribute(525, "class", "epos-simkonfig-gebaeude-huelle");
				builder.OpenElement(526, "table");
				builder.AddAttribute(527, "class", "epos-raster epos-simkonfig-gebaeude-tabelle");
				builder.OpenElement(528, "thead");
				builder.OpenElement(529, "tr");
				builder.OpenElement(530, "th");
				builder.AddAttribute(531, "scope", "col");
				builder.AddContent(532, Resource.SIMKONF_GEB_SP_NAME);
				builder.CloseElement();
				builder.OpenElement(534, "th");
				builder.AddAttribute(535, "scope", "col");
				builder.AddAttribute(536, "class", "epos-zahl");
				builder.AddContent(537, Resource.SIMKONF_GEB_SP_ZONEN);
				builder.CloseElement();
				builder.OpenElement(539, "th");
				builder.AddAttribute(540, "scope", "col");
				builder.AddContent(541, Resource.SIMKONF_GEB_SP_FLAECHE);
				builder.CloseElement();
				builder.OpenElement(543, "th");
				builder.AddAttribute(544, "scope", "col");
				builder.AddContent(545, Resource.SIMKONF_GEB_SP_RECHENWEG);
				builder.CloseElement();
				builder.OpenElement(547, "th");
				builder.AddAttribute(548, "scope", "col");
				builder.AddContent(549, Resource.SIMKONF_GEB_SP_UEBERGABE);
				builder.CloseElement();
				builder.OpenElement(551, "th");
				builder.AddAttribute(552, "scope", "col");
				builder.AddContent(553, Resource.SIMKONF_GEB_SP_KUEHLUNG);
				builder.CloseElement();
				builder.OpenElement(555, "th");
				builder.AddAttribute(556, "scope", "col");
				builder.AddContent(557, Resource.SIMKONF_GEB_SP_STAND);
				builder.CloseElement();
				builder.OpenElement(559, "th");
				builder.AddAttribute(560, "scope", "col");
				builder.AddContent(561, Resource.SIMKONF_GEB_SP_AKTION);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.OpenElement(563, "tbody");
				foreach (var zeile in _daten.Gebaeude.Zeilen)
				{
					// Rows are keyed by IdZ, so the diff follows each building across reordering.
					// IdZ must be unique within the table, and it is also written out as data-idz.
					builder.OpenElement(564, "tr");
					builder.AddAttribute(565, "data-idz", zeile.IdZ);
					builder.SetKey(zeile.IdZ);
					builder.OpenElement(566, "td");
					// Every cell repeats its column header as data-kopf. The header text is
					// carried on each cell as well as in thead.
					builder.AddAttribute(567, "data-kopf", Resource.SIMKONF_GEB_SP_NAME);
					builder.AddAttribute(568, "class", "epos-simkonfig-gebaeude-name");
					builder.AddContent(569, zeile.Name);
					builder.CloseElement();
					builder.OpenElement(571, "td");
					builder.AddAttribute(572, "data-kopf", Resource.SIMKONF_GEB_SP_ZONEN);
					builder.AddAttribute(573, "class", "epos-zahl");
					builder.AddContent(574, zeile.Zonen);
					builder.CloseElement();
					builder.OpenElement(576, "td");
					builder.AddAttribute(577, "data-kopf", Resource.SIMKONF_GEB_SP_FLAECHE);
					builder.AddContent(578, zeile.Nutzflaeche);
					builder.CloseElement();
					builder.OpenElement(580, "td");
					builder.AddAttribute(581, "data-kopf", Resource.SIMKONF_GEB_SP_RECHENWEG);
					builder.AddContent(582, zeile.Rechenweg);
					builder.CloseElement();
					builder.OpenElement(584, "td");
					builder.AddAttribute(585, "data-kopf", Resource.SIMKONF_GEB_SP_UEBERGABE);
					builder.AddContent(586, zeile.Uebergabe);
					// The Uebergabe cell appends UebergabeMarke after a middle dot, but only when
					// the mark is non-empty.
					if (zeile.UebergabeMarke.Length > 0)
					{
						builder.OpenElement(587, "span");
						builder.AddAttribute(588, "class", "epos-simkonfig-gebaeude-marke");
						builder.AddContent(589, "· ");
						builder.AddContent(590, zeile.UebergabeMarke);
						builder.CloseElement();
					}
					builder.CloseElement();
					builder.OpenElement(592, "td");
					builder.AddAttribute(593, "data-kopf", Resource.SIMKONF_GEB_SP_KUEHLUNG);
					builder.AddAttribute(594, "class", "epos-simkonfig-gebaeude-kuehl");
					builder.AddContent(595, zeile.Kuehlung);
					builder.CloseElement();
					builder.OpenElement(597, "td");
					builder.AddAttribute(598, "data-kopf", Resource.SIMKONF_GEB_SP_STAND);
					builder.AddContent(599, zeile.Stand);
					builder.CloseElement();
					// AnlageSperre is evaluated once per row. The result disables, through
					// aria-disabled and title, both the Anlage button and the dialog button, so
					// the two always share a state and a reason.
					var bwSperre = AnlageSperre(zeile);
					builder.OpenElement(600, "td");
					builder.AddAttribute(601, "data-kopf", Resource.SIMKONF_GEB_SP_AKTION);
					builder.OpenElement(602, "div");
					builder.AddAttribute(603, "class", "epos-simkonfig-gebaeude-aktionen");
					builder.OpenElement(604, "button");
					builder.AddAttribute(605, "type", "button");
					builder.AddAttribute(606, "class", "epos-knopf epos-simkonfig-gebaeude-anlage");
					builder.AddAttribute(607, "aria-disabled", bwSperre == null ? null : "true");
					builder.AddAttribute(608, "title", bwSperre);
					builder.AddAttribute(609, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AnlageOeffnen(zeile)));
					builder.AddContent(610, Resource.SIMKONF_GEB_BTN_ANLAGE);
					builder.CloseElement();
					if (GebaeudedialogDa)
					{
						builder.OpenElement(611, "button");
						builder.AddAttribute(612, "type", "button");
						builder.AddAttribute(613, "class", "epos-knopf epos-simkonfig-gebaeude-dialog");
						builder.AddAttribute(614, "aria-disabled", bwSperre == null ? null : "true");
						builder.AddAttribute(615, "title", bwSperre);
						builder.AddAttribute(616, "onclick",
							EventCallback.Factory.Create<MouseEventArgs>(this, () => GebaeudedialogOeffnen(zeile, "uebersicht")));
						builder.AddContent(617, Resource.SIMKONF_GEB_BTN_DIALOG);
						builder.CloseElement();
					}
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.AddContent(618, KonfigSpeichernLeiste(ORT_GEBAEUDE));
			builder.CloseElement();

			// Netze
			if (Parameter?.Laden != null)
			{
				// The whole network section exists only when Parameter and its Laden member are
				// non-null. Inside, Parameter is read without a null-conditional, which holds only
				// because of that outer test.
				builder.OpenElement(619, "fieldset");
				builder.AddAttribute(620, "class", "epos-simkonfig-netze");
				builder.AddAttribute(621, "disabled", _daten.Gesperrt);
				builder.OpenComponent<Gruppenkopf>(622);
				builder.AddComponentParameter(623, "Titel", Resource.SIMKONF_GRP_NETZE);
				builder.CloseComponent();
				builder.OpenElement(625, "p");
				builder.AddAttribute(626, "class", "epos-simkonfig-einstellungen-satz");
				builder.AddContent(627, Resource.SIMKONF_PROJEKT_SOFORT);
				builder.CloseElement();
				builder.OpenElement(629, "div");
				builder.AddAttribute(630, "class", "epos-simkonfig-themen");
				builder.OpenElement(631, "div");
				builder.AddAttribute(632, "class", "epos-simkonfig-themenraster");

				builder.OpenElement(633, "section");
				builder.AddAttribute(634, "class", "epos-simkonfig-thema epos-simkonfig-thema--waerme");
				builder.AddAttribute(635, "aria-label", Resource.SIMKONF_PE_GRP_WAERME);
				builder.OpenElement(636, "h3");
				builder.AddAttribute(637, "class", "epos-simkonfig-gruppe epos-simkonfig-themenkopf");
				builder.OpenElement(638, "span");
				builder.AddContent(639, Resource.SIMKONF_PE_GRP_WAERME);
				builder.CloseElement();
				builder.OpenComponent<InfoKnopf>(641);
				builder.AddComponentParameter(642, "Schluessel", "Form_Simulation_Config_Waermeverteilung.btn_Help");
				builder.AddComponentParameter(643, "StandardKurztext", Resource.SIMKONF_PE_HILFE_WAERME);
				builder.AddComponentParameter(644, "MitAssistent", false);
				builder.CloseComponent();
				builder.CloseElement();
				builder.OpenElement(646, "p");
				builder.AddAttribute(647, "class", "epos-simkonfig-zweck");
				builder.AddContent(648, Resource.SIMKONF_PE_ZWECK_WAERME);
				builder.CloseElement();
				// The approach choice appears only when NetzkanaeleSchreiben is available. It is
				// keyed by _nvAnsatzSchluessel, so changing that key rebuilds the Optionsgruppe
				// from scratch.
				if (Parameter.NetzkanaeleSchreiben != null)
				{
					builder.OpenElement(649, "div");
					builder.AddAttribute(650, "class", "epos-simkonfig-nv-ansatz");
					builder.SetKey(_nvAnsatzSchluessel);
					builder.OpenComponent<Optionsgruppe>(651);
					builder.AddComponentParameter(652, "Bezeichnung", Resource.SIMKONF_PE_NV_ANSATZ);
					builder.AddComponentParameter(653, "Waagerecht", true);
					builder.AddComponentParameter(654, "Eintraege", NvAnsatzeintraege);
					// Auswahl maps NvJeKanalSichtbar to entry index 1 and the single-value
					// approach to 0. NvAnsatzGewaehlt receives the nullable index the group
					// reports.
					builder.AddComponentParameter(655, "Auswahl", (int?)(NvJeKanalSichtbar ? 1 : 0));
					builder.AddComponentParameter(656, "Aktiv", !_daten.Gesperrt);
					builder.AddComponentParameter(657, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, NvAnsatzGewaehlt));
					builder.CloseComponent();
					builder.CloseElement();
				}
				// NvJeKanalSichtbar chooses between one net loss field and the three per-channel
				// fields. Only one of the two forms is ever in the tree.
				if (!NvJeKanalSichtbar)
				{
					builder.OpenElement(658, "section");
					builder.AddAttribute(659, "class", "epos-simkonfig-bedarf");
					builder.AddAttribute(660, "aria-label", Resource.SIMKONF_GRP_WAERMEBEDARF);
					builder.OpenComponent<Formularraster>(661);
					builder.AddComponentParameter(662, "Einspaltig", true);
					builder.AddAttribute(663, "KindInhalt", new RenderFragment(kind =>
					{
						kind.OpenComponent<Zahlenfeld>(664);
						kind.AddComponentParameter(665, "Bezeichnung", Resource.SIMERG_LBL_NETZVERLUSTE);
						kind.AddComponentParameter(666, "Wert", (double?)_parameter.Netzverluste);
						kind.AddComponentParameter(667, "Einheit", _parameter.NetzverlusteEinheit);
						// The single field is editable only when the page is unlocked and a
						// NetzverlusteSchreiben writer exists. Otherwise it shows the value
						// without accepting input.
						kind.AddComponentParameter(668, "Aktiv", !_daten.Gesperrt && Parameter?.NetzverlusteSchreiben != null);
						kind.AddComponentParameter(669, "WertChanged", EventCallback.Factory.Create<double?>(this, NetzverlusteGesetzt));
						kind.CloseComponent();
						kind.OpenComponent<Herleitungszeile>(671);
						kind.AddComponentParameter(672, "Text", Resource.SIMKONF_HRL_NETZVERLUSTE);
						kind.CloseComponent();
						if (NetzverlusteWirkenNicht)
						{
							kind.OpenElement(673, "p");
							kind.AddAttribute(674, "class", "epos-herleitung epos-simkonfig-wirktnicht");
							kind.AddContent(675, Resource.SIMKONF_PE_WIRKT_WAERME);
							kind.CloseElement();
						}
					}));
					builder.CloseComponent();
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(676, "section");
					builder.AddAttribute(677, "class", "epos-simkonfig-bedarf epos-simkonfig-netzkanaele");
					builder.AddAttribute(678, "aria-label", Resource.SIMKONF_GRP_NV_KANAL);
					builder.OpenComponent<Formularraster>(679);
					builder.AddComponentParameter(680, "Einspaltig", true);
					builder.AddAttribute(681, "KindInhalt", new RenderFragment(kind =>
					{
						// The three channel fields differ only in label, values and channel index.
						// Heating is 0, Brauchwasser 1 and process 2, and both
						// KanalEinheitGewaehlt and KanalwertGesetzt receive that index. Each field
						// has a minimum of 0, two decimals and the shared KanalEinheiten list.
						kind.OpenComponent<Zahlenfeld>(682);
						kind.AddComponentParameter(683, "Bezeichnung", Resource.SIMKONF_LBL_NV_HEIZUNG);
						kind.AddComponentParameter(684, "Feldname", Resource.SIMKONF_LBL_NV_HEIZUNG);
						kind.AddComponentParameter(685, "Wert", _parameter.Netzkanaele.HeizungWert);
						kind.AddComponentParameter(686, "Min", (double?)0d);
						kind.AddComponentParameter(687, "Nachkommastellen", (int?)2);
						kind.AddComponentParameter(688, "Einheiten", KanalEinheiten);
						kind.AddComponentParameter(689, "EinheitAuswahl", KanalEinheitIndex(_parameter.Netzkanaele.HeizungEinheit));
						kind.AddComponentParameter(690, "EinheitenName", KanalEinheitName(Resource.SIMKONF_LBL_NV_HEIZUNG));
						// The unit list reports a position, and KanalEinheitGewaehlt gets that
						// position together with the fixed channel index of this field.
						kind.AddComponentParameter(691, "EinheitAuswahlChanged",
							EventCallback.Factory.Create<int>(this, (int i) => KanalEinheitGewaehlt(0, i)));
						kind.AddComponentParameter(692, "Aktiv", !_daten.Gesperrt);
						kind.AddComponentParameter(693, "WertChanged",
							EventCallback.Factory.Create<double?>(this, (double? w) => KanalwertGesetzt(0, w)));
						kind.CloseComponent();
						kind.OpenComponent<Zahlenfeld>(695);
						kind.AddComponentParameter(696, "Bezeichnung", Resource.SIMKONF_LBL_NV_BRAUCHWASSER);
						kind.AddComponentParameter(697, "Feldname", Resource.SIMKONF_LBL_NV_BRAUCHWASSER);
						kind.AddComponentParameter(698, "Wert", _parameter.Netzkanaele.BrauchwasserWert);
						kind.AddComponentParameter(699, "Min", (double?)0d);
						kind.AddComponentParameter(700, "Nachkommastellen", (int?)2);
						kind.AddComponentParameter(701, "Einheiten", KanalEinheiten);
						kind.AddComponentParameter(702, "EinheitAuswahl", KanalEinheitIndex(_parameter.Netzkanaele.BrauchwasserEinheit));
						kind.AddComponentParameter(703, "EinheitenName", KanalEinheitName(Resource.SIMKONF_LBL_NV_BRAUCHWASSER));
						kind.AddComponentParameter(704, "EinheitAuswahlChanged",
							EventCallback.Factory.Create<int>(this, (int i) => KanalEinheitGewaehlt(1, i)));
						kind.AddComponentParameter(705, "Aktiv", !_daten.Gesperrt);
						kind.AddComponentParameter(706, "WertChanged",
							EventCallback.Factory.Create<double?>(this, (double? w) => KanalwertGesetzt(1, w)));
						kind.CloseComponent();
						kind.OpenComponent<Zahlenfeld>(708);
						kind.AddComponentParameter(709, "Bezeichnung", Resource.SIMKONF_LBL_NV_PROZESS);
						kind.AddComponentParameter(710, "Feldname", Resource.SIMKONF_LBL_NV_PROZESS);
						kind.AddComponentParameter(711, "Wert", _parameter.Netzkanaele.ProzessWert);
						kind.AddComponentParameter(712, "Min", (double?)0d);
						kind.AddComponentParameter(713, "Nachkommastellen", (int?)2);
						kind.AddComponentParameter(714, "Einheiten", KanalEinheiten);
						kind.AddComponentParameter(715, "EinheitAuswahl", KanalEinheitIndex(_parameter.Netzkanaele.ProzessEinheit));
						kind.AddComponentParameter(716, "EinheitenName", KanalEinheitName(Resource.SIMKONF_LBL_NV_PROZESS));
						kind.AddComponentParameter(717, "EinheitAuswahlChanged",
							EventCallback.Factory.Create<int>(this, (int i) => KanalEinheitGewaehlt(2, i)));
						kind.AddComponentParameter(718, "Aktiv", !_daten.Gesperrt);
						kind.AddComponentParameter(719, "WertChanged",
							EventCallback.Factory.Create<double?>(this, (double? w) => KanalwertGesetzt(2, w)));
						kind.CloseComponent();
						kind.OpenComponent<Herleitungszeile>(721);
						// The derivation text follows the stored JeKanal flag of the channels, not
						// NvJeKanalSichtbar, which chose this branch. The two flags are read
						// separately.
						kind.AddComponentParameter(722, "Text", _parameter.Netzkanaele.JeKanal
							? Resource.SIMKONF_HRL_NV_KANAL_AN
							: Resource.SIMKONF_HRL_NV_KANAL_AUS);
						kind.CloseComponent();
					}));
					// SetKey is called after the child content attribute, but it still keys the
					// open Formularraster component. Changing _netzkanalSchluessel makes Blazor
					// rebuild the three fields rather than diff them.
					builder.SetKey(_netzkanalSchluessel);
					builder.CloseComponent();
					builder.CloseElement();
				}
				// With cooling on, an extra derivation line is added under the Waerme topic,
				// outside the branch that chose the loss form, so it appears for both forms.
				if (KuehlungAn)
				{
					builder.OpenElement(723, "p");
					builder.AddAttribute(724, "class", "epos-herleitung epos-simkonfig-netz-kaelte");
					builder.AddContent(725, Resource.SIMKONF_NETZ_KAELTE_NICHT);
					builder.CloseElement();
				}
				builder.CloseElement();

				// The Strom topic appears when either the feed-in limit can be written or the
				// fleet limits are visible. Each part inside checks its own condition again.
				if (Parameter.EinspeisegrenzeSchreiben != null || FlottengrenzenSichtbar)
				{
					builder.OpenElement(726, "section");
					builder.AddAttribute(727, "class", "epos-simkonfig-thema epos-simkonfig-thema--strom");
					builder.AddAttribute(728, "aria-label", Resource.SIMKONF_PE_GRP_STROM);
					builder.OpenElement(729, "h3");
					builder.AddAttribute(730, "class", "epos-simkonfig-gruppe epos-simkonfig-themenkopf");
					builder.OpenElement(731, "span");
					builder.AddContent(732, Resource.SIMKONF_PE_GRP_STROM);
					builder.CloseElement();
					builder.OpenComponent<InfoKnopf>(734);
					builder.AddComponentParameter(735, "Schluessel", "Form_Simulation_Config_Stromnetz.btn_Help");
					builder.AddComponentParameter(736, "StandardKurztext", Resource.SIMKONF_PE_HILFE_STROM);
					builder.AddComponentParameter(737, "MitAssistent", false);
					builder.CloseComponent();
					builder.CloseElement();
					builder.OpenElement(739, "p");
					builder.AddAttribute(740, "class", "epos-simkonfig-zweck");
					builder.AddContent(741, Resource.SIMKONF_PE_ZWECK_STROM);
					builder.CloseElement();
					if (Parameter.EinspeisegrenzeSchreiben != null)
					{
						// Without a chosen PV system, a notice is shown that the limit has no
						// effect, but the limit field itself is still offered for editing.
						if (!_daten.PvGewaehlt)
						{
							builder.OpenElement(742, "p");
							builder.AddAttribute(743, "class", "epos-simkonfig-zweck epos-simkonfig-wirktnicht");
							builder.AddContent(744, Resource.SIMKONF_PE_WIRKT_PV);
							builder.CloseElement();
						}
						builder.OpenElement(745, "section");
						builder.AddAttribute(746, "class", "epos-simkonfig-bedarf epos-simkonfig-einspeisegrenze");
						builder.AddAttribute(747, "aria-label", Resource.SIMKONF_GRP_EINSPEISEGRENZE);
						builder.OpenComponent<Formularraster>(748);
						builder.AddComponentParameter(749, "Einspaltig", true);
						builder.AddAttribute(750, "KindInhalt", new RenderFragment(kind =>
						{
							kind.OpenComponent<Zahlenfeld>(751);
							kind.AddComponentParameter(752, "Bezeichnung", Resource.SIMKONF_LBL_EINSPEISEGRENZE);
							kind.AddComponentParameter(753, "Wert", Einspeisegrenze.Wert);
							kind.AddComponentParameter(754, "Einheiten", Einspeiseeinheiten);
							// The unit index is 1 when the limit is stored in percent and 0
							// otherwise. A change goes to EinspeisegrenzeEinheitGewaehlt while the
							// value goes to EinspeisegrenzeWertGesetzt, so value and unit are set
							// by separate calls.
							kind.AddComponentParameter(755, "EinheitAuswahl", Einspeisegrenze.InProzent ? 1 : 0);
							kind.AddComponentParameter(756, "EinheitenName", Resource.SIMKONF_LBL_EINSPEISEGRENZE_EINHEIT);
							kind.AddComponentParameter(757, "EinheitAuswahlChanged",
								EventCallback.Factory.Create<int>(this, (int i) => EinspeisegrenzeEinheitGewaehlt(i)));
							kind.AddComponentParameter(758, "Min", (double?)0d);
							kind.AddComponentParameter(759, "Platzhalter", Resource.SIMKONF_EINSPEISEGRENZE_LEER);
							kind.AddComponentParameter(760, "Aktiv", !_daten.Gesperrt);
							kind.AddComponentParameter(761, "WertChanged", EventCallback.Factory.Create<double?>(this, EinspeisegrenzeWertGesetzt));
							kind.CloseComponent();
							kind.OpenComponent<Herleitungszeile>(763);
							kind.AddComponentParameter(764, "Text", Resource.SIMKONF_HRL_EINSPEISEGRENZE);
							kind.CloseComponent();
						}));
						builder.SetKey(_einspeisegrenzeSchluessel);
						builder.CloseComponent();
						builder.CloseElement();
					}
					if (FlottengrenzenSichtbar)
					{
						builder.OpenElement(765, "div");
						builder.AddAttribute(766, "class", "epos-simkonfig-flottengrenzen");
						builder.OpenElement(767, "p");
						builder.AddAttribute(768, "class", "epos-simkonfig-flottengrenzen-zeile");
						builder.AddContent(769, FlottengrenzenZeile);
						builder.CloseElement();
						builder.OpenElement(771, "p");
						builder.AddAttribute(772, "class", "epos-herleitung");
						builder.AddContent(773, Resource.SIMKONF_NETZ_FLOTTE_HRL);
						builder.CloseElement();
						// The fleet limit button uses the same handler and label as the
						// Stromspeicher sizing button in the storage column. It is disabled for a
						// non-positive IdProjekt.
						builder.OpenElement(775, "button");
						builder.AddAttribute(776, "type", "button");
						builder.AddAttribute(777, "class", "epos-knopf epos-simkonfig-flottengrenzen-knopf");
						builder.AddAttribute(778, "disabled", IdProjekt <= 0);
						builder.AddAttribute(779, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StromspeicherAuslegungOeffnen));
						builder.AddContent(780, BtnStromspeicherAuslegen);
						builder.CloseElement();
						builder.CloseElement();
					}
					builder.CloseElement();
				}
				builder.CloseElement();
				builder.CloseElement();
				// The network save bar sits inside the netze fieldset, so it follows the lock like
				// the Brauchwasser and Gebaeude bars.
				builder.AddContent(782, KonfigSpeichernLeiste(ORT_NETZE));
				builder.CloseElement();

				// The clear confirmation is open while _nvLeerenFrage is true and starts on No.
				// Its nullable answer goes to NvLeerenBeantwortet. It is built inside the network
				// branch, so it exists only while that section does.
				builder.OpenComponent<Rueckfrage>(783);
				builder.AddComponentParameter(784, "Offen", _nvLeerenFrage);
				builder.AddComponentParameter(785, "TitelText", Resource.SIMKONF_PE_NV_LEEREN_TITEL);
				builder.AddComponentParameter(786, "Frage", NvLeerenFrage);
				builder.AddComponentParameter(787, "VorgabeNein", true);
				builder.AddComponentParameter(788, "JaText", Resource.SIMKONF_PE_NV_LEEREN_JA);
				builder.AddComponentParameter(789, "NeinText", Resource.SIMKONF_PE_NV_LEEREN_NEIN);
				builder.AddComponentParameter(790, "Beantwortet", EventCallback.Factory.Create<bool?>(this, NvLeerenBeantwortet));
				builder.CloseComponent();
			}
		}

		// Ueberlagerungen
		builder.OpenComponent<Ueberlagerung>(791);
		// The overlays are built even while the Brauchwasser sheet is open. _ebene1 holds one
		// Editor value, so at most one of the level-1 editors that test it can match.
		builder.AddComponentParameter(792, "Offen", _ebene1 == Editor.Quellenwahl);
		builder.AddComponentParameter(793, "Titel", QuellenwahlTitel);
		builder.AddComponentParameter(794, "Geschlossen", EventCallback.Factory.Create(this, Ebene1Schliessen));
		builder.AddAttribute(795, "KindInhalt", new RenderFragment(kind =>
		{
			kind.OpenElement(796, "div");
			kind.AddAttribute(797, "class", "epos-simkonfig-quellenwahl");
			kind.AddAttribute(798, "role", "group");
			kind.AddAttribute(799, "aria-label", QuellenwahlTitel);
			// Each source type becomes a button whose class comes from Quellenklasse. Only the
			// type equal to _quelleTypJetzt is marked pressed, and a click passes that type's Wert
			// to QuelleGewaehlt.
			foreach (var typ in _quellentypen)
			{
				kind.OpenElement(800, "button");
				kind.AddAttribute(801, "type", "button");
				kind.AddAttribute(802, "class", Quellenklasse(typ.Wert));
				kind.AddAttribute(803, "aria-pressed", typ.Wert == _quelleTypJetzt ? "true" : "false");
				kind.AddAttribute(804, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => QuelleGewaehlt(typ.Wert)));
				kind.AddContent(805, typ.Text);
				kind.CloseElement();
			}
			kind.CloseElement();
		}));
		builder.CloseComponent();

		// The priority and constant prompts share _wertFrage and _wertVorgabe. That works because
		// _ebene1 can select only one of them at a time, so the shared fields always belong to the
		// open prompt.
		builder.OpenComponent<WertAbfrage>(807);
		builder.AddComponentParameter(808, "Offen", _ebene1 == Editor.WpPrioritaet);
		builder.AddComponentParameter(809, "TitelText", PrioTitel);
		builder.AddComponentParameter(810, "Beschriftung", _wertFrage);
		builder.AddComponentParameter(811, "Vorgabe", _wertVorgabe);
		builder.AddComponentParameter(812, "Beantwortet", EventCallback.Factory.Create<double?>(this, PrioBeantwortet));
		builder.CloseComponent();

		builder.OpenComponent<WertAbfrage>(814);
		builder.AddComponentParameter(815, "Offen", _ebene1 == Editor.QuelleKonstant);
		builder.AddComponentParameter(816, "TitelText", KonstantTitel);
		builder.AddComponentParameter(817, "Beschriftung", _wertFrage);
		builder.AddComponentParameter(818, "Vorgabe", _wertVorgabe);
		builder.AddComponentParameter(819, "Beantwortet", EventCallback.Factory.Create<double?>(this, KonstantBeantwortet));
		builder.CloseComponent();

		builder.OpenComponent<Rueckfrage>(821);
		builder.AddComponentParameter(822, "Offen", _ebene1 == Editor.QuelleCsvFrage);
		builder.AddComponentParameter(823, "TitelText", CsvTitel);
		builder.AddComponentParameter(824, "Frage", _csvFrage);
		builder.AddComponentParameter(825, "JaText", CsvJaText);
		builder.AddComponentParameter(826, "NeinText", CsvNeinText);
		builder.AddComponentParameter(827, "Beantwortet", EventCallback.Factory.Create<bool?>(this, CsvBeantwortet));
		builder.CloseComponent();

		// The Betriebsmodus overlay needs both _gaben1 and the matching level. Unlike Quellenwahl,
		// it is left out of the tree entirely when closed, so Blazor disposes the dialog and a new
		// instance starts on the next opening.
		if (_gaben1 != null && _ebene1 == Editor.Betriebsmodus)
		{
			builder.OpenComponent<Ueberlagerung>(828);
			builder.AddComponentParameter(829, "Offen", true);
			builder.AddComponentParameter(830, "Titel", ModusTitel);
			builder.AddComponentParameter(831, "Geschlossen", EventCallback.Factory.Create(this, Ebene1Schliessen));
			builder.AddAttribute(832, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<BetriebsmodusDialog>(833);
				kind.AddMultipleAttributes(834, _gaben1);
				kind.AddComponentParameter(835, "TitelAnzeigen", false);
				kind.AddComponentParameter(836, "Geschlossen", EventCallback.Factory.Create<string>(this, ModusFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		if (_gaben1 != null && _ebene1 == Editor.Waermesenke)
		{
			builder.OpenComponent<Ueberlagerung>(837);
			builder.AddComponentParameter(838, "Offen", true);
			builder.AddComponentParameter(839, "Titel", SenkeTitel);
			builder.AddComponentParameter(840, "Geschlossen", EventCallback.Factory.Create(this, Ebene1Schliessen));
			builder.AddAttribute(841, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<WaermesenkeDialog>(842);
				kind.AddMultipleAttributes(843, _gaben1);
				kind.AddComponentParameter(844, "TitelAnzeigen", false);
				kind.AddComponentParameter(845, "Geschlossen", EventCallback.Factory.Create<WaermesenkeErgebnis>(this, SenkeFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		// The component editor needs _konfigWerte in addition to the level. Its title comes from
		// _konfigTitel, and its close button, like the other level-1 overlays, calls
		// Ebene1Schliessen.
		if (_konfigWerte != null && _ebene1 == Editor.Komponentenkonfig)
		{
			builder.OpenComponent<Ueberlagerung>(846);
			builder.AddComponentParameter(847, "Offen", true);
			builder.AddComponentParameter(848, "Titel", _konfigTitel);
			builder.AddComponentParameter(849, "Geschlossen", EventCallback.Factory.Create(this, Ebene1Schliessen));
			// Kopfnachsatz puts the calculation help next to the overlay title, using the same key
			// and fallback text as the help button in the generator list.
			builder.AddAttribute(850, "Kopfnachsatz", new RenderFragment(kopf =>
			{
				kopf.OpenElement(851, "span");
				kopf.AddAttribute(852, "class", "epos-ueberlagerung-kopfhilfe");
				kopf.OpenComponent<InfoKnopf>(853);
				kopf.AddComponentParameter(854, "Schluessel", HilfeSchluesselBerechnung);
				kopf.AddComponentParameter(855, "StandardKurztext", HilfeKurztextBerechnung);
				kopf.CloseComponent();
				kopf.CloseElement();
			}));
			builder.AddAttribute(856, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<KomponentenKonfigurationDialog>(857);
				kind.AddComponentParameter(858, "TitelAnzeigen", false);
				kind.AddComponentParameter(859, "Komponente", _konfigArt);
				kind.AddComponentParameter(860, "Werte", _konfigWerte);
				kind.AddComponentParameter(861, "Anlage", _konfigAnlage);
				kind.AddComponentParameter(862, "Traegerkatalog", _konfigKatalog);
				kind.AddComponentParameter(863, "Kuehlung", _konfigKuehlung);
				kind.AddComponentParameter(864, "Kopplung", _konfigKopplung);
				// While locked, the dialog is still shown but receives NurLesen, so the
				// configuration can be viewed without editing.
				kind.AddComponentParameter(865, "NurLesen", _daten.Gesperrt);
				kind.AddComponentParameter(866, "Geschlossen", EventCallback.Factory.Create<bool>(this, KonfigFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		// The Kaeltemaschine overlay does not depend on _ebene1. It appears whenever both
		// _kmArbeit and _kmGaben are set. Its title, message and close handler are shared with the
		// heat pump cooling overlay below.
		if (_kmArbeit != null && _kmGaben != null)
		{
			builder.OpenComponent<Ueberlagerung>(867);
			builder.AddComponentParameter(868, "Offen", true);
			builder.AddComponentParameter(869, "Titel", _kaelteTitel);
			builder.AddComponentParameter(870, "Geschlossen", EventCallback.Factory.Create(this, KaelteKonfigSchliessen));
			builder.AddAttribute(871, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenElement(872, "div");
				kind.AddAttribute(873, "class", "epos-dialog epos-simkonfig-kaelte-konfig epos-simkonfig-kaelte-km");
				if (_kaelteMeldung.Length > 0)
				{
					kind.OpenComponent<Warnbanner>(874);
					kind.AddComponentParameter(875, "Stufe", WarnStufe.Warnung);
					kind.AddComponentParameter(876, "Text", _kaelteMeldung);
					kind.CloseComponent();
				}
				// The machine form edits _kmArbeit, and the SpeichernLeiste reports OK or cancel
				// as a bool to KaeltemaschineKonfigFertig. OK is not allowed while the page is
				// locked, and the form's Aktiv follows the same flag.
				kind.OpenComponent<KaeltemaschineKonfiguration>(877);
				kind.AddComponentParameter(878, "Daten", _kmArbeit);
				kind.AddComponentParameter(879, "Stromtraeger", _kmGaben.Stromtraeger);
				kind.AddComponentParameter(880, "ProjektStromtraeger", _kmGaben.ProjektStromtraeger);
				kind.AddComponentParameter(881, "AnlagenJeKopie", _kaelteAnlagenJeKopie);
				kind.AddComponentParameter(882, "GeraetZeigen", true);
				kind.AddComponentParameter(883, "Rueckkuehlung", _kmGaben.Rueckkuehlung);
				kind.AddComponentParameter(884, "Kopplung", _kmGaben.Kopplung);
				kind.AddComponentParameter(885, "Sorption", _kmGaben.Sorption);
				kind.AddComponentParameter(886, "Aktiv", !_daten.Gesperrt);
				kind.CloseComponent();
				kind.OpenComponent<SpeichernLeiste>(888);
				kind.AddComponentParameter(889, "OkText", Resource.ALLG_BTN_OK);
				kind.AddComponentParameter(890, "AbbrechenText", Resource.ALLG_BTN_ABBRECHEN);
				kind.AddComponentParameter(891, "OkErlaubt", !_daten.Gesperrt);
				kind.AddComponentParameter(892, "Ergebnis", EventCallback.Factory.Create<bool>(this, KaeltemaschineKonfigFertig));
				kind.CloseComponent();
				kind.CloseElement();
			}));
			builder.CloseComponent();
		}

		// The heat pump cooling overlay needs both _wpKuehlArbeit and _wpKuehlGaben. Its OK or
		// cancel goes to WpKuehlKonfigFertig, and closing through the frame calls
		// KaelteKonfigSchliessen, as the machine overlay does.
		if (_wpKuehlArbeit != null && _wpKuehlGaben != null)
		{
			builder.OpenComponent<Ueberlagerung>(893);
			builder.AddComponentParameter(894, "Offen", true);
			builder.AddComponentParameter(895, "Titel", _kaelteTitel);
			builder.AddComponentParameter(896, "Geschlossen", EventCallback.Factory.Create(this, KaelteKonfigSchliessen));
			builder.AddAttribute(897, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenElement(898, "div");
				kind.AddAttribute(899, "class", "epos-dialog epos-simkonfig-kaelte-konfig epos-simkonfig-kaelte-wp");
				if (_kaelteMeldung.Length > 0)
				{
					kind.OpenComponent<Warnbanner>(900);
					kind.AddComponentParameter(901, "Stufe", WarnStufe.Warnung);
					kind.AddComponentParameter(902, "Text", _kaelteMeldung);
					kind.CloseComponent();
				}
				kind.OpenElement(903, "div");
				kind.AddAttribute(904, "class", "epos-wp-konfiguration");
				kind.OpenComponent<Formularraster>(905);
				kind.AddComponentParameter(906, "Einspaltig", true);
				kind.AddAttribute(907, "KindInhalt", new RenderFragment(raster =>
				{
					raster.OpenComponent<WaermepumpeKuehlbetriebGruppe>(908);
					raster.AddComponentParameter(909, "Daten", _wpKuehlArbeit);
					raster.AddComponentParameter(910, "Kuehlung", _wpKuehlGaben);
					raster.AddComponentParameter(911, "Aktiv", !_daten.Gesperrt);
					raster.CloseComponent();
				}));
				kind.CloseComponent();
				kind.CloseElement();
				kind.OpenComponent<SpeichernLeiste>(913);
				kind.AddComponentParameter(914, "OkText", Resource.ALLG_BTN_OK);
				kind.AddComponentParameter(915, "AbbrechenText", Resource.ALLG_BTN_ABBRECHEN);
				kind.AddComponentParameter(916, "OkErlaubt", !_daten.Gesperrt);
				kind.AddComponentParameter(917, "Ergebnis", EventCallback.Factory.Create<bool>(this, WpKuehlKonfigFertig));
				kind.CloseComponent();
				kind.CloseElement();
			}));
			builder.CloseComponent();
		}

		// The storage management overlay opens for Editor.Pufferverwaltung when _pufferEinstieg is
		// set. Its Gaben become the dialog's parameters. Closing through the frame reports false,
		// and the dialog reports its own bool to VerwaltungBeendet.
		if (_pufferEinstieg is not null && _ebene1 == Editor.Pufferverwaltung)
		{
			builder.OpenComponent<Ueberlagerung>(918);
			builder.AddComponentParameter(919, "Offen", true);
			builder.AddComponentParameter(920, "Titel", VerwaltungTitel);
			builder.AddComponentParameter(921, "Zusatzklasse", "epos-ueberlagerung--breit");
			builder.AddComponentParameter(922, "Geschlossen", EventCallback.Factory.Create(this, () => VerwaltungBeendet(false)));
			builder.AddAttribute(923, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<PufferspeicherDialog>(924);
				kind.AddMultipleAttributes(925, _pufferEinstieg.Gaben);
				kind.AddComponentParameter(926, "TitelAnzeigen", false);
				kind.AddComponentParameter(927, "Geschlossen", EventCallback.Factory.Create<bool>(this, VerwaltungBeendet));
				// The reference capture stores the created PufferspeicherDialog in _pufferDialog.
				// Blazor assigns it when the renderer instantiates the component after this method
				// returns, so it is not yet set during the render pass that first opens the
				// overlay.
				kind.AddComponentReferenceCapture(928, dialog => _pufferDialog = (PufferspeicherDialog)dialog);
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		// The level-2 editors test _ebene2 and _gaben2, independent of _ebene1. They are written
		// after the level-1 overlays, so they come later in document order.
		if (_gaben2 != null && _ebene2 == Editor.QuellePuffer)
		{
			builder.OpenComponent<Ueberlagerung>(929);
			builder.AddComponentParameter(930, "Offen", true);
			builder.AddComponentParameter(931, "Titel", QuellePufferTitel);
			builder.AddComponentParameter(932, "Geschlossen", EventCallback.Factory.Create(this, Ebene2Schliessen));
			builder.AddAttribute(933, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<QuellePufferspeicherDialog>(934);
				kind.AddMultipleAttributes(935, _gaben2);
				kind.AddComponentParameter(936, "TitelAnzeigen", false);
				kind.AddComponentParameter(937, "Geschlossen",
					EventCallback.Factory.Create<QuellePufferspeicherDaten>(this, QuellePufferFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		if (_gaben2 != null && _ebene2 == Editor.Quellprofil)
		{
			builder.OpenComponent<Ueberlagerung>(938);
			builder.AddComponentParameter(939, "Offen", true);
			builder.AddComponentParameter(940, "Titel", QuellprofilTitel);
			builder.AddComponentParameter(941, "Geschlossen", EventCallback.Factory.Create(this, Ebene2Schliessen));
			builder.AddAttribute(942, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<QuellprofilDialog>(943);
				kind.AddMultipleAttributes(944, _gaben2);
				kind.AddComponentParameter(945, "TitelAnzeigen", false);
				kind.AddComponentParameter(946, "Geschlossen", EventCallback.Factory.Create<int?>(this, QuellprofilFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		if (_gaben2 != null && _ebene2 == Editor.QuelleErdreich)
		{
			builder.OpenComponent<Ueberlagerung>(947);
			builder.AddComponentParameter(948, "Offen", true);
			builder.AddComponentParameter(949, "Titel", ErdreichTitel);
			// Closing the Erdreich overlay through its frame calls ErdreichFertig with null. That
			// is the same handler that receives the dialog's QuelleErdreichDaten, so a null
			// argument stands for closing without a result.
			builder.AddComponentParameter(950, "Geschlossen", EventCallback.Factory.Create(this, () => ErdreichFertig(null)));
			builder.AddAttribute(951, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<QuelleErdreichDialog>(952);
				kind.AddMultipleAttributes(953, _gaben2);
				kind.AddComponentParameter(954, "TitelAnzeigen", false);
				kind.AddComponentParameter(955, "Geschlossen",
					EventCallback.Factory.Create<QuelleErdreichDaten>(this, ErdreichFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		// The building catalogue opens whenever _gebaeudeGaben is set, with a wide frame and no
		// frame head. Closing the frame reports false to GebaeudedialogFertig, and the dialog
		// passes its own bool.
		if (_gebaeudeGaben != null)
		{
			builder.OpenComponent<Ueberlagerung>(956);
			builder.AddComponentParameter(957, "Offen", true);
			builder.AddComponentParameter(958, "Titel", Resource.SIMKONF_GEB_TITEL_DIALOG);
			builder.AddComponentParameter(959, "Zusatzklasse", "epos-ueberlagerung--breit");
			builder.AddComponentParameter(960, "KopfAusblenden", true);
			builder.AddComponentParameter(961, "Geschlossen", EventCallback.Factory.Create(this, () => GebaeudedialogFertig(false)));
			builder.AddAttribute(962, "KindInhalt", new RenderFragment(kind =>
			{
				kind.OpenComponent<GebaeudeKatalogDialog>(963);
				kind.AddMultipleAttributes(964, _gebaeudeGaben);
				kind.AddComponentParameter(965, "Geschlossen", EventCallback.Factory.Create<bool>(this, GebaeudedialogFertig));
				kind.CloseComponent();
			}));
			builder.CloseComponent();
		}

		// This closes the root div opened at the start, after all overlays, so the overlays sit
		// inside the page's root element.
		builder.CloseElement();
	}
}
