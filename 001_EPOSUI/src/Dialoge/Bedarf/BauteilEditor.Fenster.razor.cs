/*
 * Renders the window part of the component editor into the caller's RenderTreeBuilder. It shows a
 * read-only window card with the construction name and any known U and psi values, two editable
 * fields for g-value and frame fraction, and the sun-protection fields with an optional catalogue
 * picker. Small setters store inputs into private fields. Each editable field writes its change
 * back into a private field such as _gWert, _rahmen, _ssDir or _ssHeiztag, and the next render
 * reads that field again. Both render methods write straight into the builder they receive, so
 * they must run inside this component's render pass.
 */
using System;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf
{
	/// <summary>
	/// Bauteil-Bearbeiter: Fensterkarte und Sonnenschutz.
	/// </summary>
	public partial class BauteilEditor : ComponentBase, IDisposable
	{
		/// <summary>
		/// Stores the area as given, null included, with no range check; range limits, where any
		/// exist, come from the input field that calls this.
		/// </summary>
		private void FlaecheSetzen(double? w) { _flaeche = w; }
		private void NeigungSetzen(double? w) { _neigung = w; }
		private void AzimutSetzen(double? w) { _azimut = w; }
		/// <summary>
		/// Besides storing the value, this clears _tfVorgabe, so any code that checks that flag
		/// sees _tf as set through this setter rather than as it was before.
		/// </summary>
		private void TfSetzen(double? w) { _tf = w; _tfVorgabe = false; }
		/// <summary>
		/// Stores the checkbox state directly; unlike TfSetzen, no other flag changes.
		/// </summary>
		private void PerimeterSetzen(bool w) { _perimeter = w; }

		/// <summary>
		/// Stores the U value as given, null included, with no further state change.
		/// </summary>
		private void USetzen(double? w) { _u = w; }

		// Fensterkarte: Aufbau, Kennwerte aus dem Aufbau, g-Wert und Rahmenanteil.
		private void FensterkarteRendern(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5)
		{
			// The integer first argument of each builder call is a sequence number that the
			// renderer uses to match output between renders. Each one is a fixed literal per call
			// site, rising through the method, so a new call needs its own unused number rather
			// than a renumbering of its neighbours.
			__builder5.OpenElement(182, "p");
			__builder5.AddAttribute(183, "class", "epos-leisezeile epos-bauteileditor-fensteraufbau");
			// The data-wert attribute gives a stable hook to find this line in the rendered
			// markup, independent of the visible text.
			__builder5.AddAttribute(184, "data-wert", "fensteraufbau");
			__builder5.AddContent(185, global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_FENSTERAUFBAU);
			__builder5.AddContent(186, ": ");
			// When the component has no window card, the construction name is replaced by the
			// BTE_FENSTER_KEIN_AUFBAU text; the { } pattern is only a null test that binds the
			// card to fKarte.
			__builder5.AddContent(187, _daten.Bauteil.Fenster is { } fKarte ? fKarte.Aufbau : global::WindowsFormsApplication1.MyResource.Resource.BTE_FENSTER_KEIN_AUFBAU);
			__builder5.CloseElement();
			// Shown only when a window card exists and its Uw has a value; the null-conditional
			// turns a missing card into null, so both cases skip the field instead of showing an
			// empty box.
			if (_daten.Bauteil.Fenster?.Uw is { } fUw)
			{
				__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(188);
				__builder5.AddComponentParameter(189, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_UW));
				__builder5.AddComponentParameter(190, "Einheit", "W/(m²K)");
				__builder5.AddComponentParameter(191, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
				// Aktiv is false and no WertChanged is bound, so this field only displays the card
				// value and can never write back into the card or the editor state.
				__builder5.AddComponentParameter(192, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
				__builder5.AddComponentParameter(193, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(fUw));
				__builder5.AddComponentParameter(194, "Feldname", "fenster-uw");
				__builder5.CloseComponent();
			}
			// Same display-only pattern as Uw, for the glazing value; it is skipped when the card
			// or its Ug is missing.
			if (_daten.Bauteil.Fenster?.Ug is { } fUg)
			{
				__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(195);
				__builder5.AddComponentParameter(196, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_UG));
				__builder5.AddComponentParameter(197, "Einheit", "W/(m²K)");
				__builder5.AddComponentParameter(198, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
				__builder5.AddComponentParameter(199, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
				__builder5.AddComponentParameter(200, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(fUg));
				__builder5.AddComponentParameter(201, "Feldname", "fenster-ug");
				__builder5.CloseComponent();
			}
			// Same display-only pattern for the frame value; it is skipped when the card or its Uf
			// is missing.
			if (_daten.Bauteil.Fenster?.Uf is { } fUf)
			{
				__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(202);
				__builder5.AddComponentParameter(203, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_UF));
				__builder5.AddComponentParameter(204, "Einheit", "W/(m²K)");
				__builder5.AddComponentParameter(205, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
				__builder5.AddComponentParameter(206, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
				__builder5.AddComponentParameter(207, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(fUf));
				__builder5.AddComponentParameter(208, "Feldname", "fenster-uf");
				__builder5.CloseComponent();
			}
			// The glass-edge psi value differs from the three U fields in unit, W/(mK) instead of
			// W/(m²K), and in precision, three decimals instead of two.
			if (_daten.Bauteil.Fenster?.PsiGlasrand is { } fPsi)
			{
				__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(209);
				__builder5.AddComponentParameter(210, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_PSI_GLASRAND));
				__builder5.AddComponentParameter(211, "Einheit", "W/(mK)");
				__builder5.AddComponentParameter(212, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(3));
				__builder5.AddComponentParameter(213, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(false));
				__builder5.AddComponentParameter(214, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(fPsi));
				__builder5.AddComponentParameter(215, "Feldname", "fenster-psi");
				__builder5.CloseComponent();
			}
			// Unlike the card values above, the g-value is editable and always rendered, even
			// without a window card, with input limited to 0.01 through 1.
			__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(216);
			__builder5.AddComponentParameter(217, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_GWERT));
			__builder5.AddComponentParameter(218, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(0.01d));
			__builder5.AddComponentParameter(219, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(1d));
			__builder5.AddComponentParameter(220, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
			// The field is editable only while BauteilfelderMitFenster is set; otherwise it shows
			// its value but takes no input.
			__builder5.AddComponentParameter(221, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(BauteilfelderMitFenster != null));
			// The placeholder comes from the card's GWert through AusAufbau. Without a card,
			// AusAufbau receives null, so whatever it returns for null is what an empty field
			// shows.
			__builder5.AddComponentParameter(222, "Platzhalter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(AusAufbau(_daten.Bauteil.Fenster?.GWert)));
			__builder5.AddComponentParameter(223, "Feldname", "fenster-g");
			// Both editable fields in this card report their error state to the same
			// FensterFehlerMelden handler as a (string, bool) pair.
			__builder5.AddComponentParameter(224, "FehlerZustand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.ValueTuple<global::System.String, global::System.Boolean>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<global::System.String, global::System.Boolean>>(this, 
				FensterFehlerMelden
			)));
			// Wert and WertChanged together form a two-way binding on _gWert. Because the callback
			// is created with this as receiver, the component re-renders after the lambda runs,
			// and the new value flows back in.
			__builder5.AddComponentParameter(225, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(
				_gWert
			));
			__builder5.AddComponentParameter(226, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Double>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Double>>(this, 
				w => _gWert = w
			)));
			__builder5.CloseComponent();
			// The whitespace markup between fields only keeps the spacing of the surrounding
			// layout and carries no data.
			__builder5.AddMarkupContent(227, "\r\n                            ");
			// Frame-fraction input, limited to 0.05 through 0.6. An entry of 0.7 falls outside Max
			// and is left for Zahlenfeld to treat, with the result reported through FehlerZustand.
			__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(228);
			__builder5.AddComponentParameter(229, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTE_LBL_RAHMENANTEIL));
			__builder5.AddComponentParameter(230, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(0.05d));
			__builder5.AddComponentParameter(231, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(0.6d));
			__builder5.AddComponentParameter(232, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
			// The same BauteilfelderMitFenster condition as the g-value gates this field, so both
			// become editable or locked together.
			__builder5.AddComponentParameter(233, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(BauteilfelderMitFenster != null));
			// The placeholder comes from the card's Rahmenanteil in the same way that the g-value
			// placeholder comes from GWert.
			__builder5.AddComponentParameter(234, "Platzhalter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(AusAufbau(_daten.Bauteil.Fenster?.Rahmenanteil)));
			__builder5.AddComponentParameter(235, "Feldname", "fenster-rahmen");
			__builder5.AddComponentParameter(236, "FehlerZustand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.ValueTuple<global::System.String, global::System.Boolean>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<global::System.String, global::System.Boolean>>(this, 
				FensterFehlerMelden
			)));
			__builder5.AddComponentParameter(237, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(
				_rahmen
			));
			// Writes only _rahmen; nothing here changes the window card itself.
			__builder5.AddComponentParameter(238, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Double>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Double>>(this, 
				w => _rahmen = w
			)));
			__builder5.CloseComponent();
		}

		// Sonnenschutz-Felder eines Fenster-Bauteils, wahlweise mit Übernahme aus dem Katalog.
		// Unbedienbare Felder bleiben im Satz unverändert.
		private void SonnenschutzRendern(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5)
		{
			// Direct shading factor, limited to 0 through 1. Unlike the window values, it has no
			// Einheit, because it is a plain factor.
			__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(243);
			__builder5.AddComponentParameter(244, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.LabelSsFcDirekt
			));
			__builder5.AddComponentParameter(245, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(0d));
			__builder5.AddComponentParameter(246, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(1d));
			__builder5.AddComponentParameter(247, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
			__builder5.AddComponentParameter(248, "Platzhalter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.PlatzhalterSsFcDirekt
			));
			// All sun-protection inputs depend on SsBedienbar. While it is false, the fields stay
			// visible but locked, and their stored values stay as they are.
			__builder5.AddComponentParameter(249, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
				SsBedienbar
			));
			__builder5.AddComponentParameter(250, "Feldname", "ssdir");
			// All sun-protection fields share SsFehlerMelden, so errors from ssdir, ssdif and
			// ssschw reach one handler.
			__builder5.AddComponentParameter(251, "FehlerZustand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.ValueTuple<global::System.String, global::System.Boolean>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<global::System.String, global::System.Boolean>>(this, 
				SsFehlerMelden
			)));
			__builder5.AddComponentParameter(252, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(
				_ssDir
			));
			// A manual edit also clears _ssAusKatalog, so after a value is taken from the
			// catalogue, any hand change here means the set no longer counts as a catalogue copy.
			__builder5.AddComponentParameter(253, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Double>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Double>>(this, 
				w => { _ssDir = w; _ssAusKatalog = false; }
			)));
			__builder5.CloseComponent();
			__builder5.AddMarkupContent(254, "\r\n                            ");
			__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(255);
			__builder5.AddComponentParameter(256, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.LabelSsFcDiffus
			));
			__builder5.AddComponentParameter(257, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(0d));
			__builder5.AddComponentParameter(258, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(1d));
			__builder5.AddComponentParameter(259, "Nachkommastellen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(2));
			__builder5.AddComponentParameter(260, "Platzhalter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.PlatzhalterSsFcDiffus
			));
			__builder5.AddComponentParameter(261, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
				SsBedienbar
			));
			__builder5.AddComponentParameter(262, "Feldname", "ssdif");
			__builder5.AddComponentParameter(263, "FehlerZustand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.ValueTuple<global::System.String, global::System.Boolean>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<global::System.String, global::System.Boolean>>(this, 
				SsFehlerMelden
			)));
			__builder5.AddComponentParameter(264, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(
				_ssDif
			));
			// Like the direct factor, a manual edit of the diffuse factor clears _ssAusKatalog.
			__builder5.AddComponentParameter(265, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Double>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Double>>(this, 
				w => { _ssDif = w; _ssAusKatalog = false; }
			)));
			__builder5.CloseComponent();
			__builder5.AddMarkupContent(266, "\r\n                            ");
			// The steering choice is shown as a select whose current entry is derived from
			// SsDauernd, not stored in its own field.
			__builder5.OpenComponent<global::EPOS.UI.Standards.Auswahlfeld>(267);
			__builder5.AddComponentParameter(268, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.LabelSsSteuerung
			));
			__builder5.AddComponentParameter(269, "Eintraege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<global::System.ValueTuple<global::System.Int32, global::System.String>>>(
				BauteilTexte.SsSteuerungen
			));
			// Maps SsDauernd onto entry 1 (true) or 0 (false), so the select always shows one of
			// those two keys, whatever other keys SsSteuerungen may hold.
			__builder5.AddComponentParameter(270, "Auswahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(
				SsDauernd ? 1 : 0
			));
			// The change goes to SsSteuerungWaehlen rather than to a field assignment, so
			// switching between the two modes is handled there and can touch more state than one
			// field.
			__builder5.AddComponentParameter(271, "AuswahlChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, 
				SsSteuerungWaehlen
			)));
			__builder5.AddComponentParameter(272, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
				SsBedienbar
			));
			__builder5.CloseComponent();
			__builder5.AddMarkupContent(273, "\r\n                            ");
			__builder5.OpenComponent<global::EPOS.UI.Standards.Zahlenfeld>(274);
			__builder5.AddComponentParameter(275, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.LabelSsSchwelle
			));
			// The threshold has a lower bound of 0 but no Max, so any non-negative irradiance is
			// accepted as input.
			__builder5.AddComponentParameter(276, "Einheit", "W/m²");
			__builder5.AddComponentParameter(277, "Min", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(0d));
			// The placeholder depends on _azimut, _neigung and SsNichtwohn. When AzimutSetzen or
			// NeigungSetzen change those fields, the suggested threshold text follows on the next
			// render.
			__builder5.AddComponentParameter(278, "Platzhalter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.SsSchwellePlatzhalterFuer(_azimut, _neigung, SsNichtwohn)
			));
			// The threshold, heating-day and automatic fields are editable only when sun
			// protection can be used and SsDauernd is false. Choosing the permanent mode therefore
			// locks these three while keeping their stored values.
			__builder5.AddComponentParameter(279, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
				SsBedienbar && !SsDauernd
			));
			__builder5.AddComponentParameter(280, "Feldname", "ssschw");
			__builder5.AddComponentParameter(281, "FehlerZustand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.ValueTuple<global::System.String, global::System.Boolean>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<global::System.String, global::System.Boolean>>(this, 
				SsFehlerMelden
			)));
			__builder5.AddComponentParameter(282, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Double>>(
				_ssSchwelle
			));
			// Unlike the two factor fields, editing the threshold leaves _ssAusKatalog unchanged.
			__builder5.AddComponentParameter(283, "WertChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Double>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Double>>(this, 
				w => _ssSchwelle = w
			)));
			__builder5.CloseComponent();
			__builder5.AddMarkupContent(284, "\r\n                            ");
			__builder5.OpenComponent<global::EPOS.UI.Standards.Auswahlfeld>(285);
			__builder5.AddComponentParameter(286, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.LabelSsHeiztag
			));
			__builder5.AddComponentParameter(287, "Eintraege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<global::System.ValueTuple<global::System.Int32, global::System.String>>>(
				BauteilTexte.SsHeiztagWahl
			));
			// Wahlplatz turns the stored _ssHeiztag into the select key, and AusWahlplatz turns a
			// chosen key back, so the field and the select may use different value forms.
			__builder5.AddComponentParameter(288, "Auswahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(
				BauteilDialogTexte.Wahlplatz(_ssHeiztag)
			));
			__builder5.AddComponentParameter(289, "AuswahlChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, 
				i => _ssHeiztag = BauteilDialogTexte.AusWahlplatz(i)
			)));
			__builder5.AddComponentParameter(290, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
				SsBedienbar && !SsDauernd
			));
			__builder5.CloseComponent();
			__builder5.AddMarkupContent(291, "\r\n                            ");
			__builder5.OpenComponent<global::EPOS.UI.Standards.Auswahlfeld>(292);
			__builder5.AddComponentParameter(293, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(
				BauteilTexte.LabelSsAutomatik
			));
			__builder5.AddComponentParameter(294, "Eintraege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<global::System.ValueTuple<global::System.Int32, global::System.String>>>(
				BauteilTexte.SsAutomatikWahl
			));
			// The automatic setting uses the same Wahlplatz and AusWahlplatz pair as the
			// heating-day choice.
			__builder5.AddComponentParameter(295, "Auswahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(
				BauteilDialogTexte.Wahlplatz(_ssAutomatik)
			));
			__builder5.AddComponentParameter(296, "AuswahlChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, 
				i => _ssAutomatik = BauteilDialogTexte.AusWahlplatz(i)
			)));
			__builder5.AddComponentParameter(297, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>(
				SsBedienbar && !SsDauernd
			));
			__builder5.CloseComponent();
			// The whole catalogue area, button included, is rendered only when a
			// Sonnenschutzkatalog is supplied; otherwise only the manual fields above exist.
			if (Sonnenschutzkatalog != null)
			{
				__builder5.OpenElement(298, "div");
				__builder5.AddAttribute(299, "class", "epos-ssk-wahl");
				__builder5.AddAttribute(300, "data-wert", "ss-aus-katalog");
				__builder5.OpenElement(301, "button");
				__builder5.AddAttribute(302, "type", "button");
				__builder5.AddAttribute(303, "class", "epos-knopf epos-ssk-aus-katalog");
				// The tooltip shows the lock reason, or an empty title when SsKatalogSperre is
				// null.
				__builder5.AddAttribute(304, "title", SsKatalogSperre ?? "");
				// Locking is signalled only through aria-disabled, not the HTML disabled
				// attribute, so the button stays clickable and clicks still reach SsKatalogOeffnen
				// while a lock text is present.
				__builder5.AddAttribute(305, "aria-disabled", SsKatalogSperre != null ? "true" : "false");
				// aria-expanded mirrors _ssKatalogOffen, so assistive tools see whether the picker
				// below is open.
				__builder5.AddAttribute(306, "aria-expanded", _ssKatalogOffen ? "true" : "false");
				__builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(307, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
					SsKatalogOeffnen
				));
				__builder5.AddContent(308, global::WindowsFormsApplication1.MyResource.Resource.BTDLG_SS_AUS_KATALOG);
				__builder5.CloseElement();
				// SsKatalogSperre is read once into a local, so the check and the text shown come
				// from the same value within this render.
				var fSperre = SsKatalogSperre;
				// A lock text takes precedence over the open state: while SsKatalogSperre returns
				// text, the picker is not rendered even if _ssKatalogOffen is true, and the reason
				// is shown instead.
				if (fSperre != null)
				{
					__builder5.OpenElement(309, "p");
					__builder5.AddAttribute(310, "class", "epos-leisezeile epos-ssk-wahl-sperre");
					__builder5.AddContent(311, fSperre);
					__builder5.CloseElement();
				}
				else if (_ssKatalogOffen)
				{
					// The picker region is grouped for assistive tools and labelled with the
					// catalogue title.
					__builder5.OpenElement(312, "div");
					__builder5.AddAttribute(313, "class", "epos-ssk-wahl-bereich");
					__builder5.AddAttribute(314, "role", "group");
					__builder5.AddAttribute(315, "aria-label", global::WindowsFormsApplication1.MyResource.Resource.BTDLG_SS_KATALOG_TITEL);
					__builder5.OpenComponent<global::EPOS.UI.Standards.Auswahlfeld>(316);
					__builder5.AddComponentParameter(317, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(global::WindowsFormsApplication1.MyResource.Resource.BTDLG_SS_KATALOG_WAHL));
					// SsKatalogEintraege supplies the (key, text) pairs. A choice only sets
					// _ssKatalogWahl; no sun-protection value changes until the take-over button
					// is pressed.
					__builder5.AddComponentParameter(318, "Eintraege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<global::System.ValueTuple<global::System.Int32, global::System.String>>>(
						SsKatalogEintraege
					));
					__builder5.AddComponentParameter(319, "Auswahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(
						_ssKatalogWahl
					));
					__builder5.AddComponentParameter(320, "AuswahlChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, 
						w => _ssKatalogWahl = w
					)));
					__builder5.CloseComponent();
					__builder5.AddMarkupContent(321, "\r\n                                            ");
					__builder5.OpenElement(322, "p");
					__builder5.AddAttribute(323, "class", "epos-leisezeile epos-ssk-wahl-hinweis");
					__builder5.AddContent(324, global::WindowsFormsApplication1.MyResource.Resource.BTDLG_SS_KATALOG_HINWEIS);
					__builder5.CloseElement();
					__builder5.AddMarkupContent(325, "\r\n                                            ");
					__builder5.OpenElement(326, "div");
					__builder5.AddAttribute(327, "class", "epos-zeilenknoepfe");
					__builder5.OpenElement(328, "button");
					__builder5.AddAttribute(329, "type", "button");
					__builder5.AddAttribute(330, "class", "epos-knopf epos-knopf--primaer epos-ssk-wahl-uebernehmen");
					// Applying the chosen catalogue entry is left to SsKatalogUebernehmen, which
					// has _ssKatalogWahl available as the selected key.
					__builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(331, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
						SsKatalogUebernehmen
					));
					__builder5.AddContent(332, global::WindowsFormsApplication1.MyResource.Resource.BTDLG_SS_KATALOG_UEBERNEHMEN);
					__builder5.CloseElement();
					__builder5.AddMarkupContent(333, "\r\n                                                ");
					__builder5.OpenElement(334, "button");
					__builder5.AddAttribute(335, "type", "button");
					__builder5.AddAttribute(336, "class", "epos-knopf epos-ssk-wahl-abbrechen");
					// Cancel only closes the picker. _ssKatalogWahl is kept, so reopening shows
					// the previous choice, and the fields keep their values.
					__builder5.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(337, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
						() => _ssKatalogOffen = false
					));
					__builder5.AddContent(338, global::WindowsFormsApplication1.MyResource.Resource.BTDLG_SS_KATALOG_ABBRECHEN);
					__builder5.CloseElement();
					// These closes end, in order, the button row, the picker region and, further
					// down, the outer catalogue div; they must stay matched with the opens above.
					__builder5.CloseElement();
					__builder5.CloseElement();
				}
				__builder5.CloseElement();
			}
		}
	}
}
