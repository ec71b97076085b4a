namespace EPOS.UI.Bausteine;

/// <summary>Was das Verfahren zu einer einzelnen Lücke (oder mehreren) anzubieten hat.</summary>
/// <param name="Art">Festpreise | Mengenpositionen | Eventualpositionen | Bedarfspositionen | Eventualvertrag</param>
/// <param name="LueckeArt">Vertrag | Hauptposition | Eventualposition | Position — was der auf der Karte geöffnete Wert ist</param>
/// <param name="Wahlen">Ja/Nein-Wahlen für Festpreis und Mengen</param>
/// <param name="ArtWahlen">bei Eventualpositionen: wie die (leere) Vertragslage zu füllen ist (neue Position oder bestehende öffnen)</param>
public sealed record BehebungDaten(string Art, string LueckeArt, string Titel, string Langtext, string Hinweis,
    IReadOnlyList<Behebungswahl> Wahlen, string Knopf, IReadOnlyList<Behebungsnebenweg> Nebenwege)
{
    /// <summary>
    /// Has no initializer, so it stays null unless set. It is not the empty string like the
    /// labelled fields below.
    /// </summary>
    public string Vorgabe { get; init; }
    /// <summary>einheitliche Einheit aller markierten (Mengen) → ein U für alle → Zuschlag wird trotz Häufigkeit vorbefüllt</summary>
    public bool MitU { get; init; }
    /// <summary>der MENGE-Wert als Beschriftung (damit U innerhalb einer Kennung angeboten wird)</summary>
    public string WahlBeschriftung { get; init; } = "";
    /// <summary>wofür die gefundene Behebung gilt (zum Aufklappen in der Zeile)</summary>
    public IReadOnlyList<string> Kennungen { get; init; } = Array.Empty<string>();
    /// <summary>
    /// Starts as an empty list rather than null, so callers can enumerate it without a check when
    /// there are no such choices.
    /// </summary>
    public IReadOnlyList<Behebungswahl> ArtWahlen { get; init; } = Array.Empty<Behebungswahl>();
    /// <summary>
    /// Also null unless set, unlike the empty-string defaults around it.
    /// </summary>
    public string ArtVorgabe { get; init; }
    /// <summary>wird dem geholten Leistungstext nachgestellt (Grundpreis)</summary>
    public string Anhaengen { get; init; }
    /// <summary>Leistungstext und/oder Einheitspreis sind schon belegt → nicht überschreiben</summary>
    public string Vorbelegt { get; init; } = "";
    /// <summary>Quelle des Vorschlags, einer der &lt;c&gt;EpVorschlaege&lt;/c&gt;</summary>
    public string Vorschlag { get; init; } = "";
    /// <summary>Marke der Position, an der der Vorschlag hängt (&lt;c&gt;EP&lt;/c&gt; / &lt;c&gt;LT&lt;/c&gt;)</summary>
    public string Marke { get; init; } = "";
    /// <summary>Stufe (&lt;c&gt;Position&lt;/c&gt; / &lt;c&gt;Leistung&lt;/c&gt;), mit der die Marke steht</summary>
    public string MarkeStufe { get; init; } = "";
    /// <summary>Begründung, unter der die Marke steht (sonst eine frische des Verfahrens)</summary>
    public string Begruendung { get; init; } = "";
    /// <summary>
    /// Defaults to false when not set in the initializer.
    /// </summary>
    public bool MitAnnahme { get; init; }
    /// <summary>Datum, das der Solltext-Abschnitt für den Zuschlag lesen soll</summary>
    public string Zuschlagziel { get; init; }
    /// <summary>Sonderformular, das statt des Standards genutzt wird (sonstige)</summary>
    public string Formular { get; init; }
    /// <summary>Titel zu &lt;see cref="Formular"/&gt;</summary>
    public string FormularTitel { get; init; }
    /// <summary>Geschäftsfall mit Quelle (sonstige Einzelfälle wie Ersatzteil)</summary>
    public bool MitQuelle { get; init; }

    /// <summary>
    /// A choice counts only when its value starts with a lowercase 'b' and has at least one more
    /// character. A null or empty value, or a lone "b", gives false and does not throw.
    /// </summary>
    public static bool IstBestehend(Behebungswahl w) => w.Wert is { Length: > 1 } a && a[0] == 'b';
}

/// <summary>Was angenommen werden soll.</summary>
/// <param name="U">nur bei Mengenpositionen mit nachgefragter Mehrkosten</param>
/// <param name="ArtWahl">bei Eventualpositionen: neu anlegen oder bestehende wählen</param>
public sealed record BehebungAuftrag(string Art, IReadOnlyList<string> Kennungen, string Wahl, double? U)
{
    /// <summary>was für die <i>gewählte</i> Lage gefordert wird (kann anders sein als der bei der Suche benutzte Marker, z.B. Zuschlag)</summary>
    public string ArtWahl { get; init; }
    /// <summary>durch den Nachtrag verdient (Grundpreis nach GF25/Zuschlag, § 2 Nr 8 VOB/B)</summary>
    public bool Zuschlag { get; init; }
}

/// <summary>Eine Wahl der Behebung: der Wert, der angenommen wird, und sein Text.</summary>
/// <param name="Wert">Der Schlüssel der Wahl; ein führendes „b“ kennzeichnet einen bestehenden Satz.</param>
public sealed record Behebungswahl(string Wert, string Text);

/// <summary>Ein Nebenweg der Behebung: ein Knopf, der statt der Annahme ein anderes Blatt öffnet.</summary>
/// <param name="Blatt">Das Blatt, das der Knopf öffnet.</param>
/// <param name="Text">Die Beschriftung des Knopfs.</param>
public sealed record Behebungsnebenweg(string Blatt, string Text)
{
    /// <summary>Die Erklärung beim Überfahren; leer ohne.</summary>
    public string Titel { get; init; } = "";
}
