/*
 * Drives the moisture tab of a component: it computes a result for the current layer build-up and
 * holds the user's choices. On the first parameter set it reads the choice data once through
 * Wege.Wahl. After that it recomputes whenever a different Aufbau instance arrives or a choice
 * changes through Waehlen. Rechnen packs every chosen value into a request for the Wege.Rechnen
 * delegate and keeps the result. The static helpers turn that result into option lists, formatted
 * numbers and traffic-light colour names.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

// Feuchte-Reiter im Bauteileditor: Glaser oder Monatsbilanz, Eingabe, Ampel,
// Verlauf und Tabellen.

///<summary>Der Reiter der Feuchte.</summary>
public partial class FeuchteReiter
{
	private const string SPERRE_LUFTFEUCHTE = "LUFTFEUCHTEFEHLT";

	[Parameter] public Feuchtewege Wege { get; set; }

	private void KlimadatenOeffnen()
	{
		// A missing delegate counts as a failure, so _klimaNicht becomes true.
		_klimaNicht = !(Wege?.KlimadatenMitFeuchte?.Invoke() ?? false);
	}

	[Parameter] public BauteilaufbauDaten Aufbau { get; set; }

	[Parameter] public bool Katalog { get; set; }

	[Parameter] public EventCallback<IReadOnlyList<int>> MueNachziehen { get; set; }

	[Parameter] public EventCallback<int> ZumBaustoff { get; set; }

	public int? Pruefregion => _pruefregion;

	/// <summary>
	/// An unknown id gives a default tuple whose Item2 is null, so the id itself is shown instead.
	/// </summary>
	private string Regionname(int id) =>
		_wahl.Klimaregionen.FirstOrDefault(r => r.Item1 == id).Item2 ?? id.ToString(CultureInfo.CurrentCulture);

	private async Task MueAlle(IReadOnlyList<int> schichten)
	{
		// With no delegate attached, nothing is recomputed either.
		if (!MueNachziehen.HasDelegate) return;
		await MueNachziehen.InvokeAsync(schichten);
		Rechnen();
	}

	private async Task ZumBaustoffGehen(int schicht)
	{
		if (ZumBaustoff.HasDelegate) await ZumBaustoff.InvokeAsync(schicht);
	}

	/// <summary>Das Verfahren: 0 Glaser, 1 Monatsbilanz.</summary>
	public int Verfahren => _verfahren;

	/// <summary>
	/// Das Ergebnis der letzten Rechnung (null vor der ersten).
	/// </summary>
	public FeuchtereiterDaten Ergebnis => _ergebnis;

	protected override void OnParametersSet()
	{
		// The flag keeps later parameter updates from reloading the choice data and resetting the
		// region the user picked.
		if (!_gelesen)
		{
			_gelesen = true;
			_wahl = Wege?.Wahl?.Invoke() ?? FeuchtewahlDaten.Leer;
			_region = _wahl.Vorgabe;
		}
		// This compares references only, so changes inside the same Aufbau instance do not trigger
		// a recomputation.
		if (!ReferenceEquals(_gerechnet, Aufbau)) Rechnen();
	}

	/// <summary>
	/// Every choice passes through here so that the result always matches the current inputs.
	/// </summary>
	private void Waehlen(Action setzen)
	{
		setzen();
		Rechnen();
	}

	private void Rechnen()
	{
		// This is stored before the null check, so a null Aufbau is not recomputed on every
		// parameter set.
		_gerechnet = Aufbau;
		if (Aufbau == null || Wege?.Rechnen == null) { _ergebnis = null; return; }
		// A missing humidity class falls back to class 3.
		_ergebnis = Wege.Rechnen(new FeuchteanfrageDaten(Aufbau, Katalog)
		{
			Verfahren = _verfahren, Bauteillage = _lage,
			KonstanteFeuchte = _konstant, Feuchteklasse = _klasse ?? 3,
			FeuchteProzent = _phi, IdKlimaregion = _region,
			// Die Prüfklimaregion gilt beim Katalogklima nicht.
			PruefKlimaregion = _wahl.Katalogklima ? null : _pruefregion
		});
	}

	/// <summary>
	/// This list is built once, while the lists below are rebuilt on every access.
	/// </summary>
	private static IReadOnlyList<(int Wert, string Bezeichnung)> Verfahrenseintraege { get; } =
		new (int Wert, string Bezeichnung)[] { (0, FEU_VERFAHREN_GLASER), (1, FEU_VERFAHREN_MONATSBILANZ) };

	private static IReadOnlyList<(int Wert, string Bezeichnung)> Lageeintraege =>
		new (int Wert, string Bezeichnung)[] { (0, FEU_LAGE_WAND), (1, FEU_LAGE_DACH) };

	private static IReadOnlyList<(int Wert, string Bezeichnung)> Innenklimaeintraege =>
		new (int Wert, string Bezeichnung)[] { (0, FEU_INNEN_KLASSE), (1, FEU_INNEN_KONSTANT) };

	private static IReadOnlyList<(int Wert, string Bezeichnung)> Klasseneintraege =>
		Enumerable.Range(1, 5).Select(k => (k, string.Format(CultureInfo.CurrentCulture, FEU_KLASSE_EINTRAG, k))).ToList();

	/// <summary>
	/// Glaser takes the Sd of every layer. The monthly balance keeps only the points whose Ort is
	/// one of the month columns.
	/// </summary>
	private static IReadOnlyList<double> EbenenSd(FeuchtereiterDaten e) =>
		e.Verfahren == 0
			? e.Ebenen.Select(t => t.Sd_M).ToList()
			: e.Punkte.Where(q => e.Monatsspalten.Contains(q.Ort)).Select(q => q.Sd_M).ToList();

	/// <summary>
	/// The monthly balance shows two values and Glaser shows five. A null value prints as a dash.
	/// </summary>
	private static string Summe(FeuchtereiterDaten e) =>
		e.Verfahren != 0
			? string.Format(CultureInfo.CurrentCulture, FEU_SUMME_MONAT, Z(e.SdT_M, "0.##"), Z(e.RT_M2KW, "0.###"))
			: string.Format(CultureInfo.CurrentCulture, FEU_SUMME_GLASER,
				Z(e.Mc_KgM2, "0.000"), Z(e.GrenzeMc_KgM2, "0.0"), Z(e.Mev_KgM2, "0.000"),
				Z(e.SdT_M, "0.##"), Z(e.RT_M2KW, "0.###"));

	/// <summary>
	/// Any unknown verdict, including null, shows yellow.
	/// </summary>
	private static string Ampel(string urteil) => urteil switch
	{
		"TAUWASSERFREI" => "gruen",
		"ZULAESSIG" => "gelb",
		"NICHTZULAESSIG" => "rot",
		_ => "gelb"
	};

	private static string Ampel53(string urteil) => urteil switch
	{
		"KEINNACHWEISERFORDERLICH" => "gruen",
		"NICHTBEURTEILBAR" => "gelb",
		_ => "gelb"
	};

	private static string Leer(string s) => string.IsNullOrEmpty(s) ? "—" : s;

	private static string Z(double? w, string format) =>
		w is { } z ? z.ToString(format, CultureInfo.CurrentCulture) : "—";

	private FeuchtewahlDaten _wahl = FeuchtewahlDaten.Leer;

	private bool _klimaNicht;
	private FeuchtereiterDaten _ergebnis;
	private BauteilaufbauDaten _gerechnet;
	private bool _gelesen;
	private int _verfahren;
	private int _lage;
	private bool _konstant;
	private int? _region;
	private int? _pruefregion;
	/// <summary>
	/// The default of 3 matches the fallback used in Rechnen.
	/// </summary>
	private int? _klasse = 3;
	private double _phi = 50d;
	private bool _regionWahlOffen; // Knopf klappt das Übersteuern auf
}
