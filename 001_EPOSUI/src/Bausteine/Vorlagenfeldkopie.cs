using EPOS.UI.Dienste;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>Wie ein kopierter Platzhalter in die Vorlage gehört.</summary>
public enum Kopierhinweis
{
    /// <summary>Irgendwo in den Text.</summary>
    Einzeln,

    /// <summary>In einen eigenen Absatz (Tabellen, Listen, Kapitel).</summary>
    EigenerAbsatz,

    /// <summary>In einen Bildrahmen.</summary>
    Bild,

    /// <summary>Als Bedingung um einen Abschnitt.</summary>
    Schalter,
}

/// <summary>
/// Was eine Vorlagenfeldmarke in die Zwischenablage legt: der Platzhalter in der Schreibweise der
/// Vorlage ({{schluessel}}), der Hinweis, wohin er gehört, und der Block, in dem er stehen muss.
/// </summary>
public sealed record Vorlagenfeldkopie(string Text, Kopierhinweis Hinweis, string Block)
{
    /// <summary>Die Kopie des Felds; ohne Feld leer.</summary>
    public static Vorlagenfeldkopie Fuer(Vorlagenfeldanzeige? feld)
        => feld == null ? new("", Kopierhinweis.Einzeln, "") : FuerPosition(feld, feld.Schluessel);

    /// <summary>Die Kopie einer Positionsform des Felds; Hinweis und Block bleiben die des Felds.</summary>
    public static Vorlagenfeldkopie FuerPosition(Vorlagenfeldanzeige? feld, string form)
    {
        if (feld == null || string.IsNullOrWhiteSpace(form)) return new("", Kopierhinweis.Einzeln, "");
        return new("{{" + form.Trim() + "}}", HinweisZu(feld.ArtKennung), (feld.Block ?? "").Trim().ToLowerInvariant());
    }

    private static Kopierhinweis HinweisZu(string? art) => (art ?? "").Trim().ToLowerInvariant() switch
    {
        "bild" => Kopierhinweis.Bild,
        "schalter" => Kopierhinweis.Schalter,
        "tabelle" or "liste" or "kapitel" or "muster" or "blatt" => Kopierhinweis.EigenerAbsatz,
        _ => Kopierhinweis.Einzeln,
    };
}

/// <summary>
/// Eine Position, an der ein Feld in der Vorlage auch als eigene Form steht (etwa der zweite Stand
/// einer Liste): ihr Name und die Formen, die sie einem Feld gibt.
/// </summary>
/// <param name="Name">Die Überschrift der Position in der Karte; leer ohne.</param>
/// <param name="Formenbildner">Bildet die Formen zum Feld; leer, wenn das Feld hier keine hat.</param>
public sealed record Vorlagenfeldposition(string Name, Func<Vorlagenfeldanzeige, IReadOnlyList<string>> Formenbildner)
{
    /// <summary>Die Formen des Felds an dieser Position; ohne Feld oder bei einem Fehler keine.</summary>
    public IReadOnlyList<string> Formen(Vorlagenfeldanzeige? feld)
    {
        if (feld == null || Formenbildner == null) return Array.Empty<string>();
        try
        {
            return (Formenbildner(feld) ?? Array.Empty<string>())
                .Where(f => !string.IsNullOrWhiteSpace(f)).ToList();
        }
        catch (Exception)
        {
            return Array.Empty<string>();
        }
    }
}

/// <summary>Die Beschriftungen der Vorlagenfeldmarken, ihres Umschalters und ihrer Zeile.</summary>
public sealed class VorlagenfeldTexte
{
    /// <summary>{0} Schlüssel, {1} Kurzbeschreibung.</summary>
    public string Titel { get; set; } = R.VF_KNOPF_TITEL;
    public string AriaKopieren { get; set; } = R.VF_KNOPF_ARIA_KOPIEREN;
    public string AriaZeigen { get; set; } = R.VF_KNOPF_ARIA_ZEIGEN;
    public string AriaPosition { get; set; } = R.VF_KNOPF_ARIA_POSITION;
    public string Aufklappung { get; set; } = R.VF_KNOPF_AUFKLAPPUNG;
    public string Art { get; set; } = R.VF_KNOPF_ART;
    public string Kontext { get; set; } = R.VF_KNOPF_KONTEXT;
    public string Beispiel { get; set; } = R.VF_KNOPF_BEISPIEL;
    public string Einheit { get; set; } = R.VF_KNOPF_EINHEIT;
    public string Leer { get; set; } = R.VF_KNOPF_LEER;
    public string LeerBleibt { get; set; } = R.VF_KNOPF_LEER_BLEIBT;
    public string Excel { get; set; } = R.VF_KNOPF_EXCEL;
    public string NichtExcel { get; set; } = R.VF_KNOPF_NICHT_EXCEL;
    public string NurExcel { get; set; } = R.VF_KNOPF_NUR_EXCEL;
    public string StufeEntspricht { get; set; } = R.VF_KNOPF_STUFE_ENTSPRICHT;
    public string StufeAehnlich { get; set; } = R.VF_KNOPF_STUFE_AEHNLICH;
    public string Zusatz { get; set; } = R.VF_KNOPF_ZUSATZ;
    public string HinweisEinzeln { get; set; } = R.VF_KNOPF_HINWEIS_EINZELN;
    public string HinweisAbsatz { get; set; } = R.VF_KNOPF_HINWEIS_ABSATZ;
    public string HinweisBild { get; set; } = R.VF_KNOPF_HINWEIS_BILD;
    public string HinweisSchalter { get; set; } = R.VF_KNOPF_HINWEIS_SCHALTER;
    public string HinweisStand { get; set; } = R.VF_KNOPF_HINWEIS_STAND;
    public string HinweisStandBild { get; set; } = R.VF_KNOPF_HINWEIS_STAND_BILD;
    public string HinweisGebaeude { get; set; } = R.VF_KNOPF_HINWEIS_GEBAEUDE;
    public string HinweisGebaeudeBild { get; set; } = R.VF_KNOPF_HINWEIS_GEBAEUDE_BILD;
    public string Position { get; set; } = R.VF_KNOPF_POSITION;
    public string PositionHinweis { get; set; } = R.VF_KNOPF_POSITION_HINWEIS;
    public string LabelText { get; set; } = R.VF_KNOPF_LBL_TEXT;
    public string OhneAblage { get; set; } = R.VF_KNOPF_OHNE_ABLAGE;
    public string Kopieren { get; set; } = R.VF_KNOPF_KOPIEREN;
    public string Kopiert { get; set; } = R.VF_KNOPF_KOPIERT;
    public string Ausblenden { get; set; } = R.VF_KNOPF_AUSBLENDEN;
    public string Esc { get; set; } = R.VF_KNOPF_ESC;

    /// <summary>Der Umschalter der Stellung und seine drei Stellungen.</summary>
    public string Umschalter { get; set; } = R.VF_ANZEIGE_TITEL;
    public string StellungAus { get; set; } = R.VF_ANZEIGE_AUS;
    public string StellungMarken { get; set; } = R.VF_ANZEIGE_MARKEN;
    public string StellungSchluessel { get; set; } = R.VF_ANZEIGE_SCHLUESSEL;

    /// <summary>{0} die Zahl der Felder mit Marke.</summary>
    public string Zeile { get; set; } = R.VF_ANZEIGE_ZEILE;
    public string Katalog { get; set; } = R.VF_ANZEIGE_KATALOG;
}
