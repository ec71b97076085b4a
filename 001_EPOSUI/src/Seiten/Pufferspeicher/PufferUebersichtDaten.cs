namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>Die Zeile einer Begründung — ein Kriterium mit dem Wert, den der Puffer an
/// der betrachteten Stelle hat; markiert, was den Ausschlag gegeben hat.</summary>
public sealed record PufferUebersichtKriterium(
    string Name,
    string Wert,
    bool Massgeblich);

/// <summary>Eine Zeile der Übersicht — ein ausgelegter Puffer des Projekts.</summary>
public sealed class PufferUebersichtZeile
{
    /// <summary>Die ID des Puffers.</summary>
    public int IdPuffer { get; set; }

    /// <summary>Die Bezeichnung des Puffers.</summary>
    public string Name { get; set; } = "";

    /// <summary>Der technische Schlüssel der Klasse.</summary>
    public string Klasse { get; set; } = "";

    /// <summary>Der ausgeschriebene Name der Klasse.</summary>
    public string KlasseName { get; set; } = "";

    /// <summary>Die Herkunft des Namens.</summary>
    public string KlasseHerkunft { get; set; } = "";

    /// <summary>Die am Puffer haftenden Ladekreise — zwei bei einem Tandem.</summary>
    public IReadOnlyList<string> Lader { get; set; } = [];

    /// <summary>Das volumenrelevante Nutzvolumen in Litern — `null`, wenn der Puffer
    /// unvollständig ist und eine Bemessung ausscheidet.</summary>
    public double? VolumenL { get; set; }

    /// <summary>Der Schlüssel des Anlagenstatus — siehe <see cref="PufferUebersichtTexte.Status"/>.</summary>
    public string Status { get; set; } = "NICHT_AUSGELEGT";

    public bool Kaelte { get; set; }

    /// <summary>Das Volumen der anzuschaffenden Anlage in Litern — `null`, wenn der Puffer
    /// unvollständig ist, oder keine ausreichend dimensionierte Serieneinheit zur Auswahl
    /// steht — also eine sichere Untergrenze fehlt.</summary>
    public double? EmpfehlungL { get; set; }

    /// <summary>Der Bemessungsfall, nach dem der Puffer das Volumen der Anlage benötigt —
    /// der Versorgungsfall oder die Heizpatrone; bei einer nicht herleitbaren Begründung
    /// leer.</summary>
    public string Bemessend { get; set; } = "";

    /// <summary>Die Spalten- und Formelbezüge der maßgeblichen Begründung — wie im
    /// Reporting; bei einer nicht herleitbaren Begründung leer.</summary>
    public string Grund { get; set; } = "";

    /// <summary>Die am Puffer ausgewerteten Kriterien mit ihren Werten — bei einer nicht
    /// herleitbaren Begründung leer.</summary>
    public IReadOnlyList<PufferUebersichtKriterium> Kriterien { get; set; } = [];

    /// <summary>Ob der Puffer geöffnet werden kann — ein abgelehnter Puffer nicht.</summary>
    public bool Oeffenbar => Status != "ABGELEHNT";
}

/// <summary>Die Übersicht der ausgelegten Puffer eines Projekts.</summary>
public sealed class PufferUebersichtDaten
{
    /// <summary>Die ID des Projekts.</summary>
    public int IdProjekt { get; set; }

    /// <summary>Der Name des Projekts.</summary>
    public string Projektname { get; set; } = "";

    /// <summary>Die ausgelegten Puffer des Projekts — ohne einen ausgelegten Puffer leer.</summary>
    public IReadOnlyList<PufferUebersichtZeile> Zeilen { get; set; } = [];

    /// <summary>Eine Fehlermeldung — wird gesetzt, wenn das Projekt nicht geladen werden
    /// konnte; leer, solange alles in Ordnung ist.</summary>
    public string Fehler { get; set; } = "";
}

/// <summary>Die Daten und Dienste, mit denen die Auslegung eines Puffers geöffnet wird.</summary>
public sealed record PufferAuslegungAblauf(
    PufferAuslegungStartDaten Daten,
    PufferAuslegungDienste Dienste);

/// <summary>Die Dienste der Übersicht — öffnet einen Puffer zur Auslegung und holt
/// die Übersicht auf Wunsch neu.</summary>
public sealed record PufferUebersichtDienste(
    Func<int?, PufferAuslegungAblauf> Oeffnen,
    Func<PufferUebersichtDaten>? Neu = null);

/// <summary>Die Texte der Übersicht der ausgelegten Puffer — vorbelegt aus den
/// Ressourcen.</summary>
public sealed class PufferUebersichtTexte
{
    /// <summary>Die Übersetzung eines Anlagenstatus-Schlüssels.</summary>
    public string Status(string schluessel) => schluessel switch
    {
        "AUSGELEGT" => WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_STATUS_AUSGELEGT,
        "UNPLAUSIBEL" => WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_STATUS_UNPLAUSIBEL,
        "ABGELEHNT" => WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_STATUS_ABGELEHNT,
        _ => WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_STATUS_NICHT_AUSGELEGT,
    };

    /// <summary>Die Überschrift.</summary>
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_TITEL;

    /// <summary>Die Erklärung unter der Überschrift.</summary>
    public string Erklaerung { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_ERKLAERUNG;

    /// <summary>Die Spaltenüberschrift für den Puffer.</summary>
    public string SpalteSpeicher { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_SPEICHER;

    /// <summary>Die Spaltenüberschrift für die Anlagenklasse.</summary>
    public string SpalteKlasse { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_KLASSE;

    /// <summary>Die Spaltenüberschrift für die Ladekreise.</summary>
    public string SpalteLader { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_LADER;

    /// <summary>Die Spaltenüberschrift für das Nutzvolumen.</summary>
    public string SpalteVolumen { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_VOLUMEN;

    /// <summary>Die Spaltenüberschrift für das empfohlene Anlagenvolumen.</summary>
    public string SpalteEmpfehlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_EMPFEHLUNG;

    /// <summary>Die Spaltenüberschrift für den Status.</summary>
    public string SpalteStatus { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_STATUS;

    /// <summary>Die Titelzeile der Begründung unter der Tabelle.</summary>
    public string Bemessend { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_BEMESSEND;

    /// <summary>Die Überschrift der Tabelle der Entscheidungskriterien unter der
    /// Tabelle.</summary>
    public string Kriterien { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_KRITERIEN;

    /// <summary>Die Spaltenüberschrift für die Kriterien.</summary>
    public string SpalteKriterium { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_KRITERIUM;

    /// <summary>Die Spaltenüberschrift für den Wert des Kriteriums.</summary>
    public string SpalteWert { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SP_WERT;

    /// <summary>Die Beschriftung der Hervorhebung des maßgeblichen Kriteriums.</summary>
    public string Massgeblich { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_MASSGEBLICH;

    /// <summary>Die Beschriftung des Auslege-Knopfes.</summary>
    public string Auslegen { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_AUSLEGEN;

    /// <summary>Die Beschriftung des Knopfes, der den Puffer-Speicher für die
    /// Neuaufnahme öffnet.</summary>
    public string Neu { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_NEU;

    /// <summary>Die Beschriftung des Schließen-Knopfes.</summary>
    public string Schliessen { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_SCHLIESSEN;

    /// <summary>Die Meldung, wenn das Projekt noch keinen ausgelegten Puffer hat.</summary>
    public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_UEB_LEER;
}
