/*
 * Renders, by building its tree by hand, a dialog for maintaining energy carriers: a searchable
 * list of carriers under group headers on the left, and the loaded view of the selected carrier on
 * the right. It keeps only screen state, and every load, recalculation, save, create, delete and
 * transfer goes through delegate or EventCallback parameters that the parent supplies. After each
 * change it pulls a fresh view through Nachrechnen or TraegerLaden and a fresh list through
 * ListeNeuLaden. Each overlay (name prompt, catalog transfer, gap choice, sub-dialog, scenario
 * card, yes/no question) is open while its state field is non-null or non-empty, and Escape closes
 * the dialog only when none is open. Save markers live in _frischGespeichert, _vermerk and
 * _status; Beruehrt clears them whenever the view is reloaded or recalculated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Allgemein;

namespace EPOS.UI.Dialoge.Kosten
{
	/// <summary>
	/// Der Energieträgerdialog: Liste der Träger links, Inhalt rechts.
	/// </summary>
	public class EnergietraegerDialog : ComponentBase, IDisposable
	{
		/// <summary>
		/// Read only in OnInitialized to seed _liste; after that the component replaces the list
		/// solely through ListeNeuLaden, so later changes to this parameter are not picked up.
		/// </summary>
		[Parameter] public IReadOnlyList<EnergietraegerListe> Liste { get; set; }
			= Array.Empty<EnergietraegerListe>();
		/// <summary>
		/// Entries for the group dropdown in the catalog master-data form, also handed to the
		/// KiMaskenanmeldung view as the group choices.
		/// </summary>
		[Parameter] public IReadOnlyList<(int Id, string Name)> Gruppen { get; set; }
			= Array.Empty<(int Id, string Name)>();

		/// <summary>Liste neu laden.</summary>
		[Parameter] public Func<IReadOnlyList<EnergietraegerListe>> ListeNeuLaden { get; set; }

		/// <summary>
		/// Fallback list of free catalog carriers that UebernahmeOeffnen uses when FreieLaden is
		/// not set.
		/// </summary>
		[Parameter] public IReadOnlyList<(int Id, string Name)> Freie { get; set; }
			= Array.Empty<(int Id, string Name)>();

		/// <summary>Die freien Katalogträger, beim Öffnen der Übernahme geholt.</summary>
		[Parameter] public Func<IReadOnlyList<(int Id, string Name)>> FreieLaden { get; set; }

		/// <summary>Vorwahl beim Öffnen.</summary>
		[Parameter] public int? TraegerVorwahl { get; set; }

		/// <summary>Nur den Katalog zeigen, kein Projekt beteiligt.</summary>
		[Parameter] public bool Katalogkontext { get; set; }

		/// <summary>Die Ansicht eines Trägers laden.</summary>
		[Parameter] public Func<int, EnergietraegerAnsicht> TraegerLaden { get; set; }

		/// <summary>
		/// Recalculates and returns the view of the current carrier; Nachziehen calls it after
		/// every change, and when it is null the view stays as last loaded.
		/// </summary>
		[Parameter] public Func<EnergietraegerAnsicht> Nachrechnen { get; set; }

		/// <summary>Preisbasis wechseln; der Dialog rechnet daraufhin einmal durch.</summary>
		[Parameter] public EventCallback<int> PreisbasisGewechselt { get; set; }

		/// <summary>Leistungsmodus wechseln: <c>true</c> monatlich, sonst Jahr.</summary>
		[Parameter] public EventCallback<bool> LeistungsModusGewechselt { get; set; }

		/// <summary>„Neue Umrechnungsregel…"; der Dialog rechnet danach nach.</summary>
		[Parameter] public EventCallback RegelNeu { get; set; }

		/// <summary>
		/// Passed straight to EnergietraegerEinstellungen without wrapping, so unlike RegelNeu no
		/// recalculation follows from this component.
		/// </summary>
		[Parameter] public Func<UmrechnungsregelZeile, bool, bool> RegelAbschalten { get; set; }

		/// <summary>
		/// Awaited by ArbeitspreisUebernehmen, which then recalculates the view through Nachziehen.
		/// </summary>
		[Parameter] public EventCallback InArbeitspreis { get; set; }

		/// <summary>„Katalog-Werte holen" in der Zerlegung.</summary>
		[Parameter] public EventCallback KatalogUebernehmen { get; set; }

		/// <summary>Die Übernahmewahl zu einer Größe; die Übernahme schreibt
		/// erst <see cref="LueckeUebernehmen"/>.</summary>
		[Parameter] public Func<string, Uebernahmewahl> LueckenWahl { get; set; }

		/// <summary>Die gewählte Übernahme ausführen; liefert, ob sie überhaupt lief.</summary>
		[Parameter] public Func<string, int, bool> LueckeUebernehmen { get; set; }

		/// <summary>Vermerk „gespeichert" — leer, wenn nichts zu bemerken war.</summary>
		[Parameter] public Func<string> SpeichernHinweis { get; set; }

		/// <summary>Speichern; liefert, ob es überhaupt geschehen durfte. Bei <c>false</c>
		/// bleibt der Dialog offen.</summary>
		[Parameter] public Func<bool> Speichern { get; set; }

		/// <summary>Weshalb <see cref="Speichern"/> nicht lief — der Satz geht in die Meldezeile.</summary>
		[Parameter] public Func<string> SpeichernGrund { get; set; }

		/// <summary>Eine Preishistorienzeile löschen. Der Rückgabewert nennt, ob sie lief.</summary>
		[Parameter] public Func<PreishistorieZeile, bool> HistorieLoeschen { get; set; }

		/// <summary>Weshalb <see cref="HistorieLoeschen"/> nicht lief; der Dialog zeigt ihn als Warnung.</summary>
		[Parameter] public Func<string> HistorieLoeschenGrund { get; set; }

		/// <summary>Die Stammangaben schreiben — Name und Gruppe. Der Rückgabewert nennt, ob sie
		/// übernommen sind.</summary>
		[Parameter] public Func<string, int?, bool> StammSchreiben { get; set; }

		/// <summary>Die Angaben des Namensdialogs für einen anzulegenden Träger.</summary>
		[Parameter] public Func<IReadOnlyDictionary<string, object>> NamensGaben { get; set; }

		/// <summary>Einen neuen Träger nach dem Namen anlegen; liefert
		/// dessen Nummer, <c>0</c> bei Misserfolg.</summary>
		[Parameter] public Func<string, int> TraegerNeu { get; set; }

		/// <summary>Eine Variante des Trägers anlegen; liefert die Nummer der Variante,
		/// <c>0</c> bei Misserfolg.</summary>
		[Parameter] public Func<int> TraegerVariante { get; set; }

		/// <summary>Den bearbeiteten Träger löschen. Der Rückgabewert nennt, ob es lief,
		/// im Fehlschlag den Grund.</summary>
		[Parameter] public Func<(bool Ok, string Grund)> TraegerLoeschen { get; set; }

		/// <summary>Übernahme der angekreuzten Katalogträger ins Projekt; liefert die Nummer
		/// des Trägers, <c>0</c> bei Misserfolg.</summary>
		[Parameter] public Func<IReadOnlyList<int>, int> InsProjekt { get; set; }

		/// <summary>Entfernung aus dem Projekt: der Katalog bleibt. Der Rückgabewert nennt,
		/// ob es durchging, und im Fehlschlag den Grund.</summary>
		[Parameter] public Func<(bool Ok, string Grund)> AusProjekt { get; set; }

		/// <summary>Der Stromträger, der nach dem Entfernen zugeordnet wurde; leer, wenn keiner.</summary>
		[Parameter] public Func<string> StromZugeordnet { get; set; }

		/// <summary>
		/// Parameters for the cost-profile sub-dialog; a null delegate or a null result keeps the
		/// sub-dialog closed, because UnterOeffnen ignores null.
		/// </summary>
		[Parameter] public Func<IReadOnlyDictionary<string, object>> KostenprofilGaben { get; set; }

		/// <summary>
		/// Parameters for the spot-price import sub-dialog, with the same null rule as
		/// KostenprofilGaben.
		/// </summary>
		[Parameter] public Func<IReadOnlyDictionary<string, object>> SpotpreisGaben { get; set; }

		/// <summary>
		/// Parameters for the seasonal demand-price sub-dialog, with the same null rule as
		/// KostenprofilGaben.
		/// </summary>
		[Parameter] public Func<IReadOnlyDictionary<string, object>> SaisonGaben { get; set; }

		/// <summary>Emissionskatalog; leer öffnet ihn ohne vorgetragenen Eintrag.</summary>
		[Parameter] public Func<string, IReadOnlyDictionary<string, object>> EmissionskatalogGaben { get; set; }

		/// <summary>
		/// Receives the result of the emission catalog sub-dialog before it closes and before the
		/// carrier is reloaded.
		/// </summary>
		[Parameter] public Action<EmissionskatalogErgebnis> EmissionskatalogAuswerten { get; set; }

		/// <summary>
		/// Awaited by UnterSchliessen before the carrier is reloaded, so whatever the parent does
		/// here is already visible to TraegerLaden.
		/// </summary>
		[Parameter] public EventCallback UnterdialogGeschlossen { get; set; }

		/// <summary>
		/// Raised with true after OK once all writes succeeded, and with false on cancel, on the
		/// close cross or on Escape.
		/// </summary>
		[Parameter] public EventCallback<bool> Geschlossen { get; set; }

		/// <summary>
		/// Spread as attributes onto EnergietraegerEinstellungen; KartenText also reads it for the
		/// scenario card labels.
		/// </summary>
		[Parameter] public IReadOnlyDictionary<string, object> KarteTexte { get; set; }

		/// <summary>
		/// Passed unchanged to EnergietraegerEinstellungen.
		/// </summary>
		[Parameter] public IReadOnlyDictionary<string, object> ZerlegungTexte { get; set; }

		/// <summary>
		/// Passed unchanged to EnergietraegerEinstellungen.
		/// </summary>
		[Parameter] public IReadOnlyDictionary<string, object> BestandteilTexte { get; set; }

		/// <summary>Der Energieträger in der Liste links.</summary>
		public int? Traeger => _traegerId;

		/// <summary>
		/// Current search text as typed; empty when no filter is set.
		/// </summary>
		public string Suchtext => _suche;

		/// <summary>
		/// Current banner text; empty when the banner is hidden.
		/// </summary>
		public string Meldung => _meldung;

		/// <summary>
		/// The full list including group header rows, not the search-filtered view.
		/// </summary>
		public IReadOnlyList<EnergietraegerListe> Angezeigt => _liste;

		/// <summary>
		/// Makes sure the root element is focused only once.
		/// </summary>
		private bool _ersterAufbau = true;
		/// <summary>
		/// Starts as an empty view; a null Stand means nothing is loaded, and the right side then
		/// shows LeerText.
		/// </summary>
		private EnergietraegerAnsicht _ansicht = new();
		/// <summary>
		/// Root div captured during rendering so it can receive focus for keyboard handling.
		/// </summary>
		private ElementReference _wurzel;
		/// <summary>
		/// Id of the selected carrier; null when nothing is selected.
		/// </summary>
		private int? _traegerId;
		/// <summary>
		/// Current list with group headers (rows without a carrier id) mixed in, in display order.
		/// </summary>
		private IReadOnlyList<EnergietraegerListe> _liste = Array.Empty<EnergietraegerListe>();
		private string _suche = "";
		/// <summary>
		/// Editable copy of the name. Laden fills it from the view, and StammSchreiben writes it
		/// back only in catalog context.
		/// </summary>
		private string _stammName = "";
		/// <summary>
		/// Editable copy of the group, with the same lifecycle as _stammName.
		/// </summary>
		private int? _stammGruppe;
		/// <summary>
		/// Suffix shown after KontextText once a save succeeded, built from VorlageGespeichert and
		/// the time as HH:mm; Beruehrt clears it.
		/// </summary>
		private string _status = "";
		/// <summary>
		/// Note shown in the settings component and the save bar, either the saved time or a
		/// failure reason.
		/// </summary>
		private string _vermerk = "";
		/// <summary>
		/// Marks _vermerk as a failure note; SpeichernGescheitert sets it and a successful save
		/// clears it.
		/// </summary>
		private bool _vermerkFehler;
		/// <summary>
		/// True from a successful save until the next load, recalculation or edit. While it is true
		/// the save bar shows no change, and PreishistorieSpeichern only repeats a note.
		/// </summary>
		private bool _frischGespeichert;
		/// <summary>
		/// Banner text; empty hides the banner.
		/// </summary>
		private string _meldung = "";
		/// <summary>
		/// Banner level. KiSpeichern and SpeichernGescheitert read Warnung as the sign that the
		/// last write failed.
		/// </summary>
		private WarnStufe _meldungStufe = WarnStufe.Hinweis;
		/// <summary>
		/// Save bar instance captured during rendering; it stays null until the first render
		/// completes.
		/// </summary>
		private SpeichernLeiste _leiste;
		/// <summary>
		/// Parameters for the name prompt; non-null means the prompt is open.
		/// </summary>
		private IReadOnlyDictionary<string, object> _namensGaben;
		/// <summary>
		/// Open flag of the catalog transfer overlay.
		/// </summary>
		private bool _uebernahmeOffen;
		/// <summary>
		/// Catalog ids ticked in the transfer overlay; UebernahmeOeffnen empties it on each
		/// opening.
		/// </summary>
		private IReadOnlyList<int> _uebernahmeWahl = Array.Empty<int>();
		/// <summary>
		/// Free catalog carriers offered in the transfer overlay, fetched when it opens.
		/// </summary>
		private IReadOnlyList<(int Id, string Name)> _freie = Array.Empty<(int Id, string Name)>();
		/// <summary>
		/// Picks which component the sub-dialog overlay renders; whether the overlay is open is
		/// decided by _unterGaben.
		/// </summary>
		private Unterdialog _unterArt = Unterdialog.Keiner;
		/// <summary>
		/// Parameters of the open sub-dialog; non-null means the sub-dialog overlay is open.
		/// </summary>
		private IReadOnlyDictionary<string, object> _unterGaben;
		private string _unterTitel = "";
		/// <summary>
		/// Question text; non-empty opens the yes/no prompt.
		/// </summary>
		private string _frage = "";
		/// <summary>
		/// Action that runs only when the question is answered with yes.
		/// </summary>
		private Func<Task> _frageJa;
		/// <summary>
		/// Open gap-transfer choice; non-null opens its overlay.
		/// </summary>
		private Uebernahmewahl _luecke;
		/// <summary>
		/// Candidate chosen in the gap overlay; LueckeOeffnen preselects the first candidate.
		/// </summary>
		private int? _lueckeWahl;

		/// <summary>Der offene Unterdialog; <c>Keiner</c>, wenn er zu ist.</summary>
		public Unterdialog OffenerUnterdialog => _unterArt;

		/// <summary>
		/// Registration made in OnInitialized and released in Dispose.
		/// </summary>
		private EPOS.UI.Dienste.KiMaskenanmeldung _kiMaske;
		/// <summary>
		/// View for the registration, built on first use by KiSicht and then reused.
		/// </summary>
		private EnergietraegerKiSicht _kiSicht;

		/// <summary>
		/// Built once through ??= and cached. The read and set delegates work directly on the
		/// fields, so setting the search text or the name through it does not render by itself.
		/// Setting a carrier goes through BeiTraeger and loads its view, while a null id is
		/// ignored, so the selection cannot be cleared this way.
		/// </summary>
		private EnergietraegerKiSicht KiSicht() => _kiSicht ??= new()
		{
			SucheLesen = () => _suche,
			SucheSetzen = w => _suche = w,
			TraegerLesen = () => _traegerId,
			TraegerSetzen = id => { if (id.HasValue) BeiTraeger(id.Value); },
			TraegerEintraege = () => Dienste.KiMaskenanmeldung.Eintraege(Traegerzeilen(), z => z.Traeger, z => z.Text),
			StammNameLesen = () => _stammName,
			StammNameSetzen = w => _stammName = w,
			StammGruppeLesen = () => _stammGruppe,
			StammGruppeSetzen = id => _stammGruppe = id,
			GruppenEintraege = () => Dienste.KiMaskenanmeldung.Eintraege(Gruppen, z => z.Id, z => z.Name),
			StandLesen = () => _ansicht.Stand,
			Nachziehen = Nachziehen,
			PreisbasisSetzen = id => PreisbasisWechseln(id),
			LeistungsModusSetzen = monat => LeistungsModusWechseln(monat)
		};

		/// <summary>Die Zeilen der Liste links ohne die Gruppenköpfe.</summary>
		private IReadOnlyList<EnergietraegerListe> Traegerzeilen()
		{
			// Returns only rows that carry an id, so group headers are never offered as carriers
			// in the KiMaskenanmeldung entries.
			List<EnergietraegerListe> zeilen = new();
			foreach (EnergietraegerListe zeile in _liste)
			{
				if (zeile.Traeger.HasValue)
					zeilen.Add(zeile);
			}
			return zeilen;
		}

		/// <summary>
		/// Auffrischen schedules StateHasChanged on the renderer's context through InvokeAsync and
		/// discards the task, so it can be triggered from outside a render event. Speichern runs
		/// KiSpeichern at once and wraps the result in a completed task.
		/// </summary>
		private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new WindowsFormsApplication1.KiMaskenhaken
		{
			Auffrischen = () => _ = InvokeAsync(StateHasChanged),
			Speichern = () => System.Threading.Tasks.Task.FromResult(KiSpeichern())
		};

		/// <summary>Speichern für die KI-Maske.</summary>
		private KiKern.KiErgebnis KiSpeichern()
		{
			// Without a save delegate the action is rejected with a resource text whose {0} is
			// replaced by the current header title.
			if (Speichern == null)
				return KiKern.KiErgebnis.Abgelehnt(WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Kopftitel));
			// BeiSpeichern returns nothing, so the outcome is read afterwards from the banner
			// level.
			BeiSpeichern();
			// Warnung means a write was refused, and _meldung becomes the reason; it can be empty
			// when SpeichernGrund is not set. On success the result carries the edited name.
			return _meldungStufe == WarnStufe.Warnung ? KiKern.KiErgebnis.Abgelehnt(_meldung) : KiKern.KiErgebnis.Ok(_stammName, null, 1);
		}

		/// <summary>
		/// Ends the registration made in OnInitialized.
		/// </summary>
		public void Dispose()
			=> _kiMaske?.Dispose();

		/// <summary>Die Energieträgerliste neu holen; fehlt der bearbeitete Träger darin,
		/// wird die Auswahl geleert.</summary>
		private void ListeNachziehen()
		{
			// Without a reload delegate the current list stays unchanged.
			if (ListeNeuLaden == null)
				return;
			// A null result becomes an empty list.
			_liste = ListeNeuLaden() ?? Array.Empty<EnergietraegerListe>();
			// If the selected carrier vanished from the list, the selection and the view are
			// cleared so the right side falls back to LeerText.
			if (_traegerId.HasValue && !Steht(_traegerId.Value))
			{
				_traegerId = null;
				_ansicht = new();
			}
		}

		/// <summary>
		/// Linear scan of the list; header rows have a null id and so never match.
		/// </summary>
		private bool Steht(int id)
		{
			foreach (EnergietraegerListe zeile in _liste)
			{
				if (zeile.Traeger == id)
					return true;
			}
			return false;
		}

		protected override void OnInitialized()
		{
			// Seeds the working list once from the parameter.
			_liste = Liste;
			// The preselection wins and is not checked against the list; without one, the first
			// row that has an id is taken, skipping headers.
			_traegerId = TraegerVorwahl ?? ErsterTraeger();
			// An empty list leaves the view empty and shows the placeholder.
			if (_traegerId.HasValue)
				Laden(_traegerId.Value);
			// Registers under the form key, passing KiSicht as a method group so the view is built
			// lazily; no extra choice lists are provided.
			_kiMaske = Dienste.KiMaskenanmeldung.Fuer("Form_Energietraeger", KiSicht, KiHaken(),
				Array.Empty<(string, Func<IReadOnlyList<KiKern.KiWahleintrag>>)>());
		}

		/// <summary>
		/// Focuses the root once after the first render so its keydown handler, and with it Escape,
		/// works without a click first.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			if (!firstRender || !_ersterAufbau)
				return;
			_ersterAufbau = false;
			// The root carries tabindex -1, which makes it focusable from code; preventScroll
			// keeps the page from jumping.
			await _wurzel.FocusAsync(preventScroll: true);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed per source position and the renderer diffs by them, so
			// new elements need new unique numbers rather than renumbering existing ones.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "epos-dialog");
			builder.AddAttribute(2, "tabindex", "-1");
			builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
			builder.AddElementReferenceCapture(4, wurzel => _wurzel = wurzel);

			builder.OpenElement(5, "div");
			// With the title hidden the header gets a modifier class, and only the info button
			// stays in it.
			builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
			if (TitelAnzeigen)
			{
				builder.OpenElement(7, "h1");
				builder.AddAttribute(8, "class", "epos-dialog-titel");
				builder.AddContent(9, Kopftitel);
				builder.CloseElement();
			}
			// The info button is rendered whether or not the title is shown.
			builder.OpenComponent<InfoKnopf>(10);
			builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
			builder.CloseComponent();
			if (TitelAnzeigen)
			{
				// The close cross appears only together with the title and closes with false.
				builder.OpenComponent<Schliesskreuz>(12);
				builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
				builder.CloseComponent();
			}
			builder.CloseElement();
			builder.AddMarkupContent(14, "\r\n\r\n    ");

			builder.OpenElement(15, "p");
			builder.AddAttribute(16, "class", "epos-kontextzeile");
			// The context text and the save status suffix share one paragraph, for example
			// KontextText followed by " — gespeichert … Uhr".
			builder.AddContent(17, KontextText);
			builder.AddContent(18, _status);
			builder.CloseElement();
			// The banner is rendered only when a message is set.
			if (!string.IsNullOrEmpty(_meldung))
			{
				builder.OpenComponent<Warnbanner>(19);
				builder.AddComponentParameter(20, "Stufe", _meldungStufe);
				builder.AddComponentParameter(21, "Text", _meldung);
				builder.CloseComponent();
			}

			builder.OpenElement(22, "div");
			builder.AddAttribute(23, "class", "epos-traeger-flaeche");

			// Liste links
			builder.OpenElement(24, "div");
			builder.AddAttribute(25, "class", "epos-traeger-liste");
			builder.OpenElement(26, "p");
			builder.AddAttribute(27, "class", "epos-untergruppe");
			builder.AddContent(28, ListenTitel);
			builder.CloseElement();
			builder.AddMarkupContent(29, "\r\n\r\n            ");
			builder.OpenComponent<Textfeld>(30);
			builder.AddComponentParameter(31, "Bezeichnung", SucheText);
			builder.AddComponentParameter(32, "Wert", _suche);
			builder.AddComponentParameter(33, "WertChanged", EventCallback.Factory.Create<string>(this, SucheSetzen));
			builder.CloseComponent();
			builder.AddMarkupContent(34, "\r\n\r\n            ");
			builder.OpenElement(35, "div");
			builder.AddAttribute(36, "class", "epos-traeger-eintraege");
			builder.AddAttribute(37, "role", "group");
			builder.AddAttribute(38, "aria-label", ListenTitel);
			builder.AddAttribute(39, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiListenTaste));
			// Computed once per render; while a search is active GefilterteListe builds a new list
			// on every access.
			IReadOnlyList<EnergietraegerListe> sicht = GefilterteListe;
			// The no-match text also appears when the list itself is empty.
			if (sicht.Count == 0)
			{
				builder.OpenElement(40, "p");
				builder.AddAttribute(41, "class", "epos-traeger-leer");
				builder.AddContent(42, SucheLeerText);
				builder.CloseElement();
			}
			foreach (EnergietraegerListe zeile in sicht)
			{
				// Header rows render as plain paragraphs with a bullet and cannot be selected.
				if (!zeile.Traeger.HasValue)
				{
					builder.OpenElement(43, "p");
					builder.AddAttribute(44, "class", "epos-traeger-gruppenkopf");
					builder.AddMarkupContent(45, "▪ ");
					builder.AddContent(46, zeile.Text);
					builder.CloseElement();
					continue;
				}
				// The id is copied into a local that the click lambda captures for this row.
				int id = zeile.Traeger.Value;
				builder.OpenComponent<Zeilenwahl>(47);
				builder.AddComponentParameter(48, "Gewaehlt", _traegerId == id);
				builder.AddComponentParameter(49, "Beschriftung", Beschriftung(zeile));
				// The short text falls back to the full text when empty.
				builder.AddComponentParameter(50, "Kurztext", zeile.Kurztext.Length > 0 ? zeile.Kurztext : zeile.Text);
				builder.AddComponentParameter(51, "Zusatzklasse", Zeilenklasse(zeile));
				builder.AddComponentParameter(52, "Gewaehltwerden", EventCallback.Factory.Create(this, () => BeiTraeger(id)));
				builder.CloseComponent();
			}
			builder.CloseElement();
			builder.AddMarkupContent(53, "\r\n\r\n            ");
			builder.OpenElement(54, "div");
			builder.AddAttribute(55, "class", "epos-leiste");
			// In catalog context the buttons are New, Variant and Delete; in project context they
			// are Transfer from catalog and Remove. Every button except New and Transfer needs a
			// selection.
			if (Katalogkontext)
			{
				builder.OpenElement(56, "button");
				builder.AddAttribute(57, "type", "button");
				builder.AddAttribute(58, "class", "epos-knopf");
				builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuFragen));
				builder.AddContent(60, NeuText);
				builder.CloseElement();
				builder.AddMarkupContent(61, "\r\n                    ");
				builder.OpenElement(62, "button");
				builder.AddAttribute(63, "type", "button");
				builder.AddAttribute(64, "class", "epos-knopf");
				builder.AddAttribute(65, "disabled", !_traegerId.HasValue);
				builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VarianteAnlegen));
				builder.AddContent(67, VarianteText);
				builder.CloseElement();
				builder.AddMarkupContent(68, "\r\n                    ");
				builder.OpenElement(69, "button");
				builder.AddAttribute(70, "type", "button");
				builder.AddAttribute(71, "class", "epos-knopf");
				builder.AddAttribute(72, "disabled", !_traegerId.HasValue);
				builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoeschenFragen));
				builder.AddContent(74, LoeschenText);
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(75, "button");
				builder.AddAttribute(76, "type", "button");
				builder.AddAttribute(77, "class", "epos-knopf");
				builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernahmeOeffnen));
				builder.AddContent(79, UebernehmenText);
				builder.CloseElement();
				builder.AddMarkupContent(80, "\r\n                    ");
				builder.OpenElement(81, "button");
				builder.AddAttribute(82, "type", "button");
				builder.AddAttribute(83, "class", "epos-knopf");
				builder.AddAttribute(84, "disabled", !_traegerId.HasValue);
				builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EntfernenFragen));
				builder.AddContent(86, EntfernenText);
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(87, "\r\n\r\n        ");

			// Inhalt rechts
			builder.OpenElement(88, "div");
			builder.AddAttribute(89, "class", "epos-traeger-inhalt");
			// Nothing loaded: only the placeholder line appears on the right.
			if (_ansicht.Stand == null)
			{
				builder.OpenComponent<Herleitungszeile>(90);
				builder.AddComponentParameter(91, "Text", LeerText);
				builder.CloseComponent();
			}
			else
			{
				// Cards appear only when the view asks for them, and the cost-profile card
				// additionally needs MitKostenprofil.
				if (_ansicht.MitStromkarten)
				{
					builder.OpenElement(92, "div");
					builder.AddAttribute(93, "class", "epos-kachelreihe");
					if (_ansicht.MitKostenprofil)
					{
						builder.OpenComponent<Kachel>(94);
						builder.AddComponentParameter(95, "Titel", KarteProfilTitel);
						builder.AddComponentParameter(96, "Beschreibung", KarteProfilInfo);
						builder.AddComponentParameter(97, "Status", _ansicht.KarteProfilStatus);
						builder.AddComponentParameter(98, "Geklickt", EventCallback.Factory.Create(this, KostenprofilOeffnen));
						builder.CloseComponent();
					}
					builder.OpenComponent<Kachel>(99);
					builder.AddComponentParameter(100, "Titel", KarteSpotTitel);
					builder.AddComponentParameter(101, "Beschreibung", KarteSpotInfo);
					builder.AddComponentParameter(102, "Status", _ansicht.KarteSpotStatus);
					builder.AddComponentParameter(103, "Geklickt", EventCallback.Factory.Create(this, SpotpreisOeffnen));
					builder.CloseComponent();
					builder.CloseElement();
				}
				// Name and group are editable only in catalog context; each edit calls Beruehrt so
				// the saved markers reset.
				if (Katalogkontext)
				{
					builder.OpenComponent<Formularraster>(104);
					builder.AddAttribute(105, "KindInhalt", (RenderFragment)(raster =>
					{
						raster.OpenComponent<Textfeld>(106);
						raster.AddComponentParameter(107, "Bezeichnung", LabelStammName);
						raster.AddComponentParameter(108, "Wert", _stammName);
						raster.AddComponentParameter(109, "WertChanged", EventCallback.Factory.Create<string>(this, w =>
						{
							_stammName = w;
							Beruehrt();
						}));
						raster.CloseComponent();
						raster.AddMarkupContent(110, "\r\n                            ");
						raster.OpenComponent<Auswahlfeld>(111);
						raster.AddComponentParameter(112, "Bezeichnung", LabelStammGruppe);
						raster.AddComponentParameter(113, "Eintraege", Gruppen);
						raster.AddComponentParameter(114, "Auswahl", _stammGruppe);
						raster.AddComponentParameter(115, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w =>
						{
							_stammGruppe = w;
							Beruehrt();
						}));
						raster.CloseComponent();
					}));
					builder.CloseComponent();
				}
				// All values of the view go to the settings component, and its events are routed
				// back into this component's handlers.
				builder.OpenComponent<EnergietraegerEinstellungen>(116);
				builder.AddMultipleAttributes(117, KarteTexte);
				builder.AddComponentParameter(118, "ZerlegungTexte", ZerlegungTexte);
				builder.AddComponentParameter(119, "BestandteilTexte", BestandteilTexte);
				builder.AddComponentParameter(120, "Stand", _ansicht.Stand);
				builder.AddComponentParameter(121, "ZerlegungAnzeige", _ansicht.ZerlegungAnzeige);
				builder.AddComponentParameter(122, "BeschaffungVorschlag", _ansicht.BeschaffungVorschlag);
				builder.AddComponentParameter(123, "BestandteilAnzeige", _ansicht.BestandteilAnzeige);
				builder.AddComponentParameter(124, "ArbeitspreisCtKwh", _ansicht.ArbeitspreisCtKwh);
				builder.AddComponentParameter(125, "BestandteilHeizwert", _ansicht.BestandteilHeizwert);
				builder.AddComponentParameter(126, "BestandteilEinheit", _ansicht.BestandteilEinheit);
				builder.AddComponentParameter(127, "BestandteilHinweis", _ansicht.BestandteilHinweis);
				builder.AddComponentParameter(128, "HerleitungEnergiesteuer", _ansicht.HerleitungEnergiesteuer);
				builder.AddComponentParameter(129, "HerleitungCo2", _ansicht.HerleitungCo2);
				builder.AddComponentParameter(130, "VertriebVorschlag", _ansicht.VertriebVorschlag);
				builder.AddComponentParameter(131, "SatzRegelfall", _ansicht.SatzRegelfall);
				builder.AddComponentParameter(132, "SatzReduziert", _ansicht.SatzReduziert);
				builder.AddComponentParameter(133, "SatzRegel", _ansicht.SatzRegel);
				builder.AddComponentParameter(134, "Satz53a", _ansicht.Satz53a);
				builder.AddComponentParameter(135, "Satz54", _ansicht.Satz54);
				builder.AddComponentParameter(136, "SatzCo2", _ansicht.SatzCo2);
				// Any edit inside the settings component triggers a full recalculation through
				// Nachziehen.
				builder.AddComponentParameter(137, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
				builder.AddComponentParameter(138, "PreisbasisGewechselt", EventCallback.Factory.Create<int>(this, PreisbasisWechseln));
				builder.AddComponentParameter(139, "LeistungsModusGewechselt", EventCallback.Factory.Create<bool>(this, LeistungsModusWechseln));
				builder.AddComponentParameter(140, "SaisonSaetze", EventCallback.Factory.Create(this, SaisonOeffnen));
				builder.AddComponentParameter(141, "RegelNeu", EventCallback.Factory.Create(this, RegelAnlegen));
				builder.AddComponentParameter(142, "RegelAbschalten", RegelAbschalten);
				builder.AddComponentParameter(143, "InArbeitspreis", EventCallback.Factory.Create(this, ArbeitspreisUebernehmen));
				builder.AddComponentParameter(144, "KatalogUebernehmen", EventCallback.Factory.Create(this, KatalogwerteHolen));
				builder.AddComponentParameter(145, "LueckeUebernehmen", EventCallback.Factory.Create<string>(this, LueckeOeffnen));
				builder.AddComponentParameter(146, "KatalogFuerZeile", EventCallback.Factory.Create<string>(this, KatalogZeileOeffnen));
				builder.AddComponentParameter(147, "KatalogVerwalten", EventCallback.Factory.Create(this, KatalogVerwaltenOeffnen));
				// Null when no history delete delegate is set.
				builder.AddComponentParameter(148, "HistorieLoeschen", HistorienzeileLoeschenWeg);
				builder.AddComponentParameter(149, "SzenarioPflegen", EventCallback.Factory.Create<string>(this, SzenarioOeffnen));
				builder.AddComponentParameter(150, "JaText", JaText);
				builder.AddComponentParameter(151, "NeinText", NeinText);
				builder.AddComponentParameter(152, "SpeichernVermerk", _vermerk);
				builder.AddComponentParameter(153, "SpeichernVermerkFehler", _vermerkFehler);
				// Locks the settings component's save right after a successful save until
				// something is touched again.
				builder.AddComponentParameter(154, "SpeichernGesperrt", _frischGespeichert);
				builder.AddComponentParameter(155, "Speichern", EventCallback.Factory.Create(this, PreishistorieSpeichern));
				builder.CloseComponent();
			}
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(156, "\r\n\r\n    ");

			// The save bar's Speichern keeps the dialog open through BeiSpeichern; its result
			// event routes true to BeiOk and false to BeiAbbrechen.
			builder.OpenComponent<SpeichernLeiste>(157);
			builder.AddComponentParameter(158, "MitSpeichern", true);
			builder.AddComponentParameter(159, "SatzMarkiert", true);
			builder.AddComponentParameter(160, "Geaendert", !_frischGespeichert);
			builder.AddComponentParameter(161, "SpeichernText", SpeichernText);
			builder.AddComponentParameter(162, "Gespeichertwerden", EventCallback.Factory.Create(this, BeiSpeichern));
			builder.AddComponentParameter(163, "AbbrechenText", AbbrechenText);
			builder.AddComponentParameter(164, "AbbrechenKurztext", AbbrechenKurztext);
			builder.AddComponentParameter(165, "OkText", OkText);
			builder.AddComponentParameter(166, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
			// The captured reference is what LeisteMelden uses to show notes in the bar.
			builder.AddComponentReferenceCapture(167, leiste => _leiste = leiste as SpeichernLeiste);
			builder.CloseComponent();
			builder.AddMarkupContent(168, "\r\n\r\n    ");

			// Namensfrage für einen neuen Träger
			builder.OpenComponent<Ueberlagerung>(169);
			// Open while _namensGaben is set; closing it through the overlay passes null to
			// NeuFertig, which counts as cancel.
			builder.AddComponentParameter(170, "Offen", _namensGaben != null);
			builder.AddComponentParameter(171, "Titel", NeuTitel);
			builder.AddComponentParameter(172, "Geschlossen", EventCallback.Factory.Create(this, () => NeuFertig(null)));
			builder.AddAttribute(173, "KindInhalt", (RenderFragment)(inhalt =>
			{
				// The content builder guards against null because AddMultipleAttributes needs the
				// parameter dictionary.
				if (_namensGaben == null)
					return;
				inhalt.OpenComponent<NamensDialog>(174);
				inhalt.AddMultipleAttributes(175, _namensGaben);
				inhalt.AddComponentParameter(176, "TitelText", "");
				inhalt.AddComponentParameter(177, "Geschlossen", EventCallback.Factory.Create<string>(this, NeuFertig));
				inhalt.CloseComponent();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(178, "\r\n\r\n    ");

			// Übernahme aus dem Katalog
			builder.OpenComponent<Ueberlagerung>(179);
			builder.AddComponentParameter(180, "Offen", _uebernahmeOffen);
			builder.AddComponentParameter(181, "Titel", UebernahmeTitel);
			// Closing only lowers the flag; the ticked ids are reset the next time the overlay
			// opens.
			builder.AddComponentParameter(182, "Geschlossen", EventCallback.Factory.Create(this, () => { _uebernahmeOffen = false; }));
			builder.AddAttribute(183, "KindInhalt", (RenderFragment)(inhalt =>
			{
				inhalt.OpenComponent<Mehrfachauswahl>(184);
				inhalt.AddComponentParameter(185, "Bezeichnung", UebernahmeFrage);
				inhalt.AddComponentParameter(186, "Eintraege", _freie);
				inhalt.AddComponentParameter(187, "Gewaehlt", _uebernahmeWahl);
				inhalt.AddComponentParameter(188, "GewaehltChanged", EventCallback.Factory.Create<IReadOnlyList<int>>(this, w => { _uebernahmeWahl = w; }));
				inhalt.CloseComponent();
				inhalt.AddMarkupContent(189, "\r\n            ");
				inhalt.OpenElement(190, "div");
				inhalt.AddAttribute(191, "class", "epos-leiste");
				inhalt.OpenElement(192, "button");
				inhalt.AddAttribute(193, "type", "button");
				inhalt.AddAttribute(194, "class", "epos-knopf");
				inhalt.AddAttribute(195, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _uebernahmeOffen = false; }));
				inhalt.AddContent(196, AbbrechenText);
				inhalt.CloseElement();
				inhalt.AddMarkupContent(197, "\r\n                ");
				inhalt.OpenElement(198, "button");
				inhalt.AddAttribute(199, "type", "button");
				inhalt.AddAttribute(200, "class", "epos-knopf epos-knopf--primaer");
				// Transfer stays disabled until at least one catalog carrier is ticked.
				inhalt.AddAttribute(201, "disabled", _uebernahmeWahl.Count == 0);
				inhalt.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernahmeAusfuehren));
				inhalt.AddContent(203, UebernehmenKurzText);
				inhalt.CloseElement();
				inhalt.CloseElement();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(204, "\r\n\r\n    ");

			// Übernahmewahl einer Größe
			builder.OpenComponent<Ueberlagerung>(205);
			// Open while a gap choice is pending; its title comes from that choice.
			builder.AddComponentParameter(206, "Offen", _luecke != null);
			builder.AddComponentParameter(207, "Titel", _luecke == null ? "" : _luecke.Titel);
			builder.AddComponentParameter(208, "Geschlossen", EventCallback.Factory.Create(this, () => { _luecke = null; }));
			builder.AddAttribute(209, "KindInhalt", (RenderFragment)(inhalt =>
			{
				if (_luecke == null)
					return;
				inhalt.OpenComponent<Auswahlfeld>(210);
				inhalt.AddComponentParameter(211, "Bezeichnung", _luecke.Frage);
				inhalt.AddComponentParameter(212, "Eintraege", _luecke.Kandidaten);
				inhalt.AddComponentParameter(213, "Auswahl", _lueckeWahl);
				inhalt.AddComponentParameter(214, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => { _lueckeWahl = w; }));
				inhalt.CloseComponent();
				inhalt.AddMarkupContent(215, "\r\n                ");
				inhalt.OpenElement(216, "div");
				inhalt.AddAttribute(217, "class", "epos-leiste");
				inhalt.OpenElement(218, "button");
				inhalt.AddAttribute(219, "type", "button");
				inhalt.AddAttribute(220, "class", "epos-knopf");
				inhalt.AddAttribute(221, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _luecke = null; }));
				inhalt.AddContent(222, AbbrechenText);
				inhalt.CloseElement();
				inhalt.AddMarkupContent(223, "\r\n                    ");
				inhalt.OpenElement(224, "button");
				inhalt.AddAttribute(225, "type", "button");
				inhalt.AddAttribute(226, "class", "epos-knopf epos-knopf--primaer");
				// Disabled without a chosen candidate; the preselection normally keeps it enabled.
				inhalt.AddAttribute(227, "disabled", !_lueckeWahl.HasValue);
				inhalt.AddAttribute(228, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LueckeAusfuehren));
				inhalt.AddContent(229, UebernehmenKurzText);
				inhalt.CloseElement();
				inhalt.CloseElement();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(230, "\r\n\r\n    ");

			// Unterdialoge
			builder.OpenComponent<Ueberlagerung>(231);
			// Open while sub-dialog parameters are set; any way of closing goes through
			// UnterSchliessen.
			builder.AddComponentParameter(232, "Offen", _unterGaben != null);
			builder.AddComponentParameter(233, "Schliessbar", true);
			builder.AddComponentParameter(234, "Titel", _unterTitel);
			builder.AddComponentParameter(235, "Geschlossen", EventCallback.Factory.Create(this, UnterSchliessen));
			builder.AddAttribute(236, "KindInhalt", (RenderFragment)(inhalt =>
			{
				if (_unterGaben == null)
					return;
				// Keiner renders nothing. The first three sub-dialogs ignore their bool result and
				// close through UnterSchliessen; the emission catalog hands its result to
				// EmissionskatalogFertig.
				switch (_unterArt)
				{
					case Unterdialog.Kostenprofil:
						inhalt.OpenComponent<KostenprofilDialog>(237);
						inhalt.AddMultipleAttributes(238, _unterGaben);
						inhalt.AddComponentParameter(239, "TitelText", "");
						inhalt.AddComponentParameter(240, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => UnterSchliessen()));
						inhalt.CloseComponent();
						break;
					case Unterdialog.Spotpreis:
						inhalt.OpenComponent<SpotpreisImportDialog>(241);
						inhalt.AddMultipleAttributes(242, _unterGaben);
						inhalt.AddComponentParameter(243, "TitelText", "");
						inhalt.AddComponentParameter(244, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => UnterSchliessen()));
						inhalt.CloseComponent();
						break;
					case Unterdialog.Saisonreihe:
						inhalt.OpenComponent<LeistungspreisReiheDialog>(245);
						inhalt.AddMultipleAttributes(246, _unterGaben);
						inhalt.AddComponentParameter(247, "TitelText", "");
						inhalt.AddComponentParameter(248, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => UnterSchliessen()));
						inhalt.CloseComponent();
						break;
					case Unterdialog.Emissionskatalog:
						inhalt.OpenComponent<EmissionskatalogDialog>(249);
						inhalt.AddMultipleAttributes(250, _unterGaben);
						inhalt.AddComponentParameter(251, "TitelText", "");
						inhalt.AddComponentParameter(252, "Geschlossen", EventCallback.Factory.Create<EmissionskatalogErgebnis>(this, EmissionskatalogFertig));
						inhalt.CloseComponent();
						break;
				}
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(253, "\r\n\r\n    ");

			// Szenariokarte
			builder.OpenComponent<Ueberlagerung>(254);
			// Open while scenario parameters are set; closing through the overlay passes null to
			// SzenarioFertig, which counts as cancel.
			builder.AddComponentParameter(255, "Offen", _szenarioGaben != null);
			builder.AddComponentParameter(256, "Titel", _szenarioTitel);
			builder.AddComponentParameter(257, "Geschlossen", EventCallback.Factory.Create(this, () => SzenarioFertig(null)));
			builder.AddAttribute(258, "KindInhalt", (RenderFragment)(inhalt =>
			{
				if (_szenarioGaben == null)
					return;
				inhalt.OpenComponent<CaseEingabeDialog>(259);
				inhalt.AddMultipleAttributes(260, _szenarioGaben);
				inhalt.AddComponentParameter(261, "TitelText", "");
				inhalt.AddComponentParameter(262, "Geschlossen", EventCallback.Factory.Create<CaseEingabeErgebnis>(this, SzenarioFertig));
				inhalt.CloseComponent();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(263, "\r\n\r\n    ");

			builder.OpenComponent<Rueckfrage>(264);
			// Open while a question is pending; the answer goes to FrageBeantwortet.
			builder.AddComponentParameter(265, "Offen", _frage.Length > 0);
			builder.AddComponentParameter(266, "Frage", _frage);
			builder.AddComponentParameter(267, "TitelText", TitelText);
			builder.AddComponentParameter(268, "JaText", JaText);
			builder.AddComponentParameter(269, "NeinText", NeinText);
			builder.AddComponentParameter(270, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
			builder.CloseComponent();

			builder.CloseElement();
		}

		/// <summary>Der erste Energieträger der Liste.</summary>
		private int? ErsterTraeger()
		{
			// Returns the first row that has an id, or null when the list holds only headers or
			// nothing.
			foreach (EnergietraegerListe zeile in _liste)
			{
				if (zeile.Traeger.HasValue)
					return zeile.Traeger.Value;
			}
			return null;
		}

		/// <summary>Vom Nutzer gesetzt — von der Suchleiste.</summary>
		private void SucheSetzen(string wert)
			=> _suche = wert ?? "";

		/// <summary>Die Liste, wie die Suche sie zeigt. Der leere Text blendet den
		/// Filter aus; die Gruppenköpfe bleiben, Gruppen ohne Treffer gehen.</summary>
		private IReadOnlyList<EnergietraegerListe> GefilterteListe
		{
			get
			{
				// Blank or whitespace-only search returns the unfiltered list instance itself.
				if (string.IsNullOrWhiteSpace(_suche))
					return _liste;
				List<EnergietraegerListe> sicht = new();
				// A header is held back and emitted only before its first matching row, so groups
				// without matches disappear. Example: for [header Gas, Erdgas, Flüssiggas, header
				// Strom, Netzstrom], if Passt accepts only Netzstrom, the result is [header Strom,
				// Netzstrom].
				EnergietraegerListe kopf = null;
				string gruppe = "";
				foreach (EnergietraegerListe zeile in _liste)
				{
					if (!zeile.Traeger.HasValue)
					{
						// Der Kopf erscheint erst mit seiner ersten Zeile.
						kopf = zeile;
						// The current group's header text is passed to Passt together with the row
						// text; rows before any header get an empty group.
						gruppe = zeile.Text;
						continue;
					}
					if (!WindowsFormsApplication1.VdiAuswahlFilter.Passt(_suche, zeile.Text, gruppe))
						continue;
					if (kopf != null)
					{
						sicht.Add(kopf);
						// Cleared once emitted, so each header appears at most once.
						kopf = null;
					}
					sicht.Add(zeile);
				}
				return sicht;
			}
		}

		private string Beschriftung(EnergietraegerListe e)
		{
			// Appends one warning marker per failed flag, and both can appear: "Erdgas ⚠ nicht
			// zugeordnet ⚠ passt nicht zur Komponente".
			string text = e.Text;
			if (!e.Zugeordnet)
				text += " ⚠ " + NichtZugeordnetText;
			if (!e.Passend)
				text += " ⚠ " + PasstNichtText;
			return text;
		}

		private string Zeilenklasse(EnergietraegerListe e)
		{
			// A row gets the modifier class when either flag is false.
			bool offen = !e.Zugeordnet || !e.Passend;
			return offen ? "epos-traeger-eintrag epos-traeger-eintrag--offen" : "epos-traeger-eintrag";
		}

		/// <summary>Von oben nach unten gehen die Zeilen durch die Tasten — der gleiche
		/// Stand wie beim Klick.</summary>
		private List<int> Treffer()
		{
			// Ids in the order shown by the filtered list, so keyboard moves only go between
			// visible carrier rows.
			List<int> kennungen = new();
			foreach (EnergietraegerListe zeile in GefilterteListe)
			{
				if (zeile.Traeger.HasValue)
					kennungen.Add(zeile.Traeger.Value);
			}
			return kennungen;
		}

		private void BeiListenTaste(KeyboardEventArgs e)
		{
			List<int> kennungen = Treffer();
			if (kennungen.Count == 0)
				return;
			// -1 when nothing is selected or the selection is filtered out; arrow keys then jump
			// to the first visible row.
			int stelle = _traegerId.HasValue ? kennungen.IndexOf(_traegerId.Value) : -1;
			// Example with ids [7, 3, 9] and 3 selected: ArrowDown selects 9 and ArrowUp selects
			// 7; on 9, ArrowDown stays at the last index.
			int neue = e.Key switch
			{
				"ArrowDown" => stelle < 0 ? 0 : Math.Min(stelle + 1, kennungen.Count - 1),
				"ArrowUp" => stelle < 0 ? 0 : Math.Max(stelle - 1, 0),
				"Home" => 0,
				"End" => kennungen.Count - 1,
				_ => -1
			};
			// Other keys give -1 and are ignored; landing on the current id does nothing, so
			// repeated keys at the ends do not reload and discard edited name or group.
			if (neue < 0 || kennungen[neue] == _traegerId)
				return;
			BeiTraeger(kennungen[neue]);
		}

		private void BeiTraeger(int id)
		{
			// Clears the banner and then loads; edits to name or group are overwritten by the
			// loaded values.
			_traegerId = id;
			Melden("");
			Laden(id);
		}

		private void Laden(int id)
		{
			// Resets the save markers first, even when no load delegate is set.
			Beruehrt();
			if (TraegerLaden == null)
				return;
			// The view comes from the parent, and name and group are copied from it as the new
			// editable values.
			_ansicht = TraegerLaden(id);
			_stammName = _ansicht.StammName;
			_stammGruppe = _ansicht.StammGruppe;
		}

		private void Nachziehen()
		{
			// Resets the save markers. It does not touch _stammName or _stammGruppe, so edited
			// master data survives a recalculation.
			Beruehrt();
			if (Nachrechnen != null)
				_ansicht = Nachrechnen();
		}

		/// <summary>Wer den Stand rechnet, setzt den Vermerk zurück — er hat per
		/// Definition noch nichts festgeschrieben.</summary>
		private void Beruehrt()
		{
			// Any recalculation or edit counts as unsaved change again.
			_frischGespeichert = false;
			_status = "";
			// If a note was showing, the save bar display is cleared too.
			if (_vermerk.Length > 0)
				LeisteMelden("", false);
			_vermerk = "";
			_vermerkFehler = false;
		}

		private void LeisteMelden(string text, bool fehler)
		{
			// Copies the reference into a local so the queued lambda uses this instance; before
			// the first render there is no bar and nothing happens.
			SpeichernLeiste leiste = _leiste;
			if (leiste == null)
				return;
			// Runs on the renderer's context; the task is not awaited.
			_ = InvokeAsync(() => leiste.Zeigen(text, fehler));
		}

		private void SpeichernGescheitert()
		{
			_frischGespeichert = false;
			_status = "";
			// The banner text is used as the reason only at Warnung level; otherwise, or when it
			// is empty, the generic error resource is shown.
			string grund = _meldungStufe == WarnStufe.Warnung ? _meldung : "";
			_vermerk = string.IsNullOrEmpty(grund)
				? WindowsFormsApplication1.MyResource.Resource.ADM_STATUS_FEHLER : grund;
			_vermerkFehler = true;
			LeisteMelden(_vermerk, true);
		}

		private async Task PreisbasisWechseln(int id)
		{
			// The parent's callback is awaited so the recalculation sees the changed basis; the
			// same pattern follows in the next four handlers.
			await PreisbasisGewechselt.InvokeAsync(id);
			Nachziehen();
		}

		private async Task LeistungsModusWechseln(bool monat)
		{
			await LeistungsModusGewechselt.InvokeAsync(monat);
			Nachziehen();
		}

		private async Task RegelAnlegen()
		{
			await RegelNeu.InvokeAsync();
			Nachziehen();
		}

		private async Task ArbeitspreisUebernehmen()
		{
			await InArbeitspreis.InvokeAsync();
			Nachziehen();
		}

		private async Task KatalogwerteHolen()
		{
			// Clears the banner before the catalog values are fetched.
			Melden("");
			await KatalogUebernehmen.InvokeAsync();
			Nachziehen();
		}

		private void LueckeOeffnen(string groesse)
		{
			Melden("");
			// Clears the banner, then asks the parent which candidates exist for this quantity.
			if (LueckenWahl == null)
				return;
			Uebernahmewahl wahl = LueckenWahl(groesse);
			// No candidates: the choice's empty text goes to the banner and no overlay opens.
			if (wahl.Kandidaten.Count == 0)
			{
				Melden(wahl.LeerText);
				return;
			}
			// Preselects the first candidate, whose Item1 is the id passed on to
			// LueckeUebernehmen.
			_lueckeWahl = wahl.Kandidaten[0].Item1;
			_luecke = wahl;
		}

		private void LueckeAusfuehren()
		{
			// State is copied and the overlay closed first, so it closes even when the transfer is
			// skipped or fails.
			Uebernahmewahl wahl = _luecke;
			int? gewaehlt = _lueckeWahl;
			_luecke = null;
			_lueckeWahl = null;
			if (wahl == null || !gewaehlt.HasValue || LueckeUebernehmen == null)
				return;

			// A false result leaves banner and view unchanged; only a run transfer clears the
			// banner and recalculates.
			if (!LueckeUebernehmen(wahl.Groesse, gewaehlt.Value))
				return;
			Melden("");
			Nachziehen();
		}

		/// <summary>Im Katalog die Stammangaben mitschreiben; scheitert es, bleibt der Dialog offen.</summary>
		private bool StammMitschreiben()
		{
			// Nothing to write outside catalog context, without a delegate or without a loaded
			// view; this counts as success.
			if (!Katalogkontext || StammSchreiben == null || _ansicht.Stand == null)
				return true;
			// A refused write shows MeldungStammLeer as a warning, and the callers then skip the
			// save.
			if (!StammSchreiben(_stammName, _stammGruppe))
			{
				Melden(MeldungStammLeer, WarnStufe.Warnung);
				return false;
			}
			// Reloads the list so a changed name or group appears on the left.
			ListeNachziehen();
			return true;
		}

		/// <summary>Einen neuen Energieträger anlegen: erst die Namensfrage.</summary>
		private void NeuFragen()
		{
			// Opens the name prompt with the parent's parameters; without the delegate nothing
			// happens.
			if (NamensGaben == null)
				return;
			_namensGaben = NamensGaben();
		}

		private void NeuFertig(string name)
		{
			// Closes the prompt first; a null name means cancel.
			_namensGaben = null;
			if (name == null || TraegerNeu == null)
				return;
			int id = TraegerNeu(name);
			// An id of zero or less means creation failed, and the current selection stays.
			if (id <= 0)
				return;
			// Reloads the list before selecting, so the new row is present when its view loads.
			ListeNachziehen();
			_traegerId = id;
			Laden(id);
		}

		/// <summary>Variante des Trägers anlegen.</summary>
		private void VarianteAnlegen()
		{
			if (TraegerVariante == null)
				return;
			// Same flow as NeuFertig: an id of zero or less changes nothing, otherwise reload the
			// list and select the variant.
			int id = TraegerVariante();
			if (id <= 0)
				return;
			ListeNachziehen();
			_traegerId = id;
			Laden(id);
		}

		/// <summary>Löschen des bearbeiteten Trägers — hinter einer Rückfrage
		/// mit seinem Namen.</summary>
		private void LoeschenFragen()
		{
			if (!_traegerId.HasValue)
				return;
			// Only builds the question with the trimmed name; the deletion itself runs in _frageJa
			// after a yes.
			_frage = string.Format(VorlageLoeschen, TraegerName(_traegerId.Value));
			_frageJa = () => {
				if (TraegerLoeschen == null)
					return Task.CompletedTask;
				(bool ok, string grund) = TraegerLoeschen();
				// Refused: the warning names the parent's reason through VorlageGesperrt, and
				// selection and view stay.
				if (!ok)
				{
					Melden(string.Format(VorlageGesperrt, grund), WarnStufe.Warnung);
					return Task.CompletedTask;
				}
				// Success: reload the list, clear selection and view, and hide the banner.
				ListeNachziehen();
				_traegerId = null;
				_ansicht = new();
				Melden("");
				return Task.CompletedTask;
			};
		}

		/// <summary>„Aus Katalog übernehmen…" — die angekreuzten Katalogträger kommen
		/// ins Projekt; der Katalog bleibt.</summary>
		private void UebernahmeOeffnen()
		{
			// The loader delegate wins over the static Freie list.
			_freie = FreieLaden != null ? FreieLaden() : Freie;
			// No free catalog carriers: an info banner and no overlay.
			if (_freie.Count == 0)
			{
				Melden(UebernahmeLeer);
				return;
			}
			_uebernahmeWahl = Array.Empty<int>();
			_uebernahmeOffen = true;
		}

		private void UebernahmeAusfuehren()
		{
			// Closes the overlay before the transfer runs.
			_uebernahmeOffen = false;
			if (InsProjekt == null)
				return;
			// Hands over the ticked ids; the returned carrier id becomes the selection, and zero
			// or less means failure.
			int id = InsProjekt(_uebernahmeWahl);
			if (id <= 0)
				return;
			ListeNachziehen();
			_traegerId = id;
			Laden(id);
		}

		/// <summary>Aus dem Projekt entfernen — hinter einer Rückfrage; der Katalog bleibt.</summary>
		private void EntfernenFragen()
		{
			if (!_traegerId.HasValue)
				return;
			// Same question flow as deleting, but the catalog entry stays.
			_frage = string.Format(VorlageEntfernen, TraegerName(_traegerId.Value));
			_frageJa = () => {
				if (AusProjekt == null)
					return Task.CompletedTask;
				(bool ok, string grund) = AusProjekt();
				if (!ok)
				{
					Melden(string.Format(VorlageGesperrt, grund), WarnStufe.Warnung);
					return Task.CompletedTask;
				}
				ListeNachziehen();
				_traegerId = null;
				_ansicht = new();
				// After removal the banner reports the assigned electricity carrier, or stays
				// empty when none was assigned.
				string stromtraeger = StromZugeordnet == null ? "" : StromZugeordnet();
				Melden(string.IsNullOrEmpty(stromtraeger) ? "" : string.Format(VorlageStromZugeordnet, stromtraeger));
				return Task.CompletedTask;
			};
		}

		private async Task FrageBeantwortet(bool? antwort)
		{
			// Takes the action and clears the question before running it, so the prompt closes on
			// any answer and a second answer cannot run it again.
			Func<Task> jetzt = _frageJa;
			_frage = "";
			_frageJa = null;
			// Only an explicit yes runs the action; no and a null answer drop it.
			if (antwort == true && jetzt != null)
				await jetzt();
		}

		private string TraegerName(int id)
		{
			foreach (EnergietraegerListe zeile in _liste)
			{
				if (zeile.Traeger == id)
					return zeile.Text.Trim();
			}
			return "";
		}

		/// <summary>Unterdialog „Kostenprofil".</summary>
		private void KostenprofilOeffnen()
			=> UnterOeffnen(Unterdialog.Kostenprofil, TitelKostenprofil, KostenprofilGaben?.Invoke());

		/// <summary>Unterdialog „Spotpreis-Import".</summary>
		private void SpotpreisOeffnen()
			=> UnterOeffnen(Unterdialog.Spotpreis, TitelSpotpreis, SpotpreisGaben?.Invoke());

		/// <summary>Unterdialog „Saisonale Leistungspreise".</summary>
		private void SaisonOeffnen()
			=> UnterOeffnen(Unterdialog.Saisonreihe, TitelSaison, SaisonGaben?.Invoke());

		/// <summary>Unterdialog „Emissionskatalog" zu einer Zeile.</summary>
		private void KatalogZeileOeffnen(string kuerzel)
			=> UnterOeffnen(Unterdialog.Emissionskatalog, TitelEmissionskatalog, EmissionskatalogGaben?.Invoke(kuerzel));

		/// <summary>Unterdialog „Emissionskatalog" ohne vorgetragene Zeile.</summary>
		private void KatalogVerwaltenOeffnen()
			=> UnterOeffnen(Unterdialog.Emissionskatalog, TitelEmissionskatalog, EmissionskatalogGaben?.Invoke(""));

		private void UnterOeffnen(Unterdialog art, string titel, IReadOnlyDictionary<string, object> gaben)
		{
			// A null parameter set, for example from a missing provider delegate, leaves the
			// sub-dialog closed.
			if (gaben == null)
				return;
			_unterArt = art;
			_unterTitel = titel;
			_unterGaben = gaben;
		}

		private async Task UnterSchliessen()
		{
			// Closes the sub-dialog before the parent is told.
			_unterArt = Unterdialog.Keiner;
			_unterGaben = null;
			await UnterdialogGeschlossen.InvokeAsync();
			// Reloads through TraegerLaden rather than Nachrechnen, which also overwrites edited
			// name and group with the stored values.
			if (_traegerId.HasValue)
				Laden(_traegerId.Value);
		}

		private Task EmissionskatalogFertig(EmissionskatalogErgebnis ergebnis)
		{
			// The result is handed over before closing, so the parent sees it before
			// UnterdialogGeschlossen and the reload.
			EmissionskatalogAuswerten?.Invoke(ergebnis);
			return UnterSchliessen();
		}

		/// <summary>Erst die Stammangaben, dann das Speichern.</summary>
		private bool SchreibenVersuchen()
		{
			// Master data goes first; if it is refused, Speichern is never called.
			if (!StammMitschreiben())
				return false;
			// A missing Speichern delegate counts as success; a refused save shows the parent's
			// reason as a warning.
			if (Speichern != null && !Speichern())
			{
				Melden(SpeichernGrund == null ? "" : SpeichernGrund(), WarnStufe.Warnung);
				return false;
			}
			return true;
		}

		/// <summary>„Preishistorie speichern"; war gerade gespeichert, erinnert nur der Vermerk daran.</summary>
		private void PreishistorieSpeichern()
		{
			// Right after a save nothing is written again; only the note changes to the unchanged
			// hint.
			if (_frischGespeichert)
			{
				_vermerk = WindowsFormsApplication1.MyResource.Resource.ADM_TIP_SPEICHERN_UNVERAENDERT;
				_vermerkFehler = false;
				return;
			}
			BeiSpeichern();
		}

		/// <summary>Der Speicherknopf; der Dialog bleibt offen.</summary>
		private void BeiSpeichern()
		{
			// On a refusal the failure note is built from the banner set by SchreibenVersuchen.
			if (!SchreibenVersuchen())
			{
				SpeichernGescheitert();
				return;
			}
			// Recalculation and list reload come first because Nachziehen calls Beruehrt, which
			// would wipe the markers set below.
			Nachziehen();
			ListeNachziehen();
			Melden(SpeichernHinweis == null ? "" : SpeichernHinweis());
			// The status uses hours and minutes, while the note uses the current culture's long
			// time format.
			_status = string.Format(VorlageGespeichert, DateTime.Now.ToString("HH:mm"));
			_vermerk = string.Format(WindowsFormsApplication1.MyResource.Resource.ADM_STATUS_GESPEICHERT, DateTime.Now.ToString("T"));
			_vermerkFehler = false;
			_frischGespeichert = true;
			LeisteMelden(_vermerk, false);
		}

		private Task BeiOk()
		{
			// Same write path as the save button, but the dialog closes with true only on success
			// and stays open on failure.
			if (!SchreibenVersuchen())
			{
				SpeichernGescheitert();
				return Task.CompletedTask;
			}
			return Geschlossen.InvokeAsync(true);
		}

		/// <summary>Löschen einer Preishistorienzeile; ohne <see cref="HistorieLoeschen"/> kein Weg.</summary>
		private Func<PreishistorieZeile, bool> HistorienzeileLoeschenWeg
			=> HistorieLoeschen == null ? null : HistorienzeileLoeschen;

		private bool HistorienzeileLoeschen(PreishistorieZeile zeile)
		{
			// Guards again, because the child may keep the method it was given.
			if (HistorieLoeschen == null)
				return false;
			if (!HistorieLoeschen(zeile))
			{
				// A refusal shows the parent's reason as a warning and reports false to the child.
				Melden(HistorieLoeschenGrund == null ? "" : HistorieLoeschenGrund(), WarnStufe.Warnung);
				return false;
			}
			// Success clears the banner and recalculates before reporting true.
			Melden("");
			Nachziehen();
			return true;
		}

		/// <summary>
		/// Closes with false and writes nothing.
		/// </summary>
		private Task BeiAbbrechen() => Geschlossen.InvokeAsync(false);

		private Task BeiErgebnis(bool ok) => ok ? BeiOk() : BeiAbbrechen();

		private void Melden(string text, WarnStufe stufe = WarnStufe.Hinweis)
		{
			// Empty text hides the banner; the level defaults to a plain hint.
			_meldung = text;
			_meldungStufe = stufe;
		}

		/// <summary>Ein geöffneter Unterdialog, die Namensfrage, die Übernahme, die Rückfrage
		/// oder die Szenariokarte: dann schließt Escape nicht den Dialog.</summary>
		private bool UeberlagerungOffen
			=> _namensGaben != null || _uebernahmeOffen || _unterGaben != null || _frage.Length > 0 || _luecke != null || _szenarioGaben != null;

		/// <summary>Szenariokarte: Best- und Worst-Wert für Grund-, Arbeit- oder
		/// Leistungspreis des angezeigten Trägers.</summary>
		private IReadOnlyDictionary<string, object> _szenarioGaben;
		/// <summary>
		/// Which price the open card edits: GRUND, LEISTUNG or ARBEIT; SzenarioFertig reads it to
		/// decide where best and worst go.
		/// </summary>
		private string _szenarioPreis = "";
		private string _szenarioTitel = "";

		/// <summary>
		/// True while the scenario card is open.
		/// </summary>
		public bool SzenarioOffen => _szenarioGaben != null;

		/// <summary>Kartenbeschriftung mit Rückfall.</summary>
		private string KartenText(string name, string rueckfall)
		{
			// Only a non-empty string entry counts; anything else falls back to the given German
			// default.
			if (KarteTexte != null && KarteTexte.TryGetValue(name, out object wert) && wert is string text && text.Length > 0)
				return text;
			return rueckfall;
		}

		/// <summary>
		/// Same upper limit handed to Szenariopaar.Gaben for all three price kinds.
		/// </summary>
		private const double SZENARIO_MAX = 1e7;

		/// <summary>Szenariokarte aufbauen; vier Stellen beim Arbeitspreis, sonst zwei.</summary>
		private void SzenarioOeffnen(string preisart)
		{
			// Nothing opens without a loaded view or when the view has no scenario support.
			EnergietraegerStand stand = _ansicht.Stand;
			if (stand == null || !stand.MitSzenario)
				return;
			string art;
			IReadOnlyDictionary<string, object> gaben;
			switch (preisart)
			{
				// The base price uses two decimals and passes no extra values.
				case "GRUND":
					art = KartenText("LabelGrundpreis", "Grundpreis");
					gaben = Szenariopaar.Gaben(art, art + " " + stand.TraegerName,
						stand.EinheitGrundpreis, stand.Grundpreis,
						stand.SzenarioGrundBest, stand.SzenarioGrundWorst,
						2, SZENARIO_MAX,
						null, false, true);
					break;
				// The demand price uses two decimals and passes the view's effective demand price
				// together with its no-effect value and expectation flag.
				case "LEISTUNG":
					art = KartenText("LabelLeistungspreis", "Leistungspreis");
					gaben = Szenariopaar.Gaben(art, art + " " + stand.TraegerName,
						stand.EinheitLeistungspreis, stand.LeistungspreisWirksam,
						stand.SzenarioLeistungBest, stand.SzenarioLeistungWorst,
						2, SZENARIO_MAX,
						new[] { stand.SzenarioLeistungOhneWirkung }, stand.SzenarioLeistungOhneErwartet, true);
					break;
				// Any other key is treated as the energy price and normalised to ARBEIT, so
				// SzenarioFertig matches it in its default branch; it uses four decimals.
				default: // Arbeitspreis
					preisart = "ARBEIT";
					art = KartenText("LabelArbeitspreis", "Arbeitspreis");
					gaben = Szenariopaar.Gaben(art, art + " " + stand.TraegerName,
						stand.EinheitArbeitspreis, stand.ArbeitspreisWirksam,
						stand.SzenarioArbeitBest, stand.SzenarioArbeitWorst,
						4, SZENARIO_MAX,
						null, stand.SzenarioArbeitOhneErwartet, true);
					break;
			}
			// Remembers the price kind and then opens the card by setting its parameters.
			_szenarioPreis = preisart;
			_szenarioTitel = Szenariopaar.Titel(art + " " + stand.TraegerName);
			_szenarioGaben = gaben;
		}

		private void SzenarioFertig(CaseEingabeErgebnis ergebnis)
		{
			// Reads the price kind and closes the card first; a null result means cancel.
			string preis = _szenarioPreis;
			EnergietraegerStand stand = _ansicht.Stand;
			_szenarioGaben = null;
			_szenarioPreis = "";
			if (ergebnis == null || stand == null)
				return;
			double? best = ergebnis.BestWert;
			double? worst = ergebnis.WorstWert;
			// Best and worst, null included, are written directly onto the loaded Stand, and
			// Nachziehen then recalculates with them.
			switch (preis)
			{
				case "GRUND":
					stand.SzenarioGrundBest = best;
					stand.SzenarioGrundWorst = worst;
					break;
				case "LEISTUNG":
					stand.SzenarioLeistungBest = best;
					stand.SzenarioLeistungWorst = worst;
					break;
				default:
					stand.SzenarioArbeitBest = best;
					stand.SzenarioArbeitWorst = worst;
					break;
			}
			Nachziehen();
		}

		/// <summary>
		/// Escape cancels the dialog only when no overlay is open; any other key does nothing here.
		/// </summary>
		private Task BeiTaste(KeyboardEventArgs e) =>
			e.Key == "Escape" && !UeberlagerungOffen ? BeiAbbrechen() : Task.CompletedTask;

		/// <summary>Der Titel mit dem Namen des Trägers, sonst der Grundtitel.</summary>
		private string Kopftitel
		{
			get
			{
				// Uses the loaded name from the view, not the edited _stammName, so the title
				// changes only after a reload or recalculation.
				string name = _ansicht.StammName ?? "";
				// Example: with a loaded view named Erdgas the title reads "Energieträger —
				// Erdgas"; a blank name or no view gives TitelText.
				return _ansicht.Stand != null && name.Trim().Length > 0
					? string.Format(VorlageTitelTraeger, name)
					: TitelText;
			}
		}

		#region Oberflächentexte

		[Parameter] public string TitelText { get; set; } = "Energieträgerverwaltung";

		/// <summary>
		/// {0} is filled with the loaded carrier name.
		/// </summary>
		[Parameter] public string VorlageTitelTraeger { get; set; } = "Energieträger — {0}";

		/// <summary>
		/// False hides the title and the close cross; the info button stays.
		/// </summary>
		[Parameter] public bool TitelAnzeigen { get; set; } = true;

		/// <summary>
		/// Text at the start of the context line, in front of the save status.
		/// </summary>
		[Parameter] public string KontextText { get; set; } = "";

		[Parameter] public string ListenTitel { get; set; } = "Energieträger";
		[Parameter] public string SucheText { get; set; } = "Filter:";
		/// <summary>
		/// Shown when the filtered view is empty, and also when the list has no rows.
		/// </summary>
		[Parameter] public string SucheLeerText { get; set; } = "Kein Treffer.";

		/// <summary>
		/// Appended after a warning marker for rows whose Zugeordnet flag is false.
		/// </summary>
		[Parameter] public string NichtZugeordnetText { get; set; } = "nicht zugeordnet";

		/// <summary>
		/// Appended after a warning marker for rows whose Passend flag is false.
		/// </summary>
		[Parameter] public string PasstNichtText { get; set; } = "passt nicht zur Komponente";
		[Parameter] public string LeerText { get; set; } = "Bitte einen Energieträger wählen.";
		[Parameter] public string NeuText { get; set; } = "Neu…";
		[Parameter] public string VarianteText { get; set; } = "Variante";
		[Parameter] public string LoeschenText { get; set; } = "Löschen";

		/// <summary>
		/// Label of the project-context button that opens the catalog transfer.
		/// </summary>
		[Parameter] public string UebernehmenText { get; set; } = "Aus Katalog übernehmen…";

		/// <summary>
		/// Confirm label used in both the catalog transfer overlay and the gap overlay.
		/// </summary>
		[Parameter] public string UebernehmenKurzText { get; set; } = "Übernehmen";
		[Parameter] public string EntfernenText { get; set; } = "Entfernen";

		[Parameter] public string LabelStammName { get; set; } = "Bezeichnung:";
		[Parameter] public string LabelStammGruppe { get; set; } = "Gruppe:";

		/// <summary>
		/// Short text handed to the save bar for its cancel action.
		/// </summary>
		[Parameter] public string AbbrechenKurztext { get; set; } = "Verwirft nur die ungespeicherten Eingaben; angelegte Träger bleiben.";

		[Parameter] public string KarteProfilTitel { get; set; } = "Kostenprofil";
		[Parameter] public string KarteProfilInfo { get; set; } = "Monatliche Preisniveaus des Strombezugs pflegen.";
		[Parameter] public string KarteSpotTitel { get; set; } = "Spotmarktpreise";
		[Parameter] public string KarteSpotInfo { get; set; } = "Stundenpreise importieren und verwalten.";

		[Parameter] public string SpeichernText { get; set; } = "Speichern";
		[Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
		[Parameter] public string OkText { get; set; } = "OK";
		[Parameter] public string JaText { get; set; } = "Ja";
		[Parameter] public string NeinText { get; set; } = "Nein";

		[Parameter] public string TitelKostenprofil { get; set; } = "Kostenprofil";
		[Parameter] public string TitelSpotpreis { get; set; } = "Spotpreis-Import";
		[Parameter] public string TitelSaison { get; set; } = "Saisonale Leistungspreise";
		[Parameter] public string TitelEmissionskatalog { get; set; } = "Emissionsfaktor-Katalog";

		[Parameter] public string NeuTitel { get; set; } = "Neuer Energieträger";
		[Parameter] public string UebernahmeTitel { get; set; } = "Aus Katalog übernehmen";
		[Parameter] public string UebernahmeFrage { get; set; } = "Welche Katalogträger sollen ins Projekt?";
		[Parameter] public string UebernahmeLeer { get; set; } = "Alle Katalogträger sind dem Projekt bereits zugeordnet.";
		/// <summary>
		/// {0} is filled with the trimmed carrier name.
		/// </summary>
		[Parameter] public string VorlageLoeschen { get; set; } = "Energieträger „{0}\" löschen?";
		[Parameter] public string VorlageEntfernen { get; set; } = "Träger „{0}\" aus dem Projekt entfernen? (Der Katalogeintrag bleibt.)";
		/// <summary>
		/// {0} receives the reason returned by the delete or remove delegate.
		/// </summary>
		[Parameter] public string VorlageGesperrt { get; set; } = "Der Träger wird verwendet und bleibt erhalten: {0}";
		[Parameter] public string VorlageStromZugeordnet { get; set; } = "Das Projekt führt elektrische Anlagen; der Stromträger „{0}\" wurde zugeordnet.";

		/// <summary>
		/// Starts with a space and a dash because it is appended directly after KontextText; {0} is
		/// the save time as HH:mm.
		/// </summary>
		[Parameter] public string VorlageGespeichert { get; set; } = " — gespeichert {0} Uhr";

		/// <summary>„Speichern" mit abgewiesenen Stammangaben.</summary>
		[Parameter] public string MeldungStammLeer { get; set; } = @"Bezeichnung darf nicht leer sein.";

		/// <summary>
		/// Key handed to the info button.
		/// </summary>
		[Parameter] public string HilfeSchluessel { get; set; } = "Form_Energietraeger.btn_Help";

		#endregion

		/// <summary>Eine Zeile der Liste links — ohne Träger ist es ein Gruppenkopf.</summary>
		public sealed record EnergietraegerListe(int? Traeger, string Text, string Kurztext = "", bool Zugeordnet = true, bool Passend = true);

		/// <summary>
		/// Kind of sub-dialog to render; Keiner stands for the closed state and renders nothing.
		/// </summary>
		public enum Unterdialog
		{
			Keiner = 0,
			Kostenprofil = 1,
			Spotpreis = 2,
			Saisonreihe = 3,
			Emissionskatalog = 4
		}
	}
}
