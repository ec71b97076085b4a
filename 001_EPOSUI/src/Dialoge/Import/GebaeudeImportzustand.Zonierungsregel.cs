/*
 * Keeps the zoning side of the building-sheet import preview in step with the service.
 * StandUebernehmen takes each new preview state, copies its rows and suggested name into local
 * fields, reapplies the area filter and then tries to build a reimport result. Choosing a zoning
 * rule either applies at once through RegelSetzen or is held in _regelFrage until the user
 * answers, as long as plan steps other than profile steps exist. Resetting a rule drops all plan
 * state but keeps profile steps. The render fragments draw the floor-plan view, the table of room
 * rows still lacking a profile and the list of zones without their own profile.
 */
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;

/// Der mitlaufende Zustand des Gebäudeblatt-Imports (G-3.3-3.46). Die
/// Vorschau ist eine Verdrahtung: Ein Knopf oder eine Auswahl ändert den
/// Zustand und bittet den Dienst für genau diese Änderung um den Stand —
/// der Dienst kennt weder Zustand noch Ansicht (§27, §12.1.29). Der
/// Zuordnungssatz kommt vollständig von dort, Einblendung und Bauteilzeile
/// rechnet die Komponente (§12.1.29, G-4.12).
namespace EPOS.UI.Dialoge.Import;
public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
	/// <summary>
	/// Applies a fresh preview state; each call bumps _standFassung and rebuilds rows, filter and
	/// reimport result in that order.
	/// </summary>
	private void StandUebernehmen(GebaeudeImportStand stand)
	{
		var anlagen = stand.Bauteilanlagen;
		//12.1.38b: Die Bauteilanlagen ändern sich nach dem ersten Lesen
		//nicht mehr — sie werden nur nachgezogen, wenn sie fehlten oder
		//das Profil gewechselt hat.
		if (anlagen is not null && anlagen.Count != _bauteilanlagen.Count)
		{
			_bauteilanlagen.Clear();
			_bauteilanlagen.AddRange(anlagen);
		}
		_stand = stand;
		_standFassung++;
		_wiederimport = null;
		// Every row from the service is passed through MitHandaenderungen together with the
		// state's manual-origin text, so the held rows are always rebuilt and never patched.
		_zeilen = stand.Zeilen.Select(z => MitHandaenderungen(z, stand.ManuellHerkunftText)).ToList();
		// Once the user has edited the name, later states no longer overwrite it; a missing
		// proposal becomes an empty name.
		if (!_nameGeaendert)
		{
			_name = stand.Vorschlagsname ?? "";
		}
		//12.1.37d: Der Vorfilter ist in der Neuberechnung schon enthalten,
		//damit er auch beim ersten Lesen gilt.
		FlaechenFiltern();
		// Runs last so that its gate reads the rows, name and filter of the state just taken over.
		WiederimportBilden();
	}
	/// Bildet oder löscht das Wiederimport-Ergebnis passend zum neuen
	/// Vorschau-Stand.
	private void WiederimportBilden()
	{
		// Both outcomes are cleared first, so every early return leaves neither a stale result nor
		// a stale reason behind.
		_wiederimport = null;
		_wiederimportGrund = null;
		// Nothing is built without a reimport delegate or a state, while any row is unassigned,
		// while a profile block reason exists or while the usage question is open.
		if (Wiederimport is null || _stand is null || NichtZugeordnet > 0 || ProfilSperrgrund is not null || VerwendungFrageOffen)
		{
			return; //TB-0.37c: Auch die Verwendungsfrage ist nicht einsehbar.
		}
		GebaeudeWiederimportDaten? ergebnis;
		try
		{
			// The delegate receives the result assembled by ErgebnisBauen from the current state.
			ergebnis = Wiederimport(ErgebnisBauen());
		}
		catch (Exception ausfall) when (ausfall is not OutOfMemoryException)
		{
			_wiederimportGrund = ausfall.Message;
			return;
		}
		// A null answer leaves both outcome and reason empty.
		if (ergebnis is null)
		{
			return;
		}
		// A non-empty message wins over the data: the result is only kept when the message is
		// empty.
		if (ergebnis.Meldung.Length > 0)
		{
			_wiederimportGrund = ergebnis.Meldung;//Der Dienst erklärt, was fehlt – nie still fortlassen.
		}
		else
		{
			_wiederimport = ergebnis;
		}
	}
	private bool Wiederleseansicht
	=> !ImGeruest && _wiederimport is not null;
	/// Die Datei der Überlese, nackter Name (§27: kein Pfad im Web-UI).
	private string WiederleseDatei
	=> string.IsNullOrEmpty(Vorgelesen) ? "" : Path.GetFileName(Vorgelesen);
	/// Setzt Zonen, Profil-Raumzeilen und die von ihnen abhängigen
	/// Gerüstentscheidungen auf den Vorschlagsstand (12.1.48b).
	private void ZonenZuruecksetzen()
	{
		// Only fields are reset here, together with PlanZuruecksetzen; no new state is requested.
		_bauteilanlagen.Clear();
		_fehlendWeg = null;
		_regel = null;
		_offeneZonen.Clear();
		PlanZuruecksetzen();
		_konflikt = null;
		_notiz = "";
		_regelFrage = null;
		_ziel = null;
		_geschoss = null;
		_raumwahl = null;
		_nurFehler = _nurOhneGegenstueck = _nurOhneUWert = _nurBauteilbefund = false;
		// Fresh filter objects replace the old ones, so no earlier filter setting carries over to
		// the proposed state.
		_flaechenfilter = new Katalogfilterstand();
		_flaecheGewaehlt = "";
		_flaechenzeilen = [];
		_bauteilfilter = new Katalogfilterstand();
		_bauteilGewaehlt = "";
	}
	/// Die Plan-Vormerkungen verfallen beim Regelwechsel: Sie stammen aus
	/// dem alten Raster und passen im neuen nicht mehr.
	private void PlanZuruecksetzen()
	{
		// Clears every plan step, profile steps included; RegelSetzen saves those beforehand and
		// adds them back.
		_planschritte.Clear();
		_plangrundhaken = null;
		_zonenwahl.Clear();
		_raumwahlen.Clear();
		_neueZone = false;
		// Both the rest rule and the plan floor are cleared in one assignment.
		_restregel = _plangeschoss = null;
		_aufhebenFrage = false;
		//G-17.29a: Eine offene Frage sitzt im Vorblatt eines Zonenschritts;
		//sie verfällt mit den Schritten.
		_sqFrage = false;
		_sqZonierungFrage = false;
		//G-17.29a: Der Planhinweis ist an die Planungsgrundlage gebunden – ein
		//Regelwechsel löscht ihn.
		_planhinweis = null;
	}
	/// Die wählbaren Regeln der Auswahlliste, gesperrte nachgestellt.
	private static IReadOnlyList<(int Index, string Text)> Regelliste(GebaeudeZonierungDaten zon)
	=> [
		.. zon.Regeln.Select((r, i) => (i, r.Text)),
		.. zon.GesperrteRegeln.Select((r, i) => (zon.Regeln.Count + i, r.Text + " – " + r.Gesperrt)),
	];
	/// Die gesperrten Stellen der Regelliste – sie sind ausgegraut, nicht
	/// auswählbar.
	private static IReadOnlyCollection<int> GesperrteRegelstellen(GebaeudeZonierungDaten zon)
	=> Enumerable.Range(zon.Regeln.Count, zon.GesperrteRegeln.Count).ToList();
	/// Die Sperrgründe je Listenindex – der Dienst hat sie erklärt, das
	/// Gerüst spricht sie aus.
	private static IReadOnlyDictionary<int, string> Sperrgruende(GebaeudeZonierungDaten zon)
	=> zon.GesperrteRegeln
		.Select((r, i) => (Index: zon.Regeln.Count + i, Text: r.Gesperrt ?? ""))
		.ToDictionary(x => x.Index, x => x.Text);
	/// Der Listenindex der gelesenen Regel in der Ursprungsliste.
	private static int? Regelstelle(GebaeudeZonierungDaten zon)
	{
		// Returns the first position whose key equals the current rule, compared case-sensitively.
		// Blocked rules are not searched, so a current rule that is blocked or missing yields
		// null.
		for (var i = 0; i < zon.Regeln.Count; i++)
		{
			if (string.Equals(zon.Regeln[i].Schluessel, zon.Regel, StringComparison.Ordinal))
			{
				return i;
			}
		}
		return null;
	}
	private void BeiRegel(int? index)
	{
		var zon = _stand?.Zonierung;
		// The selection list puts the selectable rules first and the blocked ones after them: with
		// 3 rules and 2 blocked, indexes 0 to 2 are selectable and 3 and 4 are blocked. The bound
		// check against Regeln.Count therefore ignores any pick of a blocked entry, as well as
		// null or negative indexes.
		if (zon is null || index is null || index < 0 || index >= zon.Regeln.Count)
		{
			return; //Nur Regelzeilen können gewählt werden.
		}
		RegelWaehlen(zon.Regeln[index.Value].Schluessel);
	}
	/// Der gröbere Weg: Den Vorschlag setzt der Dienst, die Komponente nur
	/// um (§26 II).
	private void BeiGroeber()
	{
		// Does nothing while busy or when the service offers no suggested rule.
		if (Beschaeftigt || _stand?.Zonierung?.Vorschlagsregel is not { } vorschlag)
		{
			return;
		}
		RegelWaehlen(vorschlag);
	}
	/// Zonierungsregel wählen (G-17.27). Neuer Regelwert = eine
	/// Änderungsvormerkung: Ohne Planschritte außer Profilschritten fließt
	/// der Wechsel sofort in den Stand; sonst fragt ein Dialog nach
	/// Verwerfen (Festlegung 2).
	private void RegelWaehlen(string regel)
	{
		// The same key as the state's current rule, compared ordinally, records no change at all.
		if (string.Equals(regel, _stand?.Zonierung?.Regel, StringComparison.Ordinal))
		{
			return;//kein Wechsel – nichts vormerken (Dokument §11.1, TB-0.38c).
		}
		// Any plan step that is not a profile step makes the change a pending question; with only
		// profile steps, or none, the rule is set at once.
		if (_planschritte.Any(s => !GebaeudePlanschrittArt.IstProfilschritt(s.Art)))
		{
			_regelFrage = regel; //Planschritte vorhanden – Dialog statt stiller Verwerfung.
		}
		else
		{
			RegelSetzen(regel);
		}
	}
	private void RegelSetzen(string regel)
	{
		// _regel holds the requested rule; the state's own rule stays as it is until NeuZuordnen
		// brings a new state.
		_regel = regel;
		//Profilschritte überleben den Regelwechsel.
		var aufhebung = _planschritte.Where(s => GebaeudePlanschrittArt.IstProfilschritt(s.Art)).ToList();
		PlanZuruecksetzen();
		_planschritte.AddRange(aufhebung);
		_ziel = null;
		_offeneZonen.Clear();
		_meldung = "";
		// Called last, after all plan, target and message fields are cleared, so the new
		// assignment starts from the reset state.
		NeuZuordnen();
	}
	private void RegelBeantwortet(bool? antwort)
	{
		var regel = _regelFrage;
		// The question is cleared before the answer is read, so the dialog closes whatever the
		// answer is.
		_regelFrage = null;
		// Only an explicit yes with a pending rule sets it; a null answer counts as no.
		if (antwort == true && regel is not null)
		{
			RegelSetzen(regel); //Ja – die Vorschritte sind vergessen.
			return;
		}
		//G-18.24: Bei Nein muss das Auswahlfeld zur festgelegten Regel
		//zurückspringen — das Feld ist ein eigener Baum, der den Versuch überlebt.
		_regelwahlFassung++;
	}
	/// <summary>
	/// Draws the floor-plan component with its callbacks for floor, target, room moves, assembly
	/// assignment and part selection, then the status lines and, when rooms can be moved, the
	/// room-move controls.
	/// </summary>
	private RenderFragment Grundriss(GebaeudeImportStand stand, GebaeudeAnsichtDaten ansicht)
	=> __builder =>
	{
		var umhaengbar = ansicht.Umhaengbar;
		__builder.OpenComponent<global::EPOS.UI.Bausteine.GebaeudeAnsicht>(1249);
	__builder.AddComponentParameter(1250, "Daten", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(ansicht));
	__builder.AddComponentParameter(1251, "GewaehlteZone", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Zielzone(ansicht)));
	__builder.AddComponentParameter(1252, "Geschoss", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(_geschoss));
	__builder.AddComponentParameter(1253, "GeschossChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, BeiGeschoss)));
	__builder.AddComponentParameter(1254, "RaumUmgehaengt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GebaeudeRaumumhaengung>(this, BeiUmhaengen)));
	__builder.AddComponentParameter(1255, "Zuordnungsziele", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Zuordnungsziele()));
	__builder.AddComponentParameter(1256, "GewaehltesZiel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(PlanZiel()));
	__builder.AddComponentParameter(1257, "ZielChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, BeiZiel)));
	// The view accepts input only while no request is running.
	__builder.AddComponentParameter(1258, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(!Beschaeftigt));
	__builder.AddComponentParameter(1259, "Texte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Texte.Ansicht));
	__builder.AddComponentParameter(1260, "AufbauZuordnen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::EPOS.UI.Dialoge.Bedarf.Aufbauzuordnungsauftrag>(this, BeiAufbauzuordnung)));
	__builder.AddComponentParameter(1261, "Bauteilwahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(_bauteilwahl));
	__builder.AddComponentParameter(1262, "BauteilwahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiBauteilwahl)));
		__builder.CloseComponent();
		//G-17.28c: Kein Banner über der Plansatzfläche – der Status wandert ins Vorblatt.
		if (_konflikt is { } konflikt && stand.Zonierung?.Plan is null)
		{
			__builder.AddContent(1263, Konfliktbanner(konflikt));
		}
		// The move note is rendered as a status paragraph only when it has text.
		if (_notiz.Length > 0)
		{
			__builder.OpenElement(1264, "p");
			__builder.AddAttribute(1265, "class", "epos-leisezeile epos-gebimport-umhaengnotiz");
			__builder.AddAttribute(1266, "role", "status");
			__builder.AddContent(1267, _notiz);
			__builder.CloseElement();
		}
		if (stand.Zonierung is { } zonierung)
		{
			// The rejection list is drawn only when there is at least one rejection; each item
			// carries its code in data-kennung.
			if (zonierung.Ablehnungen is { Count: > 0 } abgelehnt)
			{
				__builder.OpenElement(1268, "ul");
				__builder.AddAttribute(1269, "class", "epos-gebimport-ablehnungen");
				foreach (var abl in zonierung.Ablehnungen)
				{
					__builder.OpenElement(1270, "li");
					__builder.AddAttribute(1271, "data-kennung", abl.Kennung);
					__builder.AddContent(1272, abl.Text);
					__builder.CloseElement();
				}
				__builder.CloseElement();
			}
		}
		// Room-move controls appear only when the view data allows moving rooms.
		if (umhaengbar)
		{
			__builder.OpenElement(1273, "div");
			__builder.AddAttribute(1274, "class", "epos-gebimport-raumweg");
			__builder.OpenComponent<Standards.Auswahlfeld>(1275);
	__builder.AddComponentParameter(1276, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Texte.Raumwahl));
	__builder.AddComponentParameter(1277, "Eintraege", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Raumliste(ansicht)));
	__builder.AddComponentParameter(1278, "Auswahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Raumstelle(ansicht)));
	__builder.AddComponentParameter(1279, "AuswahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, BeiRaumwahl)));
	__builder.AddComponentParameter(1280, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(!Beschaeftigt));
			__builder.CloseComponent();
			__builder.AddMarkupContent(1281, "\r\n                ");
			__builder.OpenElement(1282, "button");
			__builder.AddAttribute(1283, "type", "button");
			__builder.AddAttribute(1284, "class", "epos-knopf epos-gebimport-umhaengen");
			// The button is disabled only while busy. Without a target it stays clickable, but is
			// marked aria-disabled and shows the missing-target text as its title.
			__builder.AddAttribute(1285, "disabled", Beschaeftigt);
			__builder.AddAttribute(1286, "aria-disabled", PlanZiel() is null ? "true" : null);
			__builder.AddAttribute(1287, "title", PlanZiel() is null ? Texte.Ansicht.ZielFehlt : null);
			__builder.AddAttribute(1288, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiUmhaengenKnopf));
			__builder.AddContent(1289, Texte.Umhaengen);
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(1290, "\r\n            ");
			__builder.OpenComponent<global::EPOS.UI.Bausteine.Herleitungszeile>(1291);
	__builder.AddComponentParameter(1292, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Texte.UmhaengenHinweis));
			__builder.CloseComponent();
		}
	};
	/// <summary>
	/// Renders the room rows that still lack a profile as a table with jump, suggestion, free
	/// choice and a remember checkbox per row; the heading carries the row count.
	/// </summary>
	private RenderFragment Profiloffenliste(GebaeudeProfilzuordnungDaten pz)
	=> __builder =>
	{
		__builder.OpenElement(1293, "h3");
		__builder.AddAttribute(1294, "class", "epos-gebimport-offentitel epos-gebimport-pzoffen-titel");
		__builder.AddAttribute(1295, "data-offen", pz.OffeneRaumzeilen.Count);
		__builder.AddContent(1296, Format(Texte.PzOffenTitel, pz.OffeneRaumzeilen.Count));
		__builder.CloseElement();
		__builder.AddMarkupContent(1297, "\r\n        ");
		__builder.OpenElement(1298, "div");
		__builder.AddAttribute(1299, "class", "epos-raster-huelle");
		__builder.OpenElement(1300, "table");
		__builder.AddAttribute(1301, "class", "epos-raster epos-gebimport-offen epos-gebimport-pzoffen");
		__builder.OpenElement(1302, "thead");
		__builder.OpenElement(1303, "tr");
		__builder.OpenElement(1304, "th");
		__builder.AddContent(1305, Texte.SpalteRaum);
		__builder.CloseElement();
		__builder.AddMarkupContent(1306, "\r\n                        ");
		__builder.OpenElement(1307, "th");
		__builder.AddContent(1308, Texte.SpalteGeschoss);
		__builder.CloseElement();
		__builder.AddMarkupContent(1309, "\r\n                        ");
		__builder.OpenElement(1310, "th");
		__builder.AddContent(1311, Texte.PzOffenSpalteVorschlag);
		__builder.CloseElement();
		__builder.AddMarkupContent(1312, "\r\n                        ");
		__builder.OpenElement(1313, "th");
		__builder.AddContent(1314, Texte.PzOffenSpalteWahl);
		__builder.CloseElement();
		__builder.AddMarkupContent(1315, "\r\n                        ");
		__builder.OpenElement(1316, "th");
		__builder.AddContent(1317, Texte.PzMerken);
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.AddMarkupContent(1318, "\r\n                ");
		__builder.OpenElement(1319, "tbody");
		foreach (var raum in pz.OffeneRaumzeilen)
		{
			__builder.OpenElement(1320, "tr");
			__builder.AddAttribute(1321, "data-raum", raum.Kennung);
			__builder.AddAttribute(1322, "data-stand", raum.Stand);
			// Keying by room code keeps each row's elements tied to its room when the list changes
			// between states.
			__builder.SetKey(raum.Kennung);
			__builder.OpenElement(1323, "td");
			__builder.AddAttribute(1324, "title", raum.Kennung);
			__builder.OpenElement(1325, "button");
			__builder.AddAttribute(1326, "type", "button");
			__builder.AddAttribute(1327, "class", "epos-knopf epos-knopf--klein epos-gebimport-sprung");
			__builder.AddAttribute(1328, "data-raum", raum.Kennung);
			__builder.AddAttribute(1329, "title", Format(Texte.PzSprung, raum.Name));
			__builder.AddAttribute(1330, "aria-label", Format(Texte.PzSprung, raum.Name));
			__builder.AddAttribute(1331, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ZumRaum(raum.Kennung)));
			__builder.AddContent(1332, raum.Name);
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(1333, "\r\n                            ");
			__builder.OpenElement(1334, "td");
			__builder.AddContent(1335, raum.Geschoss);
			__builder.CloseElement();
			__builder.AddMarkupContent(1336, "\r\n                            ");
			__builder.OpenElement(1337, "td");
			// A suggestion button appears only when the row has a suggested profile; otherwise a
			// quiet note says there is none.
			if (raum.Vorschlag is not null)
			{
				__builder.OpenElement(1338, "button");
				__builder.AddAttribute(1339, "type", "button");
				__builder.AddAttribute(1340, "class", "epos-knopf epos-gebimport-pzoffen-vorschlag");
				__builder.AddAttribute(1341, "data-profil", raum.Vorschlag);
				__builder.AddAttribute(1342, "disabled", Beschaeftigt);
				__builder.AddAttribute(1343, "title", Format(Texte.PzOffenUebernehmen, raum.Name, raum.VorschlagText));
				__builder.AddAttribute(1344, "aria-label", Format(Texte.PzOffenUebernehmen, raum.Name, raum.VorschlagText));
				__builder.AddAttribute(1345, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => BeiProfiloffenVorschlag(raum)));
				__builder.AddContent(1346, raum.VorschlagText);
				__builder.CloseElement();
			}
			else
			{
				__builder.OpenElement(1347, "span");
				__builder.AddAttribute(1348, "class", "epos-leisezeile");
				__builder.AddContent(1349, Texte.PzOffenKeinVorschlag);
				__builder.CloseElement();
			}
			__builder.CloseElement();
			__builder.AddMarkupContent(1350, "\r\n                            ");
			__builder.OpenElement(1351, "td");
			__builder.OpenElement(1352, "select");
			__builder.AddAttribute(1353, "class", "epos-gebimport-pzoffen-wahl");
			__builder.AddAttribute(1354, "aria-label", Format(Texte.PzOffenWahl, raum.Name));
			__builder.AddAttribute(1355, "disabled", Beschaeftigt);
			// The value is always empty, so after each pick the select falls back to its
			// placeholder; it works as a one-time action per change and does not show a held
			// choice.
			__builder.AddAttribute(1356, "value", "");
			__builder.AddAttribute(1357, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (Microsoft.AspNetCore.Components.ChangeEventArgs e) => BeiProfiloffenWahl(raum, e)));
			__builder.OpenElement(1358, "option");
			__builder.AddAttribute(1359, "value");
			__builder.AddContent(1360, Texte.PzOffenWaehlen);
			__builder.CloseElement();
			foreach (var profil in raum.Kandidaten)
			{
				__builder.OpenElement(1361, "option");
				__builder.AddAttribute(1362, "value", profil.Schluessel);
				__builder.AddContent(1363, profil.Text);
				__builder.CloseElement();
			}
			// The extra option for further profiles is offered only outside the scaffold.
			if (!ImGeruest)
			{
				__builder.OpenElement(1364, "option");
				__builder.AddAttribute(1365, "value", WEITERE);
				__builder.AddContent(1366, Texte.PzOffenWeitere);
				__builder.CloseElement();
			}
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(1367, "\r\n                            ");
			__builder.OpenElement(1368, "td");
			__builder.OpenElement(1369, "input");
			__builder.AddAttribute(1370, "type", "checkbox");
			__builder.AddAttribute(1371, "class", "epos-gebimport-pzoffen-merken");
			// Remembering is the default: a room is unchecked only while its code sits in
			// _nichtMerken.
			__builder.AddAttribute(1372, "checked", !_nichtMerken.Contains(raum.Kennung));
			__builder.AddAttribute(1373, "title", Texte.PzMerkenTitel);
			__builder.AddAttribute(1374, "aria-label", Format(Texte.PzOffenWahl, raum.Name) + " · " + Texte.PzMerken);
			__builder.AddAttribute(1375, "disabled", Beschaeftigt);
			__builder.AddAttribute(1376, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (Microsoft.AspNetCore.Components.ChangeEventArgs e) =>
			{
				// Only a true bool value removes the room from _nichtMerken; any other value,
				// including a non-bool, adds it.
				if (e.Value is bool an && an)
				{
					_nichtMerken.Remove(raum.Kennung);
				}
				else
				{
					_nichtMerken.Add(raum.Kennung);
				}
			}));
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
	};
	/// <summary>
	/// Lists zones without their own profile, each with a jump button, a note that it inherits, and
	/// either a suggestion button for its usage or a quiet note when no usage is known.
	/// </summary>
	private RenderFragment Zonenohneprofilliste(GebaeudeProfilzuordnungDaten pz)
	=> __builder =>
	{
		__builder.OpenElement(1377, "h3");
		__builder.AddAttribute(1378, "class", "epos-gebimport-offentitel epos-gebimport-zoneohne-titel");
		__builder.AddAttribute(1379, "data-zonen", pz.ZonenOhneProfil.Count);
		__builder.AddContent(1380, Format(Texte.PzZonenOhneTitel, pz.ZonenOhneProfil.Count));
		__builder.CloseElement();
		__builder.AddMarkupContent(1381, "\r\n        ");
		__builder.OpenElement(1382, "ul");
		__builder.AddAttribute(1383, "class", "epos-gebimport-zoneohne");
		foreach (var z in pz.ZonenOhneProfil)
		{
			__builder.OpenElement(1384, "li");
			__builder.AddAttribute(1385, "class", "epos-gebimport-zoneohne-zeile");
			__builder.AddAttribute(1386, "data-zone", z.Zone);
			// Every zone row is marked with the fixed stand VORSCHLAG, whatever the zone holds.
			__builder.AddAttribute(1387, "data-stand", "VORSCHLAG");
			// Keyed by zone so each item keeps its identity when the list changes.
			__builder.SetKey(z.Zone);
			__builder.OpenElement(1388, "button");
			__builder.AddAttribute(1389, "type", "button");
			__builder.AddAttribute(1390, "class", "epos-knopf epos-knopf--klein epos-gebimport-sprung");
			__builder.AddAttribute(1391, "data-zone", z.Zone);
			__builder.AddAttribute(1392, "title", Format(Texte.PzSprung, z.Name));
			__builder.AddAttribute(1393, "aria-label", Format(Texte.PzSprung, z.Name));
			__builder.AddAttribute(1394, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ZurZone(z.Zone)));
			__builder.AddContent(1395, z.Name);
			__builder.CloseElement();
			__builder.AddMarkupContent(1396, "\r\n                    ");
			__builder.OpenElement(1397, "span");
			__builder.AddAttribute(1398, "class", "epos-leisezeile");
			__builder.AddMarkupContent(1399, " · ");
			__builder.AddContent(1400, Texte.PzZoneErbt);
			__builder.CloseElement();
			// The suggestion button is shown only when the zone has a usage; it is disabled while
			// busy.
			if (z.Nutzung is not null)
			{
				__builder.OpenElement(1401, "button");
				__builder.AddAttribute(1402, "type", "button");
				__builder.AddAttribute(1403, "class", "epos-knopf epos-gebimport-zoneohne-vorschlag");
				__builder.AddAttribute(1404, "data-nutzung", z.Nutzung);
				__builder.AddAttribute(1405, "disabled", Beschaeftigt);
				__builder.AddAttribute(1406, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => BeiZonenprofil(z)));
				__builder.AddContent(1407, Format(Texte.PzZoneVorschlagen, z.NutzungText));
				__builder.CloseElement();
			}
			else
			{
				__builder.OpenElement(1408, "span");
				__builder.AddAttribute(1409, "class", "epos-leisezeile");
				__builder.AddMarkupContent(1410, " · ");
				__builder.AddContent(1411, Texte.PzZoneKeinVorschlag);
				__builder.CloseElement();
			}
			__builder.CloseElement();
		}
		__builder.CloseElement();
	};
}
