/*
 * Entry points read a catalogue source folder and either preview or apply the import: Vorschau
 * plans against stored data read inside a transaction that is rolled back, while Uebernehmen plans
 * and writes in one transaction. Planen turns the CSV tables into Satz records for materials,
 * build-ups, sections and layers, recognises stored records by identifier, name and values, and
 * then calls the section check, the Staffel planning and the change count before marking build-ups
 * unsuitable for simulation and filling statistics. The same part holds the constants and lookup
 * tables for group codes, material classes and source columns, the λ and cp plausibility rules,
 * the Satz and Plan data types and the tolerance comparison used for material values.
 */
namespace WindowsFormsApplication1 {
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Übernimmt einen Hottgenroth-Bauteilkatalog in die EPOS-Stammdaten.
/// Ausgabe sind Zeilen in Tab_Baustoff_STAMM, Tab_Bauteilaufbau_STAMM,
/// Tab_Bauteilschicht_STAMM und Tab_Bauteilabschnitt_STAMM.
/// </summary>
/// <remarks>
/// Der Import ist idempotent. Wiedererkannt wird über die Quellkennung, also die GUID im
/// Katalog. Eine neue Fassung aktualisiert vorhandene Importsätze und legt nur Neues an.
/// Sätze anderer Herkunft werden nur in leeren Feldern ergänzt.
/// </remarks>
public static partial class BauteilkatalogImport {
	/// <summary>
	/// Start of every source text; QuelleAus appends the data stand.
	/// </summary>
	public const string QUELLE_PRAEFIX = "Hottgenroth-Katalog";

	/// <summary>
	/// Toleranzen für den Vergleich gleichnamiger Baustoffe derselben Gruppe.
	/// Kleine Abweichungen von λ, ρ und c sind keine Unterschiede.
	/// </summary>
	public const double TOL_LAMBDA = 0.02;
	/// <summary>
	/// Relative tolerances for Nah; e.g. λ 0.035 and 0.0357 differ by 0.0007, within 0.02 × 0.0357
	/// = 0.000714.
	/// </summary>
	public const double TOL_RHO = 0.05;
	/// <summary>
	/// Also used by Richtungsprobe as the allowed deviation of the U ratio from 1.
	/// </summary>
	public const double TOL_CP = 0.1;

	/// <summary>Wärmekapazitäten bis zu diesem Wert gelten als kJ/(kg·K).</summary>
	public const double CP_KJ_GRENZE = 10d;
	/// <summary>
	/// Above this λ a value is checked for metal or scale error; e.g. a cp of 0.88 is read as kJ
	/// and becomes 880.
	/// </summary>
	public const double LAMBDA_METALL_GRENZE = 10d;
	public const double RHO_METALL_MIN = 2500d;
	public const double LAMBDA_SKALENFEHLER_MIN = 60d;
	public const double LAMBDA_SKALENFAKTOR = 1000d;
	public const double LAMBDA_SKALIERT_MIN = 0.02;
	public const double LAMBDA_SKALIERT_MAX = 0.5;
	/// <summary>
	/// Surface resistances used when a build-up gives none.
	/// </summary>
	public const double RSI_VORGABE = 0.13;
	public const double RSE_VORGABE = 0.04;
	/// <summary>
	/// Basis group code that marks a build-up as Luftdurchlass.
	/// </summary>
	public const int CODE_LUFTDURCHLASS = 19;
	public const string KLASSE_HAUSTECHNIK = "HAUSTECHNIK";
	/// <summary>
	/// Aktion values: insert, full update, or fill only empty fields of a foreign-origin record.
	/// </summary>
	internal const string NEU = "NEU";
	internal const string AKTUALISIEREN = "AKTUALISIEREN";
	internal const string ERGAENZEN = "ERGAENZEN";
	/// <summary>
	/// Absolute and relative thickness tolerances for levelling sections.
	/// </summary>
	internal const double DICKE_TOLERANZ_M = 0.001;
	internal const double DICKE_TOLERANZ_ANTEIL = 0.01;
	/// <summary>
	/// Epsilon for boundary grouping and layer comparison.
	/// </summary>
	const double GRENZE_GLEICH = 1e-9;
	/// <summary>
	/// Relative U change above which a re-import counts as changed.
	/// </summary>
	internal const double WIEDERIMPORT_U_SCHWELLE = 0.01;
	internal const string PROT_G_OHNE_WERT = "Aufbau: g ≤ 0 als „kein Wert“ gelesen";
	/// <summary>
	/// Source value marking the alternate-name row that holds the generated name.
	/// </summary>
	public const string QUELLE_NAME_ERZEUGT = "EPOS-Plan, neutraler Name";

	public static string GRUND_LAMBDA => MyResource.Resource.BKIZ_GRUND_LAMBDA;

	public static string KlasseHaustechnik(bool baustoff) {
		return KLASSE_HAUSTECHNIK;
	}

	public static (string gruppe, string klasse, bool haustechnik) GliederungAusCode(int? code, string schluessel, out bool gedeutet) {
		// gedeutet stays true unless a nonzero code is missing from the mapping.
		gedeutet = true;
		// Haustechnik codes override name and mapping.
		if (code.HasValue && HAUSTECHNIK_CODES.Contains(code.Value)) {
			return ("SONSTIGE", KlasseHaustechnik(true), true);
		}
		var gruppe = "SONSTIGE";
		// A missing or zero code keeps SONSTIGE without counting as unknown.
		if (code.HasValue && code.Value != 0) {
			if (STOFFGRUPPE_AUS_CODE.TryGetValue(code.Value, out var camel)) {
				gruppe = camel;
			} else {
				// Unbekannter Code: die Vorschau meldet ihn.
				gedeutet = false;
			}
		}
		// The class from the name counts only if it belongs to the group.
		var klasse = KlasseAusName(schluessel, gruppe);
		// Passen Code und Name nicht zusammen, die Nachbargruppen des Codes probieren
		// und bei einem Treffer deren Gruppe übernehmen.
		if (klasse == null && code.HasValue && NACHBARGRUPPEN_AUS_CODE.TryGetValue(code.Value, out var nach)) {
			// E.g. code 3 with a name containing "mineralwolle" finds no class under PLATTEN; if
			// MINERALWOLLE belongs to DAEMMSTOFFE, class and that group are taken.
			foreach (var n in nach) {
				klasse = KlasseAusName(schluessel, n);
				if (klasse != null) {
					gruppe = n;
					break;
				}
			}
		}
		return (gruppe, klasse, false);
	}

	/// <summary>
	/// λ-Plausibilität: über der Metallgrenze bei hoher Rohdichte ein Metall, sonst ein um den
	/// Tausendfaktor verschobener Wert, wenn er danach im Dämmstoffbereich liegt, sonst abgelehnt.
	/// </summary>
	public static (double? lambda, LambdaBefund befund) LambdaPruefen(double? lambda, double? rho) {
		// Values up to the metal limit, and missing values, pass unchanged.
		if (!(lambda > LAMBDA_METALL_GRENZE)) {
			return (lambda, LambdaBefund.Gueltig);
		}
		// A missing density never counts as metal.
		if (rho >= RHO_METALL_MIN) {
			return (lambda, LambdaBefund.Metall);
		}
		var skaliert = lambda.Value / LAMBDA_SKALENFAKTOR;
		// E.g. 80 at low density becomes 0.08; 40 is not above 60, so it is rejected, as is any
		// value outside 0.02 to 0.5 after dividing.
		if (lambda.Value > LAMBDA_SKALENFEHLER_MIN && skaliert >= LAMBDA_SKALIERT_MIN && skaliert <= LAMBDA_SKALIERT_MAX) {
			return (skaliert, LambdaBefund.Skaliert);
		}
		return (null, LambdaBefund.Abgelehnt);
	}

	/// <summary>Bauteilart aus GroupType und SubType des Basisauszugs, dazu ob der Code bekannt ist.</summary>
	public static (string bauteilart, bool gedeutet) BauteilartAusBasis(int? gruppe, int? untertyp) {
		switch (gruppe) {
			case 1:
				// A missing subtype counts as 0; only subtype 2 gives INNENWAND.
				return (untertyp.GetValueOrDefault() == 2 ? "INNENWAND" : "AUSSENWAND", true);
			case 2:
				return ("TUER", true);
			case 3:
				return ("FENSTER", true);
			case 4:
				return ("DECKE", true);
			case 5:
				return ("DACH", true);
			case 15:
			case 16:
				// These codes are only understood with subtype 0.
				return untertyp.GetValueOrDefault() == 0 ? ("AUSSENWAND", true) : ("SONSTIGES", false);
			case 14:
			case 17:
			case 19:
			case 29:
			case 30:
				return ("SONSTIGES", true);
			default:
				// Unknown or missing group codes give SONSTIGES with gedeutet false.
				return ("SONSTIGES", false);
		}
	}

	/// <summary>Stoffgruppenbezeichnung des Katalogs zur numerischen „GroupType“-Kennung.</summary>
	public static readonly IReadOnlyDictionary<int, string> STOFFGRUPPE_AUS_CODE = new Dictionary<int, string> {
		[1] = "PUTZE",
		[2] = "BETON",
		[3] = "PLATTEN",
		[4] = "MAUERWERK",
		[5] = "DAEMMSTOFFE",
		[6] = "HOLZ",
		[7] = "ABDICHTUNGEN",
		[8] = "SONSTIGE",
	};

	/// <summary>Stoffgruppen, unter denen eine vom Namen bestätigte Baustoffklasse auch liegen kann.</summary>
	public static readonly IReadOnlyDictionary<int, string[]> NACHBARGRUPPEN_AUS_CODE = new Dictionary<int, string[]> {
		[1] = new[] { "ESTRICHE" },
		[3] = new[] { "DAEMMSTOFFE" },
		[7] = new[] { "BODENBELAEGE" },
		[8] = new[] { "METALLE", "ERDREICH" },
	};

	/// <summary>
	/// Codes in this set make materials and build-ups Haustechnik; codes in STOFFGRUPPE_AUS_CODE
	/// give a group, and NACHBARGRUPPEN_AUS_CODE lists groups tried when the name's class does not
	/// fit the code's group.
	/// </summary>
	public static readonly IReadOnlyCollection<int> HAUSTECHNIK_CODES = new HashSet<int> {
		14, 19, 29, 30,
	};

	/// <summary>
	/// Baustoffklasse je Name. Der erste Treffer entscheidet; passt seine Gruppe nicht, bleibt
	/// die Klasse offen. Reihenfolge spezifisch vor allgemein: „porenbeton“ vor „beton“,
	/// „holzfaser“ vor „holz“. Schlüssel bis vier Zeichen treffen nur ganze Wörter.
	/// </summary>
	public static readonly IReadOnlyList<(string frag, string klasse)> KLASSE_AUS_NAME = new[] {
			("stahlbeton", "STAHLBETON"),
			("porenbeton", "PORENBETON"),
			("leichtbeton", "LEICHTBETON"),
			("kalksand", "KALKSANDSTEIN"),
			("ziegel", "ZIEGEL"),
			("naturstein", "NATURSTEIN"),
			("sandstein", "NATURSTEIN"),
			("beton", "NORMALBETON"),
			("zementestrich", "ZEMENTESTRICH"),
			("anhydrit", "CALCIUMSULFATESTRICH"),
			("calciumsulfat", "CALCIUMSULFATESTRICH"),
			("gussasphalt", "GUSSASPHALT"),
			("trockenestrich", "TROCKENESTRICH"),
			("kalkputz", "KALKPUTZ"),
			("kalkzementputz", "ZEMENTPUTZ"),
			("zementputz", "ZEMENTPUTZ"),
			("gipsputz", "GIPSPUTZ"),
			("lehmputz", "LEHMPUTZ"),
			("daemmputz", "DAEMMPUTZ"),
			("moertel", "MOERTEL"),
			("mineralwolle", "MINERALWOLLE"),
			("steinwolle", "MINERALWOLLE"),
			("glaswolle", "MINERALWOLLE"),
			("polystyrol", "POLYSTYROL"),
			("eps", "POLYSTYROL"),
			("xps", "POLYSTYROL"),
			("polyurethan", "POLYURETHAN"),
			("pur", "POLYURETHAN"),
			("pir", "POLYURETHAN"),
			("holzfaser", "HOLZFASER"),
			("hanf", "NATURFASER"),
			("flachs", "NATURFASER"),
			("zellulose", "NATURFASER"),
			("schaumglas", "SCHAUMGLAS"),
			("vakuum", "VAKUUMDAEMMUNG"),
			("spanplatte", "HOLZWERKSTOFF"),
			("osb", "HOLZWERKSTOFF"),
			("sperrholz", "HOLZWERKSTOFF"),
			("holzwerkstoff", "HOLZWERKSTOFF"),
			// Holz nach „holzfaser" prüfen, sonst wird Holzfaser dort abgefangen.
			("holz", "VOLLHOLZ"),
			("gipskarton", "GIPSPLATTE"),
			("gipsfaser", "GIPSPLATTE"),
			("zementplatte", "ZEMENTPLATTE"),
			("fliese", "KERAMIK"),
			("keramik", "KERAMIK"),
			("parkett", "PARKETT"),
			("teppich", "TEXTILBELAG"),
			("linoleum", "KUNSTSTOFFBELAG"),
			("pvc", "KUNSTSTOFFBELAG"),
			("bitumen", "BITUMEN"),
			("dampfbremse", "DAMPFBREMSE"),
			("dampfsperre", "DAMPFBREMSE"),
			("stahl", "STAHL"),
			("aluminium", "ALUMINIUM"),
			("kupfer", "KUPFER"),
			("glas", "GLAS"),
			// Kies und Sand teilen sich die nichtbindige Erdreichklasse.
			("kies", "NICHTBINDIG"),
			("sand", "NICHTBINDIG"),
			("lehm", "BINDIG"),
			("ton", "BINDIG"),
			("fels", "FELS"),
			("luft", "LUFT"),
	};

	public static string KlasseAusName(string schluessel, string gruppe) {
		// Empty keys have no class.
		if (string.IsNullOrEmpty(schluessel)) {
			return null;
		}
		// Splitting on single blanks gives the words for the whole-word test.
		var woerter = schluessel.Split(' ');
		foreach (var (frag, klasse) in KLASSE_AUS_NAME) {
			// Fragments of up to four characters must equal a word, longer ones may occur
			// anywhere; so "ton" does not hit "beton", while "beton c25" hits "beton". Matching is
			// ordinal, so the key must use the fragments' lower-case spelling.
			if (frag.Length <= 4 ? woerter.Contains(frag) : schluessel.Contains(frag)) {
				// The first hit decides even when its group does not fit; e.g. "porenbeton" is
				// listed before "beton", so the specific class wins.
				return Bauteilkatalog.GruppeDerBaustoffklasse(klasse) == gruppe ? klasse : null;
			}
		}
		return null;
	}

	/// <summary>Wärmekapazität in J/(kg·K); kleine Werte gelten als kJ und werden umgerechnet.</summary>
	public static double? CpNormieren(double? c) {
		// Missing, zero or negative capacities give null.
		if (!c.HasValue || c.Value <= 0) {
			return null;
		}
		return c.Value <= CP_KJ_GRENZE ? c.Value * 1000 : c.Value;
	}

	internal static string QuelleAus(DateTime? stand) {
		if (!stand.HasValue) {
			return QUELLE_PRAEFIX;
		}
		// Data stand formatted as year-month with invariant culture.
		return QUELLE_PRAEFIX + ", Datenstand " + stand.Value.ToString("yyyy-MM", CultureInfo.InvariantCulture);
	}

	// ================================================================================
	//  Spalten
	// ================================================================================

	internal static readonly (string satz, string quelle, Art art)[] BAUSTOFF_FELDER = {
		("Langtext", "LongDesc", Art.Text),
		("Infotext", "InfoDesc", Art.Text),
		("Lambda_Bemessung", "DesignValueThermalConductivity", Art.Zahl),
		("Mue_Min", "LowerDiffusionResistanceCoefficient", Art.Zahl),
		("Mue_Max", "UpperDiffusionResistanceCoefficient", Art.Zahl),
		("Baustoffart_Code", "MaterialType", Art.Ganz),
		("Oberflaechenart_Code", "MaterialSurfaceType", Art.Ganz),
		("Dampfdicht", "IsVapourDiffusionTight", Art.Schalter),
		("Waermereflektierend", "IsHeatReflective", Art.Schalter),
		("Kapillaraktiv", "IsCapillary", Art.Schalter),
		("Feuchtegehalt", "MoistureContent", Art.Zahl),
		("Temperatur_Max", "TemperatureMax", Art.Zahl),
		("Rauheit", "Roughness", Art.Zahl),
		("Laengenausdehnung", "LinearExtensionCoefficient", Art.Zahl),
		("OI3_AP", "OI3AP", Art.Zahl),
		("OI3_PEI", "OI3PEI", Art.Zahl),
		("OI3_GWP", "OI3GWP", Art.Zahl),
	};

	/// <summary>
	/// Target column, source column and reading kind for build-ups, read by Felder like the
	/// material and layer lists.
	/// </summary>
	internal static readonly (string satz, string quelle, Art art)[] AUFBAU_FELDER = {
		("Infotext", "InfoDesc", Art.Text),
		("Dicke_Quelle", "Thickness", Art.Zahl),
		("U_Quelle", "UValue", Art.Zahl),
		("R_Quelle", "RValue", Art.Zahl),
		("Rsi", "InternalCoefficientOfHeatTransfer", Art.Zahl),
		("Rse", "ExternalCoefficientOfHeatTransfer", Art.Zahl),
		("Hinterlueftet", "IsVentilated", Art.Schalter),
		("Rahmenanteil", "FractionOfFrame", Art.Prozent),
		("g_Wert", "GValue", Art.Zahl),
		("Ug", "GlazingUValue", Art.Zahl),
		("Uf", "FrameUValue", Art.Zahl),
		("Rahmenbreite", "FrameWidth", Art.Zahl),
		("Verschattungsfaktor", "ShadingCoefficient", Art.Zahl),
		("Psi_Gesamt", "PsiValue", Art.Zahl),
		("Psi_System", "PsiSystemValue", Art.Zahl),
		("Psi_Geometrie", "PsiGeometryValue", Art.Zahl),
		("OI3_Rahmen_AP", "FrameOI3AP", Art.Zahl),
		("OI3_Rahmen_PEI", "FrameOI3PEI", Art.Zahl),
		("OI3_Rahmen_GWP", "FrameOI3GWP", Art.Zahl),
	};

	internal static readonly (string satz, string quelle, Art art)[] SCHICHT_FELDER = {
		("Langtext", "LongDesc", Art.Text),
		("Schichtart_Code", "LayerType", Art.Ganz),
		("Estrichart_Code", "ScreedType", Art.Ganz),
		("Belueftungsart_Code", "VentilatedType", Art.Ganz),
		("Dickenart_Code", "ThicknessType", Art.Ganz),
		("R_Quelle", "RValue", Art.Zahl),
		("Emissionsgrad", "Emissivity", Art.Zahl),
		("Mue_Min", "LowerDiffusionResistanceCoefficient", Art.Zahl),
		("Mue_Max", "UpperDiffusionResistanceCoefficient", Art.Zahl),
		("Lambda_Bemessung", "DesignValueThermalConductivity", Art.Zahl),
		("Rsi", "InternalCoefficientOfHeatTransfer", Art.Zahl),
		("Rse", "ExternalCoefficientOfHeatTransfer", Art.Zahl),
		("Rauheit", "Roughness", Art.Zahl),
		("Elastizitaet", "ElasticConstant", Art.Zahl),
		("Laengenausdehnung", "LinearExtensionCoefficient", Art.Zahl),
		("Hinterlueftet", "IsVentilated", Art.Schalter),
		("Kapillaraktiv", "IsCapillary", Art.Schalter),
		("Dampfdicht", "IsVapourDiffusionTight", Art.Schalter),
		("Feuchtegehalt", "MoistureContent", Art.Zahl),
		("OI3_AP", "OI3AP", Art.Zahl),
		("OI3_PEI", "OI3PEI", Art.Zahl),
		("OI3_GWP", "OI3GWP", Art.Zahl),
		("EN6946_Balkenbreite", "EN6946BeamWidth", Art.Zahl),
		("EN6946_Gefachbreite", "EN6946GapWidth", Art.Zahl),
		("EN6946_Versatz", "EN6946OffsetWidth", Art.Zahl),
		("EN6946_Drehung", "EN6946Rotation", Art.Zahl),
	};

	// ================================================================================
	//  Vorschau ohne Schreiben
	// ================================================================================

	/// <summary>Vorschau aus der Datenbank am Stammort: bestehende Satzarten lesen, dann planen.</summary>
	public static BauteilkatalogVorschau Vorschau(string pfad) {
		var sw = System.Diagnostics.Stopwatch.StartNew();
		var q = BauteilkatalogQuelle.Lesen(pfad);
		BauteilkatalogStand stand = null;
		if (q.Abgelehnt == null) {
			// The stand is read in a transaction that is rolled back, so the preview writes
			// nothing.
			using (var v = DataRepository.Vorgang()) {
				stand = StandLesen(v);
				v.Rollback();
			}
		}
		var p = Planen(q, stand);
		if (q.Abgelehnt == null) {
			// Only the preview compares re-imported split build-ups with the stored models.
			WiederimportVergleichen(p, id => new BauteilaufbauCtrl().LesenKatalogsatz((int)id));
		}
		p.Vorschau.DauerMs = sw.ElapsedMilliseconds;
		return p.Vorschau;
	}

	/// <summary>Liest, plant und schreibt in einem Vorgang; bei einem Fehler wird zurückgerollt.</summary>
	public static BauteilkatalogVorschau Uebernehmen(string pfad) {
		var sw = System.Diagnostics.Stopwatch.StartNew();
		var q = BauteilkatalogQuelle.Lesen(pfad);
		// A rejected source is planned without stored data, which returns only folder and reason.
		if (q.Abgelehnt != null) {
			return Planen(q, null).Vorschau;
		}
		BauteilkatalogVorschau vorschau;
		using (var v = DataRepository.Vorgang()) {
			// Stand reading and planning run outside the try, so their exceptions propagate
			// instead of being stored in Fehler.
			var plan = Planen(q, StandLesen(v));
			vorschau = plan.Vorschau;
			try {
				Schreiben(v, plan);
				v.Commit();
				vorschau.Geschrieben = true;
			} catch (Exception ex) {
				// Any write error rolls back the whole import and keeps only the message.
				v.Rollback();
				vorschau.Fehler = ex.Message;
			}
		}
		vorschau.DauerMs = sw.ElapsedMilliseconds;
		return vorschau;
	}

	// ================================================================================
	//  Planen
	// ================================================================================

	internal static Plan Planen(BauteilkatalogQuelle q, BauteilkatalogStand stand) {
		var sammler = new Sammler();
		var plan = new Plan();
		var vorschau = plan.Vorschau;
		vorschau.Ordner = q.Ordner ?? "";
		vorschau.UnterordnerExport = q.AusUnterordnerExport;
		// A rejected source returns an empty plan with folder and reason only.
		if (q.Abgelehnt != null) {
			vorschau.Abgelehnt = q.Abgelehnt;
			return plan;
		}
		vorschau.Protokoll.AddRange(q.Hinweise);
		// Without stored data every record is planned as new.
		stand ??= new BauteilkatalogStand();
		var baustoffe = q.Tabelle("Baustoffe.csv");
		var aufbauten = q.Tabelle("Aufbauten.csv");
		var schichten = q.Tabelle("Schichten.csv");
		var abschnitte = q.Tabelle("Schichten_Abschnitte.csv");
		// Window and section tables may be absent and are checked for null later.
		var fenster = q.Tabelle("Fenster.csv");
		var basis = q.Tabelle("Basis_Auszug.csv");

		// Datenstand: jüngste Bearbeitung oder Anlage ab 1990
		DateTime? datenstand = null;
		foreach (var t in new[] { baustoffe, aufbauten, schichten }) {
			foreach (var z in t.Zeilen) {
				var d = t.Datum(z, "StampEdit") ?? t.Datum(z, "StampCreate");
				// Latest edit date, else creation date, from a lower year onward; without any, the
				// source text has no data stand.
				if (d.HasValue && d.Value.Year >= 1990 && (!datenstand.HasValue || d.Value > datenstand.Value)) {
					datenstand = d;
				}
			}
		}
		vorschau.Quelle = QuelleAus(datenstand);
		vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_QUELLE, vorschau.Quelle));
		sammler.Zaehler = new Dictionary<string, int>(StringComparer.Ordinal);

		// Basisauszug: Typ je Basis und Häufigkeit der Gruppencodes je Baustoff
		var basisTyp = new Dictionary<string, (int? gruppe, int? untertyp)>(StringComparer.Ordinal);
		// Per material, how often each basis group code occurs.
		var basisGruppen = new Dictionary<string, Dictionary<int, int>>(StringComparer.Ordinal);
		foreach (var z in basis.Zeilen) {
			var id = basis.Kennung(z, "UId");
			var gruppe = basis.Ganz(z, "GroupType");
			var material = basis.Kennung(z, "MaterialUId");
			if (id != null) {
				// For the same basis UId, the last row wins.
				basisTyp[id] = (gruppe, basis.Ganz(z, "SubType"));
			}
			if (material != null && gruppe.HasValue) {
				if (!basisGruppen.TryGetValue(material, out var anzahl)) {
					basisGruppen[material] = anzahl = new Dictionary<int, int>();
				}
				anzahl[gruppe.Value] = anzahl.TryGetValue(gruppe.Value, out var n) ? n + 1 : 1;
			}
		}

		// Verweise für die Zuordnung der Teilkataloge
		sammler.Ziele = new Dictionary<string, List<string>>(StringComparer.Ordinal);
		// Materials and build-ups refer to themselves; basis rows link to build-ups and materials,
		// which lets sub-catalogues flow along these references.
		foreach (var z in baustoffe.Zeilen) {
			var id = baustoffe.Kennung(z, "UId");
			sammler.Verweis(id, id);
		}
		foreach (var z in aufbauten.Zeilen) {
			var id = aufbauten.Kennung(z, "UId");
			sammler.Verweis(id, id);
			sammler.Verweis(aufbauten.Kennung(z, "BasisUId"), id);
		}
		foreach (var z in basis.Zeilen) {
			sammler.Verweis(basis.Kennung(z, "UId"), basis.Kennung(z, "MaterialUId"));
		}
		var teil = BauteilkatalogTeilkataloge.Zuordnen(q, sammler.Ziele, vorschau.Protokoll);
		sammler.Teil = teil.Saetze;
		vorschau.TeilkatalogeInQuelle = teil.InQuelle;
		vorschau.TeilkatalogeAusZuordnung = teil.AusZuordnung;

		// Baustoffe
		var kennungen = new HashSet<string>(StringComparer.Ordinal);
		var nachName = new Dictionary<(string, string), List<Satz>>();
		// Counts materials whose basis rows disagree about the group code.
		int widersprueche = 0;
		foreach (var z in baustoffe.Zeilen) {
			var kennung = baustoffe.Kennung(z, "UId");
			if (kennung == null) {
				vorschau.Baustoffe.Ablehnen(MyResource.Resource.BKIZ_ABL_OHNE_KENNUNG);
				continue;
			}
			// A repeated identifier is rejected after its first row.
			if (!kennungen.Add(kennung)) {
				vorschau.Baustoffe.Ablehnen(MyResource.Resource.BKIZ_ABL_KENNUNG_DOPPELT);
				continue;
			}
			var name = baustoffe.Text(z, "ShortDesc") ?? baustoffe.Text(z, "LongDesc");
			if (name == null) {
				vorschau.Baustoffe.Ablehnen(MyResource.Resource.BKIZ_ABL_OHNE_NAMEN);
				continue;
			}
			var code = baustoffe.Ganz(z, "MaterialGroupType");
			// Kept for reporting unknown codes together with the column they came from.
			var codeQuelle = "Baustoffe.csv MaterialGroupType";
			// Ohne eigenen Code gilt der häufigste Gruppencode des Basisauszugs.
			if (code.GetValueOrDefault() == 0 && basisGruppen.TryGetValue(kennung, out var gruppen)) {
				// Without an own nonzero code the most frequent basis code wins, ties to the lower
				// code; e.g. {5:3, 3:3, 8:1} gives 3.
				if (gruppen.Count > 1) {
					widersprueche++;
				}
				code = gruppen.OrderByDescending(x => x.Value).ThenBy(x => x.Key).First().Key;
				codeQuelle = "Basis_Auszug.csv GroupType";
			}
			var schluessel = Baustoffabgleich.Schluessel(name);
			var (gruppe, klasse, haustechnik) = GliederungAusCode(code, schluessel, out var gedeutet);
			if (!gedeutet) {
				// Only reached with a nonzero code, so code has a value.
				vorschau.Code(codeQuelle, code.Value.ToString(CultureInfo.InvariantCulture));
			}
			double? lambda = baustoffe.Zahl(z, "HeatConductivity");
			// Zero or negative λ is dropped and counted; zero or negative density below is dropped
			// silently.
			if (lambda.HasValue && lambda.Value <= 0) {
				lambda = null;
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_BAUSTOFF_LAMBDA_NULL);
			}
			double? rho = baustoffe.Zahl(z, "Density");
			if (rho <= 0) {
				rho = null;
			}
			// A rejected λ drops the whole material.
			var (geprueft, befund) = LambdaPruefen(lambda, rho);
			if (befund == LambdaBefund.Abgelehnt) {
				vorschau.Baustoffe.Ablehnen(GRUND_LAMBDA);
				continue;
			}
			if (befund == LambdaBefund.Skaliert) {
				vorschau.LambdaSkaliert++;
				vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_LAMBDA_BAUSTOFF,
					Zahl3(lambda.Value), Zahl3(geprueft.Value), kennung, Kuerzen(name, 80)));
			}
			lambda = geprueft;
			var cpRoh = baustoffe.Zahl(z, "HeatCapacity");
			var cp = CpNormieren(cpRoh);
			// Counts capacities CpNormieren converted from kJ.
			if (cpRoh > 0 && cpRoh <= CP_KJ_GRENZE) {
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_BAUSTOFF_C_KJ);
			}
			var s = new Satz { Kennung = kennung, Schluessel = schluessel, Gruppe = gruppe, Quellcode = code, Haustechnik = haustechnik };
			s.Werte["Bezeichner"] = Kuerzen(name, 80);
			s.Werte["Gruppe"] = Bauteilkatalog.StoffgruppeAusGruppe(gruppe);
			s.Werte["Lambda"] = lambda;
			s.Werte["Rho"] = rho;
			s.Werte["cp"] = cp;
			s.Werte["Gruppe_Code"] = gruppe;
			s.Werte["Klasse_Code"] = klasse;
			Felder(s, baustoffe, z, BAUSTOFF_FELDER, "Tab_Baustoff_STAMM", sammler.Zaehle);
			s.Werte["Quelle"] = vorschau.Quelle;
			s.Werte["Quellkennung"] = kennung;
			sammler.TeilkatalogeUebernehmen(s);
			// Gleicher Name, gleiche Gruppe und gleiche Werte: nur einmal anlegen, Lücken auffüllen.
			var schl = (schluessel, gruppe);
			// Same name key, group and values within tolerance mean one record: the first is kept,
			// only its null values are filled from later ones, and their sub-catalogues are added.
			if (!nachName.TryGetValue(schl, out var gleichnamige)) {
				nachName[schl] = gleichnamige = new List<Satz>();
			}
			var gleich = gleichnamige.FirstOrDefault(x => WerteGleich(x.Lambda, x.Rho, x.Cp, lambda, rho, cp));
			if (gleich != null) {
				foreach (var kv in s.Werte) {
					// Keys the first record lacks are not added.
					if (gleich.Werte.TryGetValue(kv.Key, out var alt) && alt == null) {
						gleich.Werte[kv.Key] = kv.Value;
					}
				}
				gleich.Teilkataloge.UnionWith(s.Teilkataloge);
				vorschau.Baustoffe.InQuelle++;
			} else {
				gleichnamige.Add(s);
				plan.Baustoffe.Add(s);
			}
		}
		// The source text is rebuilt after merging so it lists every sub-catalogue.
		foreach (var s in plan.Baustoffe) {
			s.Werte["Quelle"] = BauteilkatalogTeilkataloge.QuelleMit(vorschau.Quelle, s.Teilkataloge);
		}
		if (widersprueche > 0) {
			vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_STOFFGRUPPE_WIDERSPRUCH, Zahl(widersprueche)));
		}

		// Wiedererkennung der Baustoffe über die Quellkennung
		var baustoffBestand = NachKennung(stand.Baustoffe);
		// Recognition by Quellkennung: imported records are updated, others only filled where
		// empty.
		foreach (var s in plan.Baustoffe) {
			if (baustoffBestand.TryGetValue(s.Kennung, out var b)) {
				s.Bestand = b;
				s.Aktion = b.Herkunft == "IMPORT" ? AKTUALISIEREN : ERGAENZEN;
				vorschau.Baustoffe.Wiedererkannt++;
			}
		}
		// Stored id mapped to the plan record that updates it.
		var aktualisiert = new Dictionary<long, Satz>();
		foreach (var s in plan.Baustoffe) {
			if (s.Aktion == AKTUALISIEREN) {
				aktualisiert[s.Bestand.Id] = s;
			}
		}
		// Danach über Name, Gruppe und Werte, auch über frühere Namen
		var bestandNachName = new Dictionary<(string, string), List<(BauteilkatalogBestand bestand, double? lambda, double? rho, double? cp)>>();
		// Updated records are keyed by their new name, group and values, so another material
		// matching the new state lands on them.
		foreach (var b in stand.Baustoffe) {
			var neu = aktualisiert.TryGetValue(b.Id, out var s);
			var schl = neu
				? (Baustoffabgleich.Schluessel(s.Werte["Bezeichner"] as string ?? ""), s.Gruppe)
				: (Baustoffabgleich.Schluessel(b.Bezeichner ?? ""), b.Gruppe ?? "SONSTIGE");
			if (!bestandNachName.TryGetValue(schl, out var liste)) {
				bestandNachName[schl] = liste = new List<(BauteilkatalogBestand, double?, double?, double?)>();
			}
			liste.Add(neu ? (b, s.Lambda, s.Rho, s.Cp) : (b, b.Lambda, b.Rho, b.Cp));
		}
		foreach (var b in stand.Baustoffe) {
			if (aktualisiert.ContainsKey(b.Id)) {
				continue;
			}
			// Former names of records not updated add keys with stored values, each record once
			// per key.
			foreach (var altname in b.Altnamen) {
				var schl = (Baustoffabgleich.Schluessel(altname), b.Gruppe ?? "SONSTIGE");
				if (!bestandNachName.TryGetValue(schl, out var liste)) {
					bestandNachName[schl] = liste = new List<(BauteilkatalogBestand, double?, double?, double?)>();
				}
				if (!liste.Any(x => x.bestand.Id == b.Id)) {
					liste.Add((b, b.Lambda, b.Rho, b.Cp));
				}
			}
		}
		// Materials already recognised keep their Aktion.
		foreach (var s in plan.Baustoffe) {
			if (s.Aktion != null) {
				continue;
			}
			if (bestandNachName.TryGetValue((s.Schluessel, s.Gruppe), out var liste)) {
				// FirstOrDefault of a tuple list yields a default tuple when nothing fits, so
				// bestand is then null.
				var treffer = liste.FirstOrDefault(x => WerteGleich(x.lambda, x.rho, x.cp, s.Lambda, s.Rho, s.Cp)).bestand;
				if (treffer != null) {
					s.Bestand = treffer;
					s.Aktion = ERGAENZEN;
					vorschau.Baustoffe.MitKatalog++;
					continue;
				}
			}
			// Materials not recognised by identifier or by name and values are inserted.
			s.Aktion = NEU;
			vorschau.Baustoffe.Neu++;
		}
		DublettenZaehlen(vorschau, stand.Baustoffe);

		// Fensterwerte je Aufbau, der erste vorhandene Wert gilt
		var fensterWerte = new Dictionary<string, (double? ug, double? g, double? psi)>(StringComparer.Ordinal);
		if (fenster != null) {
			foreach (var z in fenster.Zeilen) {
				var id = fenster.Kennung(z, "DimensionUId");
				if (id == null) {
					continue;
				}
				fensterWerte.TryGetValue(id, out var alt);
				// The first non-empty value per column wins across rows; e.g. (none, 0.5, none)
				// then (1.1, 0.6, 0.04) give (1.1, 0.5, 0.04).
				fensterWerte[id] = (alt.ug ?? fenster.Zahl(z, "GlazingUValue"),
					alt.g ?? fenster.Zahl(z, "GlazingGValue"),
					alt.psi ?? fenster.Zahl(z, "EdgePsiValue"));
			}
		}

		// Aufbauten
		var glasrand = BauteilkatalogAbschnittSchema.Lesbar();
		// Former identifiers from alternate names fill only keys not already taken by a
		// Quellkennung.
		var aufbauBestand = NachKennung(stand.Aufbauten);
		foreach (var b in stand.Aufbauten) {
			foreach (var k in b.Ursprungskennungen) {
				if (!aufbauBestand.ContainsKey(k)) {
					aufbauBestand[k] = b;
				}
			}
		}
		var aufbauNachKennung = new Dictionary<string, Satz>(StringComparer.Ordinal);
		// The set is reused so identifiers are checked for duplicates per table.
		kennungen.Clear();
		foreach (var z in aufbauten.Zeilen) {
			var kennung = aufbauten.Kennung(z, "UId");
			if (kennung == null) {
				vorschau.Aufbauten.Ablehnen(MyResource.Resource.BKIZ_ABL_OHNE_KENNUNG);
				continue;
			}
			if (!kennungen.Add(kennung)) {
				vorschau.Aufbauten.Ablehnen(MyResource.Resource.BKIZ_ABL_KENNUNG_DOPPELT);
				continue;
			}
			var name = aufbauten.Text(z, "ShortDesc") ?? aufbauten.Text(z, "LongDesc");
			if (name == null) {
				vorschau.Aufbauten.Ablehnen(MyResource.Resource.BKIZ_ABL_OHNE_NAMEN);
				continue;
			}
			var basisId = aufbauten.Kennung(z, "BasisUId");
			var bauteilart = "SONSTIGES";
			bool haustechnik = false;
			bool luftdurchlass = false;
			// Without a known basis the build-up stays SONSTIGES and is counted.
			if (basisId != null && basisTyp.TryGetValue(basisId, out var typ)) {
				var (art, gedeutet) = BauteilartAusBasis(typ.gruppe, typ.untertyp);
				bauteilart = art;
				// Haustechnik and Luftdurchlass come from the basis group code alone.
				haustechnik = typ.gruppe.HasValue && HAUSTECHNIK_CODES.Contains(typ.gruppe.Value);
				luftdurchlass = typ.gruppe.GetValueOrDefault() == CODE_LUFTDURCHLASS;
				if (!gedeutet) {
					vorschau.Code("Basis_Auszug.csv GroupType|SubType",
						typ.gruppe?.ToString(CultureInfo.InvariantCulture) + "|" + typ.untertyp?.ToString(CultureInfo.InvariantCulture));
				}
			} else {
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_AUFBAU_OHNE_BASIS);
			}
			var s = new Satz { Kennung = kennung, Haustechnik = haustechnik, Luftdurchlass = luftdurchlass };
			string gruppe, klasse;
			if (!haustechnik) {
				(gruppe, klasse) = Bauteilkatalog.GliederungAusBauteilart(bauteilart, null);
			} else {
				// Haustechnik build-ups get the Haustechnik class under SONSTIGE.
				klasse = KlasseHaustechnik(false);
				gruppe = "SONSTIGE";
			}
			s.Werte["Bezeichner"] = Kuerzen(name, 80);
			s.Werte["Beschreibung"] = Kuerzen(aufbauten.Text(z, "LongDesc"), 250);
			s.Werte["Bauteilart"] = bauteilart;
			s.Werte["Gruppe_Code"] = gruppe;
			s.Werte["Klasse_Code"] = klasse;
			// Felder sets every mapped key, so the indexer reads of Ug and g_Wert below find them.
			Felder(s, aufbauten, z, AUFBAU_FELDER, "Tab_Bauteilaufbau_STAMM", sammler.Zaehle);
			// Runs again after the window values, which can also bring a g of zero or below.
			GOhneWert(s, sammler.Zaehle);
			// The key is present even without a value, so an update writes NULL there.
			if (glasrand) {
				s.Werte["Psi_Glasrand"] = null;
			}
			if (fensterWerte.TryGetValue(kennung, out var fw)) {
				// Window values only fill gaps left by the build-up row.
				if (s.Werte["Ug"] == null) {
					s.Werte["Ug"] = Bereinigen("Tab_Bauteilaufbau_STAMM", "Ug", fw.ug, sammler.Zaehle);
				}
				if (s.Werte["g_Wert"] == null) {
					s.Werte["g_Wert"] = Bereinigen("Tab_Bauteilaufbau_STAMM", "g_Wert", fw.g, sammler.Zaehle);
				}
				GOhneWert(s, sammler.Zaehle);
				if (glasrand) {
					s.Werte["Psi_Glasrand"] = Bereinigen("Tab_Bauteilaufbau_STAMM", "Psi_Glasrand", fw.psi, sammler.Zaehle);
				}
			}
			var von = aufbauten.Datum(z, "ValidStartDate");
			var bis = aufbauten.Datum(z, "ValidEndDate");
			// A missing side leaves its date empty, so only an end date gives text beginning with
			// " bis ".
			s.Werte["Gueltigkeit"] = !von.HasValue && !bis.HasValue
				? null
				: von?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " bis " + bis?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			sammler.TeilkatalogeUebernehmen(s);
			s.Werte["Quelle"] = BauteilkatalogTeilkataloge.QuelleMit(vorschau.Quelle, s.Teilkataloge);
			s.Werte["Quellkennung"] = kennung;
			// A build-up can be recognised through a former identifier, so several may reach one
			// stored record, which StaffelPlanen resolves.
			if (aufbauBestand.TryGetValue(kennung, out var b)) {
				s.Bestand = b;
				s.Aktion = b.Herkunft == "IMPORT" ? AKTUALISIEREN : ERGAENZEN;
				vorschau.Aufbauten.Wiedererkannt++;
			} else {
				s.Aktion = NEU;
				vorschau.Aufbauten.Neu++;
			}
			aufbauNachKennung[kennung] = s;
			plan.Aufbauten.Add(s);
		}

		// Abschnitte
		var abschnittNachKennung = new Dictionary<string, Satz>(StringComparer.Ordinal);
		if (abschnitte != null) {
			// Section numbers must be unique per build-up.
			var nummern = new HashSet<(string, int)>();
			foreach (var z in abschnitte.Zeilen) {
				var kennung = abschnitte.Kennung(z, "UId");
				var aufbauId = abschnitte.Kennung(z, "DimensionUId");
				var nummer = abschnitte.Ganz(z, "SectionNum");
				if (kennung == null) {
					vorschau.Abschnitte.Ablehnen(MyResource.Resource.BKIZ_ABL_OHNE_KENNUNG);
					continue;
				}
				if (aufbauId == null || !aufbauNachKennung.TryGetValue(aufbauId, out var aufbau)) {
					vorschau.Abschnitte.Ablehnen(MyResource.Resource.BKIZ_ABL_AUFBAU_FEHLT);
					continue;
				}
				// Sections need a number of at least 1 that is unique within their build-up.
				if (!nummer.HasValue || nummer.Value < 1 || !nummern.Add((aufbauId, nummer.Value))) {
					vorschau.Abschnitte.Ablehnen(MyResource.Resource.BKIZ_ABL_ABSCHNITTSNUMMER);
					continue;
				}
				// Sections of foreign-origin build-ups are only counted, not planned.
				if (aufbau.Aktion == ERGAENZEN) {
					vorschau.Abschnitte.Wiedererkannt++;
					continue;
				}
				var s = new Satz { Kennung = kennung, Vertreter = aufbau };
				var anteil = abschnitte.Zahl(z, "SectionShareValve");
				s.Werte["Nummer"] = nummer.Value;
				// Percent becomes a fraction, e.g. 40 gives 0.4; values outside 0 to 100 become
				// null, which AnteilePruefen may fill with the remainder.
				s.Werte["Flaechenanteil"] = anteil.HasValue && anteil.Value >= 0 && anteil.Value <= 100 ? anteil.Value / 100 : (double?)null;
				s.Werte["Text"] = Kuerzen(abschnitte.Text(z, "LongDesc") ?? abschnitte.Text(z, "ShortDesc"), 250);
				s.Werte["Quellkennung"] = kennung;
				if (aufbau.Aktion == AKTUALISIEREN) {
					vorschau.Abschnitte.Wiedererkannt++;
				} else {
					vorschau.Abschnitte.Neu++;
				}
				abschnittNachKennung[kennung] = s;
				plan.Abschnitte.Add(s);
			}
		}

		// Schichten, gesammelt je Aufbau und Abschnitt
		var folgen = new Dictionary<(string aufbau, string abschnitt), List<(int seq, int zeile, Satz satz)>>();
		// Layer identifiers are checked for duplicates separately from the other tables.
		kennungen.Clear();
		// File row number, used to break ties of equal SeqNum.
		int zeilenNr = 0;
		foreach (var z in schichten.Zeilen) {
			zeilenNr++;
			var kennung = schichten.Kennung(z, "UId");
			var aufbauId = schichten.Kennung(z, "DimensionUId");
			if (kennung == null) {
				vorschau.Schichten.Ablehnen(MyResource.Resource.BKIZ_ABL_OHNE_KENNUNG);
				continue;
			}
			if (!kennungen.Add(kennung)) {
				vorschau.Schichten.Ablehnen(MyResource.Resource.BKIZ_ABL_KENNUNG_DOPPELT);
				continue;
			}
			if (aufbauId == null || !aufbauNachKennung.TryGetValue(aufbauId, out var aufbau)) {
				vorschau.Schichten.Ablehnen(MyResource.Resource.BKIZ_ABL_AUFBAU_FEHLT);
				continue;
			}
			var abschnittId = schichten.Kennung(z, "LayerSectionUId");
			Satz abschnitt = null;
			// An unknown section rejects the layer unless the build-up is of foreign origin.
			if (abschnittId != null && !abschnittNachKennung.TryGetValue(abschnittId, out abschnitt) && aufbau.Aktion != ERGAENZEN) {
				vorschau.Schichten.Ablehnen(MyResource.Resource.BKIZ_ABL_ABSCHNITT_FEHLT);
				continue;
			}
			// Layers of foreign-origin build-ups are only counted.
			if (aufbau.Aktion == ERGAENZEN) {
				vorschau.Schichten.Wiedererkannt++;
				continue;
			}
			var name = schichten.Text(z, "ShortDesc") ?? schichten.Text(z, "LongDesc") ?? "";
			var code = schichten.Ganz(z, "MaterialGroupType");
			var schluessel = Baustoffabgleich.Schluessel(name);
			// Only the group is used for layers; the class is derived later from name or linked
			// material.
			var gruppe = GliederungAusCode(code, schluessel, out var gedeutet).gruppe;
			if (!gedeutet) {
				vorschau.Code("Schichten.csv MaterialGroupType", code.Value.ToString(CultureInfo.InvariantCulture));
			}
			double? lambda = schichten.Zahl(z, "ThermalConductivity");
			// Lifted comparisons with a missing value are false, so null stays null.
			if (lambda <= 0) {
				lambda = null;
			}
			double? rho = schichten.Zahl(z, "Density");
			if (rho <= 0) {
				rho = null;
			}
			var (geprueft, befund) = LambdaPruefen(lambda, rho);
			// Unlike materials, a layer with rejected λ is kept, only without λ.
			if (befund == LambdaBefund.Abgelehnt) {
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_SCHICHT_LAMBDA_VERWORFEN);
			}
			if (befund == LambdaBefund.Skaliert) {
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_SCHICHT_LAMBDA_SKALIERT);
				vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_LAMBDA_SCHICHT,
					Zahl3(lambda.Value), Zahl3(geprueft.Value), kennung));
			}
			lambda = geprueft;
			var cpRoh = schichten.Zahl(z, "HeatCapacity");
			if (cpRoh > 0 && cpRoh <= CP_KJ_GRENZE) {
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_SCHICHT_C_KJ);
			}
			// Missing or negative thickness becomes 0 and is counted.
			var dicke = schichten.Zahl(z, "Thickness");
			if (!dicke.HasValue || dicke.Value < 0) {
				dicke = 0;
				sammler.Zaehle(MyResource.Resource.BKIZ_Z_SCHICHT_OHNE_DICKE);
			}
			var s = new Satz { Kennung = kennung, Schluessel = schluessel, Gruppe = gruppe, Vertreter = aufbau, Abschnitt = abschnitt };
			s.Werte["Dicke"] = dicke.Value;
			// Air layers are recognised by name key only.
			s.Werte["IstLuftschicht"] = Baustoffabgleich.Luftschichtnamen.Contains(schluessel) ? 1 : 0;
			s.Werte["Lambda"] = lambda;
			s.Werte["Rho"] = rho;
			s.Werte["cp"] = CpNormieren(cpRoh);
			s.Werte["Kurztext"] = Kuerzen(name, 80);
			s.Werte["Gruppe_Code"] = gruppe;
			Felder(s, schichten, z, SCHICHT_FELDER, "Tab_Bauteilschicht_STAMM", sammler.Zaehle);
			s.Werte["Quellkennung"] = kennung;
			// Baustoff gleichen Namens: verknüpfen, fehlendes λ von dort übernehmen.
			if (nachName.TryGetValue((schluessel, gruppe), out var kandidaten) && kandidaten.Count > 0) {
				// The first material with the same key and group is linked; λ, density and cp are
				// taken from it only when the layer has no λ, and density and cp only where
				// missing.
				var baustoff = kandidaten[0];
				s.Werte["__Baustoff"] = baustoff;
				vorschau.SchichtenMitBaustoff++;
				if (!lambda.HasValue && baustoff.Lambda.HasValue) {
					s.Werte["Lambda"] = baustoff.Lambda;
					s.Werte["Rho"] = s.Rho ?? baustoff.Rho;
					s.Werte["cp"] = s.Cp ?? baustoff.Cp;
					sammler.Zaehle(MyResource.Resource.BKIZ_Z_SCHICHT_LAMBDA_NAMENSABGLEICH);
				}
			}
			// Layers are grouped per build-up and section, with an empty string for continuous
			// layers.
			var folgeKey = (aufbauId, abschnittId ?? "");
			if (!folgen.TryGetValue(folgeKey, out var folge)) {
				folgen[folgeKey] = folge = new List<(int, int, Satz)>();
			}
			// Missing SeqNum sorts last.
			folge.Add((schichten.Ganz(z, "SeqNum") ?? int.MaxValue, zeilenNr, s));
			if (aufbau.Aktion == AKTUALISIEREN) {
				vorschau.Schichten.Wiedererkannt++;
			} else {
				vorschau.Schichten.Neu++;
			}
		}

		// Reihenfolge nach SeqNum, bei Gleichstand nach Zeile; Lücken werden gemeldet und geschlossen
		int abweichend = 0;
		foreach (var kv in folgen) {
			// Sorted by SeqNum, then file row, and renumbered from 1; e.g. 1, 3, 4 become 1, 2, 3
			// and the gap is reported.
			var sortiert = kv.Value.OrderBy(x => x.seq).ThenBy(x => x.zeile).ToList();
			bool luecke = false;
			for (int i = 0; i < sortiert.Count; i++) {
				if (sortiert[i].seq != i + 1) {
					luecke = true;
				}
				var s = sortiert[i].satz;
				s.Werte["Reihenfolge"] = i + 1;
				// Layers reach their build-up and the plan only here, in renumbered order.
				s.Vertreter.Schichten.Add(s);
				plan.Schichten.Add(s);
			}
			if (luecke) {
				abweichend++;
				vorschau.Protokoll.Add(kv.Key.abschnitt.Length > 0
					? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_SCHICHTFOLGE_ABSCHNITT, kv.Key.aufbau, kv.Key.abschnitt)
					: string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_SCHICHTFOLGE, kv.Key.aufbau));
			}
		}
		if (abweichend > 0) {
			vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_SCHICHTGRUPPEN, Zahl(abweichend)));
		}

		// AbschnittePruefen must precede StaffelPlanen, which counts the surviving sections;
		// AktualisierteZaehlen compares the final names and layers.
		AbschnittePruefen(plan, vorschau);
		StaffelPlanen(plan, teil.Knoten);
		AktualisierteZaehlen(plan, vorschau);

		// Sub-catalogue statistics are taken after merging, so absorbed build-ups are not counted.
		vorschau.BaustoffeMitTeilkatalog = plan.Baustoffe.Count(x => x.Teilkataloge.Count > 0);
		vorschau.AufbautenMitTeilkatalog = plan.Aufbauten.Count(x => x.Teilkataloge.Count > 0);
		vorschau.Teilkataloge = plan.Baustoffe.Concat(plan.Aufbauten).SelectMany(x => x.Teilkataloge).Distinct(StringComparer.Ordinal).Count();
		vorschau.BaustoffeMitMehrerenTeilkatalogen = plan.Baustoffe.Count(x => x.Teilkataloge.Count > 1);
		vorschau.AufbautenMitMehrerenTeilkatalogen = plan.Aufbauten.Count(x => x.Teilkataloge.Count > 1);
		vorschau.BaustoffeOhneTeilkatalog = plan.Baustoffe.Count - vorschau.BaustoffeMitTeilkatalog;
		vorschau.AufbautenOhneTeilkatalog = plan.Aufbauten.Count - vorschau.AufbautenMitTeilkatalog;
		if (vorschau.Teilkataloge > 0) {
			vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_TEILKATALOGE,
				Zahl(vorschau.Teilkataloge), Zahl(vorschau.BaustoffeMitTeilkatalog), Zahl(vorschau.AufbautenMitTeilkatalog)));
			vorschau.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_PROT_TEILKATALOGE_QUELLE,
				"Katalog.csv",
				Zahl(vorschau.TeilkatalogeInQuelle),
				vorschau.TeilkatalogeAusZuordnung ? "Katalog_Zuordnung.csv" : "Katalog_Inhalt.csv",
				Zahl(vorschau.BaustoffeMitMehrerenTeilkatalogen),
				Zahl(vorschau.AufbautenMitMehrerenTeilkatalogen),
				Zahl(vorschau.BaustoffeOhneTeilkatalog),
				Zahl(vorschau.AufbautenOhneTeilkatalog)));
		}

		// Für die Simulation ungeeignete Aufbauten kennzeichnen
		foreach (var a in plan.Aufbauten) {
			if (a.Aktion == ERGAENZEN) {
				continue;
			}
			// A minimal model with source U and layer values is enough for MeistUngeeignet.
			var modell = new BauteilaufbauModel { Bauteilart = (string)a.Werte["Bauteilart"] };
			modell.Zusatz["U_Quelle"] = a.Werte["U_Quelle"];
			foreach (var s in a.Schichten) {
				modell.Schichten.Add(new BauteilschichtModel {
					IstLuftschicht = (int)s.Werte["IstLuftschicht"] == 1,
					Lambda = s.Lambda,
					Dicke = s.W("Dicke") ?? 0,
					Rho = s.W("Rho"),
					Cp = s.W("cp"),
				});
			}
			// Luftdurchlass build-ups are always marked unsuitable.
			var ungeeignet = Bauteilkatalog.MeistUngeeignet(modell) || a.Luftdurchlass;
			a.Werte["Simulation_Ungeeignet"] = ungeeignet ? 1 : 0;
			if (ungeeignet) {
				vorschau.Gekennzeichnet++;
			}
		}
		foreach (var s in plan.Baustoffe) {
			Gliederung(vorschau.BaustoffGliederung, s);
			if (s.Haustechnik) {
				vorschau.HaustechnikBaustoffe++;
			}
		}
		foreach (var a in plan.Aufbauten) {
			Gliederung(vorschau.AufbauGliederung, a);
			if (a.Haustechnik) {
				vorschau.HaustechnikAufbauten++;
			}
			if (a.Luftdurchlass) {
				vorschau.Luftdurchlaesse++;
			}
		}
		Richtungsprobe(plan);
		// Ordinal sorting keeps the protocol order independent of culture.
		foreach (var kv in sammler.Zaehler.OrderBy(x => x.Key, StringComparer.Ordinal)) {
			vorschau.Protokoll.Add(kv.Key + ": " + Zahl(kv.Value));
		}
		// The unit note closes every protocol.
		vorschau.Protokoll.Add(MyResource.Resource.BKIZ_PROT_EINHEITEN_WIE_QUELLE);
		return plan;
	}

	/// <summary>
	/// One planned record of any kind; column values live in Werte, helper keys such as __Baustoff
	/// beside them.
	/// </summary>
	internal sealed class Satz {
		internal string Kennung;
		internal string Schluessel;
		internal string Gruppe;
		internal int? Quellcode;
		internal bool Haustechnik;
		internal bool Luftdurchlass;
		/// <summary>
		/// Stays null for sections and layers; materials still null after identifier recognition
		/// are matched by name.
		/// </summary>
		internal string Aktion;         // NEU | AKTUALISIEREN | ERGAENZEN, nur Baustoffe und Aufbauten
		/// <summary>
		/// Later rows read this to reference the record.
		/// </summary>
		internal long ZielId;           // gesetzt, sobald der Satz geschrieben ist
		internal Satz Vertreter;        // nur Schichten und Abschnitte: zugehöriger Aufbau
		internal Satz Abschnitt;        // nur Schichten: zugehöriger Abschnitt
		internal bool Geteilt;          // nur Aufbauten: Schichten wurden auf gemeinsame Ebenen geteilt
		internal BauteilkatalogBestand Bestand;
		internal string Quellname;      // nur Aufbauten: Name im Katalog
		/// <summary>
		/// Null for foreign-origin build-ups, which are not classified.
		/// </summary>
		internal StaffelErgebnis Staffel;
		/// <summary>Nur Aufbauten: der Bezeichner ist vom Benutzer angepasst worden.</summary>
		internal bool NameVonHand;
		/// <summary>Für Dublettenbildung: wird der Satz zum Vertreter mehrerer Katalogaufbauten.</summary>
		internal List<Satz> Mitglieder = new List<Satz>();
		internal SortedSet<string> Teilkataloge = new SortedSet<string>(StringComparer.Ordinal);

		/// <summary>
		/// Read from Werte, so changes there show here at once.
		/// </summary>
		internal double? Lambda => W("Lambda");
		internal double? Rho => W("Rho");
		internal double? Cp => W("cp");

		internal double? W(string s) {
			// Only double values count; a stored int gives null.
			return Werte.TryGetValue(s, out var v) && v is double d ? d : (double?)null;
		}

		/// <summary>
		/// Keys are the target column names, compared ordinally.
		/// </summary>
		internal Dictionary<string, object> Werte = new Dictionary<string, object>(StringComparer.Ordinal);
		/// <summary>
		/// Only build-ups use this list; Planen fills it in renumbered order.
		/// </summary>
		internal List<Satz> Schichten = new List<Satz>();
	}

	/// <summary>
	/// Shared working state of one import: planned records per table, the preview with its
	/// counters, and queued resolutions.
	/// </summary>
	internal sealed class Plan {
		internal BauteilkatalogVorschau Vorschau = new BauteilkatalogVorschau();
		internal List<Satz> Baustoffe = new List<Satz>();
		internal List<Satz> Aufbauten = new List<Satz>();
		internal List<Satz> Abschnitte = new List<Satz>();
		internal List<Satz> Schichten = new List<Satz>();
		/// <summary>Zusammengeführte Bestandsaufbauten: alte ID und der Satz, auf den umgehängt wird.</summary>
		internal List<(long alt, Satz neu)> Aufloesen = new List<(long, Satz)>();
	}

	public enum LambdaBefund {
		/// <summary>λ plausibel, übernommen.</summary>
		Gueltig,
		/// <summary>metallischer Baustoff, Wert übernommen.</summary>
		Metall,
		/// <summary>Katalogfehler, um den Tausendfaktor korrigiert.</summary>
		Skaliert,
		/// <summary>im nichtmetallischen Bereich unplausibel, Wert verworfen.</summary>
		Abgelehnt,
	}

	public static bool Nah(double? a, double? b, double tol) {
		// Two missing values count as equal, one missing as different.
		if (!a.HasValue && !b.HasValue) {
			return true;
		}
		if (!a.HasValue || !b.HasValue) {
			return false;
		}
		// Tolerance relative to the larger magnitude, e.g. density 1000 and 1040 differ by 40,
		// within 0.05 × 1040 = 52.
		return Math.Abs(a.Value - b.Value) <= tol * Math.Max(Math.Abs(a.Value), Math.Abs(b.Value)) + 1e-12;
	}

	public static bool WerteGleich(double? l1, double? r1, double? c1, double? l2, double? r2, double? c2) {
		// λ, density and cp must all match within their own tolerances.
		return Nah(l1, l2, TOL_LAMBDA) && Nah(r1, r2, TOL_RHO) && Nah(c1, c2, TOL_CP);
	}

}
}
