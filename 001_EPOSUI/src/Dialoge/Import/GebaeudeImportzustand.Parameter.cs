/*
 * Holds the parameters, injected service provider and page state of the building import component,
 * plus helpers for CSS class names, fault-tolerant text formatting and copying message lists to
 * the clipboard. A copy attempt is recorded by area in _kopiertBereich or _ohneAblageBereich, and
 * only one of them can hold a given area at a time. The nested VerwendungsfrageAufbau reads its
 * usage question data and the owning component's texts and busy flag to render a section. Its
 * option group and proposal button both call BeiVerwendung on the owning component with 1, 0 or
 * null.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
namespace EPOS.UI.Dialoge.Import;
/// <summary>Zustand des Gebäudeimports.</summary>
public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
	private static readonly string[] KI_ZONIERUNGEN = { "din", "sim", "einheit" };
	/// <summary>
	/// Kopiert eine Meldungsliste in die Zwischenablage und merkt sich, für welchen
	/// Bereich das gelang oder misslang.
	/// </summary>
	private async System.Threading.Tasks.Task MeldungenKopieren(IReadOnlyList<GebaeudeImportMeldung> liste,
		string bereich)
	{
        var text = GebaeudeImportMeldungsuebersicht.Kopiertext(liste);
        var ok = false;
        // Resolving the clipboard service sits in its own try so that a throwing lookup is treated
        // the same as a missing service: no copy and ok stays false.
        IZwischenablage? zwischenablage;
        try
        {
            zwischenablage = Dienstverzeichnis.GetService(typeof(IZwischenablage)) as IZwischenablage;
        }
        catch (Exception)
        {
            zwischenablage = null;
        }
        if (zwischenablage != null)
        {
            try
			{
                // A false result and a thrown exception both count as failure, so the user is
                // never shown a success that did not happen.
                ok = await zwischenablage.TextSetzenAsync(text);
			}
			catch (Exception)
			{
                ok = false;
			}
        }

		// Exactly one of the two fields receives the area and the other is cleared, so an older
		// result for a different area disappears. A successful copy for area "x" gives
		// _kopiertBereich "x" and _ohneAblageBereich "".
		_kopiertBereich = ok ? bereich : "";
		_ohneAblageBereich = ok ? "" : bereich;
    }

	private static string Herkunftsklasse(GebaeudeFeldzeileDaten z)
	{
		// A null key becomes an empty suffix, so the class then ends in "--". A key "Datei" yields
		// the suffix "--datei" because it is lowercased invariantly.
		return "epos-gebimport-herkunft epos-gebimport-herkunft--" + (z.HerkunftSchluessel ?? "").ToLowerInvariant();
	}

	private static string Meldungsklasse(WarnStufe stufe)
	{
		// Any value other than Warnung or Fehler falls to the hint class, including enum values
		// without a named member.
		return stufe switch
		{
			WarnStufe.Warnung => "epos-gebimport-meldung--warnung",
			WarnStufe.Fehler => "epos-gebimport-meldung--fehler",
			_ => "epos-gebimport-meldung--hinweis",
		};
	}

	private static string Format(string vorlage, params object[] werte)
	{
		try
		{
			// A null template counts as empty. Formatting uses the current culture, so decimal
			// separators in numbers follow the user's locale.
			return string.Format(CultureInfo.CurrentCulture, vorlage ?? "", werte);
		}
		catch (FormatException)
		{
			// A malformed template returns the raw template text instead of throwing. For example,
			// "{3}" with only three values is out of range.
			return vorlage ?? "";
		}
	}
    
	[Inject]
	private IServiceProvider Dienstverzeichnis { get; set; }
    
	[Parameter]
	public IReadOnlyList<string> Baualtersklassen { get; set; } = Array.Empty<string>();
    
	[Parameter]
	public GebaeudeImportTexte Texte { get; set; } = new();
    
	[Parameter]
	public RaumnutzungTexte RaumnutzungTexte { get; set; } = new();
	
	[Parameter]
	public KonditionierungTexte RaumnutzungGroessen { get; set; } = new();
    
	[Parameter]
	public GebaeudeProfilzuordnungTexte ProfilzuordnungTexte { get; set; } = new();
	
	/// <summary>Das Hilfethema der Seite (<c>btn_Help</c> des Fensters).</summary>
	[Parameter]
	public string HilfeSchluessel { get; set; } = "Form_GebaeudeImport.btn_Help";

	private readonly HashSet<string> _nichtMerken
		= new(StringComparer.Ordinal);

	private int _lueckenzeiger = -1;

	private string _gemeldeterFeldschluessel = "";
	
	[Parameter]
	public bool TitelAnzeigen { get; set; } = true;
	private bool _ersterAufbau = true;
    private string _pfad = "";
    private string _dateianzeige = "";
    private string _fortschrittText = "";
    private List<GebaeudeFeldzeileDaten> _zeilen = new();
    /// <summary>
    /// All string-keyed dictionaries and sets here use ordinal comparison, so keys match
    /// case-sensitively and independently of culture.
    /// </summary>
    private readonly Dictionary<string, bool> _uebersteuert = new(
		StringComparer.Ordinal);
	private readonly Dictionary<string, double?> _handwerte = new(
		StringComparer.Ordinal);
	private readonly Dictionary<string, bool> _handhaken = new(
		StringComparer.Ordinal);
	private readonly HashSet<string> _offeneZonen = new(StringComparer.Ordinal);
	private readonly List<GebaeudePlanschritt> _planschritte = new();
	private readonly HashSet<string> _zonenwahl = new(StringComparer.Ordinal);
	private readonly HashSet<string> _raumwahlen = new(StringComparer.Ordinal);
	private string _neuName = "";
	private string _notiz = "";
	private Katalogfilterstand _flaechenfilter = new();
	private string _flaecheGewaehlt = "";
	private Katalogfilterstand _bauteilfilter = new();
	private string _bauteilGewaehlt = "";
	private IReadOnlyList<Katalogfilterzeile> _flaechenzeilen = Array.Empty<Katalogfilterzeile>();
	private string _name = "";
	private string _meldung = "";

	/// <summary>
	/// The positional record compares by value over all members. Schritt is optional and defaults
	/// to null.
	/// </summary>
	private sealed record Umhaengkonflikt(string Raum, string Name,
		string Zielzone, string Zielname, string Text, string Kennung,
		bool Beheizung, bool RaumBeheizt, bool ZielBeheizt,
		GebaeudePlanschritt? Schritt = null);

	/// <summary>
	/// Before Aufbauen runs, vf and zustand must be set, because both are dereferenced without null
	/// checks.
	/// </summary>
	private sealed class VerwendungsfrageAufbau
	{
		public GebaeudeVerwendungsfrageDaten vf;

		public GebaeudeImportzustand zustand;

		public bool imBlatt;

		public Action aktion;

		/// <summary>
		/// The integer passed to each builder call is its sequence number, which the renderer uses
		/// to match output between renders. Each call site keeps its own fixed value, so reusing or
		/// reordering numbers would disturb diffing.
		/// </summary>
		internal void Aufbauen(RenderTreeBuilder __builder2)
		{
			__builder2.OpenElement(1183, "section");
			__builder2.AddAttribute(1184, "class", "epos-gebimport-verwendung");
			__builder2.AddAttribute(1185, "data-bereich", "verwendung");
			string wahl;
			bool? gewaehlt = vf.Gewaehlt;
			// The data-wahl attribute encodes the three choice states: true gives "wohn", false
			// gives "nichtwohn" and null gives "offen".
			if (gewaehlt.HasValue)
			{
				wahl = gewaehlt.GetValueOrDefault() ? "wohn" : "nichtwohn";
			}
			else
			{
				wahl = "offen";
			}
			__builder2.AddAttribute(1186, "data-wahl", wahl);
			__builder2.AddAttribute(1187, "role", "group");
			__builder2.AddAttribute(1188, "aria-label", zustand.Texte.VwTitel);
			// When imBlatt is true the group heading is suppressed, and the section's aria-label
			// still carries the title.
			if (!imBlatt)
			{
				__builder2.OpenComponent<Gruppenkopf>(1189);
				__builder2.AddComponentParameter(1190, "Titel", (object)RuntimeHelpers.TypeCheck(zustand.Texte.VwTitel));
				__builder2.CloseComponent();
			}
			__builder2.OpenElement(1191, "p");
			__builder2.AddAttribute(1192, "class", "epos-gebimport-vwsatz");
			__builder2.AddContent(1193, zustand.Texte.VwSatz);
			__builder2.CloseElement();
			string vorschlag = vf.Vorschlag;
			// The proposal block depends only on Vorschlag being non-null, so an empty proposal
			// string still renders the block.
			if (vorschlag != null)
			{
				__builder2.OpenElement(1194, "div");
				__builder2.AddAttribute(1195, "class", "epos-gebimport-vwvorschlag");
				__builder2.AddAttribute(1196, "data-bereich", "verwendung-vorschlag");
				// A null VorschlagWohnen is rendered as "nichtwohn" here.
				__builder2.AddAttribute(1197, "data-vorschlag", vf.VorschlagWohnen.GetValueOrDefault() ? "wohn" : "nichtwohn");
				__builder2.OpenElement(1198, "div");
				__builder2.AddAttribute(1199, "class", "epos-gebimport-vwvorschlag-zeile");
				__builder2.OpenElement(1200, "span");
				__builder2.AddAttribute(1201, "class", "epos-gebimport-vwvorschlag-satz");
				__builder2.AddContent(1202, vorschlag);
				__builder2.CloseElement();
				// The comparison is between nullable bools, so the button also appears when
				// exactly one side is null. If both are null, or both hold the same value, it
				// stays hidden.
				if (vf.Gewaehlt != vf.VorschlagWohnen)
				{
					__builder2.OpenElement(1203, "button");
					__builder2.AddAttribute(1204, "type", "button");
					__builder2.AddAttribute(1205, "class", "epos-knopf epos-knopf--primaer");
					__builder2.AddAttribute(1206, "data-aktion", "verwendung-vorschlag");
					// The disabled state follows the component's busy flag, which blocks a second
					// change while work is running.
					__builder2.AddAttribute(1207, "disabled", zustand.Beschaeftigt);
					// The owning component is passed as the callback receiver, so the component
					// re-renders after the click.
					__builder2.AddAttribute<MouseEventArgs>(1208, "onclick", EventCallback.Factory.Create<MouseEventArgs>(zustand, new Action(VorschlagAnnehmen)));
					__builder2.AddContent(1209, zustand.Texte.VwVorschlagAnnehmen);
					__builder2.CloseElement();
				}
				__builder2.CloseElement();
				// The room list of the proposal only appears when it has entries, and its summary
				// shows the count, for example "(3)".
				if (vf.VorschlagRaeume.Count > 0)
				{
					__builder2.OpenElement(1210, "details");
					__builder2.AddAttribute(1211, "class", "epos-gebimport-vwvorschlag-raeume");
					__builder2.OpenElement(1212, "summary");
					__builder2.AddContent(1213, zustand.Texte.VwVorschlagRaeume);
					__builder2.AddContent(1214, " (");
					__builder2.AddContent(1215, vf.VorschlagRaeume.Count);
					__builder2.AddContent(1216, ")");
					__builder2.CloseElement();
					__builder2.AddMarkupContent(1217, "\r\n                                    ");
					__builder2.OpenElement(1218, "ul");
					foreach (string item in vf.VorschlagRaeume)
					{
						__builder2.OpenElement(1219, "li");
						__builder2.AddContent(1220, item);
						__builder2.CloseElement();
					}
					__builder2.CloseElement();
					__builder2.CloseElement();
				}
				__builder2.CloseElement();
			}
			__builder2.OpenComponent<Optionsgruppe>(1221);
			__builder2.AddComponentParameter(1222, "Bezeichnung", (object)RuntimeHelpers.TypeCheck(zustand.Texte.VwTitel));
			__builder2.AddComponentParameter(1223, "TitelSichtbar", (object)RuntimeHelpers.TypeCheck(value: false));
			__builder2.AddComponentParameter(1224, "Eintraege", (object)RuntimeHelpers.TypeCheck<IReadOnlyList<(int Wert, string Text)>>(zustand.Verwendungswahl));
			// The nullable choice is mapped to option values: true gives 1, false gives 0 and null
			// gives no selection. The same encoding is sent back through BeiVerwendung.
			int? auswahl = vf.Gewaehlt.HasValue ? (vf.Gewaehlt.GetValueOrDefault() ? 1 : 0) : null;
			__builder2.AddComponentParameter(1225, "Auswahl", (object)RuntimeHelpers.TypeCheck<int?>(auswahl));
			__builder2.AddComponentParameter(1226, "AuswahlChanged", (object)RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<int?>(zustand, new Action<int?>(zustand.BeiVerwendung))));
			__builder2.AddComponentParameter(1227, "Aktiv", (object)RuntimeHelpers.TypeCheck(!zustand.Beschaeftigt));
			__builder2.AddComponentParameter(1228, "Gruppenname", (object)"gebimport-verwendung");
			__builder2.AddComponentParameter(1229, "Waagerecht", (object)RuntimeHelpers.TypeCheck(value: true));
			__builder2.CloseComponent();
			// The hint about the last import only shows when that flag is set and the current
			// choice, including null, equals the value from the last import.
			if (zustand.VerwendungAusLetztemImportGewaehlt && vf.Gewaehlt == zustand.VerwendungAusLetztemImport)
			{
				__builder2.OpenElement(1230, "div");
				__builder2.AddAttribute(1231, "data-bereich", "verwendung-letzter-import");
				__builder2.OpenComponent<Herleitungszeile>(1232);
				__builder2.AddComponentParameter(1233, "Text", (object)RuntimeHelpers.TypeCheck(zustand.Texte.VwLetzterImport));
				__builder2.CloseComponent();
				__builder2.CloseElement();
			}
			__builder2.OpenComponent<Herleitungszeile>(1234);
			__builder2.AddComponentParameter(1235, "Text", (object)RuntimeHelpers.TypeCheck(vf.Anteile));
			__builder2.CloseComponent();
			if (vf.Raeume.Count > 0)
			{
				__builder2.OpenElement(1236, "details");
				__builder2.AddAttribute(1237, "class", "epos-gebimport-vwraeume");
				// Whether the room list starts expanded comes from vf.Offen.
				__builder2.AddAttribute(1238, "open", vf.Offen);
				__builder2.OpenElement(1239, "summary");
				__builder2.AddContent(1240, zustand.Texte.VwRaeume);
				__builder2.AddContent(1241, " (");
				__builder2.AddContent(1242, vf.Raeume.Count);
				__builder2.AddContent(1243, ")");
				__builder2.CloseElement();
				__builder2.AddMarkupContent(1244, "\r\n                            ");
				__builder2.OpenElement(1245, "ul");
				foreach (GebaeudeVerwendungsraumDaten item2 in vf.Raeume)
				{
					__builder2.OpenElement(1246, "li");
					__builder2.AddAttribute(1247, "data-klasse", item2.Klasse);
					// The template receives name, class text and area as arguments {0}, {1} and
					// {2}, and a broken template is displayed unformatted.
					__builder2.AddContent(1248, GebaeudeImportzustand.Format(zustand.Texte.VwRaum, item2.Name, item2.KlasseText, item2.Flaeche));
					__builder2.CloseElement();
				}
				__builder2.CloseElement();
				__builder2.CloseElement();
			}
			__builder2.CloseElement();
		}

		internal void VorschlagAnnehmen()
		{
			// Only an explicit true proposal selects 1. Both false and null send 0.
			zustand.BeiVerwendung(vf.VorschlagWohnen == true ? 1 : 0);
		}
	}

	private sealed partial class Meldungslistenaufbau
	{
		public IReadOnlyList<GebaeudeImportMeldung> liste;

		public GebaeudeImportzustand zustand;

		public string titel;

		public int ebene;

		public string klasse;

		public Func<Task> kopieren;

		public RenderFragment inhalt;

		public Func<GebaeudeImportMeldung, bool> filter;
	}

	private readonly HashSet<string> _zonenDateisollwert = new(StringComparer.Ordinal);

	private List<string> _rotZeilen = new();
    
	private readonly Dictionary<string, string> _typwahl = new(
		StringComparer.Ordinal);	
	private readonly Dictionary<string, int?> _baustoffzuordnungen = new(
		StringComparer.Ordinal);

	private readonly Dictionary<string, int> _aufbauwahl = new(
		StringComparer.Ordinal);

	private readonly List<GebaeudeBauteilanlage> _bauteilanlagen = new();
	
    int _fehlendWegLesung = -1;

	private readonly EPOS.UI.Dialoge.Bedarf.ArbeitsflaecheTexte _afTexte = new();
	private readonly List<AufbaubearbeitungDaten> _aufbauaenderungen = new();
	private IReadOnlyList<string> _bauteilwahl = Array.Empty<string>();

	/// <summary>
	/// Set by MeldungenKopieren. The empty string means no area currently has a result.
	/// </summary>
	private string _kopiertBereich = "";
	private string _ohneAblageBereich = "";
}
