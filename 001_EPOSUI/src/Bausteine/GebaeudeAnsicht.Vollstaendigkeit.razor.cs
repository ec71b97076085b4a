/*
 * Builds the completeness mode of the building view, turns its gaps into counted list entries, and
 * draws legend rows and room edge lines with a render tree builder. Vollstaendigkeitsflaechen and
 * Szenendaten each cache a result derived from the data and rebuild it only when a different data
 * object arrives. Lueckeneintraege records every gap surface it sees in _gesehen, and
 * ErledigteEintraege compares those records with the current surfaces to report gaps closed since
 * then, so the second only reports after the first has run. _stufeSichtbar is toggled from the
 * legend buttons and read by both the legend and the edge drawing, while NurZoneAnwenden fills
 * _zonenAus to hide all but one zone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
	public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Die Lücken-Liste des Vollständigkeitsmodus, abgeleitet aus den Daten; sie wird
		/// nur neu gebildet, wenn sich die Daten ändern.
		/// </summary>
		public IReadOnlyList<Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche> Vollstaendigkeitsflaechen
		{
			get
			{
				// The check compares references, not contents, so a new Daten object triggers a
				// rebuild, but changes made inside the same object are not picked up.
				if (!ReferenceEquals(_flaechenDaten, Daten))
				{
					_flaechenDaten = Daten;
					// Both fields are written together, so the cached list always belongs to the
					// data reference stored beside it.
					_flaechen = Dialoge.Bedarf.GebaeudeAnsichtVollstaendigkeit.Flaechen(Daten);
				}
				return _flaechen;
			}
		}

		/// <summary>Die gerade ausgewählte Lücke.</summary>
		public string AktuelleLuecke => _aktuelleLuecke;

		/// <summary>Ob die Lückenansicht nur die noch fehlenden Bauteile zeigt.</summary>
		public bool NurFehlende => _nurFehlende;

		/// <summary>Die zuletzt gesetzte Drehung der Kamera.</summary>
		public int LetzteKameradrehung { get; private set; }

		/// <summary>Die Lücke, zu der der Innenhinweis steht.</summary>
		public string Innenluecke => _innenLuecke;

		/// <summary>
		/// Die Szenendaten des Zeichenpfads: im Vollständigkeitsmodus die aus den Daten
		/// gebildete Szene, zwischengespeichert je Datenquelle, sonst die Daten selbst.
		/// </summary>
		private Dialoge.Bedarf.GebaeudeAnsichtDaten Szenendaten(Dialoge.Bedarf.GebaeudeAnsichtDaten daten)
		{
			if (!ImVollstaendigkeitsmodus)
			{
				return daten;
			}
			// Besides a new source object, an empty cache also forces a rebuild; this cache is
			// kept apart from the surface cache and is only used in completeness mode.
			if (!ReferenceEquals(_szenenQuelle, daten) || _szenendaten == null)
			{
				_szenenQuelle = daten;
				_szenendaten = Dialoge.Bedarf.GebaeudeAnsichtVollstaendigkeit.Szenendaten(daten);
			}
			return _szenendaten;
		}

		/// <summary>
		/// Die Aufbaustufe einer Kante: im Vollständigkeitsmodus aus der Vollständigkeit,
		/// sonst aus den Befunden der Kante.
		/// </summary>
		private Dialoge.Bedarf.Aufbaustufe Kantenstufe(Dialoge.Bedarf.GebaeudeAnsichtDaten daten, string bauteil)
		{
			// Aufbaukanten calls this for both edges and edge marks, so switching the mode
			// recolours every line without touching the drawing code.
			return ImVollstaendigkeitsmodus
				? Dialoge.Bedarf.GebaeudeAnsichtVollstaendigkeit.Stufe(daten, bauteil)
				: daten.StufeVon(bauteil);
		}

		/// <summary>Die Lückeneinträge je Sorte: ohne Bauteil, ohne Werte, ohne Bauteil unbeheizt, ohne Aufbau und vollständig; die gesehenen Flächen werden dabei vermerkt.</summary>
		internal IReadOnlyList<Luecke> Lueckeneintraege()
		{
			// The filtered list is read once, so the loop and all five counts below work on the
			// same snapshot.
			IReadOnlyList<Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche> flaechen = Lueckenflaechen;
			foreach (Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche f in flaechen)
			{
				string sorte = Sorte(f);
				if (sorte != null)
				{
					// Later sightings overwrite earlier ones under the same key, and nothing here
					// removes entries, so a surface stays recorded after it becomes complete;
					// ErledigteEintraege relies on that.
					_gesehen[f.Schluessel] = (sorte, f.Unbeheizt);
				}
			}
			// Each row counts its own condition, so a surface can appear in more than one row: one
			// with Art "fehlt" that is also unheated counts in both the first and the third row.
			return
			[
				new Luecke("fehlt", flaechen.Count(x => x.Art == "fehlt" && !x.OhneEigenschaften), Texte.VollstOhneBauteil, Texte.VollstAktionAnlegen, null) { Sorte = "ohne_bauteil" },
				new Luecke("fehlt", flaechen.Count(x => x.OhneEigenschaften), Texte.VollstOhneWerte, Texte.VollstAktionWerte, null) { Sorte = "ohne_werte" },
				new Luecke("teilweise", flaechen.Count(x => x.Unbeheizt), Texte.VollstOhneBauteilUnbeheizt, Texte.VollstAktionAnlegen, null) { Sorte = "ohne_bauteil" },
				new Luecke("teilweise", flaechen.Count(x => x.Art == "teilweise" && !x.Unbeheizt), Texte.VollstOhneAufbau, Texte.VollstAktionZuordnen, null) { Sorte = "ohne_aufbau" },
				new Luecke("vollstaendig", flaechen.Count(x => x.Art == "vollstaendig"), Texte.VollstVollstaendig, "", null)
			];
		}

		/// <summary>Die Lückensorte einer Fläche: ohne Werte vor ohne Bauteil (auch unbeheizt) vor ohne Aufbau; vollständige Flächen haben keine.</summary>
		internal static string Sorte(Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche f)
		{
			// Missing values take precedence, so an unheated surface without values is sorted
			// under "ohne_werte", not "ohne_bauteil".
			if (f.OhneEigenschaften)
			{
				return "ohne_werte";
			}
			if (f.Art == "fehlt" || f.Unbeheizt)
			{
				return "ohne_bauteil";
			}
			// Only Art "teilweise" that is heated and has values gives "ohne_aufbau";
			// "vollstaendig" and any other Art yield null, and Lueckeneintraege then records
			// nothing.
			return f.Art == "teilweise" ? "ohne_aufbau" : null;
		}

		/// <summary>Die erledigten Lücken je Sorte: gesehene Flächen, die inzwischen vollständig sind oder als fehlendes Bauteil nicht mehr auftreten.</summary>
		internal IReadOnlyList<Luecke> ErledigteEintraege()
		{
			// Without recorded sightings nothing can have been closed, so the lookup below is
			// skipped.
			if (_gesehen.Count == 0)
			{
				return [];
			}
			// The lookup uses the unfiltered list, so a recorded surface hidden by Lueckenfilter
			// is still found; keys must be unique, as ToDictionary throws on a duplicate.
			Dictionary<string, Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche> jetzt = Vollstaendigkeitsflaechen.ToDictionary(x => x.Schluessel, StringComparer.Ordinal);
			Dictionary<string, int> muster = new(StringComparer.Ordinal);
			int unbeheizt = 0;
			foreach (KeyValuePair<string, (string, bool)> eintrag in _gesehen)
			{
				string schluessel = eintrag.Key;
				string sorte = eintrag.Value.Item1;
				bool unbeh = eintrag.Value.Item2;
				// A surface still present counts as done when its Art is "vollstaendig"; one no
				// longer present counts as done only if it was recorded as "ohne_bauteil".
				// Example: a missing wall that has disappeared counts, while a vanished surface
				// recorded as "ohne_werte" does not.
				bool vollstaendig = jetzt.TryGetValue(schluessel, out Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche f) ? f.Art == "vollstaendig" : sorte == "ohne_bauteil";
				// Unheated surfaces without a component get their own counter, matching the
				// separate unheated row in Lueckeneintraege.
				if (vollstaendig && unbeh && sorte == "ohne_bauteil")
				{
					unbeheizt++;
				}
				else if (vollstaendig)
				{
					muster[sorte] = muster.GetValueOrDefault(sorte) + 1;
				}
			}
			// Rows carry an empty action text and appear only with a count above zero, in this
			// order: without component, unheated, without values, without construction.
			List<Luecke> ergebnis = [];
			int vollstBauteil = muster.GetValueOrDefault("ohne_bauteil");
			if (vollstBauteil > 0)
			{
				ergebnis.Add(new Luecke("fehlt", vollstBauteil, Texte.VollstOhneBauteil, "", null) { Sorte = "ohne_bauteil" });
			}
			if (unbeheizt > 0)
			{
				ergebnis.Add(new Luecke("teilweise", unbeheizt, Texte.VollstOhneBauteilUnbeheizt, "", null) { Sorte = "ohne_bauteil" });
			}
			int vollstOhneWerte = muster.GetValueOrDefault("ohne_werte");
			if (vollstOhneWerte > 0)
			{
				ergebnis.Add(new Luecke("fehlt", vollstOhneWerte, Texte.VollstOhneWerte, "", null) { Sorte = "ohne_werte" });
			}
			int vollstOhneAufbau = muster.GetValueOrDefault("ohne_aufbau");
			if (vollstOhneAufbau > 0)
			{
				ergebnis.Add(new Luecke("teilweise", vollstOhneAufbau, Texte.VollstOhneAufbau, "", null) { Sorte = "ohne_aufbau" });
			}
			return ergebnis;
		}

		/// <summary>Die Auswahl einer Lückensorte: die erste fehlende passende Fläche, sonst die erste passende.</summary>
		public void LueckeDerSorteWaehlen(Luecke eintrag)
		{
			// Within "ohne_bauteil" the entry's Art tells the two rows apart: "teilweise" selects
			// unheated surfaces and "fehlt" heated ones, as Lueckeneintraege builds them.
			bool ohneBauteil = eintrag.Sorte == "ohne_bauteil";
			List<Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche> passend = Lueckenflaechen.Where(x => Sorte(x) == eintrag.Sorte && (!ohneBauteil || x.Unbeheizt == (eintrag.Art == "teilweise"))).ToList();
			// Surfaces that are still entirely missing are preferred; without data nothing is
			// chosen.
			Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche gewaehlt = Daten != null
				? passend.FirstOrDefault(x => x.Art == "fehlt") ?? passend.FirstOrDefault()
				: null;
			// With no match the method returns without selecting or re-rendering.
			if (gewaehlt == null)
			{
				return;
			}
			LueckeWaehlen(gewaehlt);
			// The re-render is requested explicitly, since this public method need not be called
			// through an event callback of this component.
			StateHasChanged();
		}

		/// <summary>Die Lücken-Liste, durch <see cref="Lueckenfilter"/> gefiltert, falls dieser gesetzt ist.</summary>
		public IReadOnlyList<Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche> Lueckenflaechen => Lueckenfilter != null ? Vollstaendigkeitsflaechen.Where(Lueckenfilter).ToList() : Vollstaendigkeitsflaechen;

		/// <summary>Der Filter der Lücken-Liste.</summary>
		[Parameter]
		public Func<Dialoge.Bedarf.GebaeudeVollstaendigkeitsflaeche, bool> Lueckenfilter { get; set; }

		/// <summary>Die einzige gezeigte Zone; alle anderen Zonen werden ausgeblendet.</summary>
		[Parameter]
		public string NurZone { get; set; }

		/// <summary>Die Übernahme der Zone in die Ausschlussmenge, nur bei geänderter Auswahl.</summary>
		private void NurZoneAnwenden()
		{
			// Repeated calls with an unchanged NurZone leave the exclusion set alone once it has
			// been applied.
			if (_nurZoneAngewandt && string.Equals(NurZone, _nurZoneGesetzt, StringComparison.Ordinal))
			{
				return;
			}
			// The flag only becomes true when data exist, so calls made before the data arrive
			// keep retrying until a zone can actually be applied.
			_nurZoneAngewandt = Daten != null;
			_nurZoneGesetzt = NurZone;
			// Clearing first drops exclusions from an earlier zone choice; with NurZone null every
			// zone stays visible.
			_zonenAus.Clear();
			if (NurZone == null || Daten == null)
			{
				return;
			}
			string ziel = Zonenschluessel(Daten, NurZone);
			foreach (Dialoge.Bedarf.GebaeudeAnsichtZone zone in Daten.Zonen)
			{
				if (!string.Equals(zone.Schluessel, ziel, StringComparison.Ordinal))
				{
					_zonenAus.Add(zone.Schluessel);
				}
			}
			// The empty key is excluded as well unless it is the target itself, so entries filed
			// under it are hidden too.
			if (!string.Equals(ziel, "", StringComparison.Ordinal))
			{
				_zonenAus.Add("");
			}
		}

		/// <summary>Die Zeile der Dreiecke ohne Bauteilbezug, nur wenn es solche gibt; die übrigen Spalten bleiben leer.</summary>
		private RenderFragment OhneBezugzeile(Dialoge.Bedarf.GebaeudeAnsichtDaten daten, string farbe, int spalten)
		{
			return __builder =>
			{
				// The count is taken when the fragment renders, not when OhneBezugzeile is called,
				// so it follows the current data.
				int anzahl = daten.DreieckeOhneBauteilbezug();
				if (anzahl > 0)
				{
					__builder.OpenElement(0, "tr");
					__builder.AddAttribute(1, "class", "epos-gebansicht-ohnebezug");
					__builder.OpenElement(2, "td");
					__builder.OpenElement(3, "span");
					__builder.AddAttribute(4, "class", "epos-gebansicht-farbfeld");
					__builder.AddAttribute(5, "style", "background:" + farbe);
					__builder.AddAttribute(6, "aria-hidden", "true");
					__builder.CloseElement();
					__builder.AddMarkupContent(7, "\n                    ");
					__builder.OpenElement(8, "span");
					__builder.AddAttribute(9, "class", "epos-gebansicht-zonenname");
					__builder.AddContent(10, Format(Texte.OhneBauteilbezug, anzahl));
					__builder.CloseElement();
					__builder.CloseElement();
					// The first cell is already written, so spalten − 1 empty cells follow; with 4
					// columns that makes three empty cells.
					for (int spalte = 1; spalte < spalten; spalte++)
					{
						__builder.AddMarkupContent(11, "<td></td>");
					}
					__builder.CloseElement();
				}
			};
		}

		/// <summary>
		/// Die Legende: nach den Aufbaustufen aufgeschlüsselt und je Zeile schaltbar.
		/// </summary>
		private void BeiStufe(Dialoge.Bedarf.Aufbaustufe s) => _stufeSichtbar[(int)(byte)s] = !_stufeSichtbar[(int)(byte)s];

		/// <summary>Die Aufbaulegende: Kopfzeile, eine Zeile je Stufe und die Zeile ohne Bauteilbezug.</summary>
		private RenderFragment Aufbaulegende(Dialoge.Bedarf.GebaeudeAnsichtDaten daten)
		{
			return __builder =>
			{
				__builder.OpenElement(0, "table");
				__builder.AddAttribute(1, "class", "epos-raster epos-gebansicht-aufbaulegende");
				__builder.AddAttribute(2, "aria-label", Texte.AufbauLegende);
				__builder.OpenElement(3, "thead");
				__builder.OpenElement(4, "tr");
				__builder.OpenElement(5, "th");
				__builder.AddContent(6, Texte.AufbauLegende);
				__builder.CloseElement();
				__builder.AddMarkupContent(7, "\n                    ");
				__builder.OpenElement(8, "th");
				__builder.AddAttribute(9, "class", "epos-gebimport-zahl");
				__builder.AddContent(10, Texte.AufbauAussen);
				__builder.CloseElement();
				__builder.AddMarkupContent(11, "\n                    ");
				__builder.OpenElement(12, "th");
				__builder.AddAttribute(13, "class", "epos-gebimport-zahl");
				__builder.AddContent(14, Texte.AufbauInnen);
				__builder.CloseElement();
				// The same test decides the header cell here, the cell in each row, and the column
				// count passed to OhneBezugzeile, so the table stays rectangular.
				if (MitVorschlagsspalte(daten))
				{
					__builder.OpenElement(15, "th");
					__builder.AddAttribute(16, "class", "epos-gebansicht-vorschlagskopf");
					__builder.AddContent(17, Texte.PruefVorschlaege);
					__builder.CloseElement();
				}
				__builder.CloseElement();
				__builder.CloseElement();
				__builder.AddMarkupContent(18, "\n            ");
				__builder.OpenElement(19, "tbody");
				// Stages with no edges either outside or inside get no row and so no toggle
				// button.
				foreach (Dialoge.Bedarf.GebaeudeAnsichtAufbausumme eintrag in daten.Aufbausummen.Where(x => x.ZahlAussen + x.ZahlInnen > 0))
				{
					Dialoge.Bedarf.Aufbaustufe aufbau = eintrag.Stufe;
					string stufe = Texte.Stufenname(aufbau);
					__builder.OpenElement(20, "tr");
					__builder.AddAttribute(21, "class", "epos-gebansicht-aufbaueintrag");
					__builder.AddAttribute(22, "data-stufe", Dialoge.Bedarf.GebaeudeAnsichtAufbaustufen.Schluessel(aufbau));
					__builder.OpenElement(23, "td");
					__builder.OpenElement(24, "button");
					__builder.AddAttribute(25, "type", "button");
					__builder.AddAttribute(26, "class", "epos-diagramm-knopf epos-gebansicht-randschalter epos-gebansicht-stufenschalter");
					__builder.AddAttribute(27, "data-stufe", Dialoge.Bedarf.GebaeudeAnsichtAufbaustufen.Schluessel(aufbau));
					// The pressed state mirrors _stufeSichtbar, which Aufbaukanten reads to skip
					// the edges of a hidden stage.
					__builder.AddAttribute(28, "aria-pressed", _stufeSichtbar[(int)(byte)aufbau] ? "true" : "false");
					__builder.AddAttribute(29, "aria-label", Format(Texte.AufbauSchalter, stufe));
					// The callback is bound to this component, so the toggle in BeiStufe is
					// followed by a re-render that redraws legend and edges.
					__builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiStufe(aufbau)));
					__builder.OpenElement(31, "span");
					__builder.AddAttribute(32, "class", "epos-gebansicht-farbfeld");
					__builder.AddAttribute(33, "style", "background:" + Dialoge.Bedarf.GebaeudeAnsichtAufbaustufen.Farbe(aufbau));
					__builder.AddAttribute(34, "aria-hidden", "true");
					__builder.CloseElement();
					__builder.AddMarkupContent(35, "\n                                ");
					__builder.OpenElement(36, "span");
					__builder.AddAttribute(37, "class", "epos-gebansicht-zonenname");
					__builder.AddContent(38, stufe);
					__builder.CloseElement();
					__builder.CloseElement();
					__builder.CloseElement();
					__builder.AddMarkupContent(39, "\n                        ");
					__builder.OpenElement(40, "td");
					__builder.AddAttribute(41, "class", "epos-gebimport-zahl epos-gebansicht-aufbau-aussen");
					// Areas are shown with one decimal in the current culture, while the count is
					// passed to the format text unchanged.
					__builder.AddContent(42, Format(Texte.AufbauZahl, eintrag.ZahlAussen, eintrag.FlaecheAussenM2.ToString("N1", CultureInfo.CurrentCulture)));
					__builder.CloseElement();
					__builder.AddMarkupContent(43, "\n                        ");
					__builder.OpenElement(44, "td");
					__builder.AddAttribute(45, "class", "epos-gebimport-zahl epos-gebansicht-aufbau-innen");
					__builder.AddContent(46, Format(Texte.AufbauZahl, eintrag.ZahlInnen, eintrag.FlaecheInnenM2.ToString("N1", CultureInfo.CurrentCulture)));
					__builder.CloseElement();
					if (MitVorschlagsspalte(daten))
					{
						// The proposal cell selects components by daten.StufeVon, not by
						// Kantenstufe, so in completeness mode its grouping can differ from the
						// edge colours.
						__builder.AddContent(47, Vorschlagszelle(daten, stufe, Pruefung.AuswahlBauteile(daten, k => daten.StufeVon(k) == aufbau)));
					}
					__builder.CloseElement();
				}
				// The row without a component reference uses the colour of the stage without a
				// component and spans 4 or 3 columns to match the header.
				__builder.AddContent(48, OhneBezugzeile(daten, Dialoge.Bedarf.GebaeudeAnsichtAufbaustufen.Farbe(Dialoge.Bedarf.Aufbaustufe.OhneBauteil), MitVorschlagsspalte(daten) ? 4 : 3));
				__builder.CloseElement();
				__builder.CloseElement();
			};
		}

		/// <summary>Der Befundtext: Altbestand vor Befunden vor dem Vorschlagsgrund, sonst der Hinweis ohne Befund.</summary>
		private string BefundGrund(Dialoge.Bedarf.GebaeudeAnsichtDaten daten)
		{
			// Old stock wins over findings, and findings win over the proposal reason; only when
			// none applies is the plain text without findings used.
			if (daten.Altbestand)
			{
				return Altbestandgrund(daten);
			}
			if (daten.HatBefunde)
			{
				return RandGrund(daten);
			}
			// An empty proposal reason falls back to the plain text without findings.
			return daten.Vorschlagsgrund.Length > 0 ? Format(Texte.BefundOhneVorschlag, daten.Vorschlagsgrund) : Texte.BefundOhne;
		}

		/// <summary>
		/// Die Aufbaukanten eines Raums: je Polygon und Kante die Strecke des Bauteils
		/// in der Farbe seiner Stufe, dazu die Kantenmarken.
		/// </summary>
		private RenderFragment Aufbaukanten(Dialoge.Bedarf.GebaeudeAnsichtRaum r, Dialoge.Bedarf.GebaeudeAnsichtKoerperraum angaben, Dialoge.Bedarf.GebaeudeAnsichtDaten daten)
		{
			return __builder =>
			{
				// Die Kanten je Polygon; Polygone unter drei Punkten und ausgeblendete Stufen entfallen.
				IReadOnlyList<IReadOnlyList<string>> kanten = angaben.Kantenbauteile;
				// Without edge components no edge lines are drawn, but the edge marks below are
				// still handled.
				if (kanten != null)
				{
					// The loop stops at the shorter of the two lists, so surplus polygons or
					// surplus component lists are ignored.
					for (int p = 0; p < r.Polygone.Count && p < kanten.Count; p++)
					{
						IReadOnlyList<Dialoge.Bedarf.GebaeudeAnsichtPunkt> polygon = r.Polygone[p];
						// Polygons with fewer than three points form no area and get no edges.
						if (polygon.Count < 3)
						{
							continue;
						}
						for (int k = 0; k < polygon.Count && k < kanten[p].Count; k++)
						{
							string bauteil = kanten[p][k];
							// A null entry marks an edge without a component, which is left
							// undrawn.
							if (bauteil == null)
							{
								continue;
							}
							Dialoge.Bedarf.Aufbaustufe aufbau = Kantenstufe(daten, bauteil);
							// The enum is used as an index into _stufeSichtbar, the same table
							// BeiStufe toggles.
							if (!_stufeSichtbar[(int)(byte)aufbau])
							{
								continue;
							}
							// The full edge is drawn with the range 0 to 1, whereas edge marks
							// pass their own Von and Bis.
							GebaeudeAnsichtZeichnung.Strecke s = GebaeudeAnsichtZeichnung.StreckeVon(polygon, k, 0d, 1d);
							__builder.OpenElement(0, "line");
							__builder.AddAttribute(1, "class", Kantenklasse(bauteil));
							__builder.AddAttribute(2, "data-stufe", Dialoge.Bedarf.GebaeudeAnsichtAufbaustufen.Schluessel(aufbau));
							__builder.AddAttribute(3, "data-bauteil", bauteil);
							// The edge is tagged as polygon and edge index in the invariant
							// culture, for example "0:3" for the fourth edge of the first polygon.
							__builder.AddAttribute(4, "data-kante", p.ToString(CultureInfo.InvariantCulture) + ":" + k.ToString(CultureInfo.InvariantCulture));
							__builder.AddAttribute(5, "data-vollstaendig", Vollstaendigwert(aufbau));
							__builder.AddAttribute(6, "data-vereinfacht", Vereinfachtwert(bauteil));
							__builder.AddAttribute(7, "data-gedimmt", Gedimmtwert(aufbau));
							__builder.AddAttribute(8, "x1", s.X1);
							__builder.AddAttribute(9, "y1", s.Y1);
							__builder.AddAttribute(10, "x2", s.X2);
							__builder.AddAttribute(11, "y2", s.Y2);
							__builder.AddAttribute(12, "stroke", Kantenfarbe(aufbau));
							__builder.AddAttribute(13, "data-gewaehlt", Gewaehltwert(bauteil));
							__builder.AddAttribute(14, "data-gleichaufbau", Gleichwert(bauteil));
							// Der Klick öffnet den Steckbrief des Bauteils; Strg/⌘ wird mitgegeben.
							__builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => SteckbriefOeffnen(bauteil, e.CtrlKey || e.MetaKey)));
							// Propagation is stopped so the click on a line does not also reach
							// handlers on the enclosing drawing.
							__builder.AddEventStopPropagationAttribute(16, "onclick", true);
							// Hovering passes the room and component, and leaving passes null to
							// clear the hover for that room.
							__builder.AddAttribute(17, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () => GrundrissSchwebe(r.Kennung, bauteil)));
							__builder.AddAttribute(18, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, () => GrundrissSchwebe(r.Kennung, null)));
							__builder.CloseElement();
						}
					}
				}

				// Die Kantenmarken stehen nur, solange die Stufe ohne Bauteil sichtbar ist.
				if (_stufeSichtbar[(int)Dialoge.Bedarf.Aufbaustufe.OhneBauteil])
				{
					foreach (Dialoge.Bedarf.GebaeudeAnsichtKantenmarke marke in angaben.Kantenmarken)
					{
						// Marks pointing to a missing polygon, to a polygon under three points, or
						// past its last edge are skipped.
						if (marke.Polygon < 0 || marke.Polygon >= r.Polygone.Count || r.Polygone[marke.Polygon].Count < 3 || marke.Kante >= r.Polygone[marke.Polygon].Count)
						{
							continue;
						}
						GebaeudeAnsichtZeichnung.Strecke s2 = GebaeudeAnsichtZeichnung.StreckeVon(r.Polygone[marke.Polygon], marke.Kante, marke.Von, marke.Bis);
						string bauteil = marke.Bauteil;
						// A mark is not filtered by its own stage; only the switch for the stage
						// without a component, checked above, hides all marks together.
						Dialoge.Bedarf.Aufbaustufe stufe = Kantenstufe(daten, bauteil);
						__builder.OpenElement(19, "line");
						__builder.AddAttribute(20, "class", "epos-gebansicht-oeffnung");
						__builder.AddAttribute(21, "data-stufe", Dialoge.Bedarf.GebaeudeAnsichtAufbaustufen.Schluessel(stufe));
						__builder.AddAttribute(22, "data-bauteil", bauteil);
						__builder.AddAttribute(23, "data-vollstaendig", Vollstaendigwert(stufe));
						__builder.AddAttribute(24, "data-vereinfacht", Vereinfachtwert(bauteil));
						__builder.AddAttribute(25, "data-gedimmt", Gedimmtwert(stufe));
						__builder.AddAttribute(26, "x1", s2.X1);
						__builder.AddAttribute(27, "y1", s2.Y1);
						__builder.AddAttribute(28, "x2", s2.X2);
						__builder.AddAttribute(29, "y2", s2.Y2);
						__builder.AddAttribute(30, "stroke", Kantenfarbe(stufe));
						__builder.AddAttribute(31, "data-gewaehlt", Gewaehltwert(bauteil));
						__builder.AddAttribute(32, "data-gleichaufbau", Gleichwert(bauteil));
						__builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => SteckbriefOeffnen(bauteil, e.CtrlKey || e.MetaKey)));
						__builder.AddEventStopPropagationAttribute(34, "onclick", true);
						__builder.AddAttribute(35, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () => GrundrissSchwebe(r.Kennung, bauteil)));
						__builder.AddAttribute(36, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, () => GrundrissSchwebe(r.Kennung, null)));
						__builder.CloseElement();
					}
				}
			};
		}

		/// <summary>Der Statushinweis zur inneren Lücke; ohne Lücke entfällt er.</summary>
		private RenderFragment Innenhinweis
		{
			get
			{
				// The gap is read once and captured, so the fragment shows the value current when
				// the property was read.
				string luecke = _innenLuecke;
				if (luecke == null)
				{
					// Without an inner gap no fragment is returned, so nothing is rendered for the
					// hint.
					return null;
				}
				return __builder =>
				{
					__builder.OpenElement(0, "p");
					__builder.AddAttribute(1, "class", "epos-leisezeile epos-gebansicht-innen");
					__builder.AddAttribute(2, "role", "status");
					__builder.AddAttribute(3, "data-innen", luecke);
					// The visible text comes from the resource, while data-innen carries the gap
					// itself.
					__builder.AddContent(4, WindowsFormsApplication1.MyResource.Resource.GEBANS_W3_INNEN);
					__builder.CloseElement();
				};
			}
		}
	}
}
