/*
 * Renders a Bauteilinspektor card for the selected _lueckenflaeche or, failing that, the selected
 * _lueckenraum, and renders nothing when neither is set. Both branches pass no Daten, the shared
 * _texte and BeiBeheben as the fix callback. Only the surface branch adds NebenwegCallback and a
 * Felder fragment naming the surface's zone and room. PasztInsBauteil is a separate filter for
 * construction choices.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

public partial class BereichHuelle : ComponentBase {
	/// <summary>
	/// True only for a choice that is neither unsuitable nor a substitute, has no Fenster, and
	/// whose Bauteilart matches art exactly, case included.
	/// </summary>
	internal static bool PasztInsBauteil (AufbauWahl a, string art) => !a.Ungeeignet && !a.Ersatz && a.Fenster is null
		&& string.Equals (a.Bauteilart, art, StringComparison.Ordinal);

	/// <summary>Der Inspektor für die gewählte lückenhafte Fläche oder, ohne sie, für den gewählten
	/// lückenhaften Raum.</summary>
	private void Zonenkarte (RenderTreeBuilder __builder) {
		// The surface check comes first, so a selected surface hides any selected room.
		if (_lueckenflaeche is { } f) {
			int zone = ZoneDerLuecke (f);
			// Null when Stand is null or no zone has this Id, which selects the text without a
			// zone below.
			string? name = Stand?.Zonen.FirstOrDefault (z => z.Id == zone)?.Bezeichner;
			string raumname = Raumname (f);
			__builder.OpenComponent<Bauteilinspektor> (0);
			__builder.AddComponentParameter (1, "Daten", (ArbeitsflaecheInspektorDaten?) null);
			__builder.AddComponentParameter (2, "Titel", raumname);
			__builder.AddComponentParameter (3, "Untertitel", Resource.BTI_FLAECHE_UNTER);
			__builder.AddComponentParameter (4, "Texte", _texte);
			__builder.AddComponentParameter (5, "Behebung", FlaechenBehebung (f));
			__builder.AddComponentParameter (6, "Beheben", EventCallback.Factory.Create<BehebungAuftrag> (this, BeiBeheben));
			__builder.AddComponentParameter (7, "Nebenweg", NebenwegCallback);
			// The fragment gets its own builder, so sequence numbers 9 to 14 only need to stay
			// fixed within it.
			__builder.AddComponentParameter (8, "Felder", (RenderFragment) (inhalt => {
				inhalt.OpenElement (9, "div");
				inhalt.AddAttribute (10, "class", "epos-gebg-huelle-naechste-flaeche");
				inhalt.AddAttribute (11, "data-flaeche", f.Schluessel);
				inhalt.AddAttribute (12, "data-zone", zone);
				inhalt.OpenElement (13, "span");
				inhalt.AddContent (14, name is null ? Resource.GEBG_HUE_NAECHSTE_FLAECHE_OHNE_ZONE :
					string.Format (CultureInfo.CurrentCulture, Resource.GEBG_HUE_NAECHSTE_FLAECHE, name, raumname));
				inhalt.CloseElement ();
				inhalt.CloseElement ();
			}));
			__builder.CloseComponent ();
		} else if (_lueckenraum is { } a) {
			// Numbering continues from 15 so the two branches never share sequence numbers when
			// Blazor compares renders.
			__builder.OpenComponent<Bauteilinspektor> (15);
			__builder.AddComponentParameter (16, "Daten", (ArbeitsflaecheInspektorDaten?) null);
			// Falls back to the raw key a when there is no view or the room is not found in it.
			__builder.AddComponentParameter (17, "Titel", GezeigteAnsicht?.Raum (a)?.Name ?? a);
			__builder.AddComponentParameter (18, "Untertitel", Resource.BTI_RAUM_UNTER);
			__builder.AddComponentParameter (19, "Texte", _texte);
			__builder.AddComponentParameter (20, "Behebung", RaumBehebung (a));
			__builder.AddComponentParameter (21, "Beheben", EventCallback.Factory.Create<BehebungAuftrag> (this, BeiBeheben));
			__builder.CloseComponent ();
		}
	}
}
