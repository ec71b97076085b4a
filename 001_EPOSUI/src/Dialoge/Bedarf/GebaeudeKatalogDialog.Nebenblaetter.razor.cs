/*
 * Renders the side sheets of the building catalog dialog into a RenderTreeBuilder: the
 * conditioning template manager, the multi-zone import, the room-use notice sheet and the
 * heating-up sheet. Most drawing methods render nothing unless a dialog field marks their sheet as
 * open, and a SpeichernLeiste under a sheet routes its Ergebnis callback back into a dialog
 * handler that closes the sheet. Static helpers emit decorative SVG sheet icons and subtitle lines
 * from resource strings. A nested session class holds the state of one component-sheet edit, and a
 * record carries a confirmation question with its "yes" action.
 */
using KiKern;
using System.Text.Json;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Import;

using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeKatalogDialog
{
	/// <summary>
	/// Die Vorlagenverwaltung der Konditionierung &#x2014; nur, wenn eine Gr&#xF6;&#xDF;e gew&#xE4;hlt ist.
	/// </summary>
	private void VorlagenverwaltungZeichnen(RenderTreeBuilder builder)
	{
		// The pattern match both checks the type and binds the size, so a null or non-size value
		// in _vorlagenBlatt renders nothing at all.
		if (_vorlagenBlatt is KonditionierungGroesse groesse)
		{
			// Sequence numbers are fixed literals so Blazor's diff can match these frames to the
			// same ones on the next render.
			builder.OpenComponent<KonditionierungVorlagenverwaltung>(0);
			builder.AddComponentParameter(1, "Bearbeitung", _kond);
			builder.AddComponentParameter(2, "Groesse", groesse);
			builder.AddComponentParameter(3, "Texte", KonditionierungTexte);
			builder.AddComponentParameter(4, "Fragen", KonditionierungFragen);
			builder.AddComponentParameter(5, "JaText", ZonenTexte.Ja);
			builder.AddComponentParameter(6, "NeinText", ZonenTexte.Nein);
			builder.CloseComponent();
			// The manager writes at once, so the bar only closes it and returns to the calendar.
			builder.OpenComponent<SpeichernLeiste>(7);
			builder.AddComponentParameter(8, "OkText", Resource.KOND_BTN_SCHLIESSEN);
			builder.AddComponentParameter(9, "MitAbbrechen", false);
			// The bar's bool is discarded, so the click always leads to VorlagenVerwaltenZurueck;
			// with MitAbbrechen false there is no cancel button.
			builder.AddComponentParameter(10, "Ergebnis", EventCallback.Factory.Create<bool>(this, _ => VorlagenVerwaltenZurueck()));
			builder.CloseComponent();
		}
	}

	/// <summary>
	/// Schlie&#xDF;t das Mehrzonenblatt ohne Ergebnis.
	/// </summary>
	private void MehrzonenAbbrechen()
	{
		// Passes null into the same handler the import component calls on close, so cancelling and
		// finishing share one path and null means no result.
		MehrzonenFertig(null);
	}

	/// <summary>
	/// Der Mehrzonen&#x2010;Import im Blatt &#x2014; nicht, solange das Blatt neu eingelesen wird.
	/// </summary>
	private void MehrzonenImportZeichnen(RenderTreeBuilder builder)
	{
		// Taking the component out of the tree while re-reading means that, when it returns,
		// Blazor creates a new instance instead of reusing the old one's state.
		if (_mehrzonenGaben != null && !_neuLesenBlatt)
		{
			builder.OpenComponent<GebaeudeImportzustand>(0);
			// Every entry of _mehrzonenGaben is passed to the component by name, alongside the
			// explicit parameters below.
			builder.AddMultipleAttributes(1, _mehrzonenGaben);
			builder.AddComponentParameter(2, "Vorgelesen", _mehrzonenPfad);
			builder.AddComponentParameter(3, "TitelAnzeigen", false);
			builder.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create<GebaeudeImportErgebnis>(this, MehrzonenFertig));
			builder.CloseComponent();
		}
	}

	/// <summary>
	/// Der Mehrzonen&#x2010;Import ohne Kopf.
	/// </summary>
	private void MehrzonenImportOhneKopfZeichnen(RenderTreeBuilder builder)
	{
		// Unlike MehrzonenImportZeichnen this renders without checking _mehrzonenGaben or
		// _neuLesenBlatt, and KopfAusblenden also hides the component's header.
		builder.OpenComponent<GebaeudeImportzustand>(0);
		builder.AddMultipleAttributes(1, _mehrzonenGaben);
		builder.AddComponentParameter(2, "Vorgelesen", _mehrzonenPfad);
		builder.AddComponentParameter(3, "TitelAnzeigen", false);
		builder.AddComponentParameter(4, "KopfAusblenden", true);
		builder.AddComponentParameter(5, "Geschlossen", EventCallback.Factory.Create<GebaeudeImportErgebnis>(this, MehrzonenFertig));
		builder.CloseComponent();
	}

	private void NutzungsblattUnterzeileZeichnen(RenderTreeBuilder builder)
	{
		// Added as text, so the subtitle is escaped rather than treated as markup.
		builder.AddContent(0, RaumnutzungTexte.BlattUnterzeile);
	}

	/// <summary>
	/// Das Hinweisblatt der Raumnutzung samt Leiste &#x2014; nur, wenn es offen steht.
	/// </summary>
	private void NutzungsblattZeichnen(RenderTreeBuilder builder)
	{
		if (_nutzungsblatt)
		{
			builder.OpenComponent<RaumnutzungBlatt>(0);
			builder.AddComponentParameter(1, "Katalogweg", Raumnutzung);
			builder.AddComponentParameter(2, "Texte", RaumnutzungTexte);
			builder.AddComponentParameter(3, "GroessenTexte", KonditionierungTexte);
			builder.AddComponentParameter(4, "KiZugang", _raumnutzungKi);
			builder.AddComponentParameter(5, "Gewaehlt", _nutzungsblattWahl);
			builder.AddComponentParameter(6, "HinweisImWirt", true);
			builder.AddComponentParameter(7, "JaText", ZonenTexte.Ja);
			builder.AddComponentParameter(8, "NeinText", ZonenTexte.Nein);
			// The captured instance is stored so the dialog can call into the sheet; it is only
			// set once this frame has been rendered.
			builder.AddComponentReferenceCapture(9, wert => _nutzungsblattRef = (RaumnutzungBlatt)wert);
			builder.CloseComponent();
			builder.OpenComponent<SpeichernLeiste>(10);
			builder.AddComponentParameter(11, "OkText", RaumnutzungTexte.KnopfSchliessen);
			builder.AddComponentParameter(12, "MitAbbrechen", false);
			builder.AddComponentParameter(13, "Hinweis", RaumnutzungTexte.HinweisSofort);
			// As with the template manager, the bool is ignored and closing always returns via
			// NutzungsprofileZurueck, with HinweisSofort shown in the bar.
			builder.AddComponentParameter(14, "Ergebnis", EventCallback.Factory.Create<bool>(this, _ => NutzungsprofileZurueck()));
			builder.CloseComponent();
		}
	}

	/// <summary>
	/// Schlie&#xDF;t das Aufheizblatt ohne &#xDC;bernahme.
	/// </summary>
	private void AufheizblattAbbrechen()
	{
		// False is the same value the bar reports for a non-OK result, so cancelling goes through
		// the regular finish path without taking over the draft.
		AufheizblattFertig(false);
	}

	/// <summary>
	/// Das Aufheizblatt mit seinen Feldern und der Leiste &#x2014; nur, wenn ein Entwurf steht.
	/// Bei einem Sperrgrund stehen die Felder im Lesemodus und OK ist gesperrt.
	/// </summary>
	private void AufheizblattZeichnen(RenderTreeBuilder builder)
	{
		if (_aufhEntwurf != null)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "epos-gebg-aufhblatt");
			builder.AddAttribute(2, "data-pruefanker", "anlage.aufheizen.blatt");
			builder.OpenComponent<Aufheizvorgabefelder>(3);
			builder.AddComponentParameter(4, "Vorgabe", _aufhEntwurf);
			builder.AddComponentParameter(5, "VorgabeChanged", EventCallback.Factory.Create<Aufheizvorgabe>(this, AufheizblattGeaendert));
			// Each rejection bumps _aufhNeuaufbau, which is passed back as Neuaufbau on the next
			// render; a changed number (for example 0 to 1) tells the fields to rebuild from the
			// draft.
			builder.AddComponentParameter(6, "Abgelehnt", EventCallback.Factory.Create(this, () => { _aufhNeuaufbau++; }));
			builder.AddComponentParameter(7, "Neuaufbau", _aufhNeuaufbau);
			builder.AddComponentParameter(8, "Kompakt", true);
			builder.AddComponentParameter(9, "MitTitel", false);
			builder.AddComponentParameter(10, "Gekoppelt", AufheizblattGekoppelt);
			builder.AddComponentParameter(11, "Herleitungszeilen", _aufhHerleitungszeilen);
			// One value, AufheizblattSperre, drives read mode here and the disabled OK button
			// below, and the same reason text is shown in both places.
			builder.AddComponentParameter(12, "Lesemodus", AufheizblattSperre != null);
			builder.AddComponentParameter(13, "Sperrgrund", AufheizblattSperre);
			builder.CloseComponent();
			builder.CloseElement();
			builder.OpenComponent<SpeichernLeiste>(14);
			builder.AddComponentParameter(15, "OkText", Resource.GBB_ANL_AUFH_BLATT_OK);
			builder.AddComponentParameter(16, "OkErlaubt", AufheizblattSperre == null);
			builder.AddComponentParameter(17, "OkSperrgrund", AufheizblattSperre);
			// Unlike the other sheets, the bar's bool is passed straight to AufheizblattFertig, so
			// the handler can tell OK from cancel.
			builder.AddComponentParameter(18, "Ergebnis", EventCallback.Factory.Create<bool>(this, AufheizblattFertig));
			builder.CloseComponent();
		}
	}

	private static void BlattsymbolSchichtenZeichnen(RenderTreeBuilder builder)
	{
		// AddMarkupContent inserts the string as raw markup; aria-hidden and focusable=false keep
		// the purely decorative icon out of screen readers and keyboard focus.
		builder.AddMarkupContent(0, "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M3 7l9-4 9 4-9 4z\"></path><path d=\"M3 12l9 4 9-4M3 17l9 4 9-4\"></path></svg>");
	}

	private static void BlattUnterzeileBZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "class", "epos-gebg-blatt-unterzeile");
		builder.AddAttribute(2, "data-teil", "blatt-unterzeile");
		// The same resource string is used as the title attribute, so the subtitle also appears as
		// a hover tooltip.
		builder.AddAttribute(3, "title", Resource.GEBG_BLD_B_UNTER);
		builder.AddContent(4, Resource.GEBG_BLD_B_UNTER);
		builder.CloseElement();
	}

	private static void BlattsymbolNeuZeichnen(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\" focusable=\"false\"><rect x=\"3\" y=\"3\" width=\"18\" height=\"18\" rx=\"1.5\" stroke-dasharray=\"3 2\"></rect><path d=\"M12 8v8M8 12h8\"></path></svg>");
	}

	private static void BlattUnterzeileCZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "span");
		builder.AddAttribute(1, "class", "epos-gebg-blatt-unterzeile");
		builder.AddAttribute(2, "data-teil", "blatt-unterzeile");
		builder.AddAttribute(3, "title", Resource.GEBG_BLD_C_UNTER);
		builder.AddContent(4, Resource.GEBG_BLD_C_UNTER);
		builder.CloseElement();
	}

	private static void FehlendeBauteileInfoZeichnen(RenderTreeBuilder builder)
	{
		builder.OpenComponent<InfoKnopf>(0);
		// The key string and the resource short text are handed to InfoKnopf as they stand.
		builder.AddComponentParameter(1, "Schluessel", "Modellpruefung.dlg_FehlendeBauteile");
		builder.AddComponentParameter(2, "StandardKurztext", Resource.FBT_HILFE_KURZ);
		builder.CloseComponent();
	}

	private static void BlattsymbolBearbeitenZeichnen(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M4 20h4L19 9l-4-4L4 16z\"></path><path d=\"M13 7l4 4\"></path></svg>");
	}

	private static void AufheizblattUnterzeileZeichnen(RenderTreeBuilder builder)
	{
		builder.AddContent(0, Resource.GBB_ANL_AUFH_BLATT_UNTER);
	}

	/// <summary>
	/// Die Sitzung einer Baublatt&#x2010;Bearbeitung eines Bauteils: Zone, Platz, Bauteil und
	/// die dabei vorgemerkten Aufbauten und Baustoffe.
	/// </summary>
	private sealed class BlattDSitzung
	{
		/// <summary>
		/// The four required members must be set in the object initializer; Flaeche may be left at
		/// its default.
		/// </summary>
		public required int IdZone { get; init; }

		public required int Platz { get; init; }

		public required BauteilDaten Bauteil { get; init; }

		public required BauteilEntwurfsfelder Felder { get; init; }

		public Flaechenzuordnung Flaeche { get; init; }

		/// <summary>
		/// Settable after creation, unlike the init-only members, so the unheated marking can
		/// change during the session.
		/// </summary>
		public Unbeheiztvormerkung Unbeheizt { get; set; }

		/// <summary>
		/// The dictionaries are created per session and cannot be replaced, only filled; existing
		/// and new build-ups are kept apart by this split.
		/// </summary>
		public Dictionary<int, BauteilaufbauDaten> Aufbauten { get; } = new Dictionary<int, BauteilaufbauDaten>();

		public Dictionary<int, BauteilaufbauDaten> NeueAufbauten { get; } = new Dictionary<int, BauteilaufbauDaten>();

		/// <summary>
		/// The tuple key holds one entry per id and flag, so the same id may appear twice with
		/// different flags.
		/// </summary>
		public Dictionary<(int, bool), BaustoffkennwerteDaten> Baustoffe { get; } = new Dictionary<(int, bool), BaustoffkennwerteDaten>();

		/// <summary>
		/// Starts as an empty array, so readers can enumerate it before any choice list is
		/// assigned.
		/// </summary>
		public IReadOnlyList<AufbauWahl> Aufbauwahl { get; set; } = Array.Empty<AufbauWahl>();
	}

	/// <summary>
	/// Eine R&#xFC;ckfrage mit Titel, Text und der Aktion f&#xFC;r &#x201E;Ja&#x201C;.
	/// </summary>
	private sealed record Regelkopffrage(string Titel, string Text, Func<string> Ja);
}
