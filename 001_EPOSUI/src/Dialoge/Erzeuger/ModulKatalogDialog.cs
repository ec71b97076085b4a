using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using Resource = WindowsFormsApplication1.MyResource.Resource;
using EPOS.UI.Dienste;
using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Der Erzeuger-Katalog für Solarmodul, Wechselrichter und Speicher: Liste mit
/// Filtern, Stammblatt mit Detailanzeige, Namensfrage, Duplizieren, Schloss,
/// Import und Löschen mit Rückfrage. Alle Schreibvorgänge laufen über die Wege,
/// die die Aufrufstelle verdrahtet.
/// </summary>
public class ModulKatalogDialog : ComponentBase, IDisposable
{
	/// <summary>
	/// Die Katalogart, aus der das Profil gewählt wird.
	/// </summary>
	[Parameter] public ModulKatalogArt Art { get; set; }

	/// <summary>
	/// Ein fertiges Profil. Hat Vorrang vor <see cref="Art"/>.
	/// </summary>
	[Parameter] public ModulKatalogProfil? ProfilVorgabe { get; set; }

	private ModulKatalogProfil? _profil;
	private ElementReference _wurzel;
	private bool _ersterAufbau = true;

	private ModulKatalogProfil Profil => ProfilVorgabe ?? _profil!;

	/// <summary>
	/// Ein Bezeichner, der beim Öffnen vorbelegt wird.
	/// </summary>
	[Parameter] public string? Vorwahl { get; set; }

	/// <summary>
	/// Liefert die Parameterübersicht zu einem Bezeichner, gezeigt unter
	/// "Alle Daten" im Stammblatt.
	/// </summary>
	[Parameter] public Func<string, IReadOnlyList<Parameterwert>?>? Uebersicht { get; set; }

	/// <summary>
	/// Wird gemeldet, wenn der Dialog geschlossen wird, mit dem gewählten
	/// Bezeichner.
	/// </summary>
	[Parameter] public EventCallback<ModulErgebnis> Geschlossen { get; set; }

	/// <summary>
	/// Ein vorgegebener Filterstand, der Vorrang vor dem gespeicherten hat.
	/// </summary>
	[Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

	/// <summary>
	/// Die Beschriftung des Neu-Knopfs, zugleich Titel der Namensfrage.
	/// </summary>
	[Parameter] public string BtnNeuText { get; set; } = "Neu...";

	/// <summary>
	/// Die Beschriftung des Löschenknopfs.
	/// </summary>
	[Parameter] public string BtnLoeschenText { get; set; } = "Löschen";

	/// <summary>
	/// Die Beschriftung des Speichernknopfs der Leiste.
	/// </summary>
	[Parameter] public string BtnSpeichernText { get; set; } = "Speichern";

	/// <summary>
	/// Die Beschriftung des Schließenknopfs.
	/// </summary>
	[Parameter] public string BtnBeendenText { get; set; } = Resource.ADM_BTN_BEENDEN;

	/// <summary>
	/// Die Beschriftung des Änderungen-verwerfen-Knopfs.
	/// </summary>
	[Parameter] public string BtnVerwerfenText { get; set; } = Resource.ADM_BTN_VERWERFEN;

	/// <summary>
	/// Die Beschriftung des Duplizieren-Knopfs der Auswahlleiste.
	/// </summary>
	[Parameter] public string BtnDuplizierenText { get; set; } = Resource.ADM_BTN_DUPLIZIEREN;

	/// <summary>
	/// Die Meldung, wenn ein Auslieferungssatz gespeichert werden soll.
	/// </summary>
	[Parameter] public string MeldungSpeichernGesperrt { get; set; } = Resource.ADM_SPEICHERN_GESPERRT;

	/// <summary>
	/// Die Meldung, die vor jedem Weiterblättern und vor dem Schließen eine
	/// ungespeicherte Änderung aufhält.
	/// </summary>
	[Parameter] public string MeldungUngespeichert { get; set; } = Resource.ADM_MSG_UNGESPEICHERT;

	/// <summary>
	/// Die Meldung in der Statuszeile nach einem erfolgreichen Duplizieren, mit
	/// der Quelle und dem neuen Namen.
	/// </summary>
	[Parameter] public string MeldungDupliziert { get; set; } = Resource.ADM_MSG_DUPLIZIERT;

	/// <summary>
	/// Die Katalogwege des Dialogs: Lesen, Detail, Speichern, Duplizieren,
	/// Schloss, Löschen und Import. Die Vorgabe ist der leere Satz.
	/// </summary>
	[Parameter] public ModulKatalogWege Wege { get; set; } = new() { Katalogzeilen = null!, Detail = null!, Speichern = null!, Loeschen = null!, Duplizieren = null! };

	/// <summary>
	/// Die Meldung für einen leeren Bezeichner.
	/// </summary>
	[Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen gültigen Bezeichner eingeben!";

	/// <summary>
	/// Die Meldung für einen Bezeichner, den schon ein anderer Eintrag trägt.
	/// </summary>
	[Parameter] public string MeldungNameBelegt { get; set; } = Resource.PSP_MELDUNG_NAME_EXISTIERT;

	/// <summary>
	/// Die Meldung für eine Zahleneingabe, die sich nicht lesen lässt.
	/// </summary>
	[Parameter] public string MeldungZahlUngueltig { get; set; } = "Bitte für \"{0}\" eine Zahl eingeben (Dezimaltrennzeichen Komma oder Punkt).";

	/// <summary>
	/// Die Meldung, wenn ein Pflichtfeld leer im Raster steht.
	/// </summary>
	[Parameter] public string MeldungFeldLeer { get; set; } = "Bitte \"{0}\" ausfüllen.";

	/// <summary>
	/// Die Frage vor dem Löschen. Der Platzhalter {0} ist der Bezeichner.
	/// </summary>
	[Parameter] public string FrageLoeschen { get; set; } = "Soll {0} wirklich gelöscht werden ?";

	/// <summary>
	/// Die Überschrift der Löschrückfrage.
	/// </summary>
	[Parameter] public string TitelLoeschen { get; set; } = "Löschen";

	/// <summary>
	/// Die Beschriftung des OK in den Namensfragen.
	/// </summary>
	[Parameter] public string OkText { get; set; } = "OK";

	/// <summary>
	/// Die Beschriftung des Abbrechen in den Namensfragen.
	/// </summary>
	[Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

	/// <summary>
	/// Die Beschriftung des Ja in allen Rückfragen dieses Dialogs.
	/// </summary>
	[Parameter] public string JaText { get; set; } = "Ja";

	/// <summary>
	/// Die Beschriftung des Nein in allen Rückfragen dieses Dialogs.
	/// </summary>
	[Parameter] public string NeinText { get; set; } = "Nein";

	/// <summary>
	/// Die Überschrift der Wahlspalte in der Liste.
	/// </summary>
	[Parameter] public string SpalteWahlText { get; set; } = "Wahl";

	/// <summary>
	/// Die Texte der Katalogliste.
	/// </summary>
	[Parameter] public Bausteine.Katalogfiltertexte Filtertexte { get; set; } = new();

	private Katalogfilterstand _filterstand = new();
	private IReadOnlyList<Katalogfilterzeile> _zeilen = Array.Empty<Katalogfilterzeile>();
	private List<ModulFeldwert> _felder = new();
	private IReadOnlyList<Parameterwert> _uebersicht = Array.Empty<Parameterwert>();
	private string _gewaehlt = "";
	private string _schluessel = "";
	private string _meldung = "";
	private WarnStufe _meldungStufe = WarnStufe.Warnung;
	private bool _neu;
	private string _statusText = "";
	private bool _statusFehler;
	private readonly List<string> _fehlerhaft = new();
	private bool _geaendert;
	private bool _loeschfrage;
	private string _loeschtext = "";
	private bool _namensfrage;
	private bool _duplizierfrage;
	private string _kopievorschlag = "";
	private bool _auslieferung;
	private Katalogfilterzeile? _fokuszeile;
	private string _listeFehler = "";
	private string _satzFehler = "";

	private IReadOnlyList<string>? _vergleichskoepfe;
	private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;

	private readonly Zeilenauswahl _auswahl = new();
	private HashSet<string> _geschuetzt = new(StringComparer.Ordinal);
	private int _loeschBleiben;
	private List<string> _loeschziele = new();
	private string _duplizierQuelle = "";
	private readonly Schlossumschaltung _schloss = new();
	private EventCallback _vergleichen;
	private EventCallback _duplizieren;
	private EventCallback _schlossHandlung;
	private EventCallback _loeschen;
	private EventCallback _blattOeffnen;
	private EventCallback _blattSchliessen;
	private const string HERKUNFT = "__HERKUNFT";
	private string _status
	{
		get => _statusText;
		set { _statusText = value; _statusFehler = false; }
	}

	/// <summary>
	/// Die Maske: Kopf, Warnungen, Katalograhmen mit Liste, Auswahlleiste und
	/// Stammblatt, die Knopfleiste und die Überlagerungen.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-modulkatalog");
		builder.AddAttribute(2, "tabindex", "-1");
		builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
		builder.AddElementReferenceCapture(4, r => _wurzel = r);

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "epos-dialog-kopf");
		builder.OpenElement(7, "h1");
		builder.AddAttribute(8, "class", "epos-dialog-titel");
		builder.AddContent(9, Profil.Titel);
		builder.CloseElement();
		builder.OpenComponent<InfoKnopf>(11);
		builder.AddAttribute(12, "Schluessel", Profil.HilfeSchluessel);
		builder.CloseComponent();
		builder.OpenComponent<Schliesskreuz>(14);
		builder.AddAttribute(15, "Geschlossen", EventCallback.Factory.Create(this, BeiBeenden));
		builder.CloseComponent();
		builder.CloseElement();

		if (!string.IsNullOrEmpty(_meldung))
		{
			builder.OpenComponent<Warnbanner>(16);
			builder.AddAttribute(17, "Stufe", _meldungStufe);
			builder.AddAttribute(18, "Text", _meldung);
			builder.CloseComponent();
		}
		if (!string.IsNullOrEmpty(_listeFehler))
		{
			builder.OpenComponent<Warnbanner>(19);
			builder.AddAttribute(20, "Stufe", WarnStufe.Warnung);
			builder.AddAttribute(21, "Text", _listeFehler);
			builder.CloseComponent();
		}
		if (!string.IsNullOrEmpty(_satzFehler))
		{
			builder.OpenComponent<Warnbanner>(22);
			builder.AddAttribute(23, "Stufe", WarnStufe.Warnung);
			builder.AddAttribute(24, "Text", _satzFehler);
			builder.CloseComponent();
		}

		builder.OpenComponent<Katalograhmen>(25);
		builder.AddAttribute(26, "Dialogname", "ModulKatalogDialog");
		builder.AddAttribute(27, "BlattOffen", _auswahl.BlattOffen);
		builder.AddAttribute(28, "Liste", (RenderFragment)(liste =>
		{
			liste.OpenComponent<Katalogliste>(29);
			liste.AddAttribute(30, "Profil", Profil.Filterprofil);
			liste.AddAttribute(31, "Zeilen", _zeilen);
			liste.AddAttribute(32, "Filterstand", _filterstand);
			liste.AddAttribute(33, "Texte", Filtertexte);
			liste.AddAttribute(34, "Gewaehlt", _gewaehlt);
			liste.AddAttribute(35, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
			liste.AddAttribute(36, "Vergleichsparameter", Uebersicht);
			liste.AddAttribute(37, "ZeileIstWahl", true);
			liste.AddAttribute(38, "Kaestchen", true);
			liste.AddAttribute(39, "Gewaehlte", _auswahl.Gewaehlte);
			liste.AddAttribute(40, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
			liste.AddAttribute(41, "Zeigeanlass", _auswahl.Uebernahmen);
			liste.CloseComponent();
		}));
		builder.AddAttribute(42, "Auswahl", (RenderFragment)(leiste =>
		{
			leiste.OpenComponent<Auswahlleiste>(43);
			leiste.AddAttribute(44, "Fokus", _gewaehlt);
			leiste.AddAttribute(45, "Anzahl", _auswahl.Anzahl);
			leiste.AddAttribute(46, "Handlungen", Handlungen());
			leiste.AddAttribute(47, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
			leiste.AddAttribute(48, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
			leiste.AddAttribute(49, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
			leiste.CloseComponent();
		}));
		builder.AddAttribute(50, "Blatt", (RenderFragment)(blatt =>
		{
			blatt.OpenComponent<Stammblatt>(51);
			blatt.AddAttribute(52, "Name", Blattname);
			blatt.AddAttribute(53, "Unterzeile", Unterzeile);
			blatt.AddAttribute(54, "Auslieferung", NurLesbar);
			blatt.AddAttribute(55, "SchlossText", Filtertexte.Schloss);
			blatt.AddAttribute(56, "Entsperrt", !_neu && _schloss.Entsperrt(_fokuszeile));
			blatt.AddAttribute(57, "Kennzahlen", Kennzahlen);
			blatt.AddAttribute(58, "Hinweis", Aenderungshinweis);
			blatt.AddAttribute(59, "ZurListe", EventCallback.Factory.Create(this, _blattSchliessen));
			blatt.AddAttribute(60, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
			blatt.AddAttribute(61, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
			blatt.AddAttribute(62, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
			blatt.AddAttribute(63, "Kosten", KostenInhalt);
			blatt.AddAttribute(64, "Lesemodus", NurLesbar);
			blatt.AddAttribute(65, "KenndatenWerte", NurLesbar ? Kenndatenwerte : null);
			blatt.AddAttribute(66, "KostenWerte", NurLesbar ? Kostenwerte : null);
			blatt.AddAttribute(67, "Kenndaten", (RenderFragment)(kenndaten =>
			{
				kenndaten.OpenComponent<Formularraster>(68);
				kenndaten.AddAttribute(69, "KindInhalt", (RenderFragment)(raster =>
				{
					// Groups 0 to 2 match the three group titles in the profile; empty groups are
					// skipped, and cost fields show separately in the cost section.
					for (int g = 0; g <= 2; g++)
					{
						int gruppe = g;
						var felder = _felder.Where(f => f.Gruppe == gruppe && !ModulKatalogProfil.IstKostenfeld(f.Schluessel)).ToList();
						if (felder.Count == 0)
							continue;
						raster.OpenComponent<Formulargruppe>(70);
						raster.AddAttribute(71, "Titel", Gruppentitel(gruppe));
						raster.AddAttribute(72, "KindInhalt", (RenderFragment)(gruppeninhalt =>
						{
							foreach (var feld in felder)
								gruppeninhalt.AddContent(73, Feldmarkup(feld));
						}));
						raster.CloseComponent();
					}
				}));
				kenndaten.CloseComponent();
			}));
			blatt.AddAttribute(74, "AlleDaten", (RenderFragment)(alle =>
			{
				if (Uebersicht != null)
				{
					alle.OpenComponent<Parameteruebersicht>(75);
					alle.AddAttribute(76, "Zeilen", _uebersicht);
					alle.AddAttribute(77, "Beschriftung", Resource.ADM_SB_ALLE_DATEN);
					alle.CloseComponent();
				}
			}));
			blatt.AddAttribute(78, "Nachsatz", (RenderFragment)(nachsatz =>
			{
				nachsatz.OpenElement(79, "div");
				nachsatz.AddAttribute(80, "class", "epos-berechnungshilfe");
				if (!string.IsNullOrEmpty(Profil.GrundlagenSchluessel))
				{
					nachsatz.OpenComponent<InfoKnopf>(81);
					nachsatz.AddAttribute(82, "Schluessel", Profil.GrundlagenSchluessel);
					nachsatz.AddAttribute(83, "StandardKurztext", Resource.HILFE_GRUNDLAGEN_KNOPF);
					nachsatz.AddAttribute(84, "MitAssistent", false);
					nachsatz.CloseComponent();
				}
				nachsatz.OpenComponent<InfoKnopf>(85);
				nachsatz.AddAttribute(86, "Schluessel", Profil.BerechnungsSchluessel);
				nachsatz.AddAttribute(87, "StandardKurztext", Profil.BerechnungsKurztext);
				nachsatz.AddAttribute(88, "MitAssistent", false);
				nachsatz.CloseComponent();
				nachsatz.CloseElement();
			}));
			blatt.CloseComponent();
		}));
		builder.CloseComponent();

		builder.OpenElement(90, "div");
		builder.AddAttribute(91, "class", "epos-leiste");
		// The button for factory entries stays clickable only with aria-disabled, so a click can
		// show the reason instead of being swallowed silently.
		if (SpeichernWeichGesperrt)
		{
			builder.OpenElement(92, "button");
			builder.AddAttribute(93, "type", "button");
			builder.AddAttribute(94, "class", "epos-knopf");
			builder.AddAttribute(95, "aria-disabled", "true");
			builder.AddAttribute(96, "title", MeldungSpeichernGesperrt);
			builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
			builder.AddContent(98, BtnSpeichernText);
			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(99, "button");
			builder.AddAttribute(100, "type", "button");
			builder.AddAttribute(101, "class", "epos-knopf");
			// Without a choice, saving is only possible in new mode.
			builder.AddAttribute(102, "disabled", _gewaehlt.Length == 0 && !_neu);
			builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
			builder.AddContent(104, BtnSpeichernText);
			builder.CloseElement();
		}
		builder.OpenElement(105, "button");
		builder.AddAttribute(106, "type", "button");
		builder.AddAttribute(107, "class", "epos-knopf");
		builder.AddAttribute(108, "disabled", !Ungespeichert);
		builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
		builder.AddContent(110, BtnVerwerfenText);
		builder.CloseElement();
		builder.OpenElement(112, "span");
		builder.AddAttribute(113, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
		builder.AddAttribute(114, "role", "status");
		builder.AddContent(115, _status);
		builder.CloseElement();
		builder.OpenElement(117, "button");
		builder.AddAttribute(118, "type", "button");
		builder.AddAttribute(119, "class", "epos-knopf");
		builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
		builder.AddContent(121, BtnNeuText);
		builder.CloseElement();
		if (Wege.ModulImportGaben != null || Wege.KatalogImportGaben != null)
		{
			builder.OpenElement(122, "button");
			builder.AddAttribute(123, "type", "button");
			builder.AddAttribute(124, "class", "epos-knopf epos-importknopf");
			builder.AddAttribute(125, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
			builder.AddContent(126, BtnImportText);
			builder.CloseElement();
		}
		builder.OpenElement(127, "button");
		builder.AddAttribute(128, "type", "button");
		builder.AddAttribute(129, "class", "epos-knopf epos-knopf--primaer");
		builder.AddAttribute(130, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiBeenden));
		builder.AddContent(131, BtnBeendenText);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenComponent<ImportUeberlagerung>(133);
		builder.AddAttribute(134, "KatalogGaben", _katalogImportGaben);
		builder.AddAttribute(135, "ModulGaben", _modulImportGaben);
		builder.AddAttribute(136, "Geschlossen", EventCallback.Factory.Create<bool>(this, ImportFertig));
		builder.CloseComponent();

		builder.OpenComponent<Rueckfrage>(138);
		builder.AddAttribute(139, "Offen", _loeschfrage);
		builder.AddAttribute(140, "TitelText", TitelLoeschen);
		builder.AddAttribute(141, "Frage", _loeschtext);
		builder.AddAttribute(142, "JaText", JaText);
		builder.AddAttribute(143, "NeinText", NeinText);
		builder.AddAttribute(144, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschAntwort));
		builder.CloseComponent();

		builder.OpenComponent<Rueckfrage>(146);
		builder.AddAttribute(147, "Offen", _schloss.FrageOffen);
		builder.AddAttribute(148, "TitelText", _schloss.Titel);
		builder.AddAttribute(149, "Frage", _schloss.Frage);
		builder.AddAttribute(150, "VorgabeNein", true);
		builder.AddAttribute(151, "JaText", JaText);
		builder.AddAttribute(152, "NeinText", NeinText);
		builder.AddAttribute(153, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
		builder.CloseComponent();

		builder.OpenComponent<Ueberlagerung>(155);
		builder.AddAttribute(156, "Offen", _namensfrage);
		builder.AddAttribute(157, "Titel", BtnNeuText);
		builder.AddAttribute(158, "Geschlossen", EventCallback.Factory.Create(this, () => _namensfrage = false));
		builder.AddAttribute(159, "KindInhalt", (RenderFragment)(frage =>
		{
			frage.OpenComponent<NamensDialog>(160);
			frage.AddAttribute(161, "TitelText", "");
			frage.AddAttribute(162, "FrageText", Profil.Listenbeschriftung);
			frage.AddAttribute(163, "MeldungLeer", MeldungNameFehlt);
			frage.AddAttribute(164, "OkText", OkText);
			frage.AddAttribute(165, "AbbrechenText", AbbrechenText);
			frage.AddAttribute(166, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiNamensfrage));
			frage.CloseComponent();
		}));
		builder.CloseComponent();

		builder.OpenComponent<Ueberlagerung>(168);
		builder.AddAttribute(169, "Offen", _duplizierfrage);
		builder.AddAttribute(170, "Titel", BtnDuplizierenText);
		builder.AddAttribute(171, "Geschlossen", EventCallback.Factory.Create(this, () => _duplizierfrage = false));
		builder.AddAttribute(172, "KindInhalt", (RenderFragment)(frage =>
		{
			if (_duplizierfrage)
			{
				frage.OpenComponent<NamensDialog>(173);
				frage.AddAttribute(174, "TitelText", "");
				frage.AddAttribute(175, "FrageText", Profil.Listenbeschriftung);
				frage.AddAttribute(176, "Vorbelegung", _kopievorschlag);
				frage.AddAttribute(177, "MeldungLeer", MeldungNameFehlt);
				frage.AddAttribute(178, "Pruefung", new Func<string, string?>(NameBelegt));
				frage.AddAttribute(179, "OkText", OkText);
				frage.AddAttribute(180, "AbbrechenText", AbbrechenText);
				frage.AddAttribute(181, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
				frage.CloseComponent();
			}
		}));
		builder.CloseComponent();
		builder.CloseElement();
	}

	// ------------------------------------------------------------------
	// Lesezugriffe für den KI-Adapter. Sie erfinden nichts: der Adapter liest,
	// was der Dialog sowieso zeigt. Die Felder sind das Arbeitsstück des
	// Dialogs, nicht der im Katalog gespeicherte Satz, bis Speichern läuft.
	// ------------------------------------------------------------------
	public IReadOnlyList<Katalogfilterzeile> Zeilen => _zeilen;
	public Katalogfilterstand Filterstand => _filterstand;
	public string Gewaehlt => _gewaehlt;
	public IReadOnlyList<ModulFeldwert> Felder => _felder;
	public string Meldung => _meldung;
	public bool Loeschfrage => _loeschfrage;
	public bool Namensfrage => _namensfrage;
	public bool IstNeu => _neu;
	public string Status => _status;
	public bool Auslieferungssatz => _auslieferung;
	public bool Duplizierfrage => _duplizierfrage;
	public bool Schlossfrage => _schloss.FrageOffen;
	private bool Ungespeichert => _geaendert || _neu;

	/// <summary>
	/// A factory entry can be neither overwritten nor saved; in new mode it is not blocked because
	/// a new entry never counts as a factory entry.
	/// </summary>
	private bool SpeichernWeichGesperrt => !_neu && _auslieferung && _gewaehlt.Length > 0;

	private bool DuplizierenErlaubt => !_neu && _auswahl.Ziele(_gewaehlt).Count == 1 && Wege.Duplizieren != null;

	public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
	public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen != null;

	public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? (IReadOnlyList<Vergleichszeile>)Array.Empty<Vergleichszeile>();

	/// <summary>
	/// Die Überschrift der Feldgruppe aus dem Profil.
	/// </summary>
	private string Gruppentitel(int gruppe)
	{
		return gruppe switch
		{
			0 => Profil.GruppeBestand,
			1 => Profil.GruppeZwei,
			_ => Profil.GruppeDrei
		};
	}

	/// <summary>
	/// Der Name im Blattkopf: der Bezeichner, im Neu-Modus der eingegebene Name
	/// oder der Neu-Text.
	/// </summary>
	private string Blattname
	{
		get
		{
			if (!_neu)
				return _gewaehlt;
			// In new mode the header shows the name being typed live, and the new-entry label
			// while it is empty.
			string z = _felder.FirstOrDefault(f => f.Schluessel == "BEZEICHNER")?.Wert ?? "";
			return z.Length > 0 ? z : BtnNeuText;
		}
	}

	/// <summary>
	/// Die Unterzeile unter dem Namen, mit dem Herkunftshinweis.
	/// </summary>
	private string Unterzeile => Bausteine.Stammblattkopf.Unterzeile(Profil.Filterprofil, _neu ? null : _fokuszeile,
		NurLesbar ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ);

	/// <summary>
	/// Drei Kennzahlen aus den Filterspalten der Zeile. Im Anlegenmodus gibt es
	/// keine, der Satz ist ja noch nicht gesichert.
	/// </summary>
	private IReadOnlyList<Stammblattkennzahl> Kennzahlen => _neu
		? Array.Empty<Stammblattkennzahl>()
		: Bausteine.Stammblattkopf.Kennzahlen(Profil.Filterprofil, _fokuszeile, 3);

	/// <summary>
	/// Der Hinweis bei ungespeicherter Änderung, sonst leer.
	/// </summary>
	private string Aenderungshinweis => Ungespeichert ? Resource.ADM_SB_GEAENDERT_OFFEN : "";

	/// <summary>
	/// Der Weg zum Öffnen des Blatts; leer, solange das Blatt schon offen ist.
	/// </summary>
	private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

	/// <summary>
	/// Die Kenndaten als Lesewerte, je Gruppe mit Abschnittsüberschrift, ohne
	/// Kostenfelder.
	/// </summary>
	private IReadOnlyList<Stammblattwert> Kenndatenwerte
	{
		get
		{
			var zeilen = new List<Stammblattwert>();
			for (int g = 0; g <= 2; g++)
			{
				var felder = _felder.Where(f => f.Gruppe == g && !ModulKatalogProfil.IstKostenfeld(f.Schluessel)).ToList();
				if (felder.Count == 0)
					continue;
				string titel = Gruppentitel(g);
				// A group without a title gets no section heading, but its fields still appear.
				if (titel.Length > 0)
					zeilen.Add(Stammblattwert.Abschnitt(titel));
				zeilen.AddRange(felder.Select(Lesewert));
			}
			return zeilen;
		}
	}

	private IReadOnlyList<Stammblattwert> Kostenwerte
		=> _felder.Where(f => ModulKatalogProfil.IstKostenfeld(f.Schluessel)).Select(Lesewert).ToList();

	/// <summary>
	/// Ein Feldwert als Blattzeile. Die Auswahlfelder stehen in ihrer Anzeigeform,
	/// wie beim Bearbeiten.
	/// </summary>
	private static Stammblattwert Lesewert(ModulFeldwert feld)
	{
		string wert = feld.Wert ?? "";
		if (feld.Art == BrowserFeldArt.Auswahl)
		{
			foreach (var (dinge, ding) in feld.Optionen)
				if (string.Equals(dinge, wert, StringComparison.Ordinal))
				{
					wert = ding;
					break;
				}
		}
		return new Stammblattwert(feld.Bezeichnung, wert, feld.Einheit);
	}

	/// <summary>
	/// Die Kostenfelder in einem Raster, oder nichts, wenn es keine gibt.
	/// </summary>
	private RenderFragment? KostenInhalt
	{
		get
		{
			var kosten = _felder.Where(f => ModulKatalogProfil.IstKostenfeld(f.Schluessel)).ToList();
			if (kosten.Count == 0)
				return null;
			return builder =>
			{
				builder.OpenComponent<Formularraster>(182);
				builder.AddAttribute(183, "KindInhalt", (RenderFragment)(builder =>
				{
					foreach (var feld in kosten)
						builder.AddContent(184, Feldmarkup(feld));
				}));
				builder.CloseComponent();
			};
		}
	}

	/// <summary>
	/// Die Handlungen der Auswahlleiste: Vergleichen, Duplizieren, Schloss und
	/// Löschen. Der Löschenknopf sperrt sich, wenn nur geschützte Zeilen gewählt
	/// sind.
	/// </summary>
	private IReadOnlyList<Auswahlhandlung> Handlungen()
	{
		var liste = new List<Auswahlhandlung>(3)
		{
			new(Filtertexte.Vergleichen, _vergleichen)
			{
				Mindestens = 2,
				ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND,
				Gedrueckt = _auswahl.Vergleich,
			},
		};
		if (Wege.Duplizieren != null)
			liste.Add(new Auswahlhandlung(BtnDuplizierenText, _duplizieren)
			{ Hoechstens = 1, ZahlGrund = Resource.ADM_AW_DUPLIZIEREN_GRUND });
		var schloss = _schloss.Handlung(Wege.Schloss, _schlossHandlung, SchlossZiele, false);
		if (schloss != null)
			liste.Add(schloss);
		liste.Add(new Auswahlhandlung(BtnLoeschenText, _loeschen) { Sperrgrund = LoeschSperrgrund });
		return liste;
	}

	private string LoeschSperrgrund
	{
		get
		{
			var ziele = _auswahl.Ziele(_gewaehlt);
			if (ziele.Count == 0)
				return "";
			// The button is locked only when every target is protected; a single deletable entry
			// among them unlocks it.
			foreach (string z in ziele)
				if (!_geschuetzt.Contains(z))
					return "";
			return Resource.ADM_AW_LOESCHEN_GESPERRT;
		}
	}

	private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
	{
		_auswahl.Setzen(gewaehlte);
		if (_auswahl.Vergleich)
			VergleichBauen();
		else
			_vergleichszeilen = null;
	}

	private void BeiAufheben()
	{
		_auswahl.Aufheben();
		_vergleichszeilen = null;
	}

	private void BeiVergleichen()
	{
		if (_auswahl.VergleichUmschalten())
			VergleichBauen();
		else
			_vergleichszeilen = null;
	}

	private void BeiVergleichZurueck()
	{
		_auswahl.VergleichBeenden();
		_vergleichszeilen = null;
	}

	/// <summary>
	/// Den Vergleich bauen: ohne Detailweg aus den Filterspalten der Zeilen,
	/// sonst aus den ganzen Sätzen.
	/// </summary>
	private void VergleichBauen()
	{
		// The column heads are the checked keys in their order; the detail path is called with
		// these keys as names.
		IReadOnlyList<string> ziele = _auswahl.Gewaehlte;
		_vergleichskoepfe = ziele;
		if (Wege.Detail == null)
		{
			List<Katalogfilterzeile> sammel = ziele
				.Select(n => _zeilen.FirstOrDefault(x => x.Schluessel == n))
				.Where(x => x != null)
				.Select(x => x!)
				.ToList();
			_vergleichszeilen = Vergleichsbau.AusSpalten(Profil.Filterprofil, sammel);
			return;
		}
		// Sonst je Spalte der ganze Satz, dazu zuletzt die Herkunft.
		var felder = new List<IReadOnlyList<Vergleichsfeld>>(ziele.Count);
		foreach (string name in ziele)
		{
			var zeile = new List<Vergleichsfeld>();
			// A failing detail read is recorded in the entry error and yields an empty column, so
			// the other columns are still built.
			var satz = Katalogladung.SatzDazu(() => Wege.Detail!(name), name, ref _satzFehler)
				?? (IReadOnlyList<ModulFeldwert>)Array.Empty<ModulFeldwert>();
			foreach (var feld in satz)
			{
				if (feld.Schluessel == "BEZEICHNER")
					continue; // der Name steht in den Zeilenköpfen
				string titel = feld.Feldname + (feld.Einheit.Length > 0 ? " [" + feld.Einheit + "]" : "");
				zeile.Add(new Vergleichsfeld(feld.Schluessel, titel, Anzeigewert(feld)));
			}
			// The origin row is always last, so the factory entry can be told apart in the
			// comparison.
			zeile.Add(new Vergleichsfeld(HERKUNFT, Resource.ADM_VG_HERKUNFT,
				_geschuetzt.Contains(name) ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ));
			felder.Add(zeile);
		}
		_vergleichszeilen = Vergleichsbau.AusFeldern(felder);
	}

	/// <summary>
	/// Der Anzeigewert eines Feldes im Vergleich: ein Auswahlfeld steht nicht
	/// mit seinem Schlüsselwort, sondern mit dem Anzeigetext.
	/// </summary>
	private static string Anzeigewert(ModulFeldwert f)
	{
		if (f.Art != BrowserFeldArt.Auswahl)
			return f.Wert;
		foreach (var (dinge, ding) in f.Optionen)
			if (string.Equals(dinge, f.Wert ?? "", StringComparison.Ordinal))
				return ding;
		return f.Wert;
	}

	protected override void OnParametersSet()
	{
		// The profile is only looked up again when the kind changes, and a preset profile takes
		// precedence over the kind.
		if (ProfilVorgabe == null && (_profil == null || _profil.Art != Art))
			_profil = ModulKatalogProfil.Finde(Art, null);
		Filtertexte.SpalteWahl = SpalteWahlText;
		// The lock label depends on whether copying is wired up; it is set on every parameter pass
		// because the texts object is shared with the list.
		Filtertexte.Schloss = Wege.Duplizieren != null ? Resource.ADM_SCHLOSS_DUPLIZIEREN : Resource.ADM_SCHLOSS;
	}

	protected override void OnInitialized()
	{
		_vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
		_duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
		_schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
		_loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
		_blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
		_blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
		if (ProfilVorgabe == null)
			_profil = ModulKatalogProfil.Finde(Art, null);
		// A preset filter state takes precedence over the one stored per filter kind.
		_filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Profil.Filterprofil.Art);
		_gewaehlt = Vorwahl ?? "";
		ListeAufbauen();
		// Wer einen Bezeichner mitgibt, bekommt ihn vorbelegt.
		if (_gewaehlt.Length > 0 && _gewaehlt == Vorwahl)
			DetailLaden();
		// The assistant registration is kept in the component and released in Dispose.
		_kiMaske = KiMaskenanmeldung.Fuer<ModulKatalogKiSicht>(
			KiMaskenname, () => KiSicht(), KiHaken(),
			Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
	}

	/// <summary>
	/// Der Maskenname je Katalogart.
	/// </summary>
	private string KiMaskenname => Profil.Art switch
	{
		ModulKatalogArt.Photovoltaik => "Form_AdminPV",
		ModulKatalogArt.Wechselrichter => "Form_AdminWechselrichter",
		_ => "Form_AdminStromspeicher",
	};

	private KiMaskenanmeldung? _kiMaske;
	private ModulKatalogKiSicht? _kiSicht;

	/// <summary>
	/// Die Sicht des KI-Adapters auf die Felder, einmal gebaut.
	/// </summary>
	private ModulKatalogKiSicht KiSicht() => _kiSicht ??= new ModulKatalogKiSicht
	{
		Feldsuche = schluessel
			=> _felder.FirstOrDefault(f => string.Equals(f.Schluessel, schluessel, StringComparison.Ordinal)),
		Gesetzt = () => { _meldung = ""; _geaendert = true; },
	};

	/// <summary>
	/// Die Haken für die KI-Maskenanmeldung.
	/// </summary>
	private KiMaskenhaken KiHaken() => new()
	{
		Auffrischen = () => InvokeAsync(StateHasChanged),
		Schreibgeschuetzt = () => SpeichernWeichGesperrt,
		Pruefen = () => EingabenPruefen() ? "" : _meldung,
		Speichern = KiSpeichern,
	};

	/// <summary>
	/// Das Speichern für den KI-Adapter, mit denselben Prüfungen wie der Knopf.
	/// </summary>
	private System.Threading.Tasks.Task<KiErgebnis> KiSpeichern()
	{
		if (Wege.Speichern == null)
			return System.Threading.Tasks.Task.FromResult(KiErgebnis.Abgelehnt(
				Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Profil.Titel)));
		// The assistant runs through the same checks as the button, but receives each reason as
		// its result instead of seeing it in the status line.
		if (_gewaehlt.Length == 0 && !_neu)
			return System.Threading.Tasks.Task.FromResult(KiErgebnis.Abgelehnt(Profil.MeldungOhneAuswahl));
		if (SpeichernWeichGesperrt)
			return System.Threading.Tasks.Task.FromResult(KiErgebnis.Abgelehnt(MeldungSpeichernGesperrt));
		if (!EingabenPruefen())
			return System.Threading.Tasks.Task.FromResult(KiErgebnis.Abgelehnt(_meldung));
		var ergebnis = Schreiben();
		return System.Threading.Tasks.Task.FromResult(ergebnis.Ok
			? KiErgebnis.Ok(ergebnis.Meldung, null, 1)
			: KiErgebnis.Fehlgeschlagen(ergebnis.Meldung));
	}

	/// <inheritdoc />
	public void Dispose()
	{
		_kiMaske?.Dispose();
	}

	protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
	{
		// The focus is set only once, on the first render, so later renders do not take the focus
		// back from fields.
		if (!firstRender || !_ersterAufbau)
			return;
		_ersterAufbau = false;
		// Die Wurzel bekommt den Fokus, damit sie die Tasten (Escape) empfängt.
		await _wurzel.FocusAsync(true);
	}

	/// <summary>
	/// Die Liste aus dem Bestand lesen und bei einem gemerkten Bezeichner
	/// daraufsetzen, sonst auf die erste Zeile.
	/// </summary>
	private void ListeAufbauen()
	{
		_zeilen = Katalogladung.Lesen(Wege.Katalogzeilen,
			Profil.Titel, out _listeFehler);
		// The protected set is keyed by name with ordinal comparison, the same way the deletion
		// and lock paths look names up.
		_geschuetzt = new HashSet<string>(_zeilen.Where(z => z.Geschuetzt).Select(z => z.Bezeichner), StringComparer.Ordinal);
		// The checkbox choice is reconciled with the keys still present, so a deleted or renamed
		// entry cannot stay checked.
		_auswahl.Abgleichen(_zeilen.Select(z => z.Schluessel));
		if (_auswahl.Vergleich)
			VergleichBauen();
		else
			_vergleichszeilen = null;
		// If the remembered name is still in the list, only the focus row is refreshed and the
		// form being edited is kept; otherwise the choice moves to the first row, or to empty for
		// an empty list, and the detail is reloaded.
		if (_gewaehlt.Length > 0 && _zeilen.Any(z => z.Bezeichner == _gewaehlt))
			_fokuszeile = _zeilen.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
		else
		{
			_gewaehlt = _zeilen.Count > 0 ? _zeilen[0].Bezeichner : "";
			DetailLaden();
		}
	}

	/// <summary>
	/// Die Felder für die gewählte Zeile aus dem Bestand laden, oder ein leeres
	/// Formular, wenn nichts gewählt ist.
	/// </summary>
	private void DetailLaden()
	{
		_fehlerhaft.Clear();
		_neu = false;
		_geaendert = false;
		// The key remembers the name the entry was loaded under; saving passes it along so a
		// rename of the identifier can still be matched to the stored entry.
		_schluessel = _gewaehlt;
		_fokuszeile = _gewaehlt.Length > 0 ? _zeilen.FirstOrDefault(z => z.Bezeichner == _gewaehlt) : null;
		// Only supplied factory entries are read-only; a row that is not found counts as an entry
		// of the user's own.
		_auslieferung = _fokuszeile?.Geschuetzt ?? false;
		_satzFehler = "";
		// The overview is fetched even without a choice, because the error field is reset
		// beforehand and a failing callback should show its message only once.
		_uebersicht = Katalogladung.SatzDazu(() => Uebersicht?.Invoke(_gewaehlt),
			_gewaehlt, ref _satzFehler) ?? Array.Empty<Parameterwert>();
		// Without a choice the form stays empty, and the detail path is not called with an empty
		// identifier.
		if (_gewaehlt.Length == 0)
		{
			_felder = new List<ModulFeldwert>();
			return;
		}
		_felder = (Katalogladung.SatzDazu(() => Wege.Detail?.Invoke(_gewaehlt), _gewaehlt, ref _satzFehler)
			?? Array.Empty<ModulFeldwert>()).ToList();
	}

	/// <summary>
	/// Ein Klick auf eine Zeile wählt sie. Bei ungespeicherter Änderung kommt die
	/// Meldung, und die alte Wahl bleibt.
	/// </summary>
	private void BeiZeile(string bezeichner)
	{
		string wahl = bezeichner ?? "";
		// A click on the row already chosen changes nothing, except in new mode, where it discards
		// nothing but leaves the new-entry state through the unsaved-change check that follows.
		if (wahl == _gewaehlt && !_neu)
			return;
		// Unsaved changes block the switch; the old choice and the form stay, and only the warning
		// appears.
		if (Ungespeichert)
		{
			Warnen(MeldungUngespeichert);
			return;
		}
		_gewaehlt = wahl;
		_meldung = "";
		_status = "";
		DetailLaden();
	}

	/// <summary>
	/// Eine Warnung im Banner zeigen; die Auswahlleiste ruft das für gesperrte
	/// Handlungen.
	/// </summary>
	private void Warnen(string text)
	{
		_meldung = text ?? "";
		_meldungStufe = WarnStufe.Warnung;
	}

	/// <summary>
	/// Ein abgelehntes Speichern: Warnung und rot gefärbte Statuszeile.
	/// </summary>
	private void SpeichernAbgelehnt(string grund)
	{
		Warnen(grund);
		_status = grund ?? "";
		_statusFehler = true;
	}

	/// <summary>
	/// Der Verwerfenknopf: ein neuer Satz fällt weg, ein geänderter wird neu
	/// geladen.
	/// </summary>
	private void BeiVerwerfen()
	{
		if (!Ungespeichert)
			return;
		_meldung = "";
		if (_neu)
		{
			_neu = false;
			_gewaehlt = "";
			ListeAufbauen();
		}
		else
			DetailLaden();
	}

	private static double? Zahl(ModulFeldwert feld)
		=> Zahlen.ZahlParsen(feld.Wert, out double zahl) ? zahl : null;

	private static int? Ganzzahl(ModulFeldwert feld)
		=> Zahlen.GanzzahlParsen(feld.Wert, out int zahl) ? zahl : null;

	private void TextSetzen(ModulFeldwert feld, string wert)
	{
		// Text fields additionally honour the field-level lock from the profile; number and
		// selection fields reach here only when unlocked, because Feldmarkup shows locked fields
		// as text fields.
		if (feld.Gesperrt || NurLesbar)
			return;
		feld.Wert = wert;
		Geaendert();
	}

	private void ZahlSetzen(ModulFeldwert feld, double? wert)
	{
		if (NurLesbar)
			return;
		// The number is written back in the current culture, so Zahlen.ZahlParsen must read it
		// again later; for example 2.5 becomes "2,5" in German.
		feld.Wert = wert?.ToString(CultureInfo.CurrentCulture) ?? "";
		Geaendert();
	}

	private void GanzzahlSetzen(ModulFeldwert feld, int? wert)
	{
		if (NurLesbar)
			return;
		feld.Wert = wert?.ToString(CultureInfo.CurrentCulture) ?? "";
		Geaendert();
	}

	private void Geaendert()
	{
		_geaendert = true;
		_meldung = "";
		_status = "";
	}

	/// <summary>
	/// Same rule as the save lock, but without the choice condition: in new mode everything can be
	/// edited, otherwise a factory entry only displays.
	/// </summary>
	private bool NurLesbar => !_neu && _auslieferung;

	/// <summary>
	/// Eine Zahleneingabe meldet, ob sie fehlerhaft ist: fehlerhafte Felder werden
	/// gemerkt und zählen als Änderung, eine wieder gültige Zahl fällt heraus.
	/// </summary>
	private void BeiFehlerZustand((string Feldname, bool Fehlerhaft) meldung)
	{
		if (meldung.Fehlerhaft)
		{
			// Each field name is kept only once, so the first unreadable field named in the check
			// is the one entered earliest that is still wrong.
			if (!_fehlerhaft.Contains(meldung.Feldname))
				_fehlerhaft.Add(meldung.Feldname);
			// A faulty entry counts as a change even though the value was not taken over, so
			// switching or closing is held up until it is corrected or discarded.
			_geaendert = true;
		}
		else
			_fehlerhaft.Remove(meldung.Feldname);
	}

	/// <summary>
	/// Die Eingabeprüfung vor dem Speichern: zuerst unlesbare Zahlen, dann leere
	/// Pflichtfelder.
	/// </summary>
	private bool EingabenPruefen()
	{
		// Unreadable numbers are checked before empty mandatory fields, because a faulty entry
		// leaves the stored value unchanged and would otherwise pass as filled in.
		if (_fehlerhaft.Count > 0)
		{
			_meldung = string.Format(MeldungZahlUngueltig, _fehlerhaft[0]);
			_meldungStufe = WarnStufe.Warnung;
			return false;
		}
		foreach (var feld in _felder)
			if (!feld.LeerErlaubt && !feld.Gesperrt && feld.Wert.Trim().Length <= 0)
			{
				_meldung = string.Format(MeldungFeldLeer, feld.Feldname);
				_meldungStufe = WarnStufe.Warnung;
				return false;
			}
		return true;
	}

	private void BeiSpeichern()
	{
		if (SpeichernWeichGesperrt)
		{
			SpeichernAbgelehnt(MeldungSpeichernGesperrt);
			return;
		}
		if (Wege.Speichern == null)
			return;
		// Without a choice and outside new mode, nothing happens and no message appears; the
		// button is disabled in that state anyway.
		if (_gewaehlt.Length == 0 && !_neu)
			return; // ohne Auswahl passiert nichts
		if (!EingabenPruefen())
		{
			SpeichernAbgelehnt(_meldung);
			return;
		}
		var ergebnis = Schreiben();
		if (!ergebnis.Ok)
			SpeichernAbgelehnt(ergebnis.Meldung);
	}

	/// <summary>
	/// Den Satz über den Speicherweg schreiben und bei Erfolg die Liste mit dem
	/// gespeicherten Namen neu lesen.
	/// </summary>
	private KatalogSpeicherErgebnis Schreiben()
	{
		// The save path receives the working fields, the new flag and the name it was loaded
		// under; a failure that throws is turned into an unsuccessful result by the fallback.
		var ergebnis = Katalogladung.Schreiben(() => Wege.Speichern!(_felder, _neu, _schluessel),
			_gewaehlt, g => new KatalogSpeicherErgebnis(false, g, _gewaehlt));
		if (!ergebnis.Ok)
		{
			_meldung = ergebnis.Meldung;
			_meldungStufe = WarnStufe.Warnung;
			return ergebnis;
		}
		_meldung = "";
		// Die Erfolgsmeldung kommt in die Statuszeile.
		_status = ergebnis.Meldung;
		_neu = false;
		_geaendert = false;
		// The stored name may differ from the one entered, so the choice and the key follow the
		// name returned by the save path.
		_gewaehlt = ergebnis.Name;
		_schluessel = ergebnis.Name;
		// The rebuild comes after the new choice is set, so it keeps the focus on the saved entry
		// and does not fall back to the first row.
		ListeAufbauen();
		return ergebnis;
	}

	/// <summary>
	/// Der Neu-Knopf: die Namensabfrage, daraus der Neu-Modus.
	/// </summary>
	private void BeiNeu()
	{
		if (Ungespeichert)
		{
			Warnen(MeldungUngespeichert);
			return;
		}
		_meldung = "";
		_namensfrage = true;
	}

	/// <summary>
	/// Der Duplizieren-Knopf: fragt nach dem Namen der Kopie des einen gewählten
	/// Satzes.
	/// </summary>
	private void BeiDuplizieren()
	{
		if (!DuplizierenErlaubt)
			return;
		if (Ungespeichert)
		{
			Warnen(MeldungUngespeichert);
			return;
		}
		// Exactly one target is guaranteed by DuplizierenErlaubt; the source name is kept because
		// the choice may change before the name prompt is answered.
		_duplizierQuelle = _auswahl.Ziele(_gewaehlt)[0];
		_meldung = "";
		_kopievorschlag = Katalogkopie.Namensvorschlag(_duplizierQuelle, NameVergeben);
		_duplizierfrage = true;
	}

	private bool NameVergeben(string name)
		=> _zeilen.Any(z => z.Bezeichner == name);

	/// <summary>
	/// Die Markierung einer belegten Eingabe unter dem Namensfeld.
	/// </summary>
	private string? NameBelegt(string name) => NameVergeben(name) ? MeldungNameBelegt : null;

	/// <summary>
	/// Die Antwort der Kopiernamensfrage: Abbruch, oder die Kopie anlegen und die
	/// Kopie ausgewählt lassen.
	/// </summary>
	private void BeiDuplizierName(string name)
	{
		_duplizierfrage = false;
		// A null name means the prompt was cancelled.
		if (name == null || Wege.Duplizieren == null)
			return;
		// The source is looked up again by name, because the list may have been rebuilt since the
		// prompt opened; if it no longer exists, nothing is copied.
		var quelle = _zeilen.FirstOrDefault(z => z.Bezeichner == _duplizierQuelle);
		if (quelle == null)
			return;
		// The source name is copied before the rebuild, so the status message still names it.
		string quell = _duplizierQuelle;
		var ergebnis = Katalogladung.Schreiben(() => Wege.Duplizieren(quelle.Id, name),
			name, g => new KatalogSpeicherErgebnis(false, g, name));
		if (!ergebnis.Ok)
		{
			Warnen(ergebnis.Meldung);
			return;
		}
		// After copying, the checkbox choice is cleared and the copy alone stays selected.
		_auswahl.Aufheben();
		_vergleichszeilen = null;
		_gewaehlt = ergebnis.Name;
		ListeAufbauen();
		// DetailLaden is called explicitly because ListeAufbauen only loads the detail when the
		// name is missing from the list, but the copy is a new entry.
		DetailLaden();
		_status = string.Format(MeldungDupliziert, quell, ergebnis.Name);
	}

	/// <summary>
	/// Die gewählten Zeilen als Ziele der Schlosshandlung.
	/// </summary>
	private IReadOnlyList<Katalogfilterzeile> SchlossZiele => Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _zeilen);

	/// <summary>
	/// Die Schlosshandlung: fragt nach, oder meldet, warum es nicht geht.
	/// </summary>
	private void BeiSchloss()
	{
		// The unsaved state is passed in so the lock helper can refuse; a returned reason goes to
		// the banner, and null means the question is open.
		string? grund = _schloss.Fragen(Wege.Schloss, SchlossZiele, Ungespeichert, null);
		if (grund != null)
		{
			Warnen(grund);
			return;
		}
		_meldung = "";
	}

	/// <summary>
	/// Die Schlossantwort auswerten und im Erfolgsfall alles neu laden.
	/// </summary>
	private void BeiSchlossAntwort(bool? antwort)
	{
		var ausgang = _schloss.Beantwortet(antwort, Wege.Schloss);
		if (!ausgang.Geschrieben)
		{
			if (ausgang.Fehler.Length > 0)
				Warnen(ausgang.Fehler);
			return;
		}
		ListeAufbauen();
		// After locking or unlocking, the protected flag of the chosen entry changes, so the form
		// is reloaded to apply the read-only mode.
		if (_gewaehlt.Length > 0)
			DetailLaden();
		_meldung = "";
		_status = ausgang.Status;
	}

	/// <summary>
	/// Die Antwort der Namensabfrage: Abbruch, oder das leere Blatt.
	/// </summary>
	private void BeiNamensfrage(string name)
	{
		_namensfrage = false;
		if (name == null)
			return;
		// New mode starts with an empty choice and an empty key, which tells the save path that no
		// existing entry is being replaced.
		_neu = true;
		_gewaehlt = "";
		_schluessel = "";
		_fehlerhaft.Clear();
		var felder = new List<ModulFeldwert>();
		foreach (var f in Profil.Felder)
			felder.Add(new ModulFeldwert
			{
				Schluessel = f.Schluessel,
				Bezeichnung = f.Bezeichnung,
				Einheit = f.Einheit,
				Art = f.Art,
				LeerErlaubt = f.LeerErlaubt,
				Gesperrt = f.Gesperrt,
				Gruppe = f.Gruppe,
				Optionen = f.Optionen,
				Wert = f.Schluessel == "BEZEICHNER" ? name : f.Vorgabe,
			});
		_felder = felder;
	}

	/// <summary>
	/// Der Löschenknopf: fragt für die gewählten, nicht geschützten Sätze nach.
	/// Bei einem Satz steht sein Bezeichner im Text, bei mehreren die Liste;
	/// geschützte Sätze bleiben und werden im Text genannt.
	/// </summary>
	private void BeiLoeschen()
	{
		var mehrere = _auswahl.Ziele(_gewaehlt);
		if (mehrere.Count == 0)
		{
			_meldung = Profil.MeldungOhneAuswahl;
			_meldungStufe = WarnStufe.Warnung;
			return;
		}
		// Protected entries are set aside before the question, so only deletable entries can be
		// deleted even if the protection changes before the answer.
		var alle = mehrere.Where(z => !_geschuetzt.Contains(z)).ToList();
		var gesperrt = mehrere.Where(z => _geschuetzt.Contains(z)).ToList();
		// If only protected entries are chosen, no question appears; the button is normally
		// already locked through LoeschSperrgrund.
		if (alle.Count == 0)
		{
			Warnen(Resource.ADM_AW_LOESCHEN_GESPERRT);
			return;
		}
		_loeschziele = alle;
		_loeschBleiben = gesperrt.Count;
		string text = alle.Count == 1
			? string.Format(FrageLoeschen, alle[0])
			: string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_FRAGE_MEHR,
				alle.Count, string.Join(", ", alle));
		if (gesperrt.Count > 0)
			text += " " + string.Format(CultureInfo.CurrentCulture,
				Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", gesperrt));
		_loeschtext = text;
		_loeschfrage = true;
	}

	/// <summary>
	/// Die Antwort der Löschrückfrage: bei Ja die Sätze löschen, Fehler sammeln,
	/// die Liste neu lesen und das Ergebnis in die Statuszeile schreiben.
	/// </summary>
	private void BeiLoeschAntwort(bool? antwort)
	{
		_loeschfrage = false;
		// Dismissing the dialog counts as No.
		if (!(antwort ?? false) || Wege.Loeschen == null)
			return;
		int geloescht = 0;
		var meldungen = new List<string>();
		foreach (string name in _loeschziele)
		{
			var ergebnis = Katalogladung.Loeschen(() => Wege.Loeschen(name),
				name, g => new KatalogSpeicherErgebnis(false, g, name));
			if (ergebnis.Ok)
			{
				geloescht++;
				// A deleted entry that was focused clears the choice, so the list rebuild that
				// follows falls back to the first remaining row.
				if (name == _gewaehlt)
					_gewaehlt = "";
			}
			else if (!meldungen.Contains(ergebnis.Meldung))
				meldungen.Add(ergebnis.Meldung);
		}
		// The total counts the protected entries that were excluded up front, so a run of two
		// deletable and one protected entry that deletes both reports two deleted and one kept; it
		// must be read before the target list is emptied on the next line.
		int menge = _loeschziele.Count + _loeschBleiben;    // vor dem Leeren
		int geblieben = menge - geloescht;
		_loeschziele = new List<string>();
		if (meldungen.Count > 0)
		{
			_meldung = string.Join(" ", meldungen);
			_meldungStufe = WarnStufe.Warnung;
		}
		else
			_meldung = "";
		// The list is reread only when something was actually deleted; if every delete failed, the
		// current rows and the focus stay as they were.
		if (geloescht > 0)
			ListeAufbauen();
		// No status text for a single entry or when nothing was deleted, because the banner or the
		// list already shows the outcome; otherwise the count, plus the number kept when any
		// remain.
		_status = menge <= 1 || geloescht == 0 ? ""
			: geblieben > 0
				? string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, geblieben)
				: string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT, geloescht);
	}

	private Task BeiBeenden()
	{
		if (Ungespeichert)
		{
			Warnen(MeldungUngespeichert);
			return Task.CompletedTask;
		}
		return Geschlossen.InvokeAsync(new ModulErgebnis(true, _gewaehlt));
	}

	// ------------------------------------------------------------------
	// Import: die Überlagerung bekommt die Gaben aus den Wegen. Danach werden
	// die neu hereingelesenen Sätze markiert und der erste gewählt.
	// ------------------------------------------------------------------
	[Parameter] public string BtnImportText { get; set; } = Resource.ADM_BTN_IMPORT;

	private IReadOnlyDictionary<string, object>? _modulImportGaben;
	private IReadOnlyDictionary<string, object>? _katalogImportGaben;

	/// <summary>
	/// The import counts as open while either set of gifts exists; ImportFertig clears both.
	/// </summary>
	public bool ImportOffen => _modulImportGaben != null || _katalogImportGaben != null;

	private HashSet<string> _vorImport = new(StringComparer.Ordinal);

	private void ImportOeffnen()
	{
		if (Ungespeichert)
		{
			Warnen(MeldungUngespeichert);
			return;
		}
		// The names present before the import are recorded here so that after the import only the
		// entries that are new can be marked and selected.
		_vorImport = new HashSet<string>(_zeilen.Select(z => z.Bezeichner), StringComparer.Ordinal);
		// Modul zuerst, den Katalogimport nur, wenn es keinen Modulimport gibt.
		string meldung = "";
		// The module import takes precedence; the catalogue import is only fetched when no module
		// import exists and reading the module gifts reported no error, so at most one overlay
		// ever opens.
		_modulImportGaben = Wege.ModulImportGaben == null ? null
			: Katalogladung.Satz(() => Wege.ModulImportGaben(), Profil.Titel, out meldung);
		_katalogImportGaben = _modulImportGaben == null && meldung.Length == 0
			&& Wege.KatalogImportGaben != null
			? Katalogladung.Satz(() => Wege.KatalogImportGaben(), Profil.Titel, out meldung)
			: null;
		if (meldung.Length > 0)
			Warnen(meldung);
	}

	private void ImportFertig(bool geschrieben)
	{
		_modulImportGaben = null;
		_katalogImportGaben = null;
		if (!geschrieben)
			return;
		ListeAufbauen();
		// New means absent from the snapshot taken when the import opened, so re-importing an
		// existing name does not count as new.
		var neu = _zeilen.Where(z => !_vorImport.Contains(z.Bezeichner)).ToList();
		if (neu.Count == 0)
			return;
		_auswahl.Uebernommen(neu.Select(z => z.Schluessel));
		_vergleichszeilen = null;
		// The first new row becomes the focus, and the detail is loaded directly because it is a
		// different entry from the previous one.
		_gewaehlt = neu[0].Bezeichner;
		DetailLaden();
		_meldung = "";
		_status = neu.Count == 1
			? string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_EINGELESEN, neu[0].Bezeichner)
			: string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_IMPORTIERT, neu.Count);
	}

	/// <summary>
	/// Escape schließt erst ein offenes Blatt, dann den Dialog; nicht, solange
	/// eine Rückfrage, eine Namensfrage oder der Import offen ist.
	/// </summary>
	private Task BeiTaste(KeyboardEventArgs e)
	{
		// Escape does nothing while a question, the name prompt or the import is open, so their
		// own dismiss logic takes priority.
		if (e.Key != "Escape" || _namensfrage || _duplizierfrage || _loeschfrage
			|| _schloss.FrageOffen || ImportOffen)
			return Task.CompletedTask;
		// Escape first closes an open sheet and only closes the dialog on a second press; the
		// unsaved check in BeiBeenden still applies.
		if (_auswahl.BlattOffen)
		{
			_auswahl.BlattOffen = false;
			return Task.CompletedTask;
		}
		return BeiBeenden();
	}

	/// <summary>
	/// Die Einträge der Auswahlliste: der Anzeigetext mit seiner Stelle als Wert.
	/// </summary>
	private static IReadOnlyList<(int Wert, string Ding)> AuswahlEintraege(ModulFeldwert feld)
	{
		var liste = new List<(int Wert, string Ding)>();
		// The selection list uses the position as its value, so the stored keyword never reaches
		// the component; AuswahlSetzen maps the position back.
		for (int i = 0; i < feld.Optionen.Count; i++)
			liste.Add((i, feld.Optionen[i].Ding));
		return liste;
	}

	private static int? AuswahlIndex(ModulFeldwert feld)
	{
		for (int i = 0; i < feld.Optionen.Count; i++)
			if (string.Equals(feld.Optionen[i].Schluessel, feld.Wert ?? "", StringComparison.Ordinal))
				return i;
		// An unknown or empty value shows the first option, without writing it into the field
		// until the user picks one.
		return feld.Optionen.Count > 0 ? 0 : null;
	}

	private void AuswahlSetzen(ModulFeldwert feld, int? index)
	{
		if (NurLesbar)
			return;
		// A position outside the options, or none at all, stores an empty value.
		feld.Wert = index is >= 0 && index.Value < feld.Optionen.Count
			? feld.Optionen[index.Value].Schluessel
			: "";
		Geaendert();
	}

	/// <summary>
	/// Der Hinweis zum Feld aus dem Profil.
	/// </summary>
	private string Hinweis(ModulFeldwert feld)
	{
		foreach (var f in Profil.Felder)
			if (f.Schluessel == feld.Schluessel)
				return f.Hinweis;
		return "";
	}

	/// <summary>
	/// Ein Feld als Eingabekomponente darstellen: Zahl, Ganzzahl und Auswahl mit
	/// eigenen Feldern, alles andere und Gesperrtes als Textfeld.
	/// </summary>
	private RenderFragment Feldmarkup(ModulFeldwert feld) => builder =>
	{
		// Locked and read-only fields of every kind are shown as read-only text fields, so only
		// the raw value is displayed there.
		bool gesperrt = feld.Gesperrt || NurLesbar;
		if (feld.Art == BrowserFeldArt.Zahl && !gesperrt)
		{
			builder.OpenComponent<Zahlenfeld>(0);
			builder.AddAttribute(1, "Bezeichnung", feld.Bezeichnung);
			builder.AddAttribute(2, "Einheit", feld.Einheit);
			builder.AddAttribute(3, "Feldname", feld.Feldname);
			builder.AddAttribute(4, "Wert", Zahl(feld));
			builder.AddAttribute(5, "WertChanged", EventCallback.Factory.Create<double?>(this,
				w => ZahlSetzen(feld, w)));
			builder.AddAttribute(6, "FehlerZustand", EventCallback.Factory.Create<(string Feldname, bool Fehlerhaft)>(this,
				BeiFehlerZustand));
			builder.AddAttribute(7, "Platzhalter", Hinweis(feld));
			builder.AddAttribute(8, "Titel", Hinweis(feld));
			builder.CloseComponent();
		}
		else if (feld.Art == BrowserFeldArt.Ganzzahl && !gesperrt)
		{
			builder.OpenComponent<Ganzzahlfeld>(10);
			builder.AddAttribute(11, "Bezeichnung", feld.Bezeichnung);
			builder.AddAttribute(12, "Einheit", feld.Einheit);
			builder.AddAttribute(13, "Feldname", feld.Feldname);
			builder.AddAttribute(14, "Wert", Ganzzahl(feld));
			builder.AddAttribute(15, "WertChanged", EventCallback.Factory.Create<int?>(this,
				w => GanzzahlSetzen(feld, w)));
			builder.AddAttribute(16, "FehlerZustand", EventCallback.Factory.Create<(string Feldname, bool Fehlerhaft)>(this,
				BeiFehlerZustand));
			builder.AddAttribute(17, "Platzhalter", Hinweis(feld));
			builder.AddAttribute(18, "Titel", Hinweis(feld));
			builder.CloseComponent();
		}
		else if (feld.Art == BrowserFeldArt.Auswahl && !gesperrt)
		{
			builder.OpenComponent<Auswahlfeld>(30);
			builder.AddAttribute(31, "Bezeichnung", feld.Bezeichnung);
			builder.AddAttribute(32, "Eintraege", AuswahlEintraege(feld));
			builder.AddAttribute(33, "Auswahl", AuswahlIndex(feld));
			builder.AddAttribute(34, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
				i => AuswahlSetzen(feld, i)));
			builder.CloseComponent();
		}
		else
		{
			builder.OpenComponent<Textfeld>(20);
			builder.AddAttribute(21, "Bezeichnung", feld.Bezeichnung);
			builder.AddAttribute(22, "Wert", feld.Wert);
			builder.AddAttribute(23, "WertChanged", EventCallback.Factory.Create<string>(this,
				w => TextSetzen(feld, w)));
			builder.AddAttribute(24, "NurLesen", gesperrt);
			builder.AddAttribute(25, "Mehrzeilig", feld.Art == BrowserFeldArt.Mehrzeilig);
			builder.AddAttribute(26, "Zeilen", 2);
			builder.CloseComponent();
		}
	};
}
