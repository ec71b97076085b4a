/*
 * Renders the layers of a building-element build-up, either as a grid with one row per layer or,
 * when NurSummen is set, only as a list of the summed results; the derivation line follows in both
 * modes once a U-value exists. Every edit writes straight into the shared Stand object, which the
 * parent owns, and then raises Geaendert so the parent can recompute and pass fresh Kennwerte back
 * in. The grid itself is drawn by Zeilenraster, which receives SchichtZeilen and AbschlussZeile as
 * render fragments and calls them when it renders. The static Werte method builds the same layer
 * information as plain text for a summary tile without needing a component instance.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

using KiKern;

using System.Globalization;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Schichten eines Bauteils: je Schicht ein Baustoff aus dem Katalog oder freie
/// Eingabe, je ein Wert je Spalte – Dicke, λ, ρ, c<sub>p</sub> –, dazu Luftschicht und der
/// Wärmedurchlasswiderstand; Abschnitt und Flächenanteil, wo sie sich unterscheiden; die Summen
/// unter den Schichten, ohne Rechenbuttons. Der Zustand liegt im
/// <see cref="BauteilaufbauArbeitsstand"/> und gehört dem Stamm.</summary>
public class BauteilschichtenFelder : ComponentBase {
	/// <summary>Nur die Summen als Liste statt der Tabelle der Schichten.</summary>
	[Parameter] public bool NurSummen { get; set; }

	/// <summary>Der Arbeitsstand des Aufbaus.</summary>
	[Parameter, EditorRequired] public BauteilaufbauArbeitsstand Stand { get; set; } = new(null);

	/// <summary>Die wählbaren Baustoffe; vor ihnen steht stets die freie Eingabe.</summary>
	[Parameter] public IReadOnlyList<BaustoffWahl> Baustoffe { get; set; } = Array.Empty<BaustoffWahl>();

	/// <summary>Die zuletzt erhobenen Ergebnisse; leer vor der ersten Rechnung – die Summenzeile
	/// zeigt dann den offenen Grund.</summary>
	[Parameter] public AufbauKennwerteDaten Kennwerte { get; set; } = AufbauKennwerteDaten.Leer;

	/// <summary>Eine Eingabe am Aufbau geschah.</summary>
	[Parameter] public EventCallback Geaendert { get; set; }

	/// <summary>Die Texte der Felder.</summary>
	[Parameter] public BauteilschichtenTexte Texte { get; set; } = new();

	/// <summary>Meldet den Fehlerstand jedes Zahlenfelds der Schichten (Feldname, fehlerhaft).</summary>
	[Parameter] public EventCallback<(string Feldname, bool Fehlerhaft)> FehlerZustand { get; set; }

	/// <summary>
	/// Id that stands for free input in the material picker; a layer without a material is shown
	/// with this id, and Stoff turns it back into no material.
	/// </summary>
	const int FREI = 0;

	/// <summary>
	/// Column headings in the same order as the four number cells of each row; the grid's
	/// Spaltenmass gives them four equal widths.
	/// </summary>
	IReadOnlyList<string> Spalten => [Texte.SpalteDicke, Texte.SpalteLambda, Texte.SpalteRho, Texte.SpalteCp];

	// Die Einträge der Stoffauswahl werden nur neu gebildet, wenn sich die Liste der Baustoffe
	// ändert – so bleibt der Parameter der Auswahl über die Renderläufe derselbe.
	IReadOnlyList<(int Id, string Text)>? _stoffeintraege;
	/// <summary>
	/// The list the cached entries were built from. It is compared by reference, so a new list
	/// instance always triggers a rebuild, even if its content is the same.
	/// </summary>
	IReadOnlyList<BaustoffWahl>? _stoffeFuer;
	IReadOnlyList<(int Id, string Text)> Stoffeintraege {
		get {
			// Rebuild on the first read or when a different list was passed. With three materials
			// this yields four entries, with free input first under id 0.
			if (_stoffeintraege is null || !ReferenceEquals(_stoffeFuer, Baustoffe)) {
				var neu = new List<(int, string)>(Baustoffe.Count + 1) { (FREI, Texte.FreieEingabe) };
				neu.AddRange(Baustoffe.Select(b => (b.Id, b.Text)));
				_stoffeintraege = neu;
				_stoffeFuer = Baustoffe;
			}
			return _stoffeintraege;
		}
	}

	/// <summary>
	/// Both branches and the derivation line use distinct sequence numbers, so Blazor's diffing
	/// never mistakes one kind of frame for another when NurSummen toggles.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder) {
		if (!NurSummen) {
			builder.OpenElement(0, "p");
			builder.AddAttribute(1, "class", "epos-leisezeile epos-bauteilschicht-richtung");
			builder.AddContent(2, Texte.Richtung);
			builder.CloseElement();
			builder.OpenComponent<Zeilenraster>(4);
			builder.AddComponentParameter(5, "Bezeichnung", Texte.Raster);
			builder.AddComponentParameter(6, "Spalten", Spalten);
			builder.AddComponentParameter(7, "Spaltenmass", "minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr)");
			builder.AddComponentParameter(8, "Summen", Summen);
			// The fragments are passed as delegates, so the rows read Stand only when the grid
			// renders them, not at this point.
			builder.AddAttribute(9, "KindInhalt", (RenderFragment)SchichtZeilen);
			builder.AddAttribute(135, "AbschlussZeile", (RenderFragment)AbschlussZeile);
			builder.CloseComponent();
		}
		else {
			builder.OpenElement(147, "ul");
			builder.AddAttribute(148, "class", "epos-bauteilschicht-summen");
			// If Summen is empty, an empty list element is still written.
			foreach (var (zeile, stark) in Summen) {
				builder.OpenElement(149, "li");
				builder.AddAttribute(150, "class", stark ? "epos-bauteilschicht-summe--stark" : null);
				builder.AddContent(151, zeile);
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		// Herleitung returns an empty string until a U-value exists, so the line appears only
		// after a successful calculation.
		if (Herleitung.Length > 0) {
			builder.OpenComponent<Herleitungszeile>(152);
			builder.AddComponentParameter(153, "Text", Herleitung);
			builder.CloseComponent();
		}
	}

	void SchichtZeilen(RenderTreeBuilder b) {
		var kultur = CultureInfo.CurrentCulture;
		for (var e = 0; e < Stand.Schichten.Count; e++) {
			// Copy of the loop variable so that each row's callbacks capture their own position;
			// the closures would otherwise all share the single for variable and see its final
			// value.
			var index = e;
			var s = Stand.Schichten[index];
			// One-based layer label, used as the tooltip and as the prefix of every accessible
			// name and field name in the row, so field names differ between layers.
			var f = string.Format(kultur, Texte.Schicht, index + 1);
			b.OpenElement(10, "div");
			b.AddAttribute(11, "class", "epos-zr-zeile epos-bauteilschicht");
			b.AddAttribute(12, "role", "row");
			// Keys the row by the layer object, so moving or removing a layer keeps each row's
			// component state attached to its layer rather than to its position.
			b.SetKey(s);

			b.OpenElement(13, "div");
			b.AddAttribute(14, "class", "epos-zr-zelle epos-bauteilschicht-kopf");
			b.AddAttribute(15, "role", "cell");
			b.OpenElement(16, "span");
			b.AddAttribute(17, "class", "epos-bauteilschicht-nr");
			b.AddAttribute(18, "title", f);
			b.AddContent(19, index + 1);
			b.CloseElement();
			b.AddMarkupContent(20, " ");
			b.OpenComponent<Suchauswahl>(21);
			b.AddComponentParameter(22, "Kurzname", f + " – " + Texte.Baustoff);
			b.AddComponentParameter(23, "Eintraege", Stoffeintraege);
			b.AddComponentParameter(24, "Auswahl", (int?)(s.IdBaustoff ?? FREI));
			// Material changes go through Stoff instead of Setzen, so Stand receives the material
			// list along with the chosen id.
			b.AddComponentParameter(25, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => Stoff(index, id)));
			b.CloseComponent();
			b.CloseElement();

			// Each number cell takes nine sequence numbers (seq to seq + 8), so the starts 27, 36,
			// 45 and 54 leave no overlap and end before 63.
			Zahlenzelle(b, 27, f + " – " + Texte.SpalteDicke, s.DickeMm, w => s.DickeMm = w);
			Zahlenzelle(b, 36, f + " – " + Texte.SpalteLambda, s.Lambda, w => s.Lambda = w);
			Zahlenzelle(b, 45, f + " – " + Texte.SpalteRho, s.Rho, w => s.Rho = w);
			Zahlenzelle(b, 54, f + " – " + Texte.SpalteCp, s.Cp, w => s.Cp = w);

			b.OpenElement(63, "div");
			b.AddAttribute(64, "class", "epos-zr-zelle epos-bauteilschicht-fuss");
			b.AddAttribute(65, "role", "cell");
			b.OpenElement(66, "span");
			b.AddAttribute(67, "class", "epos-bauteilschicht-luft");
			b.AddAttribute(68, "title", Texte.LuftschichtHinweis);
			b.OpenComponent<Schalter>(69);
			b.AddComponentParameter(70, "Bezeichnung", Texte.Luftschicht);
			b.AddComponentParameter(71, "Wert", s.IstLuftschicht);
			// The air-layer toggle follows the same path as the number cells: write the value,
			// then call Stand.Eingabe, then notify the parent.
			b.AddComponentParameter(72, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Setzen(() => s.IstLuftschicht = w)));
			b.CloseComponent();
			b.CloseElement();
			b.AddMarkupContent(73, " ");
			b.OpenElement(74, "span");
			b.AddAttribute(75, "class", "epos-bauteilschicht-r");
			// Shows the layer's thermal resistance from the last result, or the open text.
			b.AddContent(76, RText(index));
			b.CloseElement();
			b.AddMarkupContent(77, " ");
			b.OpenElement(78, "span");
			b.AddAttribute(79, "class", "epos-zr-aktionen");
			// Moving up is disabled for the first row and moving down for the last; removing is
			// never disabled here.
			Knopf(b, 80, f, Texte.NachInnen, index == 0, "▲", () => Verschieben(index, -1));
			b.AddMarkupContent(88, " ");
			Knopf(b, 89, f, Texte.NachAussen, index >= Stand.Schichten.Count - 1, "▼", () => Verschieben(index, 1));
			b.AddMarkupContent(97, " ");
			Knopf(b, 98, f, Texte.Entfernen, false, "✕", () => Entfernen(index));
			b.CloseElement();
			b.CloseElement();

			b.OpenElement(106, "div");
			b.AddAttribute(107, "class", "epos-zr-zelle epos-bauteilschicht-abschnitt");
			b.AddAttribute(108, "role", "cell");
			// Section number, at least 1. A change goes through Stand.AbschnittSetzen rather than
			// Setzen, so Stand handles the step itself.
			b.OpenComponent<Ganzzahlfeld>(109);
			b.AddComponentParameter(110, "Bezeichnung", Texte.SpalteAbschnitt);
			b.AddComponentParameter(111, "Wert", s.Abschnitt);
			b.AddComponentParameter(112, "Min", (int?)1);
			b.AddComponentParameter(113, "Titel", f + " – " + Texte.SpalteAbschnitt);
			b.AddComponentParameter(114, "Feldname", f + " – " + Texte.SpalteAbschnitt);
			b.AddComponentParameter(115, "WertChanged", EventCallback.Factory.Create<int?>(this, w => AbschnittSetzen(index, w)));
			b.AddComponentParameter(1150, "FehlerZustand", FehlerZustand);
			b.CloseComponent();
			// The area-share field, limited to 0 to 1 with three decimals, appears only while the
			// layer belongs to a section.
			if (s.Abschnitt is not null) {
				b.OpenComponent<Zahlenfeld>(116);
				b.AddComponentParameter(117, "Bezeichnung", Texte.SpalteFlaechenanteil);
				b.AddComponentParameter(118, "Wert", s.Flaechenanteil);
				b.AddComponentParameter(119, "Nachkommastellen", (int?)3);
				b.AddComponentParameter(120, "Min", (double?)0d);
				b.AddComponentParameter(121, "Max", (double?)1d);
				b.AddComponentParameter(122, "Titel", f + " – " + Texte.SpalteFlaechenanteil);
				b.AddComponentParameter(123, "Feldname", f + " – " + Texte.SpalteFlaechenanteil);
				b.AddComponentParameter(124, "WertChanged", EventCallback.Factory.Create<double?>(this, w => AnteilSetzen(index, w)));
				b.AddComponentParameter(1240, "FehlerZustand", FehlerZustand);
				b.CloseComponent();
			}
			b.OpenElement(125, "button");
			b.AddAttribute(126, "type", "button");
			b.AddAttribute(127, "class", "epos-textknopf");
			b.AddAttribute(128, "aria-label", f + " – " + Texte.AbschnittNeu);
			b.AddAttribute(129, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbschnittAnlegen(index)));
			b.AddContent(130, Texte.AbschnittNeu);
			b.CloseElement();
			b.CloseElement();

			// Ebenensumme yields either nothing or a pair of the summed share and a flag. When the
			// flag is false, the warning class and the warning text are used. A sum of 0.6 and
			// 0.35 is shown as "0.95".
			if (Stand.Ebenensumme(index) is { } ebene) {
				var summe = ebene.Item1;
				var stimmt = ebene.Item2;
				b.OpenElement(131, "p");
				b.AddAttribute(132, "class", "epos-zr-zelle epos-bauteilschicht-ebenensumme" + (stimmt ? "" : " epos-bauteilschicht-ebenensumme--warn"));
				b.AddAttribute(133, "role", "cell");
				b.AddContent(134, string.Format(kultur, stimmt ? Texte.Ebenensumme : Texte.EbenensummeWarnung, summe.ToString("0.###", kultur)));
				b.CloseElement();
			}
			b.CloseElement();
		}
	}

	/// <summary>
	/// Occupies sequence numbers seq through seq + 8. The label serves as both title and field
	/// name, so reports through FehlerZustand identify the layer and the column. The setter runs
	/// inside Setzen, so every number edit is written, passed to Stand.Eingabe and then reported.
	/// </summary>
	void Zahlenzelle(RenderTreeBuilder b, int seq, string titel, double? wert, Action<double?> setzen) {
		b.OpenElement(seq, "div");
		b.AddAttribute(seq + 1, "class", "epos-zr-zelle");
		b.AddAttribute(seq + 2, "role", "cell");
		b.OpenComponent<Zahlenfeld>(seq + 3);
		b.AddComponentParameter(seq + 4, "Wert", wert);
		b.AddComponentParameter(seq + 5, "Titel", titel);
		b.AddComponentParameter(seq + 6, "Feldname", titel);
		b.AddComponentParameter(seq + 7, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => setzen(w))));
		b.AddComponentParameter(seq + 8, "FehlerZustand", FehlerZustand);
		b.CloseComponent();
		b.CloseElement();
	}

	/// <summary>
	/// Occupies seq through seq + 7; the starts 80, 89 and 98 leave room for the spacer text at 88
	/// and 97. The symbol is hidden from assistive technology, so the button is announced by its
	/// aria-label of layer and action.
	/// </summary>
	void Knopf(RenderTreeBuilder b, int seq, string schicht, string titel, bool gesperrt, string symbol, Func<Task> klick) {
		b.OpenElement(seq, "button");
		b.AddAttribute(seq + 1, "type", "button");
		b.AddAttribute(seq + 2, "class", "epos-knopf epos-zr-knopf");
		b.AddAttribute(seq + 3, "title", titel);
		b.AddAttribute(seq + 4, "aria-label", schicht + " – " + titel);
		b.AddAttribute(seq + 5, "disabled", gesperrt);
		b.AddAttribute(seq + 6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, klick));
		b.AddMarkupContent(seq + 7, "<span aria-hidden=\"true\">" + symbol + "</span>");
		b.CloseElement();
	}

	/// <summary>
	/// The empty-state hint appears only when there are no layers; the button for a new layer is
	/// always present.
	/// </summary>
	void AbschlussZeile(RenderTreeBuilder b) {
		b.OpenElement(136, "div");
		b.AddAttribute(137, "class", "epos-zr-neuzeile epos-bauteilschicht-neu");
		b.AddAttribute(138, "role", "row");
		if (Stand.Schichten.Count == 0) {
			b.OpenElement(139, "p");
			b.AddAttribute(140, "class", "epos-leisezeile");
			b.AddContent(141, Texte.Leer);
			b.CloseElement();
		}
		b.OpenElement(142, "button");
		b.AddAttribute(143, "type", "button");
		b.AddAttribute(144, "class", "epos-textknopf");
		b.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
		b.AddContent(146, Texte.NeueSchicht);
		b.CloseElement();
		b.CloseElement();
	}

	/// <summary>
	/// Both null and FREI mean free input and are passed to Stand as no material.
	/// </summary>
	Task Stoff(int index, int? id) {
		Stand.StoffWaehlen(index, id is null or 0 ? null : id, Baustoffe);
		return Geaendert.InvokeAsync();
	}

	/// <summary>
	/// The order matters: the value is written first, then Stand.Eingabe runs, and only then is the
	/// parent told, so the parent sees the updated state.
	/// </summary>
	Task Setzen(Action schritt) {
		schritt();
		Stand.Eingabe();
		return Geaendert.InvokeAsync();
	}

	Task Anlegen() {
		Stand.SchichtAnlegen();
		return Geaendert.InvokeAsync();
	}

	Task AbschnittSetzen(int index, int? nummer) {
		Stand.AbschnittSetzen(index, nummer);
		return Geaendert.InvokeAsync();
	}

	Task AnteilSetzen(int index, double? anteil) {
		Stand.AnteilSetzen(index, anteil);
		return Geaendert.InvokeAsync();
	}

	/// <summary>
	/// These three notify the parent only when Stand reports a change. A refused move or removal
	/// therefore triggers no recalculation.
	/// </summary>
	Task AbschnittAnlegen(int index) => Stand.AbschnittAnlegen(index) is not null ? Geaendert.InvokeAsync() : Task.CompletedTask;

	Task Verschieben(int index, int richtung) => Stand.Verschieben(index, richtung) ? Geaendert.InvokeAsync() : Task.CompletedTask;

	Task Entfernen(int index) => Stand.Entfernen(index) ? Geaendert.InvokeAsync() : Task.CompletedTask;

	/// <summary>Der Wärmedurchlasswiderstand einer Schicht aus den zuletzt erhobenen Ergebnissen;
	/// offen, solange für die Schicht keiner vorliegt.</summary>
	string RText(int index) {
		// A layer beyond the result list, such as one just added before the next calculation, gets
		// null and therefore the open text.
		var r = index < Kennwerte.RJeSchicht_M2KW.Count ? Kennwerte.RJeSchicht_M2KW[index] : null;
		return r is null
			? Texte.ROffen
			: string.Format(CultureInfo.CurrentCulture, Texte.RSchicht, r.Value.ToString("0.000", CultureInfo.CurrentCulture));
	}

	/// <summary>Die auszugebenden Summen und Ergebnisse, je Zeile ein Text und ob er hervorgehoben
	/// wird.</summary>
	IReadOnlyList<(string Zeile, bool Stark)> Summen {
		get {
			var k = Kennwerte;
			var kultur = CultureInfo.CurrentCulture;
			// Without a U-value at most one line is returned, and only if a reason exists and at
			// least one layer is present; otherwise the list is empty.
			if (k.U_WM2K is null) {
				// Ohne Ergebnis steht nur der offene Grund da.
				return k.Grund.Length > 0 && Stand.Schichten.Count > 0
					? [(string.Format(kultur, Texte.SummeOffen, k.Grund), false)]
					: Array.Empty<(string, bool)>();
			}
			// The three base lines are surface resistance inside, the summed layer resistance and
			// surface resistance outside. A missing R is shown as 0.000.
			var zeilen = new List<(string, bool)> {
				(string.Format(kultur, Texte.SummeRsi, k.RSi_M2KW.ToString("0.00", kultur)), false),
				(string.Format(kultur, Texte.SummeR, k.R_M2KW.GetValueOrDefault().ToString("0.000", kultur)), false),
				(string.Format(kultur, Texte.SummeRse, k.RSe_M2KW.ToString("0.00", kultur)), false)
			};
			// When both an upper and a lower total resistance are present, three lines are shown
			// instead of one, plus the error bound as a percentage: 0.042 is shown as "4.2".
			if (k.RT_Oben_M2KW is { } oben && k.RT_Unten_M2KW is { } unten) {
				zeilen.Add((string.Format(kultur, Texte.SummeRtOben, oben.ToString("0.000", kultur)), false));
				zeilen.Add((string.Format(kultur, Texte.SummeRtUnten, unten.ToString("0.000", kultur)), false));
				zeilen.Add((string.Format(kultur, Texte.SummeRtMittel, k.RT_M2KW.GetValueOrDefault().ToString("0.000", kultur)), false));
				if (k.Fehlerschranke is { } f) {
					zeilen.Add((string.Format(kultur, Texte.SummeFehlerschranke, (f * 100).ToString("0.0", kultur)), false));
				}
			}
			else {
				zeilen.Add((string.Format(kultur, Texte.SummeRt, k.RT_M2KW.GetValueOrDefault().ToString("0.000", kultur)), false));
			}
			// The U-value is the only line marked for emphasis; the heat capacity follows it.
			zeilen.AddRange([
				(string.Format(kultur, Texte.SummeU, k.U_WM2K!.Value.ToString("0.000", kultur)), true),
				(string.Format(kultur, Texte.SummeC, k.Kapazitaet_KJM2K.GetValueOrDefault().ToString("0.0", kultur)), false)
			]);
			// Either the reference period with its effective capacity, or its open reason, or
			// neither when both are missing.
			if (k.Bezugsperiode_D is { } tbt) {
				zeilen.Add((string.Format(kultur, Texte.SummeTbt, tbt.ToString("0", kultur), k.KapazitaetWirksam_KJM2K.GetValueOrDefault().ToString("0.0", kultur)), false));
			}
			else if (k.PeriodeGrund.Length > 0) {
				zeilen.Add((string.Format(kultur, Texte.SummeTbtOffen, k.PeriodeGrund), false));
			}
			// The hint is added last and unformatted.
			if (k.Hinweis.Length > 0) {
				zeilen.Add((k.Hinweis, false));
			}
			return zeilen;
		}
	}

	/// <summary>Die Herleitung des U-Werts: die Wärmeübergänge und die Neigung, dazu, wo vorhanden,
	/// die Kennwerte der Bezugsperiode; leer ohne Ergebnis.</summary>
	string Herleitung {
		get {
			var k = Kennwerte;
			if (k.U_WM2K is null) {
				return "";
			}
			var kultur = CultureInfo.CurrentCulture;
			var zeile = string.Format(kultur, Texte.HerleitungU,
				k.RSi_M2KW.ToString("0.00", kultur),
				k.RSe_M2KW.ToString("0.00", kultur),
				k.NeigungGrad.ToString("0", kultur));
			// The reference-period values are appended only when both relative values are present.
			if (k.R1Rel is { } r1 && k.C1Rel is { } c1) {
				zeile += " " + string.Format(kultur, Texte.HerleitungTbt, r1.ToString("0.000", kultur), c1.ToString("0.000", kultur));
			}
			return zeile;
		}
	}

	/// <summary>Die Schichten als Werte der Stammblattkachel: je Schicht der Baustoff mit Dicke,
	/// Luftschicht, Abschnitt, λ und dem Wärmedurchlasswiderstand.</summary>
	public static IReadOnlyList<Stammblattwert> Werte(BauteilaufbauArbeitsstand stand, IReadOnlyList<BaustoffWahl> baustoffe,
			AufbauKennwerteDaten kennwerte, BauteilschichtenTexte texte) {
		// Works only from its arguments and not from the component's parameters, so it can be
		// called without rendering.
		var kultur = CultureInfo.CurrentCulture;
		var werte = new List<Stammblattwert>(stand.Schichten.Count);
		for (var i = 0; i < stand.Schichten.Count; i++) {
			var schicht = stand.Schichten[i];
			// A free-input layer gets the free-input label. A material id that is not in the list
			// yields null, which becomes an empty string, so the heading has no dash.
			var stoff = schicht.IdBaustoff is { } id
				? baustoffe.FirstOrDefault(b => b.Id == id)?.Text
				: texte.FreieEingabe;
			stoff ??= "";
			var ueberschrift = string.Format(kultur, texte.Schicht, i + 1) + (stoff.Length > 0 ? " – " + stoff : "");
			// Only values that are present become parts, joined with " · ". Thickness 175, λ 0.035
			// and a resistance give "175 mm · λ 0.035 · " followed by the formatted R; λ 2 would
			// appear as "2.0".
			var teile = new List<string>(4);
			if (schicht.DickeMm is { } dicke) {
				teile.Add(dicke.ToString("0.#", kultur) + " " + texte.EinheitMm);
			}
			if (schicht.IstLuftschicht) {
				teile.Add(texte.Luftschicht);
			}
			if (schicht.Abschnitt is { } abschnitt) {
				teile.Add(texte.SpalteAbschnitt + " " + abschnitt.ToString(kultur) + (schicht.Flaechenanteil is { } anteil ? " (" + texte.SpalteFlaechenanteil + " " + anteil.ToString("0.###", kultur) + ")" : ""));
			}
			if (schicht.Lambda is { } lambda) {
				teile.Add("λ " + lambda.ToString("0.0###", kultur));
			}
			// Uses the same bounds check as RText, so layers without a result simply have no R
			// part.
			if (i < kennwerte.RJeSchicht_M2KW.Count && kennwerte.RJeSchicht_M2KW[i] is { } r) {
				teile.Add(string.Format(kultur, texte.RSchicht, r.ToString("0.000", kultur)));
			}
			werte.Add(new Stammblattwert(ueberschrift, string.Join(" · ", teile), ""));
		}
		return werte;
	}
}
