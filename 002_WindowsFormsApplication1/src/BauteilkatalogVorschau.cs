namespace WindowsFormsApplication1;

/// <summary>Der Bericht zu einer Vorschau – was der Import fände, ohne es zu schreiben.</summary>
public sealed class BauteilkatalogVorschau
{
    /// <summary>
    /// Defaults to an empty string rather than null, so the report can print it before any source
    /// is set.
    /// </summary>
    public string Quelle { get; internal set; } = "";
    public string Ordner { get; internal set; } = "";
    /// <summary>Warum nichts übernommen wird; sonst leer.</summary>
    public string Abgelehnt { get; internal set; }

    /// <summary>
    /// Each of the four counters is created with the report and never replaced, so callers can add
    /// to them without a null check.
    /// </summary>
    public BauteilkatalogZaehlung Baustoffe { get; } = new BauteilkatalogZaehlung();
    public BauteilkatalogZaehlung Aufbauten { get; } = new BauteilkatalogZaehlung();
    public BauteilkatalogZaehlung Schichten { get; } = new BauteilkatalogZaehlung();
    public BauteilkatalogZaehlung Abschnitte { get; } = new BauteilkatalogZaehlung();

    /// <summary>Auch aus den Unterordnern genommen (die Speicher-Zuordnung auf dem Blatt).</summary>
    public bool UnterordnerExport { get; internal set; }
    public int Teilkataloge { get; internal set; }
    public int BaustoffeMitTeilkatalog { get; internal set; }
    public int AufbautenMitTeilkatalog { get; internal set; }
    /// <summary>Nach Quelle+Haus+Teilkatalog (mehrere Karteiblätter im selben Blatt zählen doppelt).</summary>
    public int TeilkatalogeInQuelle { get; internal set; }
    /// <summary>Stand die Zuordnung im Baustoffblatt (sonst aus dem Namen).</summary>
    public bool TeilkatalogeAusZuordnung { get; internal set; }
    public int BaustoffeMitMehrerenTeilkatalogen { get; internal set; }
    public int AufbautenMitMehrerenTeilkatalogen { get; internal set; }
    public int BaustoffeOhneTeilkatalog { get; internal set; }
    public int AufbautenOhneTeilkatalog { get; internal set; }

    /// <summary>Schichten, die mit der Angabe „Baustoff überschreiben“ zugeordnet werden.</summary>
    public int Gekennzeichnet { get; internal set; }
    public int SchichtenMitBaustoff { get; internal set; }
    /// <summary>Schichten mit tabellierter Dämmwirkung (λ um die Nenndicke herum skaliert).</summary>
    public int LambdaSkaliert { get; internal set; }
    public int SchichtzahlAngeglichen { get; internal set; }
    public int Teilschichten { get; internal set; }

    /// <summary>Abschnitte, denen ein Anteil mit Ausführung aus dem Teilkatalog ergänzt wird.</summary>
    public int AnteilErgaenzt { get; internal set; }
    /// <summary>Abschnitte ohne Anteil mit Ausführung – tragen zum Import nichts bei.</summary>
    public int AbschnitteOhneBeitrag { get; internal set; }
    /// <summary>Aufbauten, deren gelesenes λ aus den Anteilen einzeln berechnet wird.</summary>
    public int AufbautenAktualisiert { get; internal set; }
    public int WiederimportGeteilt { get; internal set; }
    public int WiederimportVerglichen { get; internal set; }
    /// <summary>Davon, deren λ gegen die Quelle gerechnet wird ({entsteht} hinter der Herkunft).</summary>
    public int WiederimportGegenQuelle { get; internal set; }
    public int WiederimportUGeaendert { get; internal set; }
    /// <summary>
    /// Null when no re-import was compared, as distinct from a largest change of zero percent.
    /// </summary>
    public double? WiederimportUMaxProzent { get; internal set; }
    public int WiederimportOhneVergleichswert { get; internal set; }
    public int DublettenImKatalog { get; internal set; }
    public int NamensgleicheImporte { get; internal set; }
    public int HaustechnikBaustoffe { get; internal set; }
    public int HaustechnikAufbauten { get; internal set; }
    /// <summary>Davon als Luftdurchlaesse gekennzeichnet (Speicher-Karteikarte „ld“).</summary>
    public int Luftdurchlaesse { get; internal set; }
    public int BaualterSicher { get; internal set; }
    public int BaualterSpanne { get; internal set; }
    /// <summary>Aus dem U-Band eingegrenzt (U-Wert, aber kein Bauteil, Baujahr oder Händler).</summary>
    public int BaualterUBand { get; internal set; }
    public int BaualterUnbekannt { get; internal set; }
    public int NeueNamen { get; internal set; }
    public int NamenMitZusatz { get; internal set; }
    public int AufbautenZusammengefuehrt { get; internal set; }
    /// <summary>Decken, deren Mittel-U vom Nutzer vorgegeben wird (Ausgabe ZD statt CD).</summary>
    public int DeckenAusVorgabe { get; internal set; }
    public int NamenVonHand { get; internal set; }

    /// <summary>
    /// False after a trial run; the report describes what an import would take over without writing
    /// it.
    /// </summary>
    public bool Geschrieben { get; internal set; }
    public string Fehler { get; internal set; }
    public long DauerMs { get; internal set; }

    /// <summary>Gruppe → Anzahl (Schicht im Gesamt-Aufbau zählt mit).</summary>
    public System.Collections.Generic.SortedDictionary<string, int> BaustoffGliederung { get; }
        = new(System.StringComparer.Ordinal);
    public System.Collections.Generic.SortedDictionary<string, int> AufbauGliederung { get; }
        = new(System.StringComparer.Ordinal);

    /// <summary>
    /// Codes aus der Übernahmeregel, die in der Eingabestabelle nicht gedeutet sind –
    /// die Stelle, wo ein neuer Wert in einer Quelldatei sichtbar wird, statt stillschweigend
    /// ungeprüft zu passieren.
    /// </summary>
    public System.Collections.Generic.SortedDictionary<string, int> CodesOhneDeutung { get; }
        = new(System.StringComparer.Ordinal);

    /// <summary>Richtung und Zählung der Aufbauten aus den Randtexten.</summary>
    public BauteilkatalogRichtungsprobe Richtung { get; } = new();
    public System.Collections.Generic.SortedDictionary<string, int> RandGliederung { get; }
        = new(System.StringComparer.Ordinal);
    /// <summary>Staffelung der Aufbauten aus den Bemerkungen.</summary>
    public System.Collections.Generic.SortedDictionary<string, int> BauweiseGliederung { get; }
        = new(System.StringComparer.Ordinal);

    /// <summary>
    /// Counts one occurrence of an uninterpreted code at the place it was read; the first sighting
    /// of a key stores 1, each repeat adds one.
    /// </summary>
    internal void Code(string wo, string code)
    {
        // The key joins place and code with a single space, so the same code seen at two places
        // yields two entries, and sorting by ordinal groups the entries by place first.
        var schluessel = wo + " " + code;
        CodesOhneDeutung[schluessel] = CodesOhneDeutung.TryGetValue(schluessel, out var n) ? n + 1 : 1;
    }

    /// <summary>
    /// The log lines are kept in the order they were added.
    /// </summary>
    public System.Collections.Generic.List<string> Protokoll { get; } = new();
}

/// <summary>
/// Inhalt des Katalogs am Anfang einer Vorschau – mit der Spur je Zeile, damit je Einzelblatt
/// erkennbar ist, was welche <b>Bezeichnung</b> trifft.
/// </summary>
public sealed class BauteilkatalogStand
{
    /// <summary>
    /// Holds the catalogue as it stood when the preview began; the import is not reflected here,
    /// which is what lets duplicates and name matches be judged against it.
    /// </summary>
    public System.Collections.Generic.List<BauteilkatalogBestand> Baustoffe { get; }
        = new();
    public System.Collections.Generic.List<BauteilkatalogBestand> Aufbauten { get; }
        = new();
}

/// <summary>Eine Zeile mit der Herkunft, unter der sie im Katalog steht (mehrere bei Doppelten).</summary>
public sealed class BauteilkatalogBestand
{
    /// <summary>
    /// The same catalogue entry may appear as several rows when it stands under more than one
    /// origin, so Id alone does not identify a row of this list.
    /// </summary>
    public long Id { get; set; }
    public string Bezeichner { get; set; }
    public string Gruppe { get; set; }
    public double? Lambda { get; set; }
    public double? Rho { get; set; }
    public double? Cp { get; set; }
    public string Herkunft { get; set; }
    public string Quellkennung { get; set; }
    public string Quelle { get; set; }
    public int Schichten { get; set; }
    public int Abschnitte { get; set; }
    public double Dicke { get; set; }
    public string BaualterHerkunft { get; set; }
    public string ErzeugterName { get; set; }
    /// <summary>In einem Anteil genannt (nur von den Luftdurchlässen festgestellt).</summary>
    public bool Verwiesen { get; set; }
    /// <summary>
    /// Starts empty for every row and is never replaced, so callers only add names to it.
    /// </summary>
    public System.Collections.Generic.List<string> Altnamen { get; } = new();

    /// <summary>
    /// Kennungen aus den Namensprüfungen je Ort (nur des Ortes der Prüfung).
    /// Dieselbe Angabe unter verschiedenen Blattnamen in derselben Datei ist dieselbe
    /// Bauteilkarte – gezählt wird nur der zuerst geholte Name.
    /// </summary>
    public System.Collections.Generic.List<string> Ursprungskennungen { get; } = new();
}
