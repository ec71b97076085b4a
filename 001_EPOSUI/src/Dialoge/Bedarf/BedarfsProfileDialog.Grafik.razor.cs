/*
 * Partial Blazor component for demand profiles (Bedarfsprofile) per demand location. This part
 * declares the component's parameters and read-only state properties, and builds and caches the
 * cooling-profile graphic from the selected project row and the current unsaved edits. It also
 * composes the delete question and offers the selectable display units. OnInitialized copies the
 * initial parameter values into fields, loads the catalogue and selects the first project row.
 * OnParametersSet runs on every parameter update and rebuilds the comparison source only when its
 * delegate instance changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using KiKern;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components;
using EPOS.UI;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Sections;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using WF  = global::WindowsFormsApplication1;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Bedarfsprofile je Bedarfsort: Projektsaetze, Katalog und Profileingabe - Port von frmProzesswaerme.
/// </summary>
public partial class BedarfsProfileDialog : ComponentBase, IDisposable
{
	/// <summary>
	/// Die Speicherung der Ganglinien als CSV liegt bei der Anwendung; null = Export nicht angebunden.
	/// </summary>
	[Parameter] public Func<Zeichenmodell, string, Zeitraster, Task> CsvSpeichern { get; set; }

	/// <summary>Die CSV-Naht, sobald die Speicherung angebunden ist.</summary>
	private Ganglinienexport CsvNaht => CsvSpeichern == null ? null : _csvNaht ?? (_csvNaht = new Ganglinienexport(CsvSpeichern, null));

	[Parameter] public Func<IReadOnlyList<Katalogfilterzeile>> Katalogzeilen { get; set; }

	[Parameter] public Katalogfilterprofil Katalogprofil { get; set; }

	[Parameter] public Func<string, IReadOnlyList<Parameterwert>> Vergleichsparameter { get; set; }

	[Parameter] public Func<BedarfsProfilZeile, IReadOnlyList<Parameterwert>> VergleichsparameterProjekt { get; set; }

	[Parameter] public Katalogfilterstand Filterstandvorgabe { get; set; }

	[Parameter] public Func<string, BedarfsProfilInfo> Info { get; set; }

	/// <summary>Vorlauf-/Ruecklauftemperatur pruefen: null, sonst der Hinweis.</summary>
	[Parameter] public Func<double?, double?, string> TemperaturPruefen { get; set; }

	[Parameter] public IReadOnlyList<(int Nr, string Bezeichner)> Betriebskalender { get; set; }

	/// <summary>Die Betriebskalender neu lesen, null bei Aufrufern ohne Maske.</summary>
	[Parameter] public Func<IReadOnlyList<(int Nr, string Bezeichner)>> BetriebskalenderNeuLesen { get; set; }

	[Parameter] public Func<IReadOnlyDictionary<string, object>> BetriebskalenderGaben { get; set; }

	[Parameter] public IReadOnlyList<FeriengebaeudeEintrag> FerienGebaeude { get; set; }

	[Parameter] public Func<int?, int?, string> GebaeudeferienPruefen { get; set; }

	[Parameter] public IReadOnlyList<(string Kennung, string Text)> KaelteArten { get; set; }

	[Parameter] public int ProjektStromtraeger { get; set; }

	[Parameter] public KaelteVersorgungDaten KaelteVersorgung { get; set; }

	/// <summary>
	/// Null while no supply data is bound or no row is selected; otherwise the row's cooling kind,
	/// storage id and coverage type are passed on, with the coverage type null when the row has no
	/// Deckung.
	/// </summary>
	private string VersorgtText => KaelteVersorgung == null || _gewaehlt == null ? null : KaelteVersorgung.Text(_gewaehlt.KaelteArt, _gewaehlt.IdKaeltespeicher, _gewaehlt.Deckung?.Deckungsart);

	/// <summary>
	/// Die Kaelteprofil-Grafik zum gewaehlten Projektsatz. Null = keine Grafik.
	/// </summary>
	[Parameter] public Func<BedarfsProfilZeile, IReadOnlyList<BedarfsProfilZeile>, Kaelteprofilbilder> KaelteGrafik { get; set; }

	[Parameter] public bool TyptageVerfuegbar { get; set; } = true;

	/// <summary>
	/// All three must hold: the Kaelte kind, a bound graphic delegate and a selected row;
	/// GrafikBilder itself only checks the last two.
	/// </summary>
	private bool GrafikSichtbar => Art == BedarfsArt.Kaelte && KaelteGrafik != null && _gewaehlt != null;

	/// <summary>
	/// Grafik-Inhalt zur Profil-Eingabe: Stand = gewaehlter Satz + Eingabeart + Eingabewerte; die Grafik
	/// wird nur neu gebildet, wenn sich dieser Stand geaendert hat.
	/// </summary>
	private Kaelteprofilbilder GrafikBilder()
	{
		if (KaelteGrafik == null || _gewaehlt == null) return null;
		// GrafikZeile returns the same instance when no valid edits apply, so the delegate then
		// sees the stored row.
		var markiert = GrafikZeile(_gewaehlt);
		// The full row set goes to the delegate with the selected row swapped by reference for its
		// edited copy; rows that are equal in value but distinct objects stay untouched.
		var satz = Zeilen.Select(z => ReferenceEquals(z, _gewaehlt) ? markiert : z).ToList();
		var kultur = CultureInfo.InvariantCulture;
		var stand = new System.Text.StringBuilder();
		// The selected row's index starts the key, so switching between rows with identical data
		// still forces a rebuild.
		stand.Append(Zeilen.IndexOf(_gewaehlt)).Append('|');
		foreach (var z in satz)
		{
			// Fields are separated by U+001F and rows by U+001E. Numbers use the invariant "R"
			// format, so the key is exact and independent of the user's culture.
			stand.Append(z.Name).Append('\u001F').Append(z.Summe.ToString("R", kultur))
				.Append('\u001F').Append(z.KalenderId).Append('\u001F').Append(z.GebaeudeFerienId)
				.Append('\u001F').Append(z.ProfilGeaendert).Append('\u001F').Append(z.Eingabeart)
				.Append('\u001F').Append(z.TyptageGeaendert);
			// Month and week values enter the key only for rows flagged as changed, matching
			// GrafikZeile, which keeps stored arrays only under that flag.
			if (z.ProfilGeaendert)
				foreach (var w in (z.Monatsanteile ?? System.Array.Empty<double>()).Concat(z.Wochenprofil ?? System.Array.Empty<double>()))
					stand.Append(';').Append(w.ToString("R", kultur));
			if (z.TyptageGeaendert && z.Typtage is not null) TyptageSchluessel(stand, z.Typtage);
			stand.Append('\u001E');
		}
		var schluessel = stand.ToString();
		// A cache hit returns the previous result, even when that result is null.
		if (schluessel == _grafikStand) return _grafik;
		// The key is stored before the call, so a delegate that throws is not called again until
		// the state changes.
		_grafikStand = schluessel;
		try { _grafik = KaelteGrafik(markiert, satz); }
		catch { _grafik = null; }
		return _grafik;
	}

	/// <summary>Typtage in den Cachestand: Matrix/Stundenwerte/Tagesmengen in Invarianter Kultur.</summary>
	private static void TyptageSchluessel(System.Text.StringBuilder stand, KaeltetyptagEingabe e)
	{
		var kultur = CultureInfo.InvariantCulture;
		foreach (var k in e.Typtage)
		{
			// Each type day adds its number, label, daily quantity and hourly values; missing
			// hours count as an empty list.
			stand.Append('|').Append(k.Nr).Append(':').Append(k.Bezeichner).Append(':');
			stand.Append(k.Tagesmenge.ToString("R", kultur));
			foreach (var h in k.Stunden ?? Array.Empty<double>()) stand.Append(',').Append(h.ToString("R", kultur));
		}
		var mx = e.Matrix;
		// The loops use the matrix's own bounds, so a matrix that is not zero-based is still
		// covered in full.
		for (var j = mx.GetLowerBound(0); j <= mx.GetUpperBound(0); j++)
			for (var m = mx.GetLowerBound(1); m <= mx.GetUpperBound(1); m++)
				stand.Append('#').Append(mx[j, m]);
	}

	/// <summary>
	/// Der Satz fuer die Grafik: gueltige, bearbeitete Eingabewerte der aktuellen Eingabeart ersetzen
	/// die gespeicherten; ohne solche Werte bleibt der Satz unveraendert.
	/// </summary>
	private BedarfsProfilZeile GrafikZeile(BedarfsProfilZeile z)
	{
		double[] monate = null;
		double[] woche = null;
		var summe = z.Summe;
		// Month edits count only in "monat" mode, once edited and when PruefeMonate reports no
		// error (null). Percent input maps empty cells to 0. MWh input is split by AusMwh into a
		// new annual sum and shares.
		if (_eingabeartArbeit == "monat" && _monateArbeit != null && _monateBearbeitet && Kaelteprofileingabe.PruefeMonate(_monateArbeit, _monateProzent) == null)
		{
			if (_monateProzent)
				monate = _monateArbeit.Select(a => a.GetValueOrDefault()).ToArray();
			else
				(summe, monate) = Kaelteprofileingabe.AusMwh(_monateArbeit);
		}
		if (_eingabeartArbeit == "woche" && _wocheArbeit != null && _wocheBearbeitet && Kaelteprofileingabe.PruefeWoche(_wocheArbeit) == null)
			woche = (double[])_wocheArbeit.Clone();
		KaeltetyptagEingabe typtage = null;
		if (_eingabeartArbeit == "typtag" && _typtageArbeit is not null && _typtageBearbeitet && _typtageArbeit.Pruefen() == null)
			typtage = Kaeltetyptageingabe.Kopie(_typtageArbeit);
		// True only when the switch is to or from "typtag". For example, a row in "monat" edited
		// as "woche" gives false, while the same row edited as "typtag" gives true. A new row is
		// then built, even without valid values, so that its Eingabeart follows the working mode.
		var artGewechselt = _eingabeartArbeit != null && (_eingabeartArbeit == "typtag") != (z.Eingabeart == "typtag");
		// Without applicable edits the original instance is returned, which keeps the reference
		// swap in GrafikBilder a no-op.
		if (monate == null && woche == null && typtage is null && !artGewechselt) return z;
		// Stored month and week arrays are carried over only when the row was already flagged as
		// changed; new values always set the flag.
		return new BedarfsProfilZeile
		{
			IdZ = z.IdZ,
			IdStamm = z.IdStamm,
			Name = z.Name,
			Summe = summe,
			KalenderId = z.KalenderId,
			KaelteArt = z.KaelteArt,
			GebaeudeFerienId = z.GebaeudeFerienId,
			IdKaeltespeicher = z.IdKaeltespeicher,
			Eingabeart = _eingabeartArbeit ?? z.Eingabeart,
			ProfilGeaendert = monate != null || woche != null || z.ProfilGeaendert,
			Monatsanteile = monate ?? (z.ProfilGeaendert ? z.Monatsanteile : null),
			Wochenprofil = woche ?? (z.ProfilGeaendert ? z.Wochenprofil : null),
			Typtage = typtage ?? z.Typtage,
			TyptageGeaendert = typtage is not null || z.TyptageGeaendert
		};
	}

	/// <summary>
	/// Der letzte Grafikstand (null = noch kein gueltiges Profil).
	/// </summary>
	public Kaelteprofilbilder Grafikstand => _grafik;

	[Parameter] public Func<string, double> Jahressumme { get; set; }

	[Parameter] public Func<string, BedarfsProfilZeile> Aufnehmen { get; set; }

	[Parameter] public Func<string, bool> KatalogLoeschen { get; set; }
	[Parameter] public Func<bool> ProjektGespeichert { get; set; }

	[Parameter] public Action<string, double> SummeSichern { get; set; }

	[Parameter] public Func<IReadOnlyList<string>, IReadOnlyDictionary<string, object>> Simulieren { get; set; }

	[Parameter] public Func<string, string, string, bool, IReadOnlyDictionary<string, object>> TypStammGaben { get; set; }

	[Parameter] public Func<IReadOnlyDictionary<string, object>> TypProfilGaben { get; set; }

	[Parameter] public Action Geaendert { get; set; }

	[Parameter] public Action<Energieeinheit> EinheitGewaehlt { get; set; }

	/// <summary>Aktuelle Temperaturwerte des Projekts.</summary>
	[Parameter] public double? Kaltwassertemperatur { get; set; }

	[Parameter] public Func<double?, string> KaltwasserGesetzt { get; set; }

	[Parameter] public int ZapfprofilZonen { get; set; }

	[Parameter] public Func<string> SimulationMeldung { get; set; }

	[Parameter] public Action<ZapfprofilErgebnisDaten> ZapfprofilUebernommen { get; set; }

	[Parameter] public Func<int, BedarfsProfilZeile> ZapfprofilProjektzeile { get; set; }

	[Parameter] public ZapfprofilWeg RechenwegBrauchwasser { get; set; }

	[Parameter] public Action<ZapfprofilWeg> RechenwegGesetzt { get; set; }

	[Parameter] public bool Wizard { get; set; }

	[Parameter] public EventCallback<bool> Geschlossen { get; set; }

	[Parameter] public Func<string> Speichern { get; set; }

	[Parameter] public Func<IReadOnlyDictionary<string, object>> ZapfprofilGaben { get; set; }

	/// <summary>
	/// True while any of the zapf profile, calendar or load-profile sheets is open.
	/// </summary>
	private bool BlattOffen => ZapfprofilOffen || KalenderblattOffen || LadeprofilOffen;

	/// <summary>
	/// A calendar list read again through BetriebskalenderNeuLesen takes precedence over the
	/// parameter list.
	/// </summary>
	public IReadOnlyList<(int Nr, string Bezeichner)> KalenderListe => _kalenderGelesen ?? Betriebskalender;

	public ZapfprofilWeg Rechenweg => _rechenweg;

	/// <summary>
	/// The total is computed in MWh and converted into the chosen display unit only for formatting.
	/// </summary>
	public string Gesamtsumme => _einheit.FormatiereJahreswert(_einheit.AusMWh(Summe()));

	public string InfoTemperatur => _infoTemperatur;

	/// <summary>
	/// The pattern check binds tighter than &amp;&amp;, so both listed kinds additionally need a
	/// bound check delegate.
	/// </summary>
	private bool MitTemperatur => Art is BedarfsArt.Prozesswaerme or BedarfsArt.Kaelte && TemperaturPruefen != null;

	/// <summary>
	/// Both temperatures are required and shown with at most one decimal. For example, 6 and 12.5
	/// give "6 / 12.5 °C", with the current culture's decimal sign.
	/// </summary>
	private string TemperaturText(double? vorlauf, double? ruecklauf) =>
		vorlauf.HasValue && ruecklauf.HasValue
			? vorlauf.Value.ToString("0.#", CultureInfo.CurrentCulture) + " / " + ruecklauf.Value.ToString("0.#", CultureInfo.CurrentCulture) + " °C"
			: TextOhneTemperatur;

	public BedarfsProfilZeile Gewaehlt => _gewaehlt;

	public Katalogfilterzeile Katalogzeile => _katalogzeile;

	public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;

	public Katalogfilterstand Filterstand => _filterstand;

	public string Meldung => _meldung;

	public string InfoName => _infoName;

	/// <summary>
	/// Empty text while no annual consumption is known; otherwise it is converted from MWh into the
	/// display unit.
	/// </summary>
	public string Jahresverbrauch => _jahresverbrauchMWh is null ? "" : _einheit.Formatiere(_einheit.AusMWh(_jahresverbrauchMWh.Value));

	public string JahresverbrauchSatz => _jahresverbrauchMWh is null ? "" : _einheit.FormatiereJahreswert(_einheit.AusMWh(_jahresverbrauchMWh.Value));

	public Energieeinheit Anzeigeeinheit => _einheit;

	public bool ErgebnisOffen => _ergebnisGaben != null;

	public bool TypStammOffen => _typStammGaben != null;

	public bool TypProfilOffen => _typProfilOffen;

	public bool ZapfprofilOffen => _zapfprofilGaben != null;

	public bool KalenderblattOffen => _kalenderGaben != null;

	/// <summary>
	/// Die Loeschfrage zu den gewaehlten Saetzen, ergaenzt um die gesperrten und die zugeordneten
	/// Saetze, die uebersprungen werden.
	/// </summary>
	private string Loeschfrage
	{
		get
		{
			// With several targets, the counted resource text lists every quoted name. Otherwise
			// the single question falls back from the first target to the catalogue row and then
			// to an empty name.
			var frage = _loeschziele.Count > 1
				? string.Format(WF.MyResource.Resource.Culture, WF.MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N,
					_loeschziele.Count, string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")))
				: string.Format(MeldungLoeschfrage, _loeschziele.FirstOrDefault()?.Bezeichner ?? _katalogzeile?.Bezeichner ?? "");
			// Locked and assigned rows are only named as skipped; they are appended to the
			// question, not removed from it.
			if (_loeschGesperrt.Count > 0)
				frage += " " + string.Format(WF.MyResource.Resource.Culture, WF.MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
					string.Join(", ", _loeschGesperrt.Select(z => "„" + z.Bezeichner + "“")));
			if (_loeschZugeordnet.Count > 0)
				frage += " " + string.Format(WF.MyResource.Resource.Culture, WF.MyResource.Resource.BPF_MSG_UEBERSPRUNGEN_ZUGEORDNET,
					string.Join(", ", _loeschZugeordnet.Select(z => "„" + z.Bezeichner + "“")));
			return frage;
		}
	}

	/// <summary>
	/// A selected project row takes precedence over a selected catalogue row.
	/// </summary>
	private EPOS.UI.Bausteine.Satzmarke SatzArt => _gewaehlt is not null ? EPOS.UI.Bausteine.Satzmarke.Projektsatz
		: _katalogzeile is not null ? EPOS.UI.Bausteine.Satzmarke.Katalogsatz
		: EPOS.UI.Bausteine.Satzmarke.Keiner;

	private string SatzName => _gewaehlt?.Name ?? _katalogzeile?.Bezeichner;

	/// <summary>Die waehlbaren Anzeigeeinheiten mit ihrem Index.</summary>
	private IReadOnlyList<(int Nr, string Text)> Einheitenwahl
	{
		get
		{
			var liste = new List<(int Nr, string Text)>();
			// The list position in Energieeinheit.Alle serves as the selection number, which
			// EinheitIndex maps back.
			for (var i = 0; i < Energieeinheit.Alle.Count; i++)
				liste.Add((i, Energieeinheit.Alle[i].Text));
			return liste;
		}
	}

	private int EinheitIndex
	{
		get
		{
			// The match is by reference, so a unit that is not one of the list instances falls
			// back to index 0.
			for (var i = 0; i < Energieeinheit.Alle.Count; i++)
				if (ReferenceEquals(Energieeinheit.Alle[i], _einheit)) return i;
			return 0;
		}
	}

	protected override void OnParametersSet()
	{
		// The comparison source is rebuilt only when a different delegate instance arrives, not on
		// every parameter pass.
		if (!ReferenceEquals(_vergleichsgabeQuelle, Vergleichsparameter))
		{
			_vergleichsgabeQuelle = Vergleichsparameter;
			_vergleichsgabe = Katalogladung.Vergleichsgabe(Vergleichsparameter, VergleichsfehlerMelden);
		}
		Filtertexte.SpalteWahl = SpalteWahl;
		// Titles fall back to the button texts only while empty; a null title would throw here.
		if (TitelDbAendern.Length == 0) TitelDbAendern = BtnDbAendernText;
		if (TitelDbNeu.Length == 0) TitelDbNeu = BtnDbNeuText;
		if (TitelDbLoeschen.Length == 0) TitelDbLoeschen = BtnDbLoeschenText;
		if (TitelTypAendern.Length == 0) TitelTypAendern = BtnTypAendernText;
	}

	protected override void OnInitialized()
	{
		// Parameter values are copied once at initialisation; later parameter changes do not reach
		// these fields.
		_einheit = Einheit ?? Energieeinheit.Vorgabe;
		_rechenweg = RechenwegBrauchwasser;
		_kaltwasser = Kaltwassertemperatur;
		_zapfprofilZonen = ZapfprofilZonen;
		// Explicit filter state wins; otherwise the register is asked by the profile key, or by
		// "BEDARF_" plus the demand kind.
		_filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "BEDARF_" + Art);
		KatalogLaden();
		// The catalogue is loaded before selecting the first project row; with no rows, nothing is
		// selected.
		if (Zeilen.Count > 0) ProjektzeileWaehlen(Zeilen[0]);
		// Registers the KI mask under a fixed form key with a view factory, hooks and no choice
		// lists.
		_kiMaske = KiMaskenanmeldung.Fuer<BedarfsProfileKiSicht>("Form_Prozesswaerme", () => KiSicht(), KiHaken(),
			Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
	}
}
