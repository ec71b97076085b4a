/*
 * Holds the texts of the photovoltaic remuneration dialog. It also maps three-way switch choices
 * to a nullable bool. Last, it offers a view through which an assistant reads and changes the
 * project's photovoltaic model. Each text property is filled once per instance from BhwTexte.T,
 * given a PVV_ key and a German text, and stays replaceable through its setter. The view fetches
 * the model anew on every access. Some of its setters write the model directly, while power,
 * degradation, commissioning date, feed-in type and marketing form go to delegates the dialog
 * supplies. Switch states are null, true and false in the model and REGEL, AN and AUS in the view.
 */
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Texte des Photovoltaik-Vergütungsdialogs (<see cref="PhotovoltaikVerguetungDialog"/>); Vorgabe
/// sind die Ressourcentexte <c>PVV_*</c>, ohne sie die deutschen Rückfalltexte.
/// </summary>
public sealed class PhotovoltaikVerguetungTexte
{
    /// <summary>
    /// Every text property follows this pattern. The initializer calls BhwTexte.T once per instance
    /// with a key and a German text, and the public setter lets a caller replace the result
    /// afterwards.
    /// </summary>
    public string Titel { get; set; } = BhwTexte.T("PVV_TITEL", "Photovoltaik-Vergütung");
    public string Aktiv { get; set; } = BhwTexte.T("PVV_AKTIV", "PV-Vergütung in der Wirtschaftlichkeit rechnen");
    public string BtnEigeneWerte { get; set; } = BhwTexte.T("PVV_BTN_EIGENE_WERTE", "Eigene Werte");
    public string GAnlage { get; set; } = BhwTexte.T("PVV_G_ANLAGE", "Anlage");
    public string Kwp { get; set; } = BhwTexte.T("PVV_KWP", "Installierte Leistung");
    /// <summary>Mit dem Platzhalter {0} für die rechnerische Leistung in kWp.</summary>
    public string KwpWert { get; set; } = BhwTexte.T("PVV_KWP_WERT", "rechnerisch {0:N2} kWp");
    /// <summary>Mit dem Platzhalter {0} für die eigene Leistung in kWp.</summary>
    public string KwpOverrideZusatz { get; set; } = BhwTexte.T("PVV_KWP_OVERRIDE_ZUSATZ", " · angesetzt {0:N2} kWp");
    public string KwpOverride { get; set; } = BhwTexte.T("PVV_KWP_OVERRIDE", "Eigene Leistung [kWp]:");
    public string Ibn { get; set; } = BhwTexte.T("PVV_IBN", "Inbetriebnahme:");
    public string IbnPflicht { get; set; } = BhwTexte.T("PVV_IBN_PFLICHT", "Für eine aktive Anlage ist das Datum der Inbetriebnahme nötig.");
    public string Degradation { get; set; } = BhwTexte.T("PVV_DEGRADATION", "Degradation [%/a]:");
    public string DegradationTip { get; set; } = BhwTexte.T("PVV_DEGRADATION_TIP", "Jährlicher Leistungsverlust der Module; leer ohne Degradation.");
    public string GEinspeiseart { get; set; } = BhwTexte.T("PVV_G_EINSPEISEART", "Einspeiseart");
    public string Ueberschuss { get; set; } = BhwTexte.T("PVV_UEBERSCHUSS", "Überschusseinspeisung");
    public string Voll { get; set; } = BhwTexte.T("PVV_VOLL", "Volleinspeisung");
    public string GAw { get; set; } = BhwTexte.T("PVV_G_AW", "Anzulegender Wert");
    /// <summary>Mit dem Platzhalter {0} für den anzulegenden Wert in ct/kWh.</summary>
    public string AwZeile { get; set; } = BhwTexte.T("PVV_AW_ZEILE", "Anzulegender Wert: {0:N2} ct/kWh");
    /// <summary>
    /// Unlike KwpOverrideZusatz, this suffix has neither a placeholder nor a leading space. Any
    /// separator before it must come from the code that joins the texts.
    /// </summary>
    public string AwOverrideZusatz { get; set; } = BhwTexte.T("PVV_AW_OVERRIDE_ZUSATZ", "(eigener Wert)");
    public string AwOverride { get; set; } = BhwTexte.T("PVV_AW_OVERRIDE", "Eigener anzulegender Wert [ct/kWh]:");
    public string GVermarktung { get; set; } = BhwTexte.T("PVV_G_VERMARKTUNG", "Vermarktung");
    public string Ev { get; set; } = BhwTexte.T("PVV_EV", "Einspeisevergütung");
    public string Marktpraemie { get; set; } = BhwTexte.T("PVV_MARKTPRAEMIE", "Direktvermarktung mit Marktprämie");
    public string Ppa { get; set; } = BhwTexte.T("PVV_PPA", "Sonstige Direktvermarktung (PPA)");
    public string Keine { get; set; } = BhwTexte.T("PVV_KEINE", "Keine Vermarktung (unentgeltliche Abnahme)");
    /// <summary>Mit den Platzhaltern {0} Abschlag und {1} Satz, beide in ct/kWh.</summary>
    public string EvSatz { get; set; } = BhwTexte.T("PVV_EV_SATZ", "Einspeisevergütung: anzulegender Wert abzüglich {0:N2} ct/kWh = {1:N2} ct/kWh");
    public string EvGesperrt { get; set; } = BhwTexte.T("PVV_EV_GESPERRT", "Über der Grenze der Einspeisevergütung ist nur die Direktvermarktung möglich.");
    public string Hinweis21c { get; set; } = BhwTexte.T("PVV_HINWEIS_21C", "Ein Wechsel der Vermarktungsform ist zum Monatsersten möglich (§ 21c EEG).");
    public string Dv { get; set; } = BhwTexte.T("PVV_DV", "Entgelt des Direktvermarkters [ct/kWh]:");
    public string PpaPreis { get; set; } = BhwTexte.T("PVV_PPA_PREIS", "PPA-Festpreis [ct/kWh]:");
    public string PpaAufschlag { get; set; } = BhwTexte.T("PVV_PPA_AUFSCHLAG", "Aufschlag auf den Spotpreis [ct/kWh]:");
    public string SzDv { get; set; } = BhwTexte.T("PVV_SZ_DV", "Direktvermarktungsentgelt");
    public string SzPpa { get; set; } = BhwTexte.T("PVV_SZ_PPA", "PPA-Preis");
    /// <summary>
    /// SzInaktiv, SzDvOhneWirkung and SzPpaOhneWirkung are three separate sentences without
    /// placeholders, so each can be shown on its own.
    /// </summary>
    public string SzInaktiv { get; set; } = BhwTexte.T("PVV_SZ_INAKTIV", "Die Anlage ist nicht aktiv: die Szenarien bleiben ohne Wirkung.");
    public string SzDvOhneWirkung { get; set; } = BhwTexte.T("PVV_SZ_DV_OHNE_WIRKUNG", "Das Szenario des Direktvermarktungsentgelts wirkt nur mit der Marktprämie.");
    public string SzPpaOhneWirkung { get; set; } = BhwTexte.T("PVV_SZ_PPA_OHNE_WIRKUNG", "Das Szenario des PPA-Preises wirkt nur mit der sonstigen Direktvermarktung.");
    public string G51 { get; set; } = BhwTexte.T("PVV_G_51", "Negative Preise (§ 51 EEG)");
    public string Anwenden { get; set; } = BhwTexte.T("PVV_ANWENDEN", "Anwenden:");
    public string IMSys { get; set; } = BhwTexte.T("PVV_IMSYS", "Einbaujahr des intelligenten Messsystems:");
    public string Ausfall { get; set; } = BhwTexte.T("PVV_AUSFALL", "Anteil ohne Vergütung [%]:");
    public string Par51a { get; set; } = BhwTexte.T("PVV_PAR51A", "Kompensation nach § 51a EEG anrechnen");
    /// <summary>
    /// Altanlage, Greift, GreiftImSys and Verschont are separate § 51 status sentences. Only
    /// GreiftImSys takes an argument, and its {0} has no format specifier.
    /// </summary>
    public string Altanlage { get; set; } = BhwTexte.T("PVV_ALTANLAGE", "Altanlage: § 51 EEG greift nicht.");
    public string Greift { get; set; } = BhwTexte.T("PVV_GREIFT", "§ 51 EEG greift.");
    /// <summary>Mit dem Platzhalter {0} für das erste Jahr, in dem die Regel greift.</summary>
    public string GreiftImSys { get; set; } = BhwTexte.T("PVV_GREIFT_IMSYS", "§ 51 EEG greift ab {0}.");
    public string Verschont { get; set; } = BhwTexte.T("PVV_VERSCHONT", "Ohne intelligentes Messsystem greift § 51 EEG nicht.");
    public string GBezug { get; set; } = BhwTexte.T("PVV_G_BEZUG", "Strombezug");
    public string BezugReihe { get; set; } = BhwTexte.T("PVV_BEZUG_REIHE", "Bezug aus der Spotpreisreihe bewerten");
    public string Stromsteuer { get; set; } = BhwTexte.T("PVV_STROMSTEUER", "Selbst verbrauchter Strom bleibt bis zur Grenze stromsteuerfrei (§ 9 Abs. 1 Nr. 3 StromStG).");
    /// <summary>
    /// The 60 % in this caption and in KappungAn is literal text. A different threshold would need
    /// both texts changed.
    /// </summary>
    public string GKappung { get; set; } = BhwTexte.T("PVV_G_KAPPUNG", "Kappung auf 60 %");
    public string KappungAn { get; set; } = BhwTexte.T("PVV_KAPPUNG_AN", "Die Einspeisung wird auf 60 % der Leistung gekappt.");
    public string KappungAus { get; set; } = BhwTexte.T("PVV_KAPPUNG_AUS", "Keine Kappung.");
    public string KappungInaktiv { get; set; } = BhwTexte.T("PVV_KAPPUNG_INAKTIV", "Die Kappung greift hier nicht.");
    public string GVorschau { get; set; } = BhwTexte.T("PVV_G_VORSCHAU", "Vorschau");
    /// <summary>
    /// Mit den Platzhaltern {0} Einspeisung MWh, {1} Satz im ersten Jahr ct/kWh, {2} Erlös im
    /// ersten Jahr €, {3} Ausfall kWh, {4} Ausfall €, {5} Kompensation § 51a €, {6} letztes
    /// Vergütungsjahr.
    /// </summary>
    public string Vorschau { get; set; } = BhwTexte.T("PVV_VORSCHAU",
        "Einspeisung {0:N1} MWh · Satz {1:N2} ct/kWh · Erlös {2:N0} €/a · Ausfall {3:N0} kWh ({4:N0} €) · Kompensation {5:N0} € · vergütet bis {6}");
    /// <summary>
    /// Takes no arguments, unlike Vorschau with its seven placeholders {0} to {6}. Supplying
    /// arguments to it has no effect on the output.
    /// </summary>
    public string VorschauOhneErgebnis { get; set; } = BhwTexte.T("PVV_VORSCHAU_OHNE", "Ohne Einspeisung kein Erlös.");
    public string WarnAusschreibung { get; set; } = BhwTexte.T("PVV_WARN_AUSSCHREIBUNG", "Über der Ausschreibungsgrenze wird der anzulegende Wert in der Ausschreibung bestimmt.");
    public string WarnStromsteuer { get; set; } = BhwTexte.T("PVV_WARN_STROMSTEUER", "Über der Grenze der Stromsteuerbefreiung.");
    public string BtnMarktwerte { get; set; } = BhwTexte.T("PVV_BTN_MARKTWERTE", "Marktwerte einlesen");
    /// <summary>
    /// ImportOk and ImportFehler end with a colon and a space, so text appended to them is already
    /// separated.
    /// </summary>
    public string ImportOk { get; set; } = BhwTexte.T("PVV_IMPORT_OK", "Marktwerte eingelesen: ");
    public string ImportFehler { get; set; } = BhwTexte.T("PVV_IMPORT_FEHLER", "Marktwerte nicht eingelesen: ");
    public string BtnTarif { get; set; } = BhwTexte.T("PVV_BTN_TARIF", "Tarifstruktur …");
    public string SprungHinweis { get; set; } = BhwTexte.T("PVV_SPRUNG_HINWEIS", "Geänderte Werte werden vor dem Sprung gespeichert.");
    public string MsgSpeicherfehler { get; set; } = BhwTexte.T("PVV_MSG_SPEICHERFEHLER", "Die PV-Vergütung konnte nicht gespeichert werden.");
    public string BtnUebernehmen { get; set; } = BhwTexte.T("PVV_BTN_UEBERNEHMEN", "Übernehmen");
    public string BtnAbbrechen { get; set; } = BhwTexte.T("PVV_BTN_ABBRECHEN", "Abbrechen");
    /// <summary>Die drei Schalterwahlen der Regeln (§ 51, Kappung).</summary>
    public string SchalterRegel { get; set; } = BhwTexte.T("PVV_SCHALTER_REGEL", "nach Regel");
    /// <summary>
    /// The switch texts appear in PvSchalterwahlen.Liste at fixed indices: SchalterRegel at 0,
    /// SchalterAn at 1 and SchalterAus at 2. Wert maps index 1 to true, 2 to false, and everything
    /// else to null.
    /// </summary>
    public string SchalterAn { get; set; } = BhwTexte.T("PVV_SCHALTER_AN", "an");
    public string SchalterAus { get; set; } = BhwTexte.T("PVV_SCHALTER_AUS", "aus");
}

/// <summary>
/// Die Wahlen eines dreistufigen Schalters (nach Regel, an, aus) und ihre Abbildung auf den
/// gespeicherten Wert: <c>null</c> nach Regel, <c>true</c> an, <c>false</c> aus.
/// </summary>
public static class PvSchalterwahlen
{
    /// <summary>Die Wahlen in der Reihenfolge der Indizes 0 (Regel), 1 (an), 2 (aus).</summary>
    public static IReadOnlyList<Steuerwahl> Liste(PhotovoltaikVerguetungTexte t) =>
    [
        new Steuerwahl("REGEL", t.SchalterRegel),
        new Steuerwahl("AN", t.SchalterAn),
        new Steuerwahl("AUS", t.SchalterAus)
    ];

    /// <summary>Der Index zum gespeicherten Wert.</summary>
    public static int? Index(bool? wert) => wert switch { true => 1, false => 2, null => 0 };

    /// <summary>Der gespeicherte Wert zum Index; jeder andere Index heißt „nach Regel“.</summary>
    public static bool? Wert(int? index) => index switch { 1 => true, 2 => false, _ => null };
}

/// <summary>
/// Die Sicht des Assistenten auf den Photovoltaik-Vergütungsdialog: gelesen wird das Modell, gesetzt
/// über die Wege des Dialogs, damit dessen Prüfungen greifen.
/// </summary>
public sealed class PhotovoltaikVerguetungKiSicht
{
    /// <summary>
    /// ModellLesen is invoked on every access through M, so each get and set works on whatever
    /// model the delegate returns at that moment. Without it, getters yield false, null or an empty
    /// string, and the direct setters do nothing.
    /// </summary>
    public Func<ProjektPhotovoltaikModel>? ModellLesen { get; init; }
    /// <summary>
    /// LeistungSetzen and DegradationSetzen receive the value unchanged, null included; any check
    /// on it is up to the delegate.
    /// </summary>
    public Action<double?>? LeistungSetzen { get; init; }
    public Action<double?>? DegradationSetzen { get; init; }
    /// <summary>Das Datum als Text (ISO oder landesüblich).</summary>
    public Action<string>? IbnSetzen { get; init; }
    public Action<string>? EinspeiseartSetzen { get; init; }
    public Action<string>? VermarktungSetzen { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? EinspeiseartEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? VermarktungEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? SchalterEintraege { get; init; }
    public Func<Task>? Nachziehen { get; init; }

    /// <summary>
    /// Not cached. Each getter and setter reads M once, and setters bind the result to m, so the
    /// null check and the write hit the same object.
    /// </summary>
    private ProjektPhotovoltaikModel? M => ModellLesen?.Invoke();

    /// <summary>
    /// Aktiv has no setter delegate and is written straight into the model.
    /// </summary>
    public bool Aktiv { get => M?.Aktiv ?? false; set { if (M is { } m) m.Aktiv = value; } }
    /// <summary>
    /// Reads the model's KwpOverride but writes through LeistungSetzen. A read right after a write
    /// shows the new value only once the delegate has stored it in the model.
    /// </summary>
    public double? Leistung { get => M?.KwpOverride; set => LeistungSetzen?.Invoke(value); }
    /// <summary>Das Datum der Inbetriebnahme als Text yyyy-MM-dd; leer ohne Datum.</summary>
    public string Inbetriebnahme
    {
        // DateTime.MinValue counts as no date and yields an empty string. Any other date is
        // formatted with the invariant culture, so the text does not depend on the UI language.
        get => M is { } m && m.Inbetriebnahme > DateTime.MinValue
            ? m.Inbetriebnahme.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) : "";
        // Null becomes an empty string, so IbnSetzen never receives null.
        set => IbnSetzen?.Invoke(value ?? "");
    }
    public double? Degradation { get => M?.Degradation; set => DegradationSetzen?.Invoke(value); }
    /// <summary>
    /// Einspeiseart and Vermarktungsform read null as empty and hand an empty string instead of
    /// null to their delegates.
    /// </summary>
    public string Einspeiseart { get => M?.Einspeiseart ?? ""; set => EinspeiseartSetzen?.Invoke(value ?? ""); }
    /// <summary>Der eigene anzulegende Wert; 0 oder leer nimmt den rechnerischen.</summary>
    public double? AnzulegenderWert { get => M?.AwOverride; set { if (M is { } m) m.AwOverride = value > 0 ? value : null; } }
    public string Vermarktungsform { get => M?.Vermarktungsform ?? ""; set => VermarktungSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// DvEntgelt is stored as given, zero and negative values included, unlike PpaPreis on the next
    /// line.
    /// </summary>
    public double? Direktvermarktungsentgelt { get => M?.DvEntgelt; set { if (M is { } m) m.DvEntgelt = value; } }
    /// <summary>
    /// Only positive prices are kept. A lifted comparison with null is false, so 0, negative values
    /// and null all become null, while 8.5 stays 8.5.
    /// </summary>
    public double? PpaPreis { get => M?.PpaPreis; set { if (M is { } m) m.PpaPreis = value > 0 ? value : null; } }
    /// <summary>
    /// Only exactly 0 is cleared to null. A negative surcharge such as -0.3 is kept, and null stays
    /// null.
    /// </summary>
    public double? PpaSpotaufschlag { get => M?.PpaSpotAufschlag; set { if (M is { } m) m.PpaSpotAufschlag = value == 0 ? null : value; } }
    /// <summary>§ 51 als Schalterwert (REGEL, AN, AUS).</summary>
    public string Paragraf51 { get => Schalter(M?.Par51_Anwenden); set { if (M is { } m) m.Par51_Anwenden = Schalter(value); } }
    /// <summary>
    /// Values below 2000 and null clear the field: 1999 becomes null, while 2000 and later are
    /// kept.
    /// </summary>
    public int? Messsystemjahr { get => M?.IMSys_Einbaujahr; set { if (M is { } m) m.IMSys_Einbaujahr = value >= 2000 ? value : null; } }
    /// <summary>
    /// Stored unchanged, with no range check in this setter.
    /// </summary>
    public double? Ausfallanteil { get => M?.AusfallanteilProzent; set { if (M is { } m) m.AusfallanteilProzent = value; } }
    /// <summary>
    /// Both flags read false when no model is available.
    /// </summary>
    public bool Paragraf51aKompensation { get => M?.Par51a_Kompensieren ?? false; set { if (M is { } m) m.Par51a_Kompensieren = value; } }
    public bool BezugAusPreisreihe { get => M?.BezugAusPreisreihe ?? false; set { if (M is { } m) m.BezugAusPreisreihe = value; } }
    /// <summary>Die 60-%-Kappung als Schalterwert (REGEL, AN, AUS).</summary>
    public string Kappung { get => Schalter(M?.Kappung60_Anwenden); set { if (M is { } m) m.Kappung60_Anwenden = Schalter(value); } }

    /// <summary>
    /// Turns the model's three-way value into the view's word. Through the overload below, AN and
    /// AUS map back exactly, and REGEL maps back to null like any unknown word.
    /// </summary>
    private static string Schalter(bool? wert) => wert switch { true => "AN", false => "AUS", null => "REGEL" };

    /// <summary>
    /// Compares case-insensitively but without trimming. "an" gives true and "AUS" gives false,
    /// while " an", "REGEL", "" and null all give null.
    /// </summary>
    private static bool? Schalter(string wert) =>
        string.Equals(wert, "AN", StringComparison.OrdinalIgnoreCase) ? true
        : string.Equals(wert, "AUS", StringComparison.OrdinalIgnoreCase) ? false : null;
}
