using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Die Kommunikations-Schicht für den Klima-Export im Dialog.
///
/// Reine Vermittlung! Kein Anzeigetext, kein Modell.
/// Sie verbindet das Speicher-Modell (KlimaExportOptionen) mit der Oberfläche,
/// ohne dass beide einander kennen müssen.
///
/// Die Auswahlen liegen hier als Zahl bzw. die Parameter als Komma-Liste vor;
/// die Umwandlung in gültige Aufzählungswerte bzw. unsere Listen geschieht genau hier.
/// </summary>
public sealed class KlimaExportKiSicht
{
	/// <summary>Liest die gerade gültige Einstellung (lebendig, vom aufrufenden Code geliefert).</summary>
	public Func<KlimaExportOptionen>? Lesen { get; init; }

	/// <summary>
	/// Ändert die Einstellung; getragen von der aufrufenden Seite.
	/// </summary>
	public Action<Action<KlimaExportOptionen>>? Aendern { get; init; }

	/// <summary>Trennzeichen als Zahl (EINE Wahl). Ungültige Zahlen werden beim Setzen auf 0 begrenzt.</summary>
	public int Trennzeichen
	{
		// When Lesen is unset the getter yields 0, the default enum value; the int cast lets the
		// dialog bind plain numbers.
		get => (int)(Lesen?.Invoke().Trennzeichen ?? default);
		// When Aendern is unset the assignment is silently dropped, and any value that is not a
		// defined member becomes 0 rather than throwing.
		set => Aendern?.Invoke(o => o.Trennzeichen = Begrenzt<KlimaTrennzeichen>(value));
	}

	/// <summary>Dezimalzeichen als Zahl.</summary>
	public int Dezimalzeichen
	{
		get => (int)(Lesen?.Invoke().Dezimalzeichen ?? default);
		set => Aendern?.Invoke(o => o.Dezimalzeichen = Begrenzt<KlimaDezimalzeichen>(value));
	}

	/// <summary>Zeitspalte als Zahl.</summary>
	public int Zeitspalte
	{
		get => (int)(Lesen?.Invoke().Zeitspalte ?? default);
		set => Aendern?.Invoke(o => o.Zeitspalte = Begrenzt<KlimaZeitspalte>(value));
	}

	/// <summary>Zeitbezug als Zahl.</summary>
	public int Zeitbezug
	{
		get => (int)(Lesen?.Invoke().Zeitbezug ?? default);
		set => Aendern?.Invoke(o => o.Zeitbezug = Begrenzt<KlimaZeitbezug>(value));
	}

	/// <summary>Kopfart als Zahl.</summary>
	public int Kopfart
	{
		get => (int)(Lesen?.Invoke().Kopfart ?? default);
		set => Aendern?.Invoke(o => o.Kopfart = Begrenzt<KlimaKopfart>(value));
	}

	/// <summary>
	/// Whether the export marks the source; without a reader this reports true, unlike the numeric
	/// choices which fall back to 0.
	/// </summary>
	public bool Herkunft
	{
		get => Lesen?.Invoke().Herkunft ?? true;
		set => Aendern?.Invoke(o => o.Herkunft = value);
	}

	/// <summary>Die gewählten Parameter als Komma-Liste.</summary>
	public string Parameter
	{
		// An empty or missing list yields an empty string, so the dialog always gets a joined
		// text.
		get => string.Join(",", Lesen?.Invoke().Parameter ?? new List<string>());
		// Null counts as empty; blanks and surrounding spaces are dropped, names for which Groesse
		// returns null are removed, and duplicates keep their first position. Example: " a, ,a,b"
		// with both known gives "a,b".
		set => Aendern?.Invoke(o => o.Parameter = (value ?? "").Split(',',
				StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
			.Where(s => KlimaExportOptionen.Groesse(s) != null)
			.Distinct().ToList());
	}

	/// <summary>
	/// Übersetzt die Zahl vom Bildschirm in einen gültigen Aufzählungswert — unbekannt ergibt 0.
	/// </summary>
	private static T Begrenzt<T>(int wert) where T : struct, Enum =>
		Enum.IsDefined(typeof(T), wert) ? (T)(object)wert : default;
}
