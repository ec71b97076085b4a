using System;
using System.Collections.Generic;
using System.Globalization;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Eine fehlende Größe des Energieträgers (etwa <c>CO2</c> oder ein Preis): der Hinweis dazu, die Beschriftung des
/// Übernahmeknopfes (leer: kein Knopf) und die Zeile, woher ein geliehener Wert stammt.
/// </summary>
public sealed record Wertluecke(string Groesse, string Hinweis, string KnopfText, string Leihzeile);

/// <summary>Ein Preisstand der Preishistorie mit seinem Gültig-ab-Datum, wie die Tabelle ihn zeigt.</summary>
public sealed record PreishistorieZeile(
    string GueltigAb,
    double? Heizwert,
    string Basiseinheit,
    double? Arbeitspreis,
    double? Grundpreis,
    double? Leistungspreis);

/// <summary>Eine Umrechnungsregel zwischen zwei Einheiten; die Karte ändert sie an Ort und Stelle.</summary>
public sealed class UmrechnungsregelZeile
{
    public string Name { get; set; } = "";
    public string Von { get; set; } = "";
    public string Nach { get; set; } = "";
    /// <summary>Der Faktor von <see cref="Von"/> nach <see cref="Nach"/>; stets größer 0.</summary>
    public double Faktor { get; set; } = 1;
    public bool Aktiv { get; set; } = true;
}

/// <summary>Eine Zeile der Emissionstabelle: die Emissionsart mit Kürzel, Wert, Einheit und Herkunft des Wertes.</summary>
public sealed class EmissionsFeldZeile
{
    public string Kuerzel { get; init; } = "";
    public string Name { get; init; } = "";
    /// <summary>Der Wert; null heißt „nicht angegeben“.</summary>
    public double? Wert { get; set; }
    public string Einheit { get; init; } = "";
    public string Herkunft { get; init; } = "";
    /// <summary>Die Zeile ist nur zu lesen (etwa ein abgeleiteter Wert).</summary>
    public bool NurLesend { get; init; }
}

/// <summary>
/// Die Übernahmewahl zu einer fehlenden Größe: Titel und Frage der Auswahl, die Kandidaten, aus denen übernommen
/// werden kann, und der Text, wenn es keinen gibt.
/// </summary>
public sealed record Uebernahmewahl(
    string Groesse,
    string Titel,
    string Frage,
    IReadOnlyList<(int Id, string Name)> Kandidaten,
    string LeerText);

/// <summary>Die Rückgabe des Emissionskatalogs: ob er etwas geändert hat und welches Kürzel zuletzt bearbeitet war.</summary>
public sealed record EmissionskatalogErgebnis(bool Geaendert, string Kuerzel);

/// <summary>
/// Der Stand der Einstellungskarte eines Energieträgers. Die Seite füllt ihn vorgerechnet; die Karte schreibt die
/// Eingaben hinein. Ob ein Szenariopreis gepflegt ist und ob ihm der Erwartet-Preis fehlt, folgt aus den Werten.
/// </summary>
public sealed class EnergietraegerStand
{
    // ------------------------------------------------- Kopf

    public string TraegerName { get; set; } = "";
    public string TraegerZeile { get; set; } = "";
    public string GruppeZeile { get; set; } = "";

    // ------------------------------------------------- Preise

    /// <summary>Der eigene Arbeitspreis; null heißt „wie der Katalog“ (der Platzhalter zeigt dessen Wert).</summary>
    public double? Arbeitspreis { get; set; }
    public string EinheitArbeitspreis { get; set; } = "";
    public string PlatzhalterArbeitspreis { get; set; } = "";

    private double? _arbeitspreisWirksam;

    /// <summary>Der Arbeitspreis, der gilt: der von der Seite gerechnete, sonst der eigene.</summary>
    public double? ArbeitspreisWirksam { get => _arbeitspreisWirksam ?? Arbeitspreis; set => _arbeitspreisWirksam = value; }

    /// <summary>Die wählbaren Einheiten des Arbeitspreises; die Wahl erscheint erst ab zwei.</summary>
    public IReadOnlyList<(int Id, string Name)> Preisbasen { get; set; } = Array.Empty<(int, string)>();
    public int? PreisbasisId { get; set; }
    public string PreisbasisHinweis { get; set; } = "";
    public string PreisbasisHerleitung { get; set; } = "";

    public bool MitGrundpreis { get; set; }
    public double Grundpreis { get; set; }
    public string EinheitGrundpreis { get; set; } = "";

    public bool MitLeistungspreis { get; set; }
    /// <summary>Der eigene Leistungspreis; null heißt „wie der Katalog“.</summary>
    public double? Leistungspreis { get; set; }
    public string EinheitLeistungspreis { get; set; } = "";
    public string PlatzhalterLeistungspreis { get; set; } = "";
    /// <summary>Monatsleistungspreis statt Jahresleistungspreis.</summary>
    public bool LeistungsModusMonat { get; set; }

    private double? _leistungspreisWirksam;

    /// <summary>Der Leistungspreis, der gilt: der von der Seite gerechnete, sonst der eigene.</summary>
    public double? LeistungspreisWirksam { get => _leistungspreisWirksam ?? Leistungspreis; set => _leistungspreisWirksam = value; }

    public bool MitStaffel { get; set; }
    public double? StaffelGrenze { get; set; }
    public double? StaffelPreis1 { get; set; }
    public double? StaffelPreis2 { get; set; }

    public bool MitHeizwert { get; set; }
    public double Heizwert { get; set; }
    public string EinheitHeizwert { get; set; } = "";
    public bool MitBrennwert { get; set; }
    public double Brennwert { get; set; }
    public string EinheitBrennwert { get; set; } = "";

    public string EffektivText { get; set; } = "";
    public bool MitFormel { get; set; }
    public string HerleitungPreis { get; set; } = "";
    public string FormelText { get; set; } = "";

    public bool MitKatalogUebernahme { get; set; }
    public string UebernahmeHinweis { get; set; } = "";
    /// <summary>Der Stand der saisonalen Leistungspreisreihe.</summary>
    public string ReihenStatus { get; set; } = "";

    /// <summary>Die fehlenden Größen; die mit Größe <c>CO2</c> stehen bei den Emissionen, die übrigen bei den Preisen.</summary>
    public IReadOnlyList<Wertluecke> Wertluecken { get; set; } = Array.Empty<Wertluecke>();

    /// <summary>Die Preis-Zerlegung eines Stromträgers; null bei anderen Trägern.</summary>
    public StrompreisDetailsStand? Zerlegung { get; set; }

    /// <summary>Die Bestandteile eines Brennstoffpreises; null bei anderen Trägern.</summary>
    public BrennstoffBestandteileStand? Bestandteile { get; set; }

    // ------------------------------------------------- Szenarien

    public bool MitSzenario { get; set; }
    public double? SzenarioArbeitBest { get; set; }
    public double? SzenarioArbeitWorst { get; set; }
    public double? SzenarioGrundBest { get; set; }
    public double? SzenarioGrundWorst { get; set; }
    public double? SzenarioLeistungBest { get; set; }
    public double? SzenarioLeistungWorst { get; set; }
    /// <summary>Der fertig formulierte Satz, wenn der Leistungspreis-Szenariopreis nicht wirkt (leer: er wirkt).</summary>
    public string SzenarioLeistungOhneWirkung { get; set; } = "";

    /// <summary>Gepflegt ist ein Szenario, sobald Best oder Worst einen Wert hat.</summary>
    public bool SzenarioArbeitGepflegt => SzenarioArbeitBest.HasValue || SzenarioArbeitWorst.HasValue;
    public bool SzenarioGrundGepflegt => SzenarioGrundBest.HasValue || SzenarioGrundWorst.HasValue;
    public bool SzenarioLeistungGepflegt => SzenarioLeistungBest.HasValue || SzenarioLeistungWorst.HasValue;

    /// <summary>Ein gepflegtes Szenario, dem der geltende Erwartet-Preis fehlt.</summary>
    public bool SzenarioArbeitOhneErwartet => SzenarioArbeitGepflegt && !ArbeitspreisWirksam.HasValue;
    public bool SzenarioLeistungOhneErwartet => SzenarioLeistungGepflegt && !LeistungspreisWirksam.HasValue;

    // ------------------------------------------------- Emissionen

    public bool MitEmissionen { get; set; }
    /// <summary>Ob der Emissionsarten-Katalog besteht; ohne ihn gelten die drei Bestandsfelder.</summary>
    public bool EmissionenVerfuegbar { get; set; }
    public double? AltCO2 { get; set; }
    public double? AltSO2 { get; set; }
    public double? AltNOx { get; set; }
    public string PlatzhalterCO2 { get; set; } = "";
    public string PlatzhalterSO2 { get; set; } = "";
    public string PlatzhalterNOx { get; set; } = "";
    /// <summary>CO₂-Äquivalent statt CO₂ direkt.</summary>
    public bool ModusCo2e { get; set; }
    /// <summary>Die Bilanzierungsmethode gibt das Projekt vor; hier ist sie nur zu lesen.</summary>
    public bool ModusNurLesend { get; set; }
    public string ModusOrt { get; set; } = "";
    public string ModusHinweis { get; set; } = "";
    public IReadOnlyList<EmissionsFeldZeile> Emissionszeilen { get; set; } = Array.Empty<EmissionsFeldZeile>();
    public string EmissionsSumme { get; set; } = "";
    public string EmissionsFussnote { get; set; } = "";
    public string EmissionsHinweis { get; set; } = "";

    // ------------------------------------------------- Einheiten

    public bool MitUmrechnung { get; set; }
    public string Basiseinheit { get; set; } = "";
    public IReadOnlyList<UmrechnungsregelZeile> Regeln { get; set; } = Array.Empty<UmrechnungsregelZeile>();
    /// <summary>Der Verstoß der Einheitenkette gegen die Regeln; leer ohne Verstoß.</summary>
    public string VerstossText { get; set; } = "";

    // ------------------------------------------------- Historie

    public DateOnly? GueltigAb { get; set; }
    public IReadOnlyList<PreishistorieZeile> Historie { get; set; } = Array.Empty<PreishistorieZeile>();
    public string HistorieHinweis { get; set; } = "";

    /// <summary>
    /// Der Emissionswert einer Größe (<c>CO2</c>, <c>SO2</c>, <c>NOX</c>): ohne Katalog das Bestandsfeld, sonst die
    /// Zeile mit diesem Kürzel (null, wenn es keine gibt).
    /// </summary>
    public double? Emission(string kuerzel)
    {
        if (!EmissionenVerfuegbar)
            return Bestandsfeld(kuerzel);
        return Emissionszeile(kuerzel)?.Wert;
    }

    /// <summary>
    /// Schreibt den Emissionswert einer Größe; eine nur lesbare oder fehlende Zeile bleibt, wie sie ist. Liefert, ob
    /// geschrieben wurde.
    /// </summary>
    public bool EmissionSetzen(string kuerzel, double? wert)
    {
        if (!EmissionenVerfuegbar)
        {
            switch (kuerzel.ToUpperInvariant())
            {
                case "CO2": AltCO2 = wert; return true;
                case "SO2": AltSO2 = wert; return true;
                case "NOX": AltNOx = wert; return true;
                default: return false;
            }
        }
        EmissionsFeldZeile? zeile = Emissionszeile(kuerzel);
        if (zeile == null || zeile.NurLesend)
            return false;
        zeile.Wert = wert;
        return true;
    }

    private double? Bestandsfeld(string kuerzel) => kuerzel.ToUpperInvariant() switch
    {
        "CO2" => AltCO2,
        "SO2" => AltSO2,
        "NOX" => AltNOx,
        _ => null
    };

    private EmissionsFeldZeile? Emissionszeile(string kuerzel)
    {
        foreach (EmissionsFeldZeile zeile in Emissionszeilen)
            if (string.Equals(zeile.Kuerzel, kuerzel, StringComparison.OrdinalIgnoreCase))
                return zeile;
        return null;
    }
}

/// <summary>
/// Was der Energieträgerdialog zu einem Träger zeigt: den Stand der Karte (null: kein Träger geladen), die
/// Stammangaben, die Stromkacheln und die vorgerechneten Angaben der Preisblöcke.
/// </summary>
public sealed class EnergietraegerAnsicht
{
    public EnergietraegerStand? Stand { get; init; }
    public string StammName { get; init; } = "";
    public int? StammGruppe { get; init; }

    /// <summary>Die Kacheln „Kostenprofil“ und „Spotmarktpreise“ (Stromträger).</summary>
    public bool MitStromkarten { get; init; }
    public bool MitKostenprofil { get; init; }
    public string KarteProfilStatus { get; init; } = "";
    public string KarteSpotStatus { get; init; } = "";

    public double ArbeitspreisCtKwh { get; init; }
    public PreisblockAnzeige ZerlegungAnzeige { get; init; } = new("", "", false, "", false);
    public double? BeschaffungVorschlag { get; init; }
    public Schnellwahlsatz? SatzRegelfall { get; init; }
    public Schnellwahlsatz? SatzReduziert { get; init; }

    public PreisblockAnzeige BestandteilAnzeige { get; init; } = new("", "", false, "", false);
    public double BestandteilHeizwert { get; init; }
    public string BestandteilEinheit { get; init; } = "ct/kWh";
    public string BestandteilHinweis { get; init; } = "";
    public string HerleitungEnergiesteuer { get; init; } = "";
    public string HerleitungCo2 { get; init; } = "";
    public double? VertriebVorschlag { get; init; }
    public Schnellwahlsatz? SatzRegel { get; init; }
    public Schnellwahlsatz? Satz53a { get; init; }
    public Schnellwahlsatz? Satz54 { get; init; }
    public Schnellwahlsatz? SatzCo2 { get; init; }
}

/// <summary>
/// Die Sicht der KI auf den Energieträgerdialog: Suche, Trägerwahl, Stammangaben und die Felder der Karte. Ein
/// geschriebener Kartenwert lässt den Dialog nachrechnen; ohne geladenen Stand lesen die Kartenfelder leer und
/// Schreiben bleibt ohne Wirkung.
/// </summary>
public sealed class EnergietraegerKiSicht
{
    public Func<string>? SucheLesen { get; init; }
    public Action<string>? SucheSetzen { get; init; }
    public Func<int?>? TraegerLesen { get; init; }
    public Action<int?>? TraegerSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TraegerEintraege { get; init; }
    public Func<string>? StammNameLesen { get; init; }
    public Action<string>? StammNameSetzen { get; init; }
    public Func<int?>? StammGruppeLesen { get; init; }
    public Action<int?>? StammGruppeSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? GruppenEintraege { get; init; }
    public Func<EnergietraegerStand?>? StandLesen { get; init; }
    /// <summary>Rechnet den Dialog nach einer Änderung am Stand nach.</summary>
    public Action? Nachziehen { get; init; }
    public Action<int>? PreisbasisSetzen { get; init; }
    public Action<bool>? LeistungsModusSetzen { get; init; }

    private EnergietraegerStand? S => StandLesen?.Invoke();

    /// <summary>Schreibt in den Stand und rechnet nach; ohne Stand geschieht nichts.</summary>
    private void Schreiben(Action<EnergietraegerStand> aendern)
    {
        EnergietraegerStand? stand = S;
        if (stand == null)
            return;
        aendern(stand);
        Nachziehen?.Invoke();
    }

    private void Zerlegung(Action<StrompreisDetailsStand> aendern)
        => Schreiben(s => { if (s.Zerlegung != null) aendern(s.Zerlegung); });

    private void Bestandteil(Action<BrennstoffBestandteileStand> aendern)
        => Schreiben(s => { if (s.Bestandteile != null) aendern(s.Bestandteile); });

    public string Suche { get => SucheLesen?.Invoke() ?? ""; set => SucheSetzen?.Invoke(value ?? ""); }
    public int? Energietraeger { get => TraegerLesen?.Invoke(); set => TraegerSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> EnergietraegerWahl => TraegerEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public string Stammname { get => StammNameLesen?.Invoke() ?? ""; set => StammNameSetzen?.Invoke(value ?? ""); }
    public int? Stammgruppe { get => StammGruppeLesen?.Invoke(); set => StammGruppeSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> StammgruppeWahl => GruppenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    public double? Arbeitspreis { get => S?.Arbeitspreis; set => Schreiben(s => s.Arbeitspreis = value); }

    /// <summary>Der Grundpreis; ein leerer Wert lässt ihn stehen, wie die Karte.</summary>
    public double? Grundpreis { get => S?.Grundpreis; set => Schreiben(s => s.Grundpreis = value ?? s.Grundpreis); }
    public double? Leistungspreis { get => S?.Leistungspreis; set => Schreiben(s => s.Leistungspreis = value); }

    /// <summary>Der Monatsleistungspreis; der Wechsel geht wie in der Karte über den Dialog, der dann nachrechnet.</summary>
    public bool LeistungspreisMonatlich
    {
        get => S?.LeistungsModusMonat ?? false;
        set
        {
            EnergietraegerStand? stand = S;
            if (stand == null)
                return;
            stand.LeistungsModusMonat = value;
            LeistungsModusSetzen?.Invoke(value);
        }
    }

    public double? StaffelGrenze { get => S?.StaffelGrenze; set => Schreiben(s => s.StaffelGrenze = value); }
    public double? StaffelPreis1 { get => S?.StaffelPreis1; set => Schreiben(s => s.StaffelPreis1 = value); }
    public double? StaffelPreis2 { get => S?.StaffelPreis2; set => Schreiben(s => s.StaffelPreis2 = value); }
    public double? Heizwert { get => S?.Heizwert; set => Schreiben(s => s.Heizwert = value ?? s.Heizwert); }
    public double? Brennwert { get => S?.Brennwert; set => Schreiben(s => s.Brennwert = value ?? s.Brennwert); }

    /// <summary>Die Preisbasis; eine leere Wahl ändert nichts, wie in der Karte.</summary>
    public int? Preisbasis
    {
        get => S?.PreisbasisId;
        set
        {
            EnergietraegerStand? stand = S;
            if (stand == null || !value.HasValue)
                return;
            stand.PreisbasisId = value;
            PreisbasisSetzen?.Invoke(value.Value);
        }
    }

    public IReadOnlyList<KiWahleintrag> PreisbasisWahl
        => Dienste.KiMaskenanmeldung.Eintraege(S?.Preisbasen, z => z.Id, z => z.Name);

    public string Basiseinheit => S?.Basiseinheit ?? "";
    public string Effektivpreis => S?.EffektivText ?? "";

    /// <summary>Das Gültig-ab-Datum als <c>yyyy-MM-dd</c>; gelesen wird auch die Schreibweise der Kultur, leer löscht es.</summary>
    public string GueltigAb
    {
        get => S?.GueltigAb?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "";
        set
        {
            string text = (value ?? "").Trim();
            if (text.Length == 0)
            {
                Schreiben(s => s.GueltigAb = null);
                return;
            }
            if (DateOnly.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly datum)
                || DateOnly.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out datum))
                Schreiben(s => s.GueltigAb = datum);
        }
    }

    /// <summary>CO₂-Äquivalent statt CO₂ direkt; gibt das Projekt die Methode vor, bleibt sie.</summary>
    public bool EmissionenAlsCo2e
    {
        get => S?.ModusCo2e ?? false;
        set => Schreiben(s => { if (!s.ModusNurLesend) s.ModusCo2e = value; });
    }

    public double? Co2 { get => S?.Emission("CO2"); set => Schreiben(s => s.EmissionSetzen("CO2", value)); }
    public double? So2 { get => S?.Emission("SO2"); set => Schreiben(s => s.EmissionSetzen("SO2", value)); }
    public double? Nox { get => S?.Emission("NOX"); set => Schreiben(s => s.EmissionSetzen("NOX", value)); }

    // Preis-Zerlegung eines Stromträgers (ct/kWh); ohne Zerlegung leer, ein leerer Wert lässt den Anteil stehen.
    public double? StromBeschaffung { get => S?.Zerlegung?.Beschaffung; set => Zerlegung(z => z.Beschaffung = value ?? z.Beschaffung); }
    public bool StromBeschaffungAktiv { get => S?.Zerlegung?.BeschaffungAktiv ?? false; set => Zerlegung(z => z.BeschaffungAktiv = value); }
    public double? StromVertrieb { get => S?.Zerlegung?.Vertrieb; set => Zerlegung(z => z.Vertrieb = value ?? z.Vertrieb); }
    public bool StromVertriebAktiv { get => S?.Zerlegung?.VertriebAktiv ?? false; set => Zerlegung(z => z.VertriebAktiv = value); }
    public double? StromNetzentgelt { get => S?.Zerlegung?.Netzentgelt; set => Zerlegung(z => z.Netzentgelt = value ?? z.Netzentgelt); }
    public bool StromNetzentgeltAktiv { get => S?.Zerlegung?.NetzentgeltAktiv ?? false; set => Zerlegung(z => z.NetzentgeltAktiv = value); }
    public double? Stromsteuer { get => S?.Zerlegung?.Stromsteuer; set => Zerlegung(z => z.Stromsteuer = value ?? z.Stromsteuer); }
    public bool StromsteuerAktiv { get => S?.Zerlegung?.StromsteuerAktiv ?? false; set => Zerlegung(z => z.StromsteuerAktiv = value); }
    public double? StromKonzession { get => S?.Zerlegung?.Konzession; set => Zerlegung(z => z.Konzession = value ?? z.Konzession); }
    public bool StromKonzessionAktiv { get => S?.Zerlegung?.KonzessionAktiv ?? false; set => Zerlegung(z => z.KonzessionAktiv = value); }
    public double? StromUmlagen { get => S?.Zerlegung?.Umlagen; set => Zerlegung(z => z.Umlagen = value ?? z.Umlagen); }
    public bool StromUmlagenAktiv { get => S?.Zerlegung?.UmlagenAktiv ?? false; set => Zerlegung(z => z.UmlagenAktiv = value); }
    public bool StromUmlagenEinzeln { get => S?.Zerlegung?.UmlagenEinzeln ?? false; set => Zerlegung(z => z.UmlagenEinzeln = value); }
    public double? StromUmlageKwkg { get => S?.Zerlegung?.UmlageKwkg; set => Zerlegung(z => z.UmlageKwkg = value ?? z.UmlageKwkg); }
    public bool StromUmlageKwkgAktiv { get => S?.Zerlegung?.UmlageKwkgAktiv ?? false; set => Zerlegung(z => z.UmlageKwkgAktiv = value); }
    public double? StromUmlageOffshore { get => S?.Zerlegung?.UmlageOffshore; set => Zerlegung(z => z.UmlageOffshore = value ?? z.UmlageOffshore); }
    public bool StromUmlageOffshoreAktiv { get => S?.Zerlegung?.UmlageOffshoreAktiv ?? false; set => Zerlegung(z => z.UmlageOffshoreAktiv = value); }
    public double? StromUmlageStromNev { get => S?.Zerlegung?.UmlageStromNev19; set => Zerlegung(z => z.UmlageStromNev19 = value ?? z.UmlageStromNev19); }
    public bool StromUmlageStromNevAktiv { get => S?.Zerlegung?.UmlageStromNev19Aktiv ?? false; set => Zerlegung(z => z.UmlageStromNev19Aktiv = value); }

    // Bestandteile eines Brennstoffpreises (ct/kWh); leer heißt „nicht angegeben“.
    public double? BrennstoffEnergiesteuer { get => S?.Bestandteile?.Energiesteuer; set => Bestandteil(b => b.Energiesteuer = value); }
    public bool BrennstoffEnergiesteuerAktiv { get => S?.Bestandteile?.EnergiesteuerAktiv ?? false; set => Bestandteil(b => b.EnergiesteuerAktiv = value); }
    public double? BrennstoffCo2 { get => S?.Bestandteile?.CO2; set => Bestandteil(b => b.CO2 = value); }
    public bool BrennstoffCo2Aktiv { get => S?.Bestandteile?.CO2Aktiv ?? false; set => Bestandteil(b => b.CO2Aktiv = value); }
    public double? BrennstoffNetzentgelt { get => S?.Bestandteile?.Netzentgelt; set => Bestandteil(b => b.Netzentgelt = value); }
    public bool BrennstoffNetzentgeltAktiv { get => S?.Bestandteile?.NetzentgeltAktiv ?? false; set => Bestandteil(b => b.NetzentgeltAktiv = value); }
    public double? BrennstoffVertrieb { get => S?.Bestandteile?.Vertrieb; set => Bestandteil(b => b.Vertrieb = value); }
    public bool BrennstoffVertriebAktiv { get => S?.Bestandteile?.VertriebAktiv ?? false; set => Bestandteil(b => b.VertriebAktiv = value); }
}
