/*
 * Renders one conditioning card as a Blazor component: a locked card shows only its lock reason,
 * an open card shows the base value or a note for a weekly entry, the optional personal time
 * window, the standard-week grid, the period list, and the optional holiday and time-structure
 * buttons. It keeps no calendar copy of its own: every read goes through
 * Bearbeitung.Kalender(Groesse), and every input handler first writes through a Bearbeitung method
 * and then raises Geaendert so the parent re-renders. The only local state is the unsaved
 * time-window inputs (_tage, _von, _bis, _fensterwert), the cached grid texts in _raster, and the
 * carpet picture. OnParametersSet recomputes the carpet picture when Vorschauschluessel changes:
 * immediately the first time, and after EntprellungMs on later changes. A newer change cancels a
 * pending delayed run.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Inhalt einer Felderkarte der Konditionierung, also die Angaben einer Groesse:
/// der Grundwert oder die Standardwoche, die Periodenliste und, wo sie gelten, das
/// persoenliche Zeitfenster sowie Feiertage und eine Zeitstruktur.
/// </summary>
/// <remarks>
/// <para>
/// Er haelt keinen Zustand der Berechnung: <see cref="Bearbeitung"/> haelt den
/// Kalender der <see cref="Groesse"/> und aendert ihn bei jeder Eingabe, dies hier
/// stellt ihn bloss dar.
/// </para>
/// <para>
/// Der Teppichbildabschnitt zeigt das Teppichbild der Groesse als Diagramm. Es wird
/// nach einer Aenderung entprellt neu berechnet.
/// </para>
/// </remarks>
public class KalenderkarteInhalt : ComponentBase, IDisposable
{
	// --- Parameter ---------------------------------------------------------

	/// <summary>Bearbeitung der Konditionierung, die die Kalender haelt und aendert.</summary>
	[Parameter, EditorRequired]
	public KonditionierungBearbeitung? Bearbeitung { get; set; }

	/// <summary>Groesse, deren Kalender die Karte zeigt.</summary>
	[Parameter]
	public KonditionierungGroesse Groesse { get; set; }

	/// <summary>
	/// Grund, der die Karte sperrt, <c>null</c> wenn sie frei ist. Im Lesemodus ist
	/// die Karte nie gesperrt.
	/// </summary>
	private string? Sperre => Lesemodus ? null : Bearbeitung!.Kartensperre(Groesse);

	/// <summary>Lesefassung der Karte.</summary>
	[Parameter]
	public bool Lesemodus { get; set; }

	/// <summary>Wird nach jeder Aenderung des Kalenders gerufen.</summary>
	[Parameter]
	public EventCallback Geaendert { get; set; }

	/// <summary>Fehlerzustand des Wochenrasters, an den Traeger weitergereicht.</summary>
	[Parameter]
	public EventCallback<(string Bannerzeile, bool Sichtbar)> FehlerZustand { get; set; }

	/// <summary>Meldung, dass eine Eingabe nicht geht, mit ihrem Grund.</summary>
	[Parameter]
	public EventCallback<string> Verweigert { get; set; }

	/// <summary>
	/// Texte der Periodenliste, je Sprache vom Aufrufer hineingegeben. Bleiben sie
	/// weg, wird hier deutsch angezeigt.
	/// </summary>
	[Parameter] public KonditionierungTexte Texte { get; set; } = new KonditionierungTexte();

	/// <summary>
	/// Texte des Wochenrasters fuer die Standardwoche, je Sprache vom Aufrufer.
	/// Bleiben sie weg, wird hier deutsch angezeigt.
	/// </summary>
	[Parameter] public WochenrasterTexte Rastertexte { get; set; } = new WochenrasterTexte();

	// --- Inhalt ------------------------------------------------------------

	protected override void BuildRenderTree(RenderTreeBuilder r)
	{
		// The root div is always emitted, even for a locked card. data-groesse carries the numeric
		// enum value, so each card can be told apart in the markup.
		r.OpenElement(0, "div");
		r.AddAttribute(1, "class", "epos-kond-inhalt");
		r.AddAttribute(2, "data-groesse", (int)Groesse);

		// Gesperrt zeigt die Karte nur den Grund, die Angaben entfallen.
		string? sperre = Sperre;
		// Locking only replaces the data sections. The carpet-picture section further down sits
		// outside this if/else, so it can still appear under a lock reason.
		if (sperre != null)
		{
			r.OpenElement(3, "p");
			r.AddAttribute(4, "class", "epos-leisezeile epos-kond-inhalt-grund");
			r.AddContent(5, sperre);
			r.CloseElement();
		}
		else
		{
			// Kalender is null when Bearbeitung has no calendar for this Groesse. The
			// null-conditional access then yields null and the note paragraph is skipped.
			string? vermerk = Kalender?.Vermerk;

			if (vermerk != null && vermerk.Length > 0)
			{
				r.OpenElement(6, "p");
				r.AddAttribute(7, "class", "epos-leisezeile epos-kond-vermerk");
				// Texte.TextVermerk is a format string with the note text inserted at {0},
				// formatted in the current UI culture.
				r.AddContent(8, string.Format(CultureInfo.CurrentCulture, Texte.TextVermerk, vermerk));
				r.CloseElement();
			}
			r.OpenElement(9, "section");
			r.AddAttribute(10, "class", "epos-kond-abschnitt epos-kond-grundangabe");
			r.AddAttribute(11, "aria-label", Texte.LabelGrundangabe);
			r.OpenElement(12, "h4");
			r.AddAttribute(13, "class", "epos-kond-abschnitt-titel");
			r.AddContent(14, Texte.LabelGrundangabe);
			r.CloseElement();

			// A null calendar makes this comparison false, so the number field is shown with
			// Grundwert null, i.e. an empty field.
			if (Kalender?.Angabe == KonditionierungAngabe.Woche)
			{
				// Bei Wochenangabe steht statt des Grundwerts ein Hinweis.
				r.OpenElement(15, "p");
				r.AddAttribute(16, "class", "epos-leisezeile epos-kond-grundangabe-woche");
				r.AddContent(17, Texte.TextGrundangabeWoche);
				r.CloseElement();
			}
			else
			{
				r.OpenComponent<Formularraster>(18);
				// Formularraster takes its fields as a child RenderFragment. The inner builder
				// writes into the child component's own tree.
				r.AddAttribute(19, "KindInhalt", (RenderFragment)(__builder2 => {
					__builder2.OpenComponent<Zahlenfeld>(20);
					__builder2.AddComponentParameter(21, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelGrundangabe));
					__builder2.AddComponentParameter(22, "Einheit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Einheit));
					__builder2.AddComponentParameter(23, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Minimum));
					__builder2.AddComponentParameter(24, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Maximum));
					__builder2.AddComponentParameter(25, "AusText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.ZelleAus));
					// Grundwert maps the Aus entry to NaN. AusText is passed alongside it for that
					// state.
					__builder2.AddComponentParameter(26, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Grundwert));
					// Edits go to GrundangabeGeaendert. Because the callback is bound to this
					// component, the card re-renders after the handler completes.
					__builder2.AddComponentParameter(27, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, GrundangabeGeaendert)));
					__builder2.CloseComponent();
				}));
				r.CloseComponent();
				r.AddMarkupContent(28, "\r\n                ");
				r.OpenElement(29, "p");
				r.AddAttribute(30, "class", "epos-leisezeile");
				r.AddContent(31, Texte.HinweisGrundangabe);
				r.CloseElement();
			}
			r.CloseElement();

			// Das persoenliche Zeitfenster, nur wo die Bearbeitung es bietet.
			if (Bearbeitung!.Bietet(KonditionierungHandlung.Zeitfenster))
			{
				// Read once so that the button's aria-disabled, its title and the click handler
				// all use the same reason within this render.
				string? fenstergrund = Fenstergrund;

				r.OpenElement(32, "section");
				r.AddAttribute(33, "class", "epos-kond-abschnitt epos-kond-zeitfenster");
				r.AddAttribute(34, "aria-label", Texte.LabelZeitfenster);
				r.OpenElement(35, "h4");
				r.AddAttribute(36, "class", "epos-kond-abschnitt-titel");
				r.AddContent(37, Texte.LabelZeitfenster);
				r.CloseElement();
				r.AddMarkupContent(38, "\r\n                ");
				r.OpenElement(39, "div");
				r.AddAttribute(40, "class", "epos-kond-tage");
				r.AddAttribute(41, "role", "group");
				r.AddAttribute(42, "aria-label", Texte.LabelZeitfensterTage);
				// Seven day buttons, indices 0 to 6, matching the _tage set and the
				// Raster.Tagesnamen entries.
				for (int index = 0; index < 7; index++)
				{
					// Copies the loop counter because a C# for-loop variable is shared by all
					// iterations. Without the copy, every click closure would see index == 7 after
					// the loop.
					int tag = index;
					bool gewaehlt = _tage.Contains(tag);

					r.OpenElement(43, "button");
					r.AddAttribute(44, "type", "button");
					// The selected modifier class is appended only for days in _tage, and
					// aria-pressed mirrors the same state.
					r.AddAttribute(45, "class", "epos-knopf epos-kond-tag " + (gewaehlt ? "epos-knopf--gewaehlt" : ""));
					r.AddAttribute(46, "aria-pressed", gewaehlt ? "true" : "false");
					r.AddAttribute(47, "data-tag", tag);
					// Toggling only changes _tage. The EventCallback bound to this component
					// triggers the re-render that refreshes the pressed state and Fenstergrund.
					r.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
						() => TagUmschalten(tag)));
					r.AddContent(49, Raster.Tagesnamen[tag]);
					r.CloseElement();
				}
				r.CloseElement();
				r.AddMarkupContent(50, "\r\n                ");
				r.OpenComponent<Formularraster>(51);
				r.AddAttribute(52, "KindInhalt", (RenderFragment)(__builder2 => {
					__builder2.OpenComponent<Ganzzahlfeld>(53);
					__builder2.AddComponentParameter(54, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelZeitfensterVon));
					__builder2.AddComponentParameter(55, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(0));
					// The start hour ranges from 0 to 23 and the end hour from 1 to 24 further
					// below. For example, 8 to 17 enters a window from eight to seventeen o'clock.
					__builder2.AddComponentParameter(56, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(23));
					__builder2.AddComponentParameter(57, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_von));
					// Only the local field is updated here. Nothing reaches Bearbeitung until the
					// enter button is clicked.
					__builder2.AddComponentParameter(58, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, (int? w) => _von = w)));
					__builder2.CloseComponent();
					__builder2.AddMarkupContent(59, "\r\n                        ");
					__builder2.OpenComponent<Ganzzahlfeld>(60);
					__builder2.AddComponentParameter(61, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelZeitfensterBis));
					__builder2.AddComponentParameter(62, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(1));
					__builder2.AddComponentParameter(63, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(24));
					__builder2.AddComponentParameter(64, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_bis));
					__builder2.AddComponentParameter(65, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, (int? w) => _bis = w)));
					__builder2.CloseComponent();
					__builder2.AddMarkupContent(66, "\r\n                        ");
					__builder2.OpenComponent<Zahlenfeld>(67);
					__builder2.AddComponentParameter(68, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelZeitfensterWert));
					__builder2.AddComponentParameter(69, "Einheit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Einheit));
					__builder2.AddComponentParameter(70, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Minimum));
					__builder2.AddComponentParameter(71, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Maximum));
					__builder2.AddComponentParameter(72, "AusText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.ZelleAus));
					__builder2.AddComponentParameter(73, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_fensterwert));
					// _fensterwert may become NaN through the off state. ZeitfensterEintragen
					// turns NaN into a null value for the window.
					__builder2.AddComponentParameter(74, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, (double? w) => _fensterwert = w)));
					__builder2.CloseComponent();
				}));
				r.CloseComponent();
				r.AddMarkupContent(75, "\r\n                ");
				r.OpenElement(76, "div");
				r.AddAttribute(77, "class", "epos-zeilenknoepfe");
				r.OpenElement(78, "button");
				r.AddAttribute(79, "type", "button");
				r.AddAttribute(80, "class", "epos-knopf epos-kond-zeitfenster-eintragen");
				// In Blazor a null attribute value omits the attribute, so aria-disabled appears
				// only when a reason exists. The button stays clickable, and a click reports the
				// reason instead.
				r.AddAttribute(81, "aria-disabled", fenstergrund == null ? null : "true");
				// With a blocking reason, the tooltip shows that reason; otherwise it shows the
				// general time-window hint.
				r.AddAttribute(82, "title", fenstergrund ?? Texte.HinweisZeitfenster);
				r.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
					() => ZeitfensterEintragen(fenstergrund)));
				r.AddContent(84, Texte.KnopfZeitfenster);
				r.CloseElement();
				r.CloseElement();
				r.AddMarkupContent(85, "\r\n                ");
				r.OpenElement(86, "p");
				r.AddAttribute(87, "class", "epos-leisezeile");
				r.AddContent(88, Texte.HinweisZeitfenster);
				r.CloseElement();
				r.CloseElement();
			}

			// Standardwocheabschnitt.
			r.OpenElement(89, "section");
			r.AddAttribute(90, "class", "epos-kond-abschnitt epos-kond-woche");
			r.AddAttribute(91, "aria-label", Texte.LabelStandardwoche);
			r.OpenElement(92, "h4");
			r.AddAttribute(93, "class", "epos-kond-abschnitt-titel");
			r.AddContent(94, Texte.LabelStandardwoche);
			r.CloseElement();
			r.AddMarkupContent(95, "\r\n            ");
			r.OpenComponent<Wochenraster>(96);
			// Woche is non-null only for a weekly entry holding exactly 168 values. In every other
			// case the grid receives null.
			r.AddAttribute(97, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double[]?>(Woche));
			r.AddAttribute(98, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double[]?>>(EventCallback.Factory.Create<double[]?>(this, WocheGeaendert)));
			// Vorgabe is the default week that Bearbeitung derives for this Groesse. The grid
			// receives it alongside the actual week.
			r.AddAttribute(99, "Vorgabe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<double>?>((IReadOnlyList<double>)Bearbeitung!.Grundangabewoche(Groesse)));
			r.AddAttribute(100, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Minimum));
			r.AddAttribute(101, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Maximum));
			r.AddAttribute(102, "Einheit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Einheit));
			r.AddAttribute(103, "MitAus", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
			r.AddAttribute(104, "Umbrechend", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
			// Appends the numeric Groesse, so cards for different quantities get distinct element
			// ids, e.g. kond-woche-2.
			r.AddAttribute(105, "Kennung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("kond-woche-" + ((int)Groesse).ToString()));
			// Raster is rebuilt only when Rastertexte or Texte is replaced by a new instance.
			// Otherwise the cached object is reused across renders.
			r.AddAttribute(106, "Texte", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WochenrasterTexte>(Raster));
			// Forwards the grid's error state straight to the parent's FehlerZustand callback
			// without inspecting it.
			r.AddAttribute(107, "FehlerZustand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<(string Bannerzeile, bool Sichtbar)>>(EventCallback.Factory.Create<(string Bannerzeile, bool Sichtbar)>(this, FehlerZustand)));
			r.CloseComponent();
			r.CloseElement();

			// Periodenliste.
			r.OpenElement(108, "section");
			r.AddAttribute(109, "class", "epos-kond-abschnitt epos-kond-periodenabschnitt");
			r.AddAttribute(110, "aria-label", Texte.LabelPerioden);
			r.OpenElement(111, "h4");
			r.AddAttribute(112, "class", "epos-kond-abschnitt-titel");
			r.AddContent(113, Texte.LabelPerioden);
			r.CloseElement();
			r.AddMarkupContent(114, "\r\n            ");
			r.OpenComponent<Periodenliste>(115);
			// Without a calendar the list gets a fresh empty list, so it always receives a
			// non-null sequence.
			r.AddAttribute(116, "Perioden", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<KonditionierungPeriode>>((IReadOnlyList<KonditionierungPeriode>)((IReadOnlyList<KonditionierungPeriode>)(Kalender?.Perioden ?? new List<KonditionierungPeriode>()))));
			r.AddAttribute(117, "Texte", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<KonditionierungTexte>(Texte));
			r.AddAttribute(118, "Wochentage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<string>>((IReadOnlyList<string>)Raster.Tagesnamen));
			r.AddAttribute(119, "Feiertagsregeln", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<KonditionierungFeiertag>>((IReadOnlyList<KonditionierungFeiertag>)Bearbeitung!.Feiertagsregeln));
			r.AddAttribute(120, "Einheit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Einheit));
			r.AddAttribute(121, "Minimum", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Minimum));
			r.AddAttribute(122, "Maximum", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Maximum));
			// Each action delegate is passed only when Bearbeitung offers that action; otherwise
			// the parameter receives null. The delegates call Bearbeitung directly with this
			// card's Groesse.
			r.AddAttribute(123, "Setzen", Bearbeitung.Bietet(KonditionierungHandlung.PeriodeSetzen) ? ((int? r3, KonditionierungPeriode p)
				=> Bearbeitung.PeriodeSetzen(Groesse, r3, p)) : null);
			r.AddAttribute(124, "Verschieben", Bearbeitung.Bietet(KonditionierungHandlung.RangVerschieben) ? ((int r2, bool h)
				=> Bearbeitung.RangVerschieben(Groesse, r2, h)) : null);
			r.AddAttribute(125, "Loeschen", Bearbeitung.Bietet(KonditionierungHandlung.PeriodeLoeschen) ? ((int r4)
				=> Bearbeitung.PeriodeLoeschen(Groesse, r4)) : null);
			// Geaendert and Verweigert are rewrapped so the list's notifications reach this card's
			// parent unchanged.
			r.AddAttribute(126, "Geaendert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, Geaendert)));
			r.AddAttribute(127, "Verweigert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, Verweigert)));
			r.CloseComponent();
			r.CloseElement();

			// Feste Feiertage.
			if (Bearbeitung.Bietet(KonditionierungHandlung.Feiertage))
			{
				r.OpenElement(128, "section");
				r.AddAttribute(129, "class", "epos-kond-abschnitt epos-kond-feiertage");
				r.AddAttribute(130, "aria-label", Texte.LabelWerkzeugFeiertage);
				r.OpenElement(131, "h4");
				r.AddAttribute(132, "class", "epos-kond-abschnitt-titel");
				r.AddContent(133, Texte.LabelWerkzeugFeiertage);
				r.CloseElement();
				r.AddMarkupContent(134, "\r\n                ");
				r.OpenElement(135, "div");
				r.AddAttribute(136, "class", "epos-zeilenknoepfe");
				r.OpenElement(137, "button");
				r.AddAttribute(138, "type", "button");
				r.AddAttribute(139, "class", "epos-knopf epos-kond-feiertage-anlegen");
				r.AddAttribute(140, "title", Texte.HinweisFeiertage);
				r.AddAttribute(141, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
					FeiertageAnlegen));
				r.AddContent(142, Texte.KnopfFeiertage);
				r.CloseElement();
				r.CloseElement();
				r.AddMarkupContent(143, "\r\n                ");
				r.OpenElement(144, "p");
				r.AddAttribute(145, "class", "epos-leisezeile");
				r.AddContent(146, Texte.HinweisFeiertage);
				r.CloseElement();
				r.CloseElement();
			}

			// Zeitstruktur, nur wo die Bearbeitung sie fuer die Groesse bietet.
			if (MitZeitstruktur)
			{
				r.OpenElement(147, "section");
				r.AddAttribute(148, "class", "epos-kond-abschnitt epos-kond-zeitstruktur");
				r.AddAttribute(149, "aria-label", Texte.KnopfZeitstruktur);
				r.OpenElement(150, "h4");
				r.AddAttribute(151, "class", "epos-kond-abschnitt-titel");
				r.AddContent(152, Texte.KnopfZeitstruktur);
				r.CloseElement();
				r.AddMarkupContent(153, "\r\n                ");
				r.OpenElement(154, "div");
				r.AddAttribute(155, "class", "epos-zeilenknoepfe");
				r.OpenElement(156, "button");
				r.AddAttribute(157, "type", "button");
				r.AddAttribute(158, "class", "epos-knopf epos-kond-wie-heizung");
				r.AddAttribute(159, "title", Texte.HinweisZeitstruktur);
				r.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
					() => ZeitstrukturUebernehmen(KonditionierungZeitstruktur.WieHeizung)));
				r.AddContent(161, Texte.LabelWieHeizung);
				r.CloseElement();
				r.AddMarkupContent(162, "\r\n                    ");
				r.OpenElement(163, "button");
				r.AddAttribute(164, "type", "button");
				r.AddAttribute(165, "class", "epos-knopf epos-kond-wie-anwesenheit");
				r.AddAttribute(166, "title", Texte.HinweisZeitstruktur);
				r.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
					() => ZeitstrukturUebernehmen(KonditionierungZeitstruktur.WieAnwesenheit)));
				r.AddContent(168, Texte.LabelWieAnwesenheit);
				r.CloseElement();
				r.CloseElement();
				r.AddMarkupContent(169, "\r\n                ");
				r.OpenElement(170, "p");
				r.AddAttribute(171, "class", "epos-leisezeile");
				r.AddContent(172, Texte.HinweisZeitstruktur);
				r.CloseElement();
				r.CloseElement();
			}
		}

		// Teppichbild der Groesse.
		if (Bearbeitung!.Weg.Teppichbild != null && Bearbeitung.MitWeg)
		{
			r.OpenElement(173, "section");
			r.AddAttribute(174, "class", "epos-kond-abschnitt epos-kond-teppich");
			r.AddAttribute(175, "aria-label", Texte.LabelTeppichbild);
			r.OpenElement(176, "h4");
			r.AddAttribute(177, "class", "epos-kond-abschnitt-titel");
			r.AddContent(178, Texte.LabelTeppichbild);
			r.CloseElement();
			// Shows the empty text while _teppich is null, i.e. when Bearbeitung.Teppichbild
			// returned nothing.
			if (_teppich == null)
			{
				r.OpenElement(179, "p");
				r.AddAttribute(180, "class", "epos-leisezeile epos-kond-teppich-leer");
				r.AddContent(181, Texte.TextTeppichLeer);
				r.CloseElement();
			}
			else
			{
				r.OpenComponent<DiagrammSvg>(182);
				// Kennung carries the numeric Groesse like the grid id. Zoom is off and the legend
				// is fixed for this embedded picture.
				r.AddAttribute(183, "Modell", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Zeichenmodell?>(_teppich));
				r.AddAttribute(184, "Kennung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string?>("kond-teppich-" + ((int)Groesse).ToString()));
				r.AddAttribute(185, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelTeppichbild));
				r.AddAttribute(186, "Einheit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Einheit));
				r.AddAttribute(187, "OhneZoom", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
				r.AddAttribute(188, "LegendeSchaltbar", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
				r.CloseComponent();
			}

			// Teppichzeile prefers the reference year, then the weekday of 1 January, and omits
			// the line when neither is known.
			string? teppichzeile = Teppichzeile;
			if (teppichzeile != null)
			{
				r.OpenElement(189, "p");
				r.AddAttribute(190, "class", "epos-leisezeile epos-kond-teppich-zeile");
				r.AddContent(191, teppichzeile);
				r.CloseElement();
			}

			r.CloseElement();
		}

		// Closes the root div opened at the top. Every branch above closes its own elements, so
		// the tree stays balanced.
		r.CloseElement();
	}

	// --- Kalender und Angabe -------------------------------------------------

	/// <summary>Kalender der <see cref="Groesse"/>.</summary>
	private KonditionierungKalender? Kalender => Bearbeitung!.Kalender(Groesse);

	/// <summary>
	/// Standardwoche aus dem Kalender, die 168 Stunden, sonst <c>null</c>.
	/// </summary>
	private double[]? Woche => Kalender is { Angabe: KonditionierungAngabe.Woche, Woche.Length: 168 } kalender
		? kalender.Woche : null;

	/// <summary>
	/// Grundwert aus dem Kalender, <c>NaN</c> bei der Angabe <i>Aus</i>; Woche und
	/// ungegeben antworten <c>null</c>.
	/// </summary>
	private double? Grundwert => Kalender is { } kalender
			? kalender.Angabe switch
			{
				KonditionierungAngabe.Wert => kalender.Wert,
				KonditionierungAngabe.Aus => double.NaN,
				_ => null,
			}
		: null;

	/// <summary>Einheit der Groesse, nur zur Anzeige.</summary>
	private string Einheit => Groesse switch
	{
		KonditionierungGroesse.Lueftung => "1/h",
		KonditionierungGroesse.Grenze or KonditionierungGroesse.HaupttreppeKueche => "%",
		_ => "°C",
	};

	/// <summary>
	/// Untergrenze der Groesse: keine fuer die Heizung, die der Kuehlgroesse aus
	/// <see cref="WindowsFormsApplication1.Konditionierungsgroessen.Min"/> fuer die
	/// Kuehlung, sonst null.
	/// </summary>
	private double? Minimum => Groesse switch
	{
		KonditionierungGroesse.Heizen => null,
		KonditionierungGroesse.Kuehlen => WindowsFormsApplication1.Konditionierungsgroessen.Min(WindowsFormsApplication1.Konditionierungsgroesse.Kuehlsoll),
		_ => 0.0,
	};

	/// <summary>
	/// Obergrenze der Groesse: keine fuer die Heizung, die der Kuehlgroesse fuer die
	/// Kuehlung, 10 fuer die Lueftung, sonst 100.
	/// </summary>
	private double? Maximum => Groesse switch
	{
		KonditionierungGroesse.Heizen => null,
		KonditionierungGroesse.Kuehlen => WindowsFormsApplication1.Konditionierungsgroessen.Max(WindowsFormsApplication1.Konditionierungsgroesse.Kuehlsoll),
		KonditionierungGroesse.Lueftung => 10,
		_ => 100,
	};

	/// <summary>
	/// Texte des Standardwochenrasters, aus <see cref="Rastertexte"/> und
	/// <see cref="Texte"/> zusammengesetzt und neu gebaut, sobald einer davon wechselt.
	/// </summary>
	private WochenrasterTexte Raster
	{
		// Cache check by reference: a new Rastertexte or Texte instance from the parent forces a
		// rebuild, while unchanged instances reuse _raster.
		get
		{
			// _raster is null on first access. After that, only a swapped source instance triggers
			// the rebuild.
			if (_raster == null || !ReferenceEquals(_rasterQuelle, Rastertexte) || !ReferenceEquals(_rasterTexte, Texte))
			{
				WochenrasterTexte quelle = Rastertexte;
				// Most labels come from Rastertexte. Create, discard, default-row and off texts
				// come from Texte instead. The cell text is prefixed with the quantity name and "
				// · ".
				_raster = new WochenrasterTexte
				{
					Wochentage = quelle.Wochentage,
					KopfTag = quelle.KopfTag,
					Zelle = Bearbeitung!.Groessenname(Groesse) + " · " + quelle.Zelle,
					LabelZeile = quelle.LabelZeile,
					LabelZeilenwert = quelle.LabelZeilenwert,
					KnopfZeileSetzen = quelle.KnopfZeileSetzen,
					KnopfWerktage = quelle.KnopfWerktage,
					KnopfWochenende = quelle.KnopfWochenende,
					KnopfAlle = quelle.KnopfAlle,
					KnopfAnlegen = Texte.KnopfWocheAnlegen,
					KnopfVerwerfen = Texte.KnopfWocheVerwerfen,
					ZeileVorgabe = Texte.TextWocheVorgabe,
					BildTitel = quelle.BildTitel,
					BildAchseX = quelle.BildAchseX,
					Aus = Texte.ZelleAus,
					HinweisAus = Texte.HinweisAus,
				};
				// Records which instances the cache was built from, so the next access can compare
				// them by reference.
				_rasterQuelle = Rastertexte;
				_rasterTexte = Texte;
			}
			return _raster;
		}
	}

	/// <summary>Zahl der Berechnungen des Teppichbilds.</summary>
	public int Teppichlaeufe { get; private set; }

	/// <summary>
	/// Zeile unter dem Teppichbild: das Bezugsjahr, sonst der Wochentag des 1. Januar,
	/// sonst <c>null</c>.
	/// </summary>
	private string? Teppichzeile => Bearbeitung!.Weg.Bezugsjahr is { } jahr
		? string.Format(CultureInfo.CurrentCulture, Texte.TextTeppichbild, jahr.ToString(CultureInfo.InvariantCulture))
		: Bearbeitung!.Weg.WochentagJan1 is { } kern
		? string.Format(CultureInfo.CurrentCulture, Texte.TextTeppichbildRaster,
			Kalendertage.Wochentagname(kern, false))
		: null;

	// --- Das Zwischenbild ------------------------------------------------

	/// <summary>Teppichbild der Groesse, <c>null</c> solange keins berechnet ist.</summary>
	private WindowsFormsApplication1.Zeichnung.Zeichenmodell? _teppich;

	/// <summary>Vorschauschluessel, zu dem <see cref="_teppich"/> gehoert.</summary>
	private string? _teppichSchluessel;

	/// <summary>Ist das Zwischenbild seit der letzten Aenderung berechnet worden.</summary>
	private bool _teppichGerechnet;

	/// <summary>Entprellung der Neuberechnung.</summary>
	private CancellationTokenSource? _entprellung;

	/// <summary>Verzoegerung der Neuberechnung nach einer Eingabe, in Millisekunden.</summary>
	[Parameter]
	public int EntprellungMs { get; set; } = 400;

	// --- Kleinfelder --------------------------------------------------------------

	/// <summary>Wochentage des Zeitfensters, Indizes 0 bis 6, anfangs Montag bis Freitag.</summary>
	private readonly SortedSet<int> _tage = new SortedSet<int> { 0, 1, 2, 3, 4 };

	/// <summary><see cref="Texte"/>, aus denen <see cref="_raster"/> gebaut ist.</summary>
	private KonditionierungTexte? _rasterTexte;

	/// <summary>Texte des Wochenrasters, von <see cref="Raster"/> angelegt.</summary>
	private WochenrasterTexte? _raster;

	/// <summary><see cref="Rastertexte"/>, aus denen <see cref="_raster"/> gebaut ist.</summary>
	private WochenrasterTexte? _rasterQuelle;

	/// <summary>Eingetragener Wert des Zeitfensters.</summary>
	private double? _fensterwert;

	/// <summary>Beginnstunde des Zeitfensters.</summary>
	private int? _von;

	/// <summary>Endstunde des Zeitfensters.</summary>
	private int? _bis;

	/// <summary>
	/// Grund, warum das Zeitfenster nicht eingetragen werden kann, <c>null</c> wenn es geht.
	/// </summary>
	private string? Fenstergrund => _tage.Count == 0 ? Texte.GrundZeitfensterTage
		: _von is null || _bis is null ? Texte.GrundZeitfensterZeiten
			: _fensterwert is null ? Texte.GrundZeitfensterWert
				: null;

	/// <summary>Gewaehlte Wochentage des Zeitfensters.</summary>
	public IReadOnlyCollection<int> Fenstertage => _tage;

	/// <summary>Waehlt einen Tag des Zeitfensters an oder ab.</summary>
	private void TagUmschalten(int tag)
	{
		// SortedSet.Remove returns false when the day was absent, in which case it is added, so
		// one call toggles the day. Clicking 5 on the initial set {0..4} gives {0..5}; clicking 5
		// again restores it.
		if (!_tage.Remove(tag))
			_tage.Add(tag);
	}

	/// <summary>
	/// Traegt das Zeitfenster ueber die <see cref="Bearbeitung"/> ein, oder meldet
	/// den Grund, warum es nicht geht.
	/// </summary>
	private async Task ZeitfensterEintragen(string? grund)
	{
		// The reason comes from the click closure. Any non-null reason is reported through
		// Verweigert and nothing is written.
		if (grund != null)
		{
			await Verweigert.InvokeAsync(grund);
			return;
		}

		// A null reason means Fenstergrund found days, both hours and a value present, so these
		// Value reads do not hit null.
		double wert = _fensterwert!.Value;
		// The sorted set yields ascending days, e.g. [0, 1, 2, 3, 4] for the initial selection.
		List<int> tage = System.Linq.Enumerable.ToList(_tage);
		int anfang = _von!.Value;
		int ende = _bis!.Value;
		// A NaN value (the off state) is passed as null; a number such as 21.5 is passed as is.
		KonditionierungZeitfenster fenster = new(
			tage,
			anfang,
			ende,
			double.IsNaN(wert) ? null : wert);

		// Bearbeitung is written before Geaendert fires, so the parent re-renders with the updated
		// calendar.
		Bearbeitung!.ZeitfensterAnwenden(Groesse, fenster);
		await Geaendert.InvokeAsync();
	}

	/// <summary>
	/// Schreibt die Grundangabe ueber die <see cref="Bearbeitung"/>. Das Leerfeld kommt
	/// als <c>NaN</c> und wird als <c>null</c> weitergegeben.
	/// </summary>
	/// <param name="w">Eingegebener Grundwert.</param>
	private async Task GrundangabeGeaendert(double? w)
	{
		// A null input is ignored and the calendar stays unchanged. Only numbers and NaN reach
		// Bearbeitung.
		if (w == null)
			return;

		double wert = w.GetValueOrDefault();
		// NaN becomes null for GrundangabeSetzen; any other number is written as the base value.
		Bearbeitung!.GrundangabeSetzen(Groesse, double.IsNaN(wert) ? null : wert);
		await Geaendert.InvokeAsync();
	}

	/// <summary>Schreibt die Standardwoche ueber die <see cref="Bearbeitung"/>.</summary>
	private async Task WocheGeaendert(double[]? woche)
	{
		// The grid's array, null included, goes to StandardwocheSetzen unchanged.
		Bearbeitung!.StandardwocheSetzen(Groesse, woche);
		await Geaendert.InvokeAsync();
	}

	/// <summary>Legt die festen Feiertage im Kalender an.</summary>
	private async Task FeiertageAnlegen()
	{
		// Passes the Groesse and the number 7 as they stand to Bearbeitung.FeiertageAnlegen, then
		// raises Geaendert.
		Bearbeitung!.FeiertageAnlegen(Groesse, 7);
		await Geaendert.InvokeAsync();
	}

	/// <summary>Uebernimmt die Zeitstruktur aus der gewaehlten Quelle.</summary>
	private async Task ZeitstrukturUebernehmen(KonditionierungZeitstruktur quelle)
	{
		// The source enum chosen by the clicked button is handed on unchanged.
		Bearbeitung!.ZeitstrukturUebernehmen(Groesse, quelle);
		await Geaendert.InvokeAsync();
	}

	// --- Neuberechnung -------------------------------------------------

	/// <summary>
	/// Rechnet das Teppichbild neu, sobald sich der Vorschauschluessel aendert: das
	/// erste Mal sofort, danach entprellt.
	/// </summary>
	protected override void OnParametersSet()
	{
		// Without a picture or a route, any pending delayed run is cancelled and the state is
		// reset. The next time the picture applies, it is computed immediately rather than
		// delayed.
		if (Bearbeitung!.Weg.Teppichbild == null || !Bearbeitung!.MitWeg)
		{
			_entprellung?.Cancel();
			_teppich = null;
			_teppichGerechnet = false;
			return;
		}

		// The preview key comes from Bearbeitung. An unchanged key after a completed computation
		// needs no new run.
		string schluessel = Bearbeitung!.Vorschauschluessel(Groesse);
		if (_teppichGerechnet && schluessel == _teppichSchluessel)
			return;
		// Immediate on the first run, or when EntprellungMs is zero or negative. Otherwise the run
		// is delayed.
		bool sofort = !_teppichGerechnet || EntprellungMs <= 0;

		// The key and flag are set before the run finishes, so a repeated parameter set with the
		// same key does not start a second run.
		_teppichSchluessel = schluessel;
		_teppichGerechnet = true;
		// Cancels any delay still pending from an earlier key, so only the newest change leads to
		// a computation.
		_entprellung?.Cancel();

		if (sofort)
		{
			Teppichrechnen();
			return;
		}

		// Not awaited. Entprellt runs synchronously up to its first await, so _entprellung holds
		// the new token source before this method returns. Example: key A computes at once
		// (Teppichlaeufe 1); B then C within 400 ms cancels B's delay, and only C computes
		// (Teppichlaeufe 2).
		Entprellt(schluessel);
	}

	/// <summary>Wartet die <see cref="EntprellungMs"/> ab und rechnet erst dann neu.</summary>
	private async Task Entprellt(string schluessel)
	{
		// Stores the new source in the field so the next OnParametersSet or Dispose can cancel
		// this particular delay.
		CancellationTokenSource cts = _entprellung = new CancellationTokenSource();

		try
		{
			// Task.Delay throws TaskCanceledException when the token is cancelled during the wait.
			// That ends this run without computing.
			await Task.Delay(EntprellungMs, cts.Token);
		}
		catch (TaskCanceledException)
		{
			return;
		}

		// A second guard for cancellation that arrives just as the delay completes, and for a key
		// replaced since this run started.
		if (cts.IsCancellationRequested || schluessel != _teppichSchluessel)
			return;

		Teppichrechnen();
		// This method is not an event handler, so nothing else re-renders the card. InvokeAsync
		// dispatches StateHasChanged through the component's dispatcher.
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>Berechnet das Teppichbild der Groesse.</summary>
	private void Teppichrechnen()
	{
		// Teppichlaeufe counts every computation, immediate or delayed, and is public so the count
		// can be read from outside.
		Teppichlaeufe++;
		_teppich = Bearbeitung!.Teppichbild(Groesse);
	}

	public void Dispose()
	{
		// Cancels a pending delay, so Entprellt returns from its catch instead of computing and
		// rendering after disposal.
		_entprellung?.Cancel();
	}

	/// <summary>
	/// Ob der Zeitstrukturabschnitt gezeigt wird: nur wo die Bearbeitung ihn bietet und
	/// fuer Heizung, Kuehlung und Lueftung.
	/// </summary>
	private bool MitZeitstruktur => Bearbeitung!.Bietet(KonditionierungHandlung.Zeitstruktur)
		&& Groesse is KonditionierungGroesse.Heizen or KonditionierungGroesse.Kuehlen or KonditionierungGroesse.Lueftung;
}
