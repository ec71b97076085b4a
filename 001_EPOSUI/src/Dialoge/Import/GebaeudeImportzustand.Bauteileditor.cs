/*
 * Builds the parameter set for the building element editor on sheet D and answers its callbacks.
 * BlattDGabenBilden reads the inspector state of an ArbeitsflaecheBearbeitung once and puts it
 * into closures, so every later editor call works from that opening state. Each callback creates a
 * new BlattDZug through BlattDZugFuer and runs one step on it: reading, deriving the layer tab,
 * saving for all matching elements or for one, accepting, or drawing the material matching.
 * BlattDKiMelden holds at most one AI mask registration for the editor's current view.
 */
using Microsoft.AspNetCore.Components;

using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;

using KiKern;

using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Import;

public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
#region Felder
IReadOnlyDictionary<string, object>? _blattDGaben;
/// <summary>
/// Starting layer structure as copied when the parameters were last built.
/// </summary>
BauteilaufbauDaten? _blattDStart;
/// <summary>
/// Result of the previous edit; reset each time new parameters are built.
/// </summary>
IReadOnlyList<AufbaubearbeitungDaten>? _blattDErgebnis;
/// <summary>
/// Registration owned by this component; BlattDKiMelden disposes it before replacing it.
/// </summary>
KiMaskenanmeldung? _blattDKi;
BlattDKiSicht? _blattDKiSicht;
GebaeudeWiederimportDaten? _wiederimport;
bool _einzonenprofilAbgewaehlt, _nutzungsblatt, _profilzuordnung;
public const string LUECKE_RAUM = "raum", LUECKE_ZONE = "zone", LUECKE_GEBAEUDEART = "gebaeudeart";
public const string SPRUNG_BAUTEIL = "bauteil";
(string Id, string Namensart)? _sprungziel;
bool _sprungNeu;
GebaeudePlanschritt? _profilFrage;
string? _profilvorwahl;
const string WEITERE = "\x01weitere";
IReadOnlyDictionary<string, object>? _baustoffzuordnungenGaben;
GebaeudeImportband _gemeldetesBand;
int _lesung;
int _gemeldeteLesung;
int _standFassung;
bool _gebaeudeartZu;
ElementReference _wurzel;
int? _klasse;
bool _klasseGewaehlt;
bool _laeuft, _schreibt;
double? _anteil;
CancellationTokenSource? _abbruch;
GebaeudeLesestand? _lesestand;
GebaeudeNordrichtungDaten? _nord;
int _gebaeudeIndex;
GebaeudeImportStand? _stand;
bool _cadSollwert;
string? _regel;
IReadOnlyDictionary<string, bool>? _plangrundhaken;
bool _neueZone;
string? _neuNutzung;
int? _plangeschoss;
int? _restregel;
bool _aufhebenFrage;
GebaeudeImportMeldung? _planhinweis;
int _planfassung;
const string EIGENE_ZONE = "";
string? _ziel;
string? _geschoss;
string? _raumwahl;
string? _regelFrage;
int _regelwahlFassung;
Umhaengkonflikt? _konflikt;
bool _nurFehler, _nurOhneGegenstueck, _nurOhneUWert, _nurBauteilbefund;
const int VIRTUALISIEREN_AB = 120;
bool _nameGeaendert;
WarnStufe _meldungStufe;
bool? _alsZoneWahl;
bool _sqFrage;
bool _neuExportFrage;
string? _sqZonierung;
string? _sqZonierungAlt;
bool _sqZonierungFrage;
string? _quelle;
bool? _verwendungWohnen;
string? _wiederimportGrund;
KiMaskenanmeldung? _kiMaske;
GebaeudeImportKiSicht? _kiSicht;
AufbauSchnellzuordnungWeg? _schnellWeg;
FehlendeBauteileWeg? _fehlendWeg;
ArbeitsflaecheBearbeitung? _bearbeitung;
IReadOnlyList<AufbauBaustoffeintrag>? _baustoffliste;
#endregion

public IReadOnlyDictionary<string, object>? BlattDGaben => _blattDGaben;

/// <summary>
/// Returns a fresh dictionary on each call, keyed by the names the editor reads. The other uses and
/// the material choices are computed here once, not again on each editor call.
/// </summary>
IReadOnlyDictionary<string, object> BlattDGabenBilden(ArbeitsflaecheBearbeitung b) {
	var start = b.Inspektor;
	var andere = BlattDImportabgleich.Andere(_stand?.Arbeitsflaeche, b.Bauteil);
	var stoffe = BlattDImportabgleich.Baustoffe(Baustoffliste(), start);
	var aufbau = BlattDImportabgleich.Aufbau(start);
	// Keeps a copy of the starting structure apart from the one passed to Lies, and clears any old
	// result so nothing from an earlier opening remains.
	_blattDStart = aufbau.Kopie();
	_blattDErgebnis = null;
	// Same mapping as BlattDSperre; an unknown or null reason falls to the discard case and gives
	// an empty lock text. For example, "ohne_aufbau" gives InspektorOhneAufbau.
	string sperre = start.Sperrgrund switch {
		"transparent" => _afTexte.InspektorTransparent,
		"ohne_aufbau" => _afTexte.InspektorOhneAufbau,
		"verschieden" => _afTexte.InspektorVerschieden,
		_ => ""
	};
	// Lies, Herleitung and Speichern capture the other uses found at opening. NurDiesesBauteil and
	// Uebernehmen pass an empty list, so they act on the selected element alone. Baustoffe hands
	// back the same list on every call.
	Dictionary<string, object> gaben = new() {
		["Lies"] = new Func<BauteileditorDaten>(() => BlattDLies(b, start, andere, aufbau, sperre)),
		["Herleitung"] = new Func<BauteilaufbauDaten, AufbaureiterDaten>(neu => BlattDHerleitung(neu, start, andere)),
		["Baustoffe"] = new Func<IReadOnlyList<BaustoffWahl>>(() => stoffe),
		["Speichern"] = new Func<BauteilaufbauDaten, BauteileditorErgebnisDaten>(neu => BlattDSpeichern(b, neu, andere)),
		["NurDiesesBauteil"] = new Func<BauteilaufbauDaten, string, BauteileditorErgebnisDaten>((neu, name) => BlattDNurDiesesBauteil(b, neu, name)),
		["Uebernehmen"] = EventCallback.Factory.Create(this, () => BlattDUebernehmen(b)),
		["Startreiter"] = "aufbau",
		["BauteilNurAnzeige"] = Resource.GEBIMP_BTE_NURANZEIGE,
		["GeltungAlleVorwahl"] = b.Geltung == Aufbaugeltung.GleicherAufbau,
		["MitBelueftet"] = true,
		["Fusstext"] = Resource.GEBIMP_BTE_FUSS,
		["AufbauAlsText"] = true,
		["KiSichtMelden"] = new Action<BlattDKiSicht?>(BlattDKiMelden)
	};
	// The optional Baustoff entry is added only when the service is registered and its Baustoff is
	// not null.
	if (Dienstverzeichnis.GetService(typeof(BauteileditorWirt)) is BauteileditorWirt wirt && wirt.Baustoff is { } baustoff)
		gaben["Baustoff"] = baustoff;
	// Read once. The material tab extra is added only when the property is not null, and the
	// render fragment keeps this delegate.
	var abgleich = BaustoffzuordnungenGaben;
	if (abgleich != null)
		gaben["BaustoffreiterZusatz"] = (RenderFragment)(builder => BlattDAbgleichZusatz(builder, abgleich, start));
	return gaben;
}

/// <summary>
/// Disposes the old registration before anything else, so at most one exists. A null view leaves
/// none.
/// </summary>
void BlattDKiMelden(BlattDKiSicht? sicht) {
	_blattDKi?.Dispose();
	_blattDKi = null;
	_blattDKiSicht = sicht;
	// The lambdas read the field when they are called, so they see the view stored just above.
	if (sicht != null)
		_blattDKi = KiMaskenanmeldung.Fuer<BlattDKiSicht>("Bauteil", () => _blattDKiSicht!, BauteilEditor.KiHaken(() => _blattDKiSicht!), Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
}

// Die Wege des Bauteileditors auf Blatt D: jeder Aufruf bildet einen BlattDZug für das
// bearbeitete Bauteil und führt dort den passenden Schritt aus.
BlattDZug BlattDZugFuer(ArbeitsflaecheBearbeitung b, ArbeitsflaecheInspektorDaten start, IReadOnlyList<VerwendungZeileDaten> andere, BauteilaufbauDaten? aufbau = null, string? sperre = null) => new() {
	Zustand = this,
	Bearbeitung = b,
	Start = start,
	Andere = andere,
	Aufbau = aufbau!,
	// Without a given lock text the one belonging to the starting state is used, as when the
	// editor was opened.
	Sperre = sperre ?? BlattDSperre(start),
	Stoffe = Array.Empty<BaustoffWahl>(),
	Abgleich = BaustoffzuordnungenGaben
};

/// <summary>Der Sperrtext des Inspektors zu seinem Sperrgrund; leer, wenn er keinen nennt.</summary>
string BlattDSperre(ArbeitsflaecheInspektorDaten start) => start.Sperrgrund switch {
	"transparent" => _afTexte.InspektorTransparent,
	"ohne_aufbau" => _afTexte.InspektorOhneAufbau,
	"verschieden" => _afTexte.InspektorVerschieden,
	_ => ""
};

/// <summary>Die Editordaten beim Öffnen: Kopf und Aufbau-Reiter aus dem Startstand.</summary>
BauteileditorDaten BlattDLies(ArbeitsflaecheBearbeitung b, ArbeitsflaecheInspektorDaten start, IReadOnlyList<VerwendungZeileDaten> andere, BauteilaufbauDaten aufbau, string sperre) =>
	BlattDZugFuer(b, start, andere, aufbau, sperre).Editor();

/// <summary>Der Aufbau-Reiter zu einem geänderten Aufbau, mit der Geltung der laufenden Bearbeitung.</summary>
AufbaureiterDaten BlattDHerleitung(BauteilaufbauDaten neu, ArbeitsflaecheInspektorDaten start, IReadOnlyList<VerwendungZeileDaten> andere) =>
	BlattDZugFuer(_bearbeitung!, start, andere).ReiterMitBearbeitungsgeltung(neu);

/// <summary>Merkt die Änderungen vor; sie gelten für alle Bauteile desselben Aufbaus, wenn es andere gibt.</summary>
BauteileditorErgebnisDaten BlattDSpeichern(ArbeitsflaecheBearbeitung b, BauteilaufbauDaten neu, IReadOnlyList<VerwendungZeileDaten> andere) =>
	BlattDZugFuer(b, b.Inspektor, andere).ErgebnisMitGeltung(neu);

/// <summary>Merkt die Änderungen nur für das gewählte Bauteil vor.</summary>
BauteileditorErgebnisDaten BlattDNurDiesesBauteil(ArbeitsflaecheBearbeitung b, BauteilaufbauDaten neu, string name) =>
	BlattDZugFuer(b, b.Inspektor, Array.Empty<VerwendungZeileDaten>()).ErgebnisAuswahl(neu, name);

/// <summary>Schließt die Bearbeitung und übernimmt die zuletzt vorgemerkten Änderungen.</summary>
void BlattDUebernehmen(ArbeitsflaecheBearbeitung b) =>
	BlattDZugFuer(b, b.Inspektor, Array.Empty<VerwendungZeileDaten>()).Fertig();

/// <summary>Der Baustoff-Namensabgleich im Baustoffreiter.</summary>
void BlattDAbgleichZusatz(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder, Func<IReadOnlyDictionary<string, object>> abgleich, ArbeitsflaecheInspektorDaten start) {
	// Takes _bearbeitung instead of a passed edit, so it assumes an edit is in progress while the
	// tab renders.
	var zug = BlattDZugFuer(_bearbeitung!, start, Array.Empty<VerwendungZeileDaten>());
	// Replaces the Abgleich set by BlattDZugFuer with the delegate captured when the parameters
	// were built.
	zug.Abgleich = abgleich;
	// Writes the matching into the given builder, inside the editor's material tab.
	zug.Zuordnung(builder);
}
}
