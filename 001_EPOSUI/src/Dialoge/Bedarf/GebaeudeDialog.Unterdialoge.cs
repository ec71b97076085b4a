/*
 * Connects the building dialog to its sub-dialogs: import, living area, project editor, export,
 * demand simulation (single building or batch), model check with quick assignment, and the choice
 * of climate region. Each sub-dialog opens when a private field is filled from a parameter
 * delegate, and it closes when that field is set back to null, so a non-null field means an open
 * sub-dialog. Each sub-dialog works on the selected row `_gewaehlt`. Most opening paths clear
 * `_meldung` first and report problems through `Melden`. Sub-dialogs that need a project copy
 * first ask `VorherSpeichern` and stop if it returns false.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.Json;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
	public partial class GebaeudeDialog : ComponentBase, IDisposable
	{
		// ── Import-Gerüst ──
		private IReadOnlyDictionary<string, object> ImportGeruestGaben
		{
			// Builds a new dictionary on every read. The delegates read `_importzustand` only when
			// they are called, so they see a state that was set after the dictionary was built,
			// and they return null or an empty list while no state exists.
			get
			{
				// The indexer entries run after the copy constructor, so these fixed keys always
				// replace same-named keys from the prefill in `_importEditorGaben`.
				var gaben = new Dictionary<string, object>(_importEditorGaben ?? new Dictionary<string, object>(), StringComparer.Ordinal)
				{
					["Modus"] = GebaeudeKatalogModus.Neu,
					["Importzustand"] = true,
					["Importschritt"] = Importinhalt,
					["TitelText"] = TitelText,
					["ImportFassung"] = _importFassung,
					["ImportUebernehmen"] = new Func<Task<string>>(ImportVormerken),
					// Der Schritt, den der Import als nächstes verlangt
					["ImportNaechsteLuecke"] = new Func<string>(() => _importzustand?.NaechsteLuecke()),
					["ImportPlanschritt"] = new Func<Import.GebaeudePlanschritt, string>(s =>
						_importzustand == null ? MyResource.Resource.GIMP_DLG_NICHT_GELESEN : _importzustand.GeruestSchritt(s)),
					["ImportZonenProfile"] = new Func<Import.GebaeudeZonenProfilWeg>(() => _importzustand?.ZonenProfilWeg()),
					["ImportSchnellzuordnung"] = new Func<AufbauSchnellzuordnungWeg>(() => _importzustand?.SchnellzuordnungWeg()),
					["ImportFehlendeBauteile"] = new Func<FehlendeBauteileWeg>(() => _importzustand?.FehlendeBauteileWeg()),
					["ImportFlaechenzuordnungen"] = new Func<IReadOnlyList<Flaechenzuordnung>>(() =>
						_importzustand?.Flaechenzuordnungen ?? Array.Empty<Flaechenzuordnung>()),
				};
				// When no band is set, the key is left out rather than added with a null value.
				if (_importband != null) gaben["Importband"] = _importband;
				return gaben;
			}
		}

		/// <summary>
		/// Prefills the import editor from a read result. If no import path is open, the result is
		/// ignored.
		/// </summary>
		private void ImportGelesen(Import.GebaeudeImportErgebnis ergebnis)
		{
			if (_importweg == null) return;
			// Captures the path in a local, so the delegate passed to `Satz` keeps this path even
			// if the field is reset.
			GebaeudeImportweg weg = _importweg;
			var gaben = Katalogladung.Satz(() => weg.Vorbelegen(ergebnis), TitelText, out string fehler);
			// The error text is shown as a warning even when a prefill still comes back.
			if (fehler.Length > 0) Melden(fehler, WarnStufe.Warnung, false);
			if (gaben == null) return;
			_importEditorGaben = gaben;
			// Raising the version, which is passed on as "ImportFassung", lets the receiving
			// editor tell a new prefill apart from the previous one.
			_importFassung++;
			// Queues the re-render through the component's dispatcher, so the call also works when
			// it comes from outside the render context.
			InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// With no read state, this returns the "not read" resource text as an already completed
		/// task instead of failing.
		/// </summary>
		private Task<string> ImportVormerken() =>
			_importzustand != null ? _importzustand.VormerkenAsync() : Task.FromResult(MyResource.Resource.GIMP_DLG_NICHT_GELESEN);

		/// <summary>
		/// Resets every import field before handing on to `KatalogeditorFertig`, so the next import
		/// starts at version 0 with no prefill.
		/// </summary>
		private void ImportGeruestFertig(bool gespeichert)
		{
			_importGaben = null;
			_importband = null;
			_importEditorGaben = null;
			_importzustand = null;
			_importFassung = 0;
			KatalogeditorFertig(gespeichert);
		}

		// ── Import ──
		private void BeiImport()
		{
			// Any old prefill is dropped first. If the `ImportGaben` parameter is missing,
			// `_importweg` keeps its previous value.
			_importband = null;
			_importEditorGaben = null;
			_importFassung = 0;
			if (ImportGaben == null) return;
			_meldung = "";
			_importweg = Katalogladung.Satz(() => ImportGaben(), TitelText, out string fehler);
			if (fehler.Length > 0) Melden(fehler, WarnStufe.Warnung, false);
			// `_importweg` stays set only when its `Gaben` are non-null, so a path without
			// anything to show never remains open.
			_importGaben = _importweg?.Gaben;
			if (_importGaben == null) _importweg = null;
		}

		/// <summary>
		/// A null result or a missing path closes the import without opening anything. Otherwise
		/// the import continues in the catalog editor, and the path is kept only if `EditorGaben`
		/// returns something.
		/// </summary>
		private void ImportFertig(Import.GebaeudeImportErgebnis ergebnis)
		{
			_importGaben = null;
			_importband = null;
			_importEditorGaben = null;
			_importFassung = 0;
			if (ergebnis == null || _importweg == null) { _importweg = null; return; }
			_katalogGaben = _importweg.EditorGaben();
			if (_katalogGaben == null) _importweg = null;
		}

		/// <summary>Wie <c>String.Format</c> mit der Kultur des Dialoges; im Zweifel der Text ungereiht.</summary>
		private static string Format(string vorlage, params object[] werte)
		{
			// A null template counts as "". For example, `Format("{0} Gebäude", 3)` gives "3
			// Gebäude", while a template that refers to "{1}" with only one value throws a
			// `FormatException` and is returned unchanged.
			try { return string.Format(CultureInfo.CurrentCulture, vorlage ?? "", werte); }
			catch (FormatException) { return vorlage ?? ""; }
		}

		// ── Wohnfläche eines Einzelgebäudes ──
		private void BeiAendern()
		{
			// Needs both a selected row and the parameter delegate; the delegate's result alone
			// decides what is opened.
			if (_gewaehlt == null || WohnflaecheGaben == null) return;
			_meldung = "";
			_wohnflaecheGaben = WohnflaecheGaben(_gewaehlt);
		}

		// ── Projekteditor ──
		private void BeiProjekt()
		{
			// Works only when there is exactly one target; with zero or several, the button does
			// nothing. The row is selected first when it is not already the same object.
			var ziele = ProjektZiele();
			if (ziele.Count != 1) return;
			if (!ReferenceEquals(_gewaehlt, ziele[0])) ProjektzeileWaehlen(ziele[0], true);
			ProjekteditorOeffnen(ziele[0]);
		}

		/// <summary>Öffnet die Projektkopie eines Gebäudes im Projekteditor.</summary>
		private void ProjekteditorOeffnen(GebaeudeProjektZeile z)
		{
			// Nothing happens without the `ProjektGaben` parameter.
			if (ProjektGaben == null) return;
			// Ohne Kopie gibt es keine Ansicht — vorher speichern, oder der Zug endet hier.
			if (!z.HatProjektkopie && !VorherSpeichern(z, SperreNeueZeile)) return;
			_meldung = "";
			_projektGaben = ProjektGaben(z);
			// `_projektZeile` is set only when editor data came back, so it is null whenever
			// `_projektGaben` is null.
			_projektZeile = _projektGaben == null ? null : z;
			if (_projektGaben == null)
				Melden(MeldungProjektkopieFehlt, WarnStufe.Warnung, false);
		}

		/// <summary>
		/// Clears the editor state and the cached check path `_leistenweg`. If the editor was
		/// sitting over the check sheet, the sheet is refreshed.
		/// </summary>
		private void ProjekteditorFertig(bool gespeichert)
		{
			_projektGaben = null;
			_projektZeile = null;
			_leistenweg = null;
			if (_editorOben) { _editorOben = false; _modellpruefungsblatt?.Auffrischen(); }
			// The catalog is reloaded and the saved set is reported even when the editor closed
			// without saving.
			KatalogLaden();
			KatalogsatzGespeichertMelden();
			if (!gespeichert || _gewaehlt == null) return;
			// Die geänderte Reihe sichtbar nachziehen und die Auswahl erhalten.
			ZeileAuffrischen?.Invoke(_gewaehlt);
			ProjektzeileWaehlen(_gewaehlt, true);
		}

		// ── Export ──
		private void BeiExport()
		{
			// Needs a selected row and the `ExportGaben` parameter.
			if (_gewaehlt == null || ExportGaben == null) return;
			// Ohne Kopie gibt es keine Daten — vorher speichern, oder der Zug endet hier.
			if (!_gewaehlt.HatProjektkopie && !VorherSpeichern(_gewaehlt, SperreExport)) return;
			_meldung = "";
			// The second argument tells the export whether the row has unsaved changes, that is,
			// whether it is in `_geaenderteZeilen`.
			_exportGaben = ExportGaben(_gewaehlt, _geaenderteZeilen.Contains(_gewaehlt));
			if (_exportGaben == null)
				Melden(MeldungProjektkopieFehlt, WarnStufe.Warnung, false);
		}

		/// <summary>Die Baustoff-Zuordnungen für den Projekteditor; im Wizard keine.</summary>
		private System.Func<System.Collections.Generic.IReadOnlyDictionary<string, object>> BaustoffzuordnungenWirt =>
			Wizard ? null : BaustoffzuordnungenGaben;

		/// <summary>
		/// A null or unsaved result closes the export without any message.
		/// </summary>
		private void ExportFertig(Export.GebaeudeExportErgebnis ergebnis)
		{
			_exportGaben = null;
			if (ergebnis != null && ergebnis.Gespeichert)
				Melden(ergebnis.Text, WarnStufe.Erfolg, false);
		}

		// ── Wohnfläche des Einzelgebäudes ──
		private void WohnflaecheFertig(GebaeudeWohnflaecheErgebnis ergebnis)
		{
			// A null result counts as a cancel. Otherwise the four values are copied onto the
			// selected row, the row is marked as changed, it is selected again, and `Geaendert` is
			// raised.
			_wohnflaecheGaben = null;
			if (ergebnis == null || _gewaehlt == null) return;
			_gewaehlt.Wohnflaeche = ergebnis.Wert;
			_gewaehlt.Einheit = ergebnis.Einheit;
			_gewaehlt.Jahresnutzungsgrad = ergebnis.Jahresnutzungsgrad;
			_gewaehlt.DezentralWarmwasser = ergebnis.DezentralWarmwasser;
			_geaenderteZeilen.Add(_gewaehlt);
			ProjektzeileWaehlen(_gewaehlt, true);
			Geaendert?.Invoke();
		}

		// ── Simulation ──
		private void BeiSimulation()
		{
			if (_gewaehlt == null || BedarfGaben == null) return;
			// Single-building path; the batch button uses `BeiSimulationProjekt` instead.
			SimulationEinesGebaeudes(_gewaehlt);
		}

		/// <summary>Öffnet das Simulationsblatt für ein einzelnes Gebäude.</summary>
		private void SimulationEinesGebaeudes(GebaeudeProjektZeile zeile)
		{
			_meldung = "";
			// When `gemeldet` is true, `BedarfGabenFuer` has already reported the reason, so it is
			// not reported a second time.
			var gaben = BedarfGabenFuer(zeile, out string grund, out bool gemeldet);
			if (gaben == null)
			{
				if (!gemeldet) Melden(grund, WarnStufe.Warnung, false);
				return;
			}
			// Records whether the set overlay of the two-column view was open before the demand
			// sheet opened.
			_satzVorBlatt = _zweispalten?.SatzUeberlagerungOffen ?? false;
			_bedarfGaben = gaben;
			_bedarfZeile = zeile;
		}

		/// <summary>Die Gaben des Bedarfsblattes; sonst der Grund.</summary>
		private IReadOnlyDictionary<string, object> BedarfGabenFuer(GebaeudeProjektZeile zeile, out string grund, out bool gemeldet)
		{
			// Returns null with an empty reason when `BedarfGaben` is missing. Callers check for
			// the delegate before calling.
			grund = "";
			gemeldet = false;
			if (BedarfGaben == null) return null;
			var gaben = BedarfGaben(zeile);
			// A row without a project copy but with an origin key gets one created without a
			// message (`false`) when the list can be saved, and then the data is requested again.
			if (gaben == null && ListeSpeichern != null && !zeile.HatProjektkopie && zeile.Herkunftsschluessel != null)
			{
				if (!KopienAnlegen(new[] { zeile }, false))
				{
					gemeldet = true;
					// Takes whatever `_meldung` holds after the failed copy as the reason, or the
					// default text if it is empty.
					grund = _meldung.Length > 0 ? _meldung : MeldungKeinBedarf;
					return null;
				}
				gaben = BedarfGaben(zeile);
			}
			if (gaben == null)
			{
				string befund = BedarfBefund?.Invoke();
				// When there is still no data, the reason is built from `BedarfBefund`'s finding
				// if that is non-blank, or is the plain "no demand" text otherwise.
				grund = string.IsNullOrWhiteSpace(befund) ? MeldungKeinBedarf : string.Format(CultureInfo.CurrentCulture, MeldungKeinBedarfGrund, befund);
			}
			return gaben;
		}

		private System.Collections.Generic.List<GebaeudeProjektZeile> SimulationsZiele()
		{
			// With nothing chosen, every row is a target. Otherwise each chosen key is mapped to
			// the first row whose project key matches, and `OfType` drops keys that match no row.
			// For example, three chosen keys with one unmatched give two targets.
			if (_projektWahl.Anzahl == 0) return System.Linq.Enumerable.ToList(Zeilen);
			return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<GebaeudeProjektZeile>(System.Linq.Enumerable.Select(_projektWahl.Gewaehlte, s => System.Linq.Enumerable.FirstOrDefault(Zeilen, z => Projektschluessel(z) == s))));
		}

		/// <summary>Titel der Stapelschaltfläche.</summary>
		private string SimulationKopfText =>
			_projektWahl.Anzahl > 0
				? Format(MyResource.Resource.GEBSIM_BTN_GEWAEHLT, _projektWahl.Anzahl)
				: Format(MyResource.Resource.GEBSIM_BTN_ALLE, Zeilen.Count);

		/// <summary>
		/// No targets does nothing, and one target opens the single sheet directly. Several targets
		/// build a list that also holds the failed entries, each with its reason.
		/// </summary>
		private void BeiSimulationProjekt()
		{
			if (BedarfGaben == null) return;
			var ziele = SimulationsZiele();
			if (ziele.Count == 0) return;
			if (ziele.Count == 1) { SimulationEinesGebaeudes(ziele[0]); return; }
			_meldung = "";
			var liste = new List<GebaeudeSimulationseintrag>(ziele.Count);
			foreach (var zeile in ziele)
			{
				var gaben = BedarfGabenFuer(zeile, out string grund, out bool gemeldet);
				liste.Add(GebaeudeSimulationseintrag.Aus(zeile.Name, gaben, grund));
			}
			// Cleared again because the copy attempts inside the loop may have written into
			// `_meldung`. The per-entry reasons are kept in the list instead.
			_meldung = "";
			_simulationsliste = liste;
		}

		/// <summary>Öffnet einen Eintrag der Stapelliste; Fehler und Leere bleiben stehen.</summary>
		private void SimulationslisteOeffnen(GebaeudeSimulationseintrag eintrag)
		{
			// Fehler und Leere haben hier nichts zu öffnen.
			if (eintrag.Gaben == null) return;
			// Keeps the list in `_listeVorBlatt` while the list view itself is closed for the
			// opened sheet.
			_listeVorBlatt = _simulationsliste;
			_simulationsliste = null;
			_bedarfGaben = eintrag.Gaben;
		}

		/// <summary>Titel des Bedarfsblattes, um den Gebäudenamen ergänzt.</summary>
		private string BedarfBlattTitel
		{
			get
			{
				// The title comes from a non-empty string under "TitelText", otherwise from
				// `BtnSimulationText`. The name comes from `Daten`, so "Bedarf" and "Haus A"
				// become "Bedarf — Haus A".
				string titel = _bedarfGaben != null && _bedarfGaben.TryGetValue("TitelText", out object t) && t is string s && s.Length > 0 ? s : BtnSimulationText;
				string name = _bedarfGaben != null && _bedarfGaben.TryGetValue("Daten", out object d) && d is GebaeudeBedarfDaten gd ? gd.Name : "";
				return name.Length > 0 ? titel + " — " + name : titel;
			}
		}

		/// <summary>
		/// Closes only the list; an open demand sheet is left as it is.
		/// </summary>
		private void SimulationslisteFertig() => _simulationsliste = null;

		// ── Modellprüfung und Schnellzuordnung ──
		/// <summary>Ob die Modellprüfung offen steht.</summary>
		public bool ModellpruefungOffen => _modellpruefung != null;

		/// <summary>Das Gebäude der geöffneten Modellprüfung.</summary>
		public GebaeudeProjektZeile ModellpruefungZeile => _modellpruefungZeile;

		/// <summary>Die geöffnete Schnellzuordnung.</summary>
		public AufbauSchnellzuordnungWeg Schnellzuordnung => _schnellzuordnung;

		private void BeiSchnellzuordnung()
		{
			// The row choice falls back to the first row when the selection is null or no longer
			// in `Zeilen`.
			if (Zeilen.Count == 0 || ModellpruefungGaben == null) return;
			// Die markierte Zeile, sonst die erste.
			var z = _gewaehlt != null && Zeilen.Contains(_gewaehlt) ? _gewaehlt : Zeilen[0];
			if (!z.HatProjektkopie && !VorherSpeichern(z, Format(MyResource.Resource.MPB_SPERRE_OHNE_KOPIE, z.Name))) return;
			AufbauSchnellzuordnungWeg weg;
			// A missing `Schnellzuordnung` delegate yields null and leads to the hint below. Any
			// exception other than `OutOfMemoryException` becomes a warning.
			try { weg = ModellpruefungGaben(z)?.Schnellzuordnung?.Invoke(); }
			catch (Exception e) when (e is not OutOfMemoryException) { Melden(e.Message, WarnStufe.Warnung, false); return; }
			if (weg == null) { Melden(Format(MyResource.Resource.MPB_SPERRE_OHNE_KOPIE, z.Name), WarnStufe.Hinweis, false); return; }
			// The selection moves only after a path was obtained.
			if (!ReferenceEquals(_gewaehlt, z)) ProjektzeileWaehlen(z, true);
			_schnellzuordnung = weg;
		}

		/// <summary>Die Schnellzuordnung hat etwas geändert — Prüfstand und Zeile nachziehen.</summary>
		private void SchnellzuordnungGeaendert()
		{
			// The raised version is passed to the project editor as "PruefFassung", so the editor
			// can tell that check results changed.
			_pruefFassung++;
			var z = _gewaehlt;
			if (z != null) ZeileAuffrischen?.Invoke(z);
		}

		// ── Modellprüfung des gewählten Gebäudes ──
		private void BeiModellpruefung()
		{
			// Without rows there is nothing to check.
			if (Zeilen.Count == 0) return;
			// Die markierte Zeile, sonst die erste
			var z = _gewaehlt != null && Zeilen.Contains(_gewaehlt) ? _gewaehlt : Zeilen[0];
			// Ohne Kopie keine Prüfung — vorher speichern, oder der Zug endet hier.
			if (!z.HatProjektkopie && !VorherSpeichern(z, Format(MyResource.Resource.MPB_SPERRE_OHNE_KOPIE, z.Name))) return;
			// When a project editor is available, the check opens in the editor's "pruefen" area
			// instead of on the sheet.
			if (ProjektGaben != null) { EditorImBereich(z, "pruefen", "", false); return; }
			ModellpruefungOeffnen(z, false);
		}

		/// <summary>
		/// Lässt den Projekteditor in einen Bereich springen: ist er schon offen, dorthin, sonst wird er
		/// mit diesem Bereich geöffnet. <paramref name="ueberBlatt"/> legt ihn über das Prüfungsblatt.
		/// </summary>
		private void EditorImBereich(GebaeudeProjektZeile z, string bereich, string anker, bool ueberBlatt)
		{
			// An open editor with a captured reference just jumps; its data is not rebuilt.
			if (_projektGaben != null && _projekteditor != null)
			{
				_projekteditor.SpringeZu(new GebaeudeBereichssprung(bereich, anker));
				return;
			}
			if (ProjektGaben == null) return;
			if (!ReferenceEquals(_gewaehlt, z)) ProjektzeileWaehlen(z, true);
			var gaben = ProjektGaben(z);
			if (gaben == null)
			{
				Melden(MeldungProjektkopieFehlt, WarnStufe.Warnung, false);
				return;
			}
			// Copies the parameter's dictionary before adding `StartReiter` and `StartAnker`, so
			// the delegate's own dictionary is never changed.
			var kopie = new Dictionary<string, object>(gaben) { ["StartReiter"] = bereich };
			if (anker.Length > 0) kopie["StartAnker"] = anker;
			_meldung = "";
			_projektGaben = kopie;
			_projektZeile = z;
			_leistenweg = null;
			// `_editorOben` records whether this editor sits over the check sheet.
			// `ProjekteditorFertig` reads it to refresh the sheet on close.
			_editorOben = ueberBlatt;
		}

		/// <summary>
		/// Öffnet die Hülle des geprüften Gebäudes im Projekteditor an <paramref name="anker"/>.
		/// Im Wizard oder ohne Editor gibt es das nicht.
		/// </summary>
		private bool AnsichtImEditor(string anker)
		{
			// The type pattern also rejects a null check row.
			if (Wizard || ProjektGaben == null || _modellpruefungZeile is not GebaeudeProjektZeile z) return false;
			// With the editor already open, the sheet is closed first. `_modellpruefung` is then
			// null, so the jump does not mark the editor as sitting over the sheet.
			if (_projektGaben != null && _projekteditor != null)
				ModellpruefungFertig();
			EditorImBereich(z, "huelle", anker, _modellpruefung != null);
			return true;
		}

		/// <summary>Öffnet die Prüfdaten einer bestehenden Projektkopie auf dem Blatt.</summary>
		private void ModellpruefungOeffnen(GebaeudeProjektZeile z, bool still)
		{
			// `still` suppresses every message, both on exceptions and on a missing path.
			if (ModellpruefungGaben == null) return;
			ModellpruefungWeg weg;
			try { weg = ModellpruefungGaben(z); }
			catch (Exception e) when (!(e is OutOfMemoryException))
			{
				weg = null;
				if (!still) Melden(e.Message, WarnStufe.Warnung, false);
				return;
			}
			if (weg == null)
			{
				if (!still) Melden(Format(MyResource.Resource.MPB_SPERRE_OHNE_KOPIE, z.Name), WarnStufe.Hinweis, false);
				return;
			}
			// The check row becomes the selected row before the sheet opens.
			if (!ReferenceEquals(_gewaehlt, z)) ProjektzeileWaehlen(z, true);
			_modellpruefungZeile = z;
			_modellpruefung = weg;
		}

		/// <summary>Schließt das Prüfungsblatt.</summary>
		private void ModellpruefungFertig()
		{
			// Also clears the start group, so the next opening does not jump to an old group.
			_modellpruefung = null;
			_modellpruefungZeile = null;
			_modellpruefungStartGruppe = null;
		}

		/// <summary>Ob der Projekteditor über dem Prüfungsblatt steht.</summary>
		public bool EditorUeberAmpelblatt => _editorOben && _projektGaben != null;

		/// <summary>
		/// The sequence numbers 711–732 are fixed constants, as Blazor's diffing needs. The
		/// overlay's `Offen` state follows `_projektGaben`, and closing the overlay itself counts
		/// as not saved.
		/// </summary>
		private RenderFragment Projekteditor => builder =>
		{
			builder.OpenComponent<Ueberlagerung>(711);
			builder.AddComponentParameter(712, "Offen", _projektGaben != null);
			builder.AddComponentParameter(713, "Titel", TitelProjekteditor);
			builder.AddComponentParameter(714, "Zusatzklasse", "epos-ueberlagerung--breit");
			builder.AddComponentParameter(715, "KopfAusblenden", true);
			builder.AddComponentParameter(716, "Geschlossen", EventCallback.Factory.Create(this, () => ProjekteditorFertig(false)));
			builder.AddAttribute(717, "KindInhalt", (RenderFragment)(inhalt =>
			{
				if (_projektGaben == null) return;
				inhalt.OpenComponent<GebaeudeKatalogDialog>(718);
				// Passes the whole data dictionary as component parameters; the explicit
				// parameters that follow are added after it.
				inhalt.AddMultipleAttributes(719, _projektGaben);
				inhalt.AddComponentParameter(720, "BaustoffzuordnungenGaben", BaustoffzuordnungenWirt);
				inhalt.AddComponentParameter(721, "ModellpruefungLesen", ModellpruefungLeisteWirt);
				inhalt.AddComponentParameter(722, "PruefgruppeOeffnen", EventCallback.Factory.Create<Pruefgruppe>(this, PruefgruppeWirt));
				inhalt.AddComponentParameter(723, "PruefFassung", _pruefFassung);
				inhalt.AddComponentParameter(724, "SimulationGaben", SimulationEditorWirt);
				inhalt.AddComponentParameter(725, "SimulationBefund", BedarfBefund);
				inhalt.AddComponentParameter(726, "Importquelle", QuelleVon(_projektZeile));
				inhalt.AddComponentParameter(727, "DateiErneutLesen", EventCallback.Factory.Create(this, NeuLesenAusEditor));
				inhalt.AddComponentParameter(728, "AnsichtAusDatei", HuelleAusDateiWirt);
				inhalt.AddComponentParameter(729, "AnsichtAufbauZuordnen", HuelleAufbauWirt);
				inhalt.AddComponentParameter(730, "KatalogsatzGeschrieben", new Action<string>(n => _gespeicherterSatz = n));
				inhalt.AddComponentParameter(731, "Geschlossen", EventCallback.Factory.Create<bool>(this, ProjekteditorFertig));
				// The captured reference is what lets `EditorImBereich`, `AnsichtImEditor` and
				// `ModellpruefungBearbeiten` steer an editor that is already open.
				inhalt.AddComponentReferenceCapture(732, wert => _projekteditor = (GebaeudeKatalogDialog)wert);
				inhalt.CloseComponent();
			}));
			builder.CloseComponent();
		};

		/// <summary>Die Simulation aus dem Projekteditor; im Wizard und ohne Projektkopie keine.</summary>
		private Func<IReadOnlyDictionary<string, object>> SimulationEditorWirt
		{
			// Captures the row at read time, so the returned delegate keeps asking about that row
			// even if `_projektZeile` changes later.
			get
			{
				if (Wizard || BedarfGaben == null) return null;
				var z = _projektZeile;
				if (z == null || !z.HatProjektkopie) return null;
				return () => BedarfGaben(z);
			}
		}

		/// <summary>Die Prüfleiste des Projekteditors; im Wizard und ohne Projektkopie keine.</summary>
		private Func<ModellpruefungStand> ModellpruefungLeisteWirt =>
			!Wizard && ModellpruefungGaben != null && _projektZeile != null && _projektZeile.HatProjektkopie
				? new Func<ModellpruefungStand>(LeisteLesen)
				: null;

		/// <summary>
		/// The check path is created once and cached in `_leistenweg` until the editor closes or
		/// reopens, which resets it. `Pruefen` runs again on every call.
		/// </summary>
		private ModellpruefungStand LeisteLesen()
		{
			var z = _projektZeile;
			if (z == null || ModellpruefungGaben == null) return null;
			_leistenweg ??= ModellpruefungGaben(z);
			return _leistenweg?.Pruefen();
		}

		/// <summary>
		/// Gives the empty default callback when there is no check bar, or when the editor already
		/// sits over the sheet.
		/// </summary>
		private EventCallback<Pruefgruppe> PruefgruppeWirt =>
			ModellpruefungLeisteWirt != null && !_editorOben
				? EventCallback.Factory.Create<Pruefgruppe>(this, LeisteGruppe)
				: default;

		/// <summary>Öffnet das Prüfungsblatt des Editorgebäudes bei einer Gruppe der Prüfleiste.</summary>
		private void LeisteGruppe(Pruefgruppe gruppe)
		{
			// Remembers the group so the sheet opens at it, and reports problems because `still`
			// is false.
			var z = _projektZeile;
			if (z == null) return;
			_modellpruefungStartGruppe = gruppe;
			ModellpruefungOeffnen(z, false);
		}

		/// <summary>
		/// Empty default callback in the wizard or without the `ProjektGaben` parameter.
		/// </summary>
		private EventCallback<Pruefgruppe> ModellpruefungBearbeitenWirt =>
			!Wizard && ProjektGaben != null
				? EventCallback.Factory.Create<Pruefgruppe>(this, ModellpruefungBearbeiten)
				: default;

		/// <summary>Öffnet vom Prüfungsblatt aus den Bereich „Nutzung“ im Projekteditor.</summary>
		private void ModellpruefungBearbeiten(Pruefgruppe gruppe)
		{
			// An open editor closes the sheet and switches to "nutzung". Otherwise the editor is
			// opened at "nutzung" and placed over the sheet.
			if (_projektGaben != null && _projekteditor != null)
			{
				ModellpruefungFertig();
				_projekteditor.BereichVonAussenOeffnen("nutzung");
				return;
			}
			var z = _modellpruefungZeile;
			if (z == null || ProjektGaben == null) return;
			var gaben = ProjektGaben(z);
			if (gaben == null)
			{
				Melden(MeldungProjektkopieFehlt, WarnStufe.Warnung, false);
				return;
			}
			_projektGaben = new Dictionary<string, object>(gaben) { ["StartReiter"] = "nutzung" };
			_projektZeile = z;
			_leistenweg = null;
			_editorOben = true;
		}

		// ── Klimaregion ──
		[Parameter] public Func<GebaeudeKlimaregionWeg> KlimaregionGaben { get; set; }
		/// <summary>Ob die Wahl der Klimaregion offen steht.</summary>
		public bool KlimaregionOffen => _klimaregion != null;
		/// <summary>
		/// Empty default callback in the wizard or without the `KlimaregionGaben` parameter.
		/// </summary>
		private EventCallback KlimaregionWirt =>
			!Wizard && KlimaregionGaben != null ? EventCallback.Factory.Create(this, KlimaregionOeffnen) : default;
		private void KlimaregionOeffnen()
		{
			if (KlimaregionGaben == null) return;
			GebaeudeKlimaregionWeg weg;
			// Any exception other than `OutOfMemoryException` becomes a warning, and a null path
			// becomes a hint; in both cases nothing opens.
			try { weg = KlimaregionGaben(); }
			catch (Exception e) when (!(e is OutOfMemoryException)) { Melden(e.Message, WarnStufe.Warnung, false); return; }
			if (weg == null) { Melden(MyResource.Resource.MPB_HINWEIS_KLIMA, WarnStufe.Hinweis, false); return; }
			_klimaregion = weg;
			// The choice starts at the region the path already holds.
			_klimaWahl = weg.Gewaehlt;
			_klimaMeldung = "";
		}
		/// <summary>
		/// A new choice also clears any earlier climate message.
		/// </summary>
		private void KlimaregionGewaehlt(int? id) { _klimaWahl = id; _klimaMeldung = ""; }
		/// <summary>Schließt die Wahl der Klimaregion.</summary>
		private void KlimaregionFertig() { _klimaregion = null; _klimaWahl = null; _klimaMeldung = ""; _klimaHerkunftFuer = -1; _klimaHerkunftZeile = ""; }

		/// <summary>Herkunft der gewählten Klimaregion als Zeile; neu ermittelt nur bei einer neuen Wahl.</summary>
		private string KlimaHerkunftZeile
		{
			// A null choice counts as id 0 and gives "". The lookup runs only when the id differs
			// from `_klimaHerkunftFuer`, so choosing 5 and reading twice asks `Herkunftszeile(5)`
			// once. Closing sets the cached id to -1 so the next read looks it up again, and a
			// failing lookup gives "".
			get
			{
				int id = _klimaWahl.GetValueOrDefault();
				if (id != _klimaHerkunftFuer)
				{
					_klimaHerkunftFuer = id;
					try { _klimaHerkunftZeile = id > 0 && _klimaregion != null ? (_klimaregion.Herkunftszeile(id) ?? "") : ""; }
					catch (Exception e) when (!(e is OutOfMemoryException)) { _klimaHerkunftZeile = ""; }
				}
				return _klimaHerkunftZeile;
			}
		}
	}
}
