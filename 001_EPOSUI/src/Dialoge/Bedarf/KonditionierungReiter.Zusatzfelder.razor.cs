/*
 * Builds the conditioning panel's extra fields as a Blazor render fragment over the shared working
 * state in Arbeit.Stand. A Formularraster grid receives its content as a child fragment. In read
 * mode that fragment shows six read-only text rows and stops. In edit mode it shows number fields,
 * switches and selection fields, each paired with a setter callback, plus an optional norm-values
 * button and an optional own-value field. After the grid, up to two explanation lines follow, and
 * these appear in both modes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Textfeld = EPOS.UI.Standards.Textfeld;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Konditionierung eines Gebäudebereichs: Maximaltemperatur, Sommerlüftung,
/// Wärmerückgewinnung, Sonnenschutz am Heiztag, konvektiver Anteil der inneren Lasten
/// und die Regelgröße.
/// </summary>
public partial class KonditionierungReiter
{
	/// <summary>Der Aufbau der Tafel: die Felder im Bearbeitungsmodus, die eingetragenen Werte im Lesemodus.</summary>
	private RenderFragment ZusatzFelder => builder =>
	{
		builder.OpenComponent<Formularraster>(0);
		// This inner fragment runs when Formularraster renders its child content. It reads
		// Lesemodus and Arbeit.Stand at that point, so it always reflects the current state.
		builder.AddAttribute(1, "KindInhalt", (RenderFragment)(raster =>
		{
			if (Lesemodus)
			{
				raster.OpenComponent<Textfeld>(2);
				raster.AddComponentParameter(3, "Bezeichnung", LabelMaxTemperatur);
				raster.AddComponentParameter(4, "Einheit", "°C");
				raster.AddComponentParameter(5, "NurLesen", true);
				raster.AddComponentParameter(6, "Wert", Zahlen.Anzeigetext(Arbeit.Stand.MaxTemperatur, null));
				raster.CloseComponent();

				raster.OpenComponent<Textfeld>(7);
				raster.AddComponentParameter(8, "Bezeichnung", HuelleTexte.LabelSommerlueftung);
				raster.AddComponentParameter(9, "NurLesen", true);
				raster.AddComponentParameter(10, "Wert", Arbeit.Stand.Sommerlueftung ? JaText : NeinText);
				raster.CloseComponent();

				raster.OpenComponent<Textfeld>(11);
				raster.AddComponentParameter(12, "Bezeichnung", HuelleTexte.LabelWaermerueckgewinnung);
				raster.AddComponentParameter(13, "NurLesen", true);
				// Read mode passes the stored value through the same Prozent conversion as the
				// edit field, so both modes show the same number.
				raster.AddComponentParameter(14, "Wert", Zahlen.Anzeigetext(Prozent(Arbeit.Stand.Waermerueckgewinnung), null));
				raster.CloseComponent();

				raster.OpenComponent<Textfeld>(15);
				raster.AddComponentParameter(16, "Bezeichnung", HuelleTexte.LabelSsHeiztagOffen);
				raster.AddComponentParameter(17, "NurLesen", true);
				// A null value counts as true here and in the edit switch, so an unset state
				// displays as Yes in both modes.
				raster.AddComponentParameter(18, "Wert", Arbeit.Stand.SonnenschutzHeiztagOffen.GetValueOrDefault(true) ? JaText : NeinText);
				raster.CloseComponent();

				raster.OpenComponent<Textfeld>(19);
				raster.AddComponentParameter(20, "Bezeichnung", HuelleTexte.LabelInnereLastenKonvektiv);
				raster.AddComponentParameter(21, "NurLesen", true);
				raster.AddComponentParameter(22, "Wert", KonvektivText);
				raster.CloseComponent();

				raster.OpenComponent<Textfeld>(23);
				raster.AddComponentParameter(24, "Bezeichnung", HuelleTexte.LabelRegelgroesse);
				raster.AddComponentParameter(25, "NurLesen", true);
				// Only slot 1 shows the operative text. Every other value, including null or
				// out-of-range values, falls through to the room-air text.
				raster.AddComponentParameter(26, "Wert",
					RegelgroessePlatz == 1 ? HuelleTexte.RegelgroesseOperativ : HuelleTexte.RegelgroesseRaumluft);
				raster.CloseComponent();
				// Ends the read branch so none of the edit controls below are added to the grid.
				return;
			}

			raster.OpenComponent<Zahlenfeld>(27);
			raster.AddComponentParameter(28, "Bezeichnung", LabelMaxTemperatur);
			raster.AddComponentParameter(29, "Einheit", "°C");
			// Every number field shares one FehlerZustand. Each field also gets a name derived
			// from its label and a fixed Pruefanker key that identifies it.
			raster.AddComponentParameter(30, "Feldname", Feldname(LabelMaxTemperatur));
			raster.AddComponentParameter(31, "Pruefanker", "nutzung.regelung.maxtemperatur");
			raster.AddComponentParameter(32, "FehlerZustand", FehlerZustand);
			raster.AddComponentParameter(33, "Wert", Arbeit.Stand.MaxTemperatur);
			// Creating the callback with this as receiver lets the component re-render after
			// MaxTemperaturSetzen has changed the state.
			raster.AddComponentParameter(34, "WertChanged", EventCallback.Factory.Create<double?>(this, MaxTemperaturSetzen));
			raster.CloseComponent();

			raster.OpenComponent<Schalter>(35);
			raster.AddComponentParameter(36, "Bezeichnung", HuelleTexte.LabelSommerlueftung);
			raster.AddComponentParameter(37, "Pruefanker", "nutzung.regelung.sommerlueftung");
			raster.AddComponentParameter(38, "Wert", Arbeit.Stand.Sommerlueftung);
			raster.AddComponentParameter(39, "WertChanged", EventCallback.Factory.Create<bool>(this, SommerlueftungSetzen));
			raster.CloseComponent();

			raster.OpenComponent<Zahlenfeld>(40);
			raster.AddComponentParameter(41, "Bezeichnung", HuelleTexte.LabelSommerlueftungLuftwechsel);
			raster.AddComponentParameter(42, "Einheit", "1/h");
			// The casts make each literal a boxed double rather than an int, because
			// AddComponentParameter takes an object. The valid range here is 0.1 to 20 air changes
			// per hour.
			raster.AddComponentParameter(43, "Min", (double?)0.1);
			raster.AddComponentParameter(44, "Max", (double?)20);
			raster.AddComponentParameter(45, "Platzhalter", "2,0");
			raster.AddComponentParameter(46, "Feldname", Feldname(HuelleTexte.LabelSommerlueftungLuftwechsel));
			raster.AddComponentParameter(47, "Pruefanker", "nutzung.regelung.sommerlueftung_luftwechsel");
			raster.AddComponentParameter(48, "FehlerZustand", FehlerZustand);
			raster.AddComponentParameter(49, "Wert", Arbeit.Stand.SommerlueftungLuftwechsel);
			raster.AddComponentParameter(50, "WertChanged", EventCallback.Factory.Create<double?>(this, SommerLuftwechselSetzen));
			raster.CloseComponent();

			raster.OpenComponent<Zahlenfeld>(51);
			raster.AddComponentParameter(52, "Bezeichnung", HuelleTexte.LabelSommerlueftungAbstand);
			raster.AddComponentParameter(53, "Einheit", "K");
			raster.AddComponentParameter(54, "Min", (double?)0);
			raster.AddComponentParameter(55, "Max", (double?)5);
			raster.AddComponentParameter(56, "Platzhalter", "2");
			raster.AddComponentParameter(57, "Feldname", Feldname(HuelleTexte.LabelSommerlueftungAbstand));
			raster.AddComponentParameter(58, "Pruefanker", "nutzung.regelung.sommerlueftung_abstand");
			raster.AddComponentParameter(59, "FehlerZustand", FehlerZustand);
			raster.AddComponentParameter(60, "Wert", Arbeit.Stand.SommerlueftungAbstandK);
			raster.AddComponentParameter(61, "WertChanged", EventCallback.Factory.Create<double?>(this, SommerAbstandSetzen));
			raster.CloseComponent();

			// The norm-values button appears only when Bereichstexte is null. Clicking it runs
			// Normwerte4108 through an EventCallback, so the panel re-renders afterwards.
			if (Bereichstexte is null)
			{
				raster.OpenElement(62, "div");
				raster.AddAttribute(63, "class", "epos-kond-normwerte");
				raster.OpenElement(64, "button");
				raster.AddAttribute(65, "type", "button");
				raster.AddAttribute(66, "class", "epos-knopf epos-kond-normwerte-knopf");
				raster.AddAttribute(67, "data-wert", "normwerte4108");
				raster.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Normwerte4108));
				raster.AddContent(69, Texte.KnopfNormwerte4108);
				raster.CloseElement();
				raster.CloseElement();
			}

			raster.OpenComponent<Zahlenfeld>(70);
			raster.AddComponentParameter(71, "Bezeichnung", HuelleTexte.LabelWaermerueckgewinnung);
			raster.AddComponentParameter(72, "Einheit", "%");
			raster.AddComponentParameter(73, "Min", (double?)0);
			raster.AddComponentParameter(74, "Max", (double?)100);
			raster.AddComponentParameter(75, "Platzhalter", "0");
			raster.AddComponentParameter(76, "Feldname", Feldname(HuelleTexte.LabelWaermerueckgewinnung));
			raster.AddComponentParameter(77, "Pruefanker", "nutzung.regelung.waermerueckgewinnung");
			raster.AddComponentParameter(78, "FehlerZustand", FehlerZustand);
			// Shows the stored value through Prozent, with a range of 0 to 100.
			// RueckgewinnungSetzen receives the entered percentage value.
			raster.AddComponentParameter(79, "Wert", Prozent(Arbeit.Stand.Waermerueckgewinnung));
			raster.AddComponentParameter(80, "WertChanged", EventCallback.Factory.Create<double?>(this, RueckgewinnungSetzen));
			raster.CloseComponent();

			raster.OpenComponent<Schalter>(81);
			raster.AddComponentParameter(82, "Bezeichnung", HuelleTexte.LabelSsHeiztagOffen);
			raster.AddComponentParameter(83, "Pruefanker", "nutzung.regelung.sonnenschutzheiztag");
			raster.AddComponentParameter(84, "Wert", Arbeit.Stand.SonnenschutzHeiztagOffen.GetValueOrDefault(true));
			raster.AddComponentParameter(85, "WertChanged", EventCallback.Factory.Create<bool>(this, HeiztagOffenSetzen));
			raster.CloseComponent();

			raster.OpenComponent<Auswahlfeld>(86);
			raster.AddComponentParameter(87, "Bezeichnung", HuelleTexte.LabelInnereLastenKonvektiv);
			raster.AddComponentParameter(88, "Eintraege", HuelleTexte.KonvektivWahl);
			raster.AddComponentParameter(89, "Pruefanker", "nutzung.regelung.konvektiv");
			// The int? cast keeps the boxed type in line with the nullable selection that
			// AuswahlChanged reports back.
			raster.AddComponentParameter(90, "Auswahl", (int?)KonvektivPlatz);
			raster.AddComponentParameter(91, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KonvektivWaehlen));
			raster.CloseComponent();
			// The own-value field appears only when selection slot 2 is chosen. Choosing another
			// slot just hides it, and this fragment does not clear
			// Arbeit.Stand.InnereLastenKonvektiv.
			if (KonvektivPlatz == 2)
			{
				raster.OpenComponent<Zahlenfeld>(92);
				raster.AddComponentParameter(93, "Bezeichnung", HuelleTexte.LabelKonvektivEigen);
				raster.AddComponentParameter(94, "Einheit", "%");
				raster.AddComponentParameter(95, "Min", (double?)0);
				raster.AddComponentParameter(96, "Max", (double?)100);
				raster.AddComponentParameter(97, "Platzhalter", "100");
				raster.AddComponentParameter(98, "Feldname", Feldname(HuelleTexte.LabelKonvektivEigen));
				raster.AddComponentParameter(99, "Pruefanker", "nutzung.regelung.konvektiveigen");
				raster.AddComponentParameter(100, "FehlerZustand", FehlerZustand);
				raster.AddComponentParameter(101, "Wert", Prozent(Arbeit.Stand.InnereLastenKonvektiv));
				raster.AddComponentParameter(102, "WertChanged", EventCallback.Factory.Create<double?>(this, KonvektivSetzen));
				raster.CloseComponent();
			}

			// The selection slot chosen here sets what read mode shows: slot 1 shows the operative
			// text, and anything else shows room air.
			raster.OpenComponent<Auswahlfeld>(103);
			raster.AddComponentParameter(104, "Bezeichnung", HuelleTexte.LabelRegelgroesse);
			raster.AddComponentParameter(105, "Eintraege", HuelleTexte.RegelgroesseWahl);
			raster.AddComponentParameter(106, "Pruefanker", "nutzung.regelung.regelgroesse");
			raster.AddComponentParameter(107, "Auswahl", (int?)RegelgroessePlatz);
			raster.AddComponentParameter(108, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, RegelgroesseWaehlen));
			raster.CloseComponent();
		}));
		builder.CloseComponent();

		// These lines sit outside the grid fragment, so the read-mode return does not skip them.
		// The summer-ventilation explanation appears whenever summer ventilation is switched on,
		// and its text is built from HuelleTexte.
		if (Arbeit.Stand.Sommerlueftung)
		{
			builder.OpenComponent<Herleitungszeile>(109);
			builder.AddComponentParameter(110, "Text", GebaeudeArbeitsstand.Sommerlueftungszeile(HuelleTexte));
			builder.CloseComponent();
		}
		// The regulation hint line depends only on the RegelgroesseHinweis flag, not on the
		// current mode.
		if (RegelgroesseHinweis)
		{
			builder.OpenComponent<Herleitungszeile>(111);
			builder.AddComponentParameter(112, "Text", HuelleTexte.HinweisRegelgroesseUebergabe);
			builder.CloseComponent();
		}
	};
}
