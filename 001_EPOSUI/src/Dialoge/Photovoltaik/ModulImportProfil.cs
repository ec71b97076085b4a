using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Photovoltaik;

/// <summary>Welche Geräte der Geräteimport einliest.</summary>
public enum ModulImportArt
{
    /// <summary>Photovoltaikmodule (CEC-Liste aus dem Netz, PAN-Dateien).</summary>
    Photovoltaikmodul,
}

/// <summary>Eine Quelle des Geräteimports: Abruf aus dem Netz oder Dateien.</summary>
public sealed record ImportQuelle(string Schluessel, string Beschriftung, bool AusDemNetz);

/// <summary>Ein Eigenschaftsfeld unter der Liste, auf dem Reiter mit der Stelle <see cref="Reiter"/>.</summary>
public sealed record ImportFeld(string Schluessel, string Bezeichnung, int Reiter);

/// <summary>Ein Reiter der Eigenschaften mit seinem Hinweis (leer: keiner).</summary>
public sealed record ImportReiter(string Schluessel, string Titel, string Hinweis = "");

/// <summary>
/// Eine Anzeigezeile des Geräteimports: der gelesene Satz, sein Name, die beiden Zahlenwerte der
/// Zahlenspalten und die Eigenschaften als Text. <see cref="Nummer"/> ist die Anzeigestelle.
/// </summary>
public sealed class ImportZeile
{
    private readonly IReadOnlyDictionary<string, string> _werte;

    public ImportZeile(int nummer, object satz, string name, double? zahl1, double? zahl2, IReadOnlyDictionary<string, string> werte)
    {
        Nummer = nummer;
        Satz = satz;
        Name = name;
        Zahl1 = zahl1;
        Zahl2 = zahl2;
        _werte = werte;
    }

    public int Nummer { get; set; }
    public object Satz { get; }
    public string Name { get; }
    public double? Zahl1 { get; }
    public double? Zahl2 { get; }

    /// <summary>Text der Listenspalte; fehlend leer.</summary>
    public string Spalte(string schluessel) => _werte.TryGetValue(schluessel, out var w) ? w : "";

    /// <summary>Text des Eigenschaftsfelds; fehlend leer.</summary>
    public string Feld(string schluessel) => Spalte(schluessel);
}

/// <summary>
/// Was der Geräteimport je <see cref="ModulImportArt"/> zeigt: Titel und Texte, Quellen, Listenspalten
/// (die beiden ersten Zahlenspalten tragen Zahlenwerte), Reiter und Felder; dazu, wie aus einem
/// gelesenen Satz eine Zeile wird.
/// </summary>
public sealed class ModulImportProfil
{
    /// <summary>Schlüssel des Namens im gelesenen Satz.</summary>
    public const string NAME = "MODULNAME";

    public ModulImportArt Art { get; private set; }
    public string Titel { get; init; } = "";
    public string HilfeSchluessel { get; init; } = "";
    public string Kopfband { get; init; } = "";
    public string StatusBereit { get; init; } = "";
    /// <summary>Status nach dem Filtern, <c>{0}</c> die Zahl der Zeilen.</summary>
    public string StatusGefunden { get; init; } = "{0}";
    public string MeldungOhneAuswahl { get; init; } = "";
    public string PlausiTitel { get; init; } = "";
    public IReadOnlyList<ImportQuelle> Quellen { get; init; } = [];
    public IReadOnlyList<Katalogspalte> Spalten { get; init; } = [];
    /// <summary>Schlüssel der Zahlenspalten; die erste liefert Zahl1, jede weitere Zahl2.</summary>
    public IReadOnlyList<string> Zahlspalten { get; init; } = [];
    public IReadOnlyList<ImportReiter> Reiter { get; init; } = [];
    public IReadOnlyList<ImportFeld> Felder { get; init; } = [];

    /// <summary>Das Filterprofil der Liste aus den <see cref="Spalten"/>.</summary>
    public Katalogfilterprofil Listenprofil => _listenprofil ??= Katalogfilterprofil.AusSpalten("IMPORT_" + Art, Spalten);
    private Katalogfilterprofil? _listenprofil;

    /// <summary>
    /// Die Zeile zum gelesenen Satz. Ein Satz ist ein Wörterbuch von Feldschlüssel zu Wert; Zahlen
    /// werden invariant als Text geführt. Kein Wörterbuch oder kein Name: <c>null</c> (nicht angezeigt).
    /// </summary>
    public ImportZeile? Zeile(int nummer, object satz)
    {
        if (satz is not IReadOnlyDictionary<string, object?> felder) return null;
        var werte = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var (schluessel, wert) in felder)
            werte[schluessel] = wert switch
            {
                null => "",
                IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
                _ => wert.ToString() ?? ""
            };
        var name = werte.TryGetValue(NAME, out var n) ? n.Trim() : "";
        if (name.Length == 0) return null;
        double? Zahl(int i) => i < Zahlspalten.Count && felder.TryGetValue(Zahlspalten[i], out var w) ? Zahlwert(w) : null;
        return new ImportZeile(nummer, satz, name, Zahl(0), Zahl(1), werte);
    }

    private static double? Zahlwert(object? wert) => wert switch
    {
        null => null,
        double d => double.IsFinite(d) ? d : null,
        IConvertible c when wert is not string => Convert.ToDouble(c, CultureInfo.InvariantCulture),
        _ => double.TryParse(wert.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null
    };

    /// <summary>Das Profil zur Art; <paramref name="text"/> liefert die Beschriftung zum Ressourcenschlüssel.</summary>
    public static ModulImportProfil Finde(ModulImportArt art, Func<string, string>? text = null)
    {
        var t = text ?? (s => s);
        Katalogspalte Sp(string schluessel, Katalogspaltenart a = Katalogspaltenart.Text, string einheit = "",
                         Katalogspaltenrang rang = Katalogspaltenrang.Normal)
            => new(schluessel, t("PVIMP_SP_" + schluessel), "", a, true, true, rang, false, einheit);
        ImportFeld F(string schluessel, int reiter) => new(schluessel, t("PVIMP_LBL_" + schluessel), reiter);

        return new ModulImportProfil
        {
            Art = art,
            Titel = t("PVIMP_TITEL"),
            HilfeSchluessel = "Form_PV_Import.btn_Help",
            Kopfband = t("PVIMP_KOPFBAND"),
            StatusBereit = t("PVIMP_STATUS_BEREIT"),
            StatusGefunden = t("PVIMP_STATUS_GEFUNDEN"),
            MeldungOhneAuswahl = t("PVIMP_MSG_KEINE_AUSWAHL"),
            PlausiTitel = t("PVIMP_PLAUSI_TITEL"),
            Quellen = [new("CEC", t("PVIMP_BTN_CEC"), true), new("PAN", t("PVIMP_BTN_PAN"), false)],
            Spalten =
            [
                Sp(NAME, rang: Katalogspaltenrang.Immer), Sp("HERSTELLER", rang: Katalogspaltenrang.Sekundaer), Sp("TECHNOLOGIE"),
                Sp("PMP", Katalogspaltenart.Zahl, t("PVIMP_EINH_W"), Katalogspaltenrang.Primaer),
                Sp("EFFIZIENZ", Katalogspaltenart.Zahl, "%", Katalogspaltenrang.Primaer),
                Sp("VOC", Katalogspaltenart.Zahl, "V", Katalogspaltenrang.BeiPlatz), Sp("ISC", Katalogspaltenart.Zahl, "A", Katalogspaltenrang.BeiPlatz),
                Sp("BIFAZIAL", rang: Katalogspaltenrang.BeiPlatz), Sp("JAHR", rang: Katalogspaltenrang.BeiPlatz), Sp("QUELLE", rang: Katalogspaltenrang.BeiPlatz),
            ],
            Zahlspalten = ["PMP", "EFFIZIENZ"],
            Reiter =
            [
                new("UEBERSICHT", t("PVIMP_REITER_UEBERSICHT")),
                new("ELEKTRISCH", t("PVIMP_REITER_ELEKTRISCH")),
                new("THERMISCH", t("PVIMP_REITER_THERMISCH"), t("PVIMP_HINWEIS_PAN")),
            ],
            Felder =
            [
                F(NAME, 0), F("HERSTELLER", 0), F("TECHNOLOGIE", 0), F("BAUJAHR", 0), F("LAENGE", 0), F("BREITE", 0),
                F("FLAECHE", 0), F("BIFAZIAL", 0), F("EFFIZIENZ", 0),
                F("STC", 1), F("PTC", 1), F("PMP", 1), F("VMP", 1), F("IMP", 1), F("VOC", 1), F("ISC", 1),
                F("TNOCT", 2), F("ALPHA_ISC", 2), F("BETA_VOC", 2), F("GAMMA_PMP", 2),
            ],
        };
    }
}
