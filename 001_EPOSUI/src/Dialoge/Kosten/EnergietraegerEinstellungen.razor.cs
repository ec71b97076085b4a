using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Einstellungen eines Energieträgers: Kopf mit Trägername und Gruppe, links der Block „Preis und Heizwert“, rechts
/// Preis-Zerlegung oder Bestandteile; darunter „Emissionen“, „Einheiten und Umrechnung“ und die Preishistorie mit dem
/// Gültig-ab-Satz und Speichern. Diese Karte rechnet nicht: sie zeigt die von der Seite vorgerechneten Werte und
/// meldet Änderungen nach oben; Speichern, Löschen und Katalogdialoge stellt die Seite.
/// </summary>
public partial class EnergietraegerEinstellungen
{
    // ------------------------------------------------- Felder

    /// <summary>Kennung der Preisart Arbeitspreis.</summary>
    public const string PREIS_ARBEIT = "ARBEIT";

    /// <summary>Kennung der Preisart Grundpreis.</summary>
    public const string PREIS_GRUND = "GRUND";

    /// <summary>Kennung der Preisart Leistungspreis.</summary>
    public const string PREIS_LEISTUNG = "LEISTUNG";

    /// <summary>Der Preisstand, dessen Löschung gerade erfragt wird.</summary>
    private PreishistorieZeile? _loeschzeile;

    /// <summary>Der angezeigte Stand.</summary>
    [Parameter]
    public EnergietraegerStand Stand { get; set; } = new EnergietraegerStand();

    /// <summary>Der Arbeitspreis in ct/kWh, den die Preisblöcke erhalten.</summary>
    [Parameter]
    public double ArbeitspreisCtKwh { get; set; }

    /// <summary>Die Anzeige der Preis-Zerlegung.</summary>
    [Parameter]
    public PreisblockAnzeige ZerlegungAnzeige { get; set; } = new PreisblockAnzeige("", "", false, "", false);

    /// <summary>Weitere Attribute der Preis-Zerlegung.</summary>
    [Parameter]
    public IReadOnlyDictionary<string, object>? ZerlegungTexte { get; set; }

    /// <summary>Die Anzeige der Bestandteile.</summary>
    [Parameter]
    public PreisblockAnzeige BestandteilAnzeige { get; set; } = new PreisblockAnzeige("", "", false, "", false);

    /// <summary>Weitere Attribute der Bestandteile.</summary>
    [Parameter]
    public IReadOnlyDictionary<string, object>? BestandteilTexte { get; set; }

    /// <summary>Der Heizwert, den die Bestandteile erhalten.</summary>
    [Parameter]
    public double BestandteilHeizwert { get; set; }

    /// <summary>Die Einheit der Bestandteile.</summary>
    [Parameter]
    public string BestandteilEinheit { get; set; } = "ct/kWh";

    /// <summary>Der Hinweis im Kopf der Bestandteile bei fehlendem Heizwert.</summary>
    [Parameter]
    public string BestandteilHinweis { get; set; } = "";

    /// <summary>Die geführte Rechnung zur Energiesteuer in den Bestandteilen.</summary>
    [Parameter]
    public string HerleitungEnergiesteuer { get; set; } = "";

    /// <summary>Die geführte Rechnung zur CO₂-Bepreisung in den Bestandteilen.</summary>
    [Parameter]
    public string HerleitungCo2 { get; set; } = "";

    /// <summary>Der Vertriebspreis als Vorschlag — null ohne Vorschlag.</summary>
    [Parameter]
    public double? VertriebVorschlag { get; set; }

    /// <summary>Der Satz des Regelfalls in der Preis-Zerlegung.</summary>
    [Parameter]
    public Schnellwahlsatz SatzRegelfall { get; set; }

    /// <summary>Der reduzierte Satz in der Preis-Zerlegung.</summary>
    [Parameter]
    public Schnellwahlsatz SatzReduziert { get; set; }

    /// <summary>Der Regelsatz der Bestandteile.</summary>
    [Parameter]
    public Schnellwahlsatz SatzRegel { get; set; }

    /// <summary>Der Satz nach § 53a EnergieStG für die Bestandteile.</summary>
    [Parameter]
    public Schnellwahlsatz Satz53a { get; set; }

    /// <summary>Der Satz nach § 54 EnergieStG für die Bestandteile.</summary>
    [Parameter]
    public Schnellwahlsatz Satz54 { get; set; }

    /// <summary>Der CO₂-Satz für die Bestandteile.</summary>
    [Parameter]
    public Schnellwahlsatz SatzCo2 { get; set; }

    /// <summary>Meldet jede Änderung eines Feldes nach oben.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    // ------------------------------------------------- Rückmeldungen

    /// <summary>Meldet die Wahl der Preisbasis.</summary>
    [Parameter]
    public EventCallback<int> PreisbasisGewechselt { get; set; }

    /// <summary>Meldet den Leistungspreis-Modus (<c>true</c> = Monatsleistungspreis).</summary>
    [Parameter]
    public EventCallback<bool> LeistungsModusGewechselt { get; set; }

    /// <summary>Öffnet den Saisonsätze-Dialog.</summary>
    [Parameter]
    public EventCallback SaisonSaetze { get; set; }

    /// <summary>Ergänzt eine neue Umrechnungsregel.</summary>
    [Parameter]
    public EventCallback RegelNeu { get; set; }

    /// <summary>Fragt vor dem Abschalten einer Regel, ob abgeschaltet werden darf; ohne Angabe wird sofort geschaltet.</summary>
    [Parameter]
    public Func<UmrechnungsregelZeile, bool, bool>? RegelAbschalten { get; set; }

    /// <summary>Übernimmt die Zahlen der Preisblöcke in den Arbeitspreis.</summary>
    [Parameter]
    public EventCallback InArbeitspreis { get; set; }

    /// <summary>Der vorgeschlagene Beschaffungspreis — null, wenn diese Karte keinen vorschlagen soll.</summary>
    [Parameter]
    public double? BeschaffungVorschlag { get; set; }

    // ------------------------------------------------- Katalog

    /// <summary>Öffnet den Katalog für das Kürzel einer Emissionszeile.</summary>
    [Parameter]
    public EventCallback<string> KatalogFuerZeile { get; set; }

    /// <summary>Öffnet die Verwaltung der Emissionsarten und des Katalogs.</summary>
    [Parameter]
    public EventCallback KatalogVerwalten { get; set; }

    // ------------------------------------------------- Speichern

    /// <summary>Sichert den Gültig-ab-Stand.</summary>
    [Parameter]
    public EventCallback Speichern { get; set; }

    /// <summary>Der Vermerk neben dem Speichern-Knopf.</summary>
    [Parameter]
    public string SpeichernVermerk { get; set; } = "";

    /// <summary>Ob der Vermerk ein Fehler ist.</summary>
    [Parameter]
    public bool SpeichernVermerkFehler { get; set; }

    /// <summary>Speichern bleibt gesperrt (der Stand ist unverändert); der Knopf wirkt wie deaktiviert.</summary>
    [Parameter]
    public bool SpeichernGesperrt { get; set; }

    /// <summary>Die Bezeichnung des CO₂-Feldes ohne Emissionsarten-Katalog.</summary>
    [Parameter]
    public string LabelCo2 { get; set; } = "CO2  [g/kWh]";

    /// <summary>Die Bezeichnung des SO₂-Feldes.</summary>
    [Parameter]
    public string LabelSo2 { get; set; } = "SO2  [g/kWh]";

    /// <summary>Die Bezeichnung des NOₓ-Feldes.</summary>
    [Parameter]
    public string LabelNox { get; set; } = "NOx  [g/kWh]";

    /// <summary>Die Überschrift des Gültig-ab-Satzes.</summary>
    [Parameter]
    public string LabelGueltigAb { get; set; } = "Gültig ab";

    /// <summary>Die Beschriftung des Speichern-Knopfes.</summary>
    [Parameter]
    public string SpeichernText { get; set; } = "💾 Speichern";

    // ------------------------------------------------- Übernahmen und Szenarien

    /// <summary>Übernimmt die Katalogwerte.</summary>
    [Parameter]
    public EventCallback KatalogUebernehmen { get; set; }

    /// <summary>Übernimmt den Wert einer Lücke, benannt nach ihrer Größe (etwa <c>CO2</c>).</summary>
    [Parameter]
    public EventCallback<string> LueckeUebernehmen { get; set; }

    /// <summary>Öffnet den Szenariodialog der genannten Preisart.</summary>
    [Parameter]
    public EventCallback<string> SzenarioPflegen { get; set; }

    /// <summary>Die Bezeichnung der Szenarioleiste.</summary>
    [Parameter]
    public string TitelSzenario { get; set; } = "Szenariopreise Best/Worst";

    /// <summary>Der Hinweis unter der Szenarioleiste.</summary>
    [Parameter]
    public string HinweisSzenario { get; set; } =
        "± je Preis: Best (Günstig) und Worst (Ungünstig) — leer heißt „wie Erwartet“; geschrieben wird mit der Karte.";

    /// <summary>Die Vorlage der Warnung bei Szenariopreis ohne Erwartet-Preis; <c>{0}</c> ist die Preisart.</summary>
    [Parameter]
    public string VorlageSzenarioOhneErwartet { get; set; } =
        "{0}: Szenariopreis ohne Erwartet-Preis — Günstig und Ungünstig rechnen damit, Erwartet zeigt die Datenlücke.";

    /// <summary>Der Text eines gepflegten Szenarios.</summary>
    [Parameter]
    public string SzenarioGepflegtText { get; set; } = "gepflegt";

    /// <summary>Der Text der Szenariowarnung.</summary>
    [Parameter]
    public string SzenarioWarnungText { get; set; } = "ohne Erwartet-Wert";

    /// <summary>
    /// Picks the stored Best/Worst pair, reference price, unit and decimal count for one price
    /// type. Demand and energy prices use their effective values, while the base price uses the raw
    /// field. The energy price gets 4 decimals and the other two get 2.
    /// </summary>
    private string SzenarioKurztext(string preisart)
    {
        switch (preisart)
        {
            case PREIS_GRUND:
                return Szenariopaar.KurztextMitNull(Stand.SzenarioGrundBest, Stand.SzenarioGrundWorst,
                    Stand.Grundpreis, Stand.EinheitGrundpreis, 2);
            case PREIS_LEISTUNG:
                return Szenariopaar.KurztextMitNull(Stand.SzenarioLeistungBest, Stand.SzenarioLeistungWorst,
                    Stand.LeistungspreisWirksam, Stand.EinheitLeistungspreis, 2);
            // PREIS_ARBEIT lands here, and so does any unknown identifier, so a misspelt price
            // type shows the energy-price text rather than failing.
            default:
                return Szenariopaar.KurztextMitNull(Stand.SzenarioArbeitBest, Stand.SzenarioArbeitWorst,
                    Stand.ArbeitspreisWirksam, Stand.EinheitArbeitspreis, 4);
        }
    }

    /// <summary>Die Warnzeilen der Szenariopreise von Arbeitspreis und Leistungspreis.</summary>
    public IReadOnlyList<string> SzenarioZeilen
    {
        // Built fresh on each read, so it always reflects the current Stand; an empty list renders
        // no warnings. The base price is never checked here.
        get
        {
            List<string> zeilen = new List<string>();
            // An energy-price warning needs both a maintained scenario and a missing expected
            // price.
            if (Stand.SzenarioArbeitGepflegt && Stand.SzenarioArbeitOhneErwartet)
                zeilen.Add(string.Format(VorlageSzenarioOhneErwartet, LabelArbeitspreis));
            // Demand-price lines only appear for carriers that have a demand price, even if stale
            // scenario flags remain on the Stand.
            if (Stand.MitLeistungspreis && Stand.SzenarioLeistungGepflegt)
            {
                if (Stand.SzenarioLeistungOhneErwartet)
                    zeilen.Add(string.Format(VorlageSzenarioOhneErwartet, LabelLeistungspreis));
                // This text comes already worded from the Stand and is shown as given, without the
                // template.
                if (!string.IsNullOrEmpty(Stand.SzenarioLeistungOhneWirkung))
                    zeilen.Add(Stand.SzenarioLeistungOhneWirkung);
            }
            return zeilen;
        }
    }

    // ------------------------------------------------- Blöcke und Beschriftungen

    /// <summary>Der Titel des Blocks „Preis und Heizwert“.</summary>
    [Parameter]
    public string TitelBlockPreis { get; set; } = "Preis und Heizwert";

    /// <summary>Der Titel des Blocks „Emissionen“.</summary>
    [Parameter]
    public string TitelBlockEmissionen { get; set; } = "Emissionen — Anzeige folgt der Bilanzierungsvorgabe des Projekts";

    /// <summary>Der Titel des Blocks „Einheiten und Umrechnung“.</summary>
    [Parameter]
    public string TitelBlockEinheiten { get; set; } = "Einheiten und Umrechnung";

    /// <summary>Der Hinweis unter den Umrechnungsregeln.</summary>
    [Parameter]
    public string HinweisRegeln { get; set; } =
        "Diese Regeln prüfen die Einheitenkette; gerechnet wird mit Heizwert und Brennwert.";

    /// <summary>Die Überschrift der Preishistorie.</summary>
    [Parameter]
    public string TitelHistorie { get; set; } = "Preishistorie";

    /// <summary>Die Kurzbezeichnung der Preisbasis-Auswahl.</summary>
    [Parameter]
    public string LabelPreisbasisAria { get; set; } = "Einheit des Arbeitspreises";

    /// <summary>Die Bezeichnung vor der Basiseinheit.</summary>
    [Parameter]
    public string LabelBasiseinheit { get; set; } = "Basiseinheit:";

    /// <summary>Die Bezeichnung des Arbeitspreises.</summary>
    [Parameter]
    public string LabelArbeitspreis { get; set; } = "Arbeitspreis";

    /// <summary>Die Bezeichnung des Leistungspreises.</summary>
    [Parameter]
    public string LabelLeistungspreis { get; set; } = "Leistungspreis";

    /// <summary>Die Bezeichnung des Grundpreises.</summary>
    [Parameter]
    public string LabelGrundpreis { get; set; } = "Grundpreis";

    /// <summary>Die Bezeichnung des Heizwertes.</summary>
    [Parameter]
    public string LabelHeizwert { get; set; } = "Heizwert";

    /// <summary>Die Bezeichnung des Brennwertes.</summary>
    [Parameter]
    public string LabelBrennwert { get; set; } = "Brennwert";

    /// <summary>Die Bezeichnung vor der Formel.</summary>
    [Parameter]
    public string LabelFormel { get; set; } = "Formel:";

    /// <summary>Der Eintrag des Jahresleistungspreises.</summary>
    [Parameter]
    public string ModusJahrText { get; set; } = "Jahresleistungspreis";

    /// <summary>Der Eintrag des Monatsleistungspreises.</summary>
    [Parameter]
    public string ModusMonatText { get; set; } = "Monatsleistungspreis";

    /// <summary>Die Beschriftung des Saisonsätze-Knopfes.</summary>
    [Parameter]
    public string SaisonText { get; set; } = "Saisonale Sätze…";

    /// <summary>Der Titel der Leistungspreis-Staffel.</summary>
    [Parameter]
    public string TitelStaffel { get; set; } = "Leistungspreis-Staffel (auf die Jahres-Bezugsspitze)";

    /// <summary>Die Bezeichnung der Staffelgrenze.</summary>
    [Parameter]
    public string LabelStaffelGrenze { get; set; } = "Staffelgrenze";

    /// <summary>Die Bezeichnung des Preises bis zur Grenze.</summary>
    [Parameter]
    public string LabelStaffelPreis1 { get; set; } = "Preis bis zur Grenze";

    /// <summary>Die Bezeichnung des Preises über der Grenze.</summary>
    [Parameter]
    public string LabelStaffelPreis2 { get; set; } = "Preis über der Grenze";

    /// <summary>Der Hinweis zur Staffel.</summary>
    [Parameter]
    public string HinweisStaffel { get; set; } =
        "Bemessen an der Viertelstundenspitze des Netzbezugs im Jahr: bis zur Grenze gilt der erste, darüber der zweite Preis. Eine gepflegte Staffel ersetzt Leistungspreis und saisonale Sätze dieses Stromträgers; leere Preise heißen „keine Staffel“.";

    /// <summary>Die Spaltenüberschrift des Regelnamens.</summary>
    [Parameter]
    public string SpalteName { get; set; } = "Name";

    /// <summary>Die Spaltenüberschrift der Ausgangseinheit.</summary>
    [Parameter]
    public string SpalteVon { get; set; } = "von";

    /// <summary>Die Spaltenüberschrift der Zieleinheit.</summary>
    [Parameter]
    public string SpalteNach { get; set; } = "nach";

    /// <summary>Die Spaltenüberschrift des Faktors.</summary>
    [Parameter]
    public string SpalteFaktor { get; set; } = "Faktor";

    /// <summary>Die Spaltenüberschrift des Schalters.</summary>
    [Parameter]
    public string SpalteAktiv { get; set; } = "aktiv";

    /// <summary>Die Beschriftung des Knopfes für eine neue Regel.</summary>
    [Parameter]
    public string RegelNeuText { get; set; } = "Regel hinzufügen";

    /// <summary>Die Bezeichnung der Bilanzierungsmethode.</summary>
    [Parameter]
    public string LabelModus { get; set; } = "Bilanzierungsmethode";

    /// <summary>Der Eintrag der direkten CO₂-Bilanz.</summary>
    [Parameter]
    public string ModusCo2Text { get; set; } = "CO₂ direkt — reale Bilanz, heizwertbezogen";

    /// <summary>Der Eintrag des CO₂-Äquivalents.</summary>
    [Parameter]
    public string ModusCo2eText { get; set; } = "CO₂-Äquivalent (GWP₁₀₀)";

    /// <summary>Die Spaltenüberschrift der Emissionsart.</summary>
    [Parameter]
    public string SpalteArt { get; set; } = "Art";

    /// <summary>Die Spaltenüberschrift des Wertes.</summary>
    [Parameter]
    public string SpalteWert { get; set; } = "Wert";

    /// <summary>Die Spaltenüberschrift der Einheit.</summary>
    [Parameter]
    public string SpalteEinheit { get; set; } = "Einheit";

    /// <summary>Die Spaltenüberschrift der Herkunft.</summary>
    [Parameter]
    public string SpalteHerkunft { get; set; } = "Quelle";

    /// <summary>Die Beschriftung des Katalogknopfes je Zeile.</summary>
    [Parameter]
    public string KatalogZeileText { get; set; } = "Katalog…";

    /// <summary>Die Beschriftung des Knopfes zur Katalogverwaltung.</summary>
    [Parameter]
    public string KatalogVerwaltenText { get; set; } = "Emissionsarten & Katalog verwalten…";

    /// <summary>Die Warnung bei fehlendem Emissionsarten-Katalog.</summary>
    [Parameter]
    public string KeinKatalogText { get; set; } =
        "Der Emissionsarten-Katalog ist auf dieser Datenbank nicht verfügbar (Migrationsschritt 57 fehlt). Es gelten die drei Bestandsfelder.";

    /// <summary>Die Beschriftung des Knopfes zur Katalogübernahme.</summary>
    [Parameter]
    public string KatalogUebernehmenText { get; set; } = "Katalogwerte übernehmen";

    /// <summary>
    /// Applies one field change to Stand and then reports it. The order matters: the page must see
    /// the new value when Geaendert fires.
    /// </summary>
    private void Feld(Action aendern)
    {
        aendern();
        // The task is discarded, so this handler returns before the page's reaction finishes, and
        // an exception inside it is not observed here.
        _ = Geaendert.InvokeAsync();
    }

    /// <summary>
    /// A null selection is ignored, leaving PreisbasisId and the page's state untouched. A real id
    /// is stored first and then passed on.
    /// </summary>
    private Task BeiPreisbasis(int? id)
    {
        if (!id.HasValue)
            return Task.CompletedTask;
        Stand.PreisbasisId = id;
        return PreisbasisGewechselt.InvokeAsync(id.Value);
    }

    /// <summary>
    /// Only id 1 means monthly. Any other id, including null, falls back to the yearly demand
    /// price. The ids must match LEISTUNGSMODI.
    /// </summary>
    private Task BeiLeistungsModus(int? id)
    {
        Stand.LeistungsModusMonat = id == 1;
        return LeistungsModusGewechselt.InvokeAsync(Stand.LeistungsModusMonat);
    }

    /// <summary>
    /// Only id 1 selects CO₂ equivalent, and everything else means direct CO₂, matching MODI. The
    /// page learns of it only through Geaendert, with no separate callback.
    /// </summary>
    private Task BeiModus(int? id)
    {
        Stand.ModusCo2e = id == 1;
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// The price blocks change their own sub-states themselves; this only passes the notice on
    /// upward.
    /// </summary>
    private Task BeiPreisblock() => Geaendert.InvokeAsync();

    /// <summary>
    /// Field change on a conversion rule, reported the same way as Feld.
    /// </summary>
    private void Regel(UmrechnungsregelZeile zeile, Action aendern)
    {
        aendern();
        _ = Geaendert.InvokeAsync();
    }

    /// <summary>
    /// A factor is only taken if it is present and strictly positive. Null, 0 or a negative entry
    /// leaves the previous factor and reports nothing. For example, typing 0 keeps 3.6.
    /// </summary>
    private void Faktor(UmrechnungsregelZeile zeile, double? wert)
    {
        if (!wert.HasValue || wert.Value <= 0)
            return;
        zeile.Faktor = wert.Value;
        _ = Geaendert.InvokeAsync();
    }

    private void Abschalten(UmrechnungsregelZeile zeile, bool an)
    {
        // Only switching off asks the page first, and it passes false as the requested state.
        // Switching on is never questioned. Without a handler the rule switches at once.
        if (!an && RegelAbschalten != null && !RegelAbschalten(zeile, false))
            return;
        zeile.Aktiv = an;
        _ = Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Null is stored as given, so clearing the input empties the emission value instead of keeping
    /// the old one.
    /// </summary>
    private void EmissionsWert(EmissionsFeldZeile zeile, double? wert)
    {
        zeile.Wert = wert;
        _ = Geaendert.InvokeAsync();
    }

    // ------------------------------------------------- Lücken

    private IEnumerable<Wertluecke> Preisluecken => Luecken(false);

    /// <summary>
    /// Drawn again on every render because Luecken is a lazy iterator over Stand.Wertluecken.
    /// </summary>
    private IEnumerable<Wertluecke> Co2luecken => Luecken(true);

    /// <summary>
    /// Splits the gaps into the emissions list (co2 = true) and the price list (co2 = false). The
    /// match is exact and case-sensitive on "CO2", so each gap appears in exactly one list, and a
    /// gap named "co2" lands on the price side.
    /// </summary>
    private IEnumerable<Wertluecke> Luecken(bool co2)
    {
        foreach (Wertluecke luecke in Stand.Wertluecken)
            if (string.Equals(luecke.Groesse, "CO2", StringComparison.Ordinal) == co2)
                yield return luecke;
    }

    /// <summary>Die Spaltenüberschrift des Heizwertes mit der Energieeinheit als Anhängsel.</summary>
    private string SpalteHeizwertMitEinheit =>
        Stand.MitHeizwert && !string.IsNullOrEmpty(Stand.EinheitHeizwert)
            ? string.Format(SpalteHeizwertVorlage, Stand.EinheitHeizwert)
            : SpalteHeizwert;

    /// <summary>
    /// The unit goes in brackets only when the Stand has one, for example "Arbeitspreis [ct/kWh]".
    /// Without a unit the bare heading remains.
    /// </summary>
    private string SpalteArbeitspreisMitEinheit =>
        !string.IsNullOrEmpty(Stand.EinheitArbeitspreis)
            ? SpalteArbeitspreis + " [" + Stand.EinheitArbeitspreis + "]"
            : SpalteArbeitspreis;

    /// <summary>
    /// Same rule as the energy-price heading, using the demand-price unit.
    /// </summary>
    private string SpalteLeistungspreisMitEinheit =>
        !string.IsNullOrEmpty(Stand.EinheitLeistungspreis)
            ? SpalteLeistungspreis + " [" + Stand.EinheitLeistungspreis + "]"
            : SpalteLeistungspreis;

    /// <summary>
    /// The ids 0 and 1 are what BeiLeistungsModus checks with id == 1. The array is rebuilt on each
    /// read so a changed label parameter shows at once.
    /// </summary>
    private (int Id, string Bezeichnung)[] LEISTUNGSMODI => new[] { (0, ModusJahrText), (1, ModusMonatText) };

    /// <summary>
    /// Ids 0 and 1 pair with the id == 1 check in BeiModus.
    /// </summary>
    private (int Id, string Bezeichnung)[] MODI => new[] { (0, ModusCo2Text), (1, ModusCo2eText) };

    /// <summary>
    /// Starts closed and lives only in this component. Opening or closing is not reported and is
    /// lost when the card is recreated.
    /// </summary>
    private bool _einheitenOffen;

    /// <summary>Ob der Block „Einheiten und Umrechnung“ offen steht.</summary>
    public bool EinheitenOffen => _einheitenOffen;

    // ------------------------------------------------- Historie

    /// <summary>Löscht einen Preisstand; ohne Angabe ist das Löschen gesperrt.</summary>
    [Parameter]
    public Func<PreishistorieZeile, bool>? HistorieLoeschen { get; set; }

    /// <summary>Die Spaltenüberschrift „Gültig ab“.</summary>
    [Parameter]
    public string SpalteGueltigAb { get; set; } = "Gültig ab";

    /// <summary>Die Spaltenüberschrift des Heizwerts.</summary>
    [Parameter]
    public string SpalteHeizwert { get; set; } = "Heizwert";

    /// <summary>Die Spaltenüberschrift des Heizwerts mit der Einheit als Anhängsel; ist die Einheit leer, bleibt es
    /// bei <see cref="SpalteHeizwert"/>.</summary>
    [Parameter]
    public string SpalteHeizwertVorlage { get; set; } = "Heizwert [{0}]";

    /// <summary>Die Spaltenüberschrift der Basiseinheit.</summary>
    [Parameter]
    public string SpalteBasisEinheit { get; set; } = "Basis Einheit";

    /// <summary>Die Spaltenüberschrift des Arbeitspreises.</summary>
    [Parameter]
    public string SpalteArbeitspreis { get; set; } = "Arbeitspreis";

    /// <summary>Die Spaltenüberschrift des Grundpreises.</summary>
    [Parameter]
    public string SpalteGrundpreis { get; set; } = "Grundpreis [€/a]";

    /// <summary>Die Spaltenüberschrift des Leistungspreises.</summary>
    [Parameter]
    public string SpalteLeistungspreis { get; set; } = "Leistungspreis";

    /// <summary>Die Beschriftung des Löschknopfes und seiner Spalte.</summary>
    [Parameter]
    public string HistorieLoeschenText { get; set; } = "Löschen";

    /// <summary>Der Titel der Löschrückfrage.</summary>
    [Parameter]
    public string HistorieLoeschTitel { get; set; } = "Preisstand löschen";

    /// <summary>Die Vorlage der Löschrückfrage; <c>{0}</c> ist das Gültig-ab-Datum.</summary>
    [Parameter]
    public string VorlageHistorieLoeschen { get; set; } = "Preisstand vom {0} löschen?";

    /// <summary>Die Beschriftung der Zustimmung.</summary>
    [Parameter]
    public string JaText { get; set; } = "Ja";

    /// <summary>Die Beschriftung der Ablehnung.</summary>
    [Parameter]
    public string NeinText { get; set; } = "Nein";

    /// <summary>
    /// Without a delete handler the button is disabled and this does nothing. Otherwise, setting
    /// the pending row is what opens the Rueckfrage.
    /// </summary>
    private void LoeschenFragen(PreishistorieZeile zeile)
    {
        if (HistorieLoeschen == null)
            return;
        _loeschzeile = zeile;
    }

    /// <summary>
    /// The pending row is cleared before the answer is checked, so the prompt closes on any answer,
    /// including a null one from dismissing it. Only an explicit true goes on to delete.
    /// </summary>
    private void BeiLoeschfrage(bool? antwort)
    {
        PreishistorieZeile? zeile = _loeschzeile;
        _loeschzeile = null;
        // The handler is checked again here because the parameter may have been removed by the
        // parent while the prompt was open.
        if (antwort != true || zeile == null || HistorieLoeschen == null)
            return;
        // The bool returned by the handler is not used. A refreshed history comes only through a
        // new Stand from the page.
        HistorieLoeschen(zeile);
    }
}
