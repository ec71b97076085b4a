using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Start;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Assistent;

public class ProjektKopfSeite : ComponentBase, IDisposable
{
   /// <summary>
   /// Defaults to an empty record so the page renders before the caller passes data.
   /// </summary>
   [Parameter] public ProjektKopfDaten Daten { get; set; } = new();
   /// <summary>
   /// Entries pair a region id with its display text. Ids are expected to be above 0, because 0
   /// means "no region".
   /// </summary>
   [Parameter] public IReadOnlyList<(int Id, string Name)> Klimaregionen { get; set; } = [];
   /// <summary>
   /// Marke hinter den Beschriftungen der Pflichtfelder – standardmäßig leer.
   /// </summary>
   [Parameter] public string PflichtMarke { get; set; } = "";
   /// <summary>
   /// Erläuterung der Pflichtangaben unter der Einleitung.
   /// </summary>
   [Parameter] public string PflichtText { get; set; } = "";
   /// <summary>
   /// Hinweis, wenn der Anwender den Projektnamen leer lässt.
   /// </summary>
   [Parameter] public string TextNameLeer { get; set; } = "Bitte einen Projektnamen eingeben.";
   /// <summary>
   /// Hinweis, wenn der Projektname bereits vergeben ist.
   /// </summary>
   [Parameter] public string TextNameVorhanden { get; set; } = "Ein Projekt mit diesem Namen existiert bereits.";
   /// <summary>
   /// Hinweis, wenn keine Klimaregion gewählt ist.
   /// </summary>
   [Parameter] public string TextKlimaLeer { get; set; } = "Bitte eine Klimaregion wählen.";
   /// <summary>
   /// Klarname je Kennung der Klimaregion.
   /// </summary>
   [Parameter] public IReadOnlyDictionary<int, string>? Klimanamen { get; set; }
   /// <summary>
   /// Herkunft des Klimadatensatzes je Kennung der Klimaregion.
   /// </summary>
   [Parameter] public Func<int, KlimaHerkunftGaben>? KlimaHerkunft { get; set; }
   /// <summary>
   /// Kopfzeile der Projektkonfiguration.
   /// </summary>
   [Parameter] public string KopfText { get; set; } = "Projektkonfiguration";
   /// <summary>
   /// Einleitung über der Maske.
   /// </summary>
   [Parameter] public string HinweisText { get; set; } = "Geben Sie hier die administrativen Projektdaten ein:";
   /// <summary>
   /// Beschriftung des Projektnamens.
   /// </summary>
   [Parameter] public string LabelName { get; set; } = "Projektname";
   /// <summary>
   /// Beschriftung der Projektbeschreibung.
   /// </summary>
   [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung";
   /// <summary>
   /// Beschriftung des Kunden.
   /// </summary>
   [Parameter] public string LabelKunde { get; set; } = "Kunde";
   /// <summary>
   /// Beschriftung des Bearbeiters.
   /// </summary>
   [Parameter] public string LabelBearbeiter { get; set; } = "Bearbeiter";
   /// <summary>
   /// Beschriftung des Inbetriebnahmejahrs (Bezugsjahr der Kältemittelprüfung).
   /// </summary>
   [Parameter] public string LabelInbetriebnahmejahr { get; set; } = "Inbetriebnahmejahr";
   /// <summary>
   /// Beschriftung des Änderungsdatums.
   /// </summary>
   [Parameter] public string LabelAenderung { get; set; } = "Änderungsdatum";
   /// <summary>
   /// Beschriftung des Erstelldatums.
   /// </summary>
   [Parameter] public string LabelErstellt { get; set; } = "Erstelldatum";
   /// <summary>
   /// Beschriftung der Klimaregion.
   /// </summary>
   [Parameter] public string LabelKlima { get; set; } = "Klimaregion";
   /// <summary>
   /// Platzhalter im Auswahlfeld der Klimaregion.
   /// </summary>
   [Parameter] public string KlimaPlatzhalterText { get; set; } = "Region auswählen";
   /// <summary>
   /// Platzhalter in der Beschreibung.
   /// </summary>
   [Parameter] public string PlatzhalterBeschreibung { get; set; } = "";
   /// <summary>
   /// Vorlage der Herkunftszeile der Klimadaten.
   /// </summary>
   [Parameter] public string KlimaHerkunftText { get; set; } = "Klimadaten: {0} · {1} · {2} · Import {3}";
   /// <summary>
   /// Kurzfassung der Herkunftszeile.
   /// </summary>
   [Parameter] public string KlimaHerkunftKurzText { get; set; } = "Klimadaten: {0} · {1}";
   /// <summary>
   /// Hinweis, wenn das Inbetriebnahmejahr außerhalb der zulässigen Grenzen liegt.
   /// </summary>
   [Parameter] public string TextJahrAusserhalb { get; set; } = "Das Inbetriebnahmejahr muss zwischen {0} und {1} liegen; leer bleibt die Zulässigkeitsprüfung der Kältemittel aus.";
   /// <summary>
   /// Bereits vergebene Projektnamen.
   /// </summary>
   [Parameter] public IReadOnlyCollection<string> VergebeneNamen { get; set; } = [];

   /// <summary>Befund der Eingabe.</summary>
   public ProjektKopfBefund Befund => ProjektKopfRegeln.Pruefe(Daten, VergebeneNamen);

   /// <summary>Hinweistext zum Befund – leer, wenn die Eingabe in Ordnung ist.</summary>
   public string Hinweis => Befund switch
   {
      ProjektKopfBefund.NameLeer => TextNameLeer,
      ProjektKopfBefund.NameVorhanden => TextNameVorhanden,
      ProjektKopfBefund.KeineKlimaregion => TextKlimaLeer,
      ProjektKopfBefund.JahrAusserhalb => string.Format(CultureInfo.CurrentCulture, TextJahrAusserhalb, 2000, 2100),
      _ => "",
   };

   /// <summary>Die Auswahl der Klimaregion – über die Kennung oder, falls diese fehlt, über den Klimanamen.</summary>
   private int? KlimaAuswahl =>
      Daten.IdKlimaregion > 0 && Klimaregionen.Any(k => k.Id == Daten.IdKlimaregion) ? Daten.IdKlimaregion
      : string.IsNullOrEmpty(Daten.Klimaname) ? null
      : Klimaregionen.Where(k => string.Equals(Stammname(k.Id, k.Name), Daten.Klimaname, StringComparison.CurrentCultureIgnoreCase)).Select(k => (int?)k.Id).FirstOrDefault();

   private void KlimaGewaehlt(int? id)
   {
      // Null (the selection was cleared) is stored as 0, which KlimaAuswahl treats as "no id"
      // because it only accepts ids above 0.
      Daten.IdKlimaregion = id ?? 0;
      // FirstOrDefault on a value tuple yields (0, null) when the id is not listed, so Name can be
      // null, hence the "" fallback. The stored name is the Stammname, so KlimaAuswahl can find
      // the region again by name when the id is lost.
      Daten.Klimaname = id is null ? "" : Stammname(id.Value, Klimaregionen.FirstOrDefault(k => k.Id == id.Value).Name ?? "");
   }

   /// <summary>Der Stammname der Klimaregion – der Klarname, wenn die Region dort steht, sonst der Text, den die Liste mitbringt.</summary>
   private string Stammname(int id, string text) => Klimanamen != null && Klimanamen.TryGetValue(id, out var name) ? name : text;

   /// <summary>
   /// Caches the origin line per selected region id. The start value -1 can never be a selection,
   /// so the first read always computes the line, even for id 0. The KlimaHerkunft delegate runs
   /// again only when the selection changes or the parent passes parameters again.
   /// </summary>
   private int _herkunftFuer = -1;
   private string _herkunftZeile = "";
   private string KlimaHerkunftZeile
   {
      get
      {
         int id = KlimaAuswahl ?? 0;
         if (id != _herkunftFuer)
         {
            // Id 0 or a missing KlimaHerkunft gives an empty line, and the render then skips the
            // origin row entirely.
            _herkunftFuer = id; _herkunftZeile = id > 0 && KlimaHerkunft != null ? KlimaHerkunftGaben.Zeile(KlimaHerkunft(id), KlimaHerkunftText, KlimaHerkunftKurzText) : "";
         }
         return _herkunftZeile;
      }
   }

   /// <summary>Anmeldung der Maske bei der KI.</summary>
   private KiMaskenanmeldung? _kiMaske;
   /// <summary>Sicht der KI auf die Maske.</summary>
   private ProjektKopfKiSicht? _kiSicht;

   protected override void OnInitialized()
   {
      // Registers the page for the KI under a fixed mask name. The registration is released in
      // Dispose.
      _kiMaske = KiMaskenanmeldung.Fuer("Wizard_Projekt",
         () => KiSicht(), KiHaken());
   }

   /// <summary>Parameters from the parent may change the origin data or templates, so the cached line is recomputed.</summary>
   protected override void OnParametersSet() => _herkunftFuer = -1;

   /// <summary>
   /// Created once and reused for every KI access. The delegates read Daten and Klimaregionen when
   /// called, not when created, so later parameter updates are still seen.
   /// </summary>
   private ProjektKopfKiSicht KiSicht() => _kiSicht ??= new ProjektKopfKiSicht
   {
      Kopf = () => Daten,
      KlimaLesen = () => KlimaAuswahl,
      KlimaSetzen = KlimaGewaehlt,
      Klimaregionen = () => Klimaregionen,
      NameFestGrund = () => Resource.KI_DLG_PKOPF_NAME_FEST,
   };

   /// <summary>
   /// The KI may trigger refreshes outside the render context, so StateHasChanged goes through
   /// InvokeAsync. Pruefen hands back the same text as the page, which is empty when the input is
   /// valid.
   /// </summary>
   private KiMaskenhaken KiHaken() => new()
   {
      Auffrischen = () => InvokeAsync(StateHasChanged),
      Pruefen = () => Hinweis,
   };

   /// <summary>
   /// Null-conditional because Dispose can run without OnInitialized having created the
   /// registration.
   /// </summary>
   public void Dispose() => _kiMaske?.Dispose();

   /// <summary>Darstellung eines Datums bzw. Zeitstempels.</summary>
   private static string Datumstext(DateTime wert) => wert.ToString("d");

   /// <summary>
   /// Sequence numbers are fixed literals, and conditional blocks keep theirs whether they render
   /// or not, so Blazor's diff can match elements between renders. Do not compute or reuse them.
   /// </summary>
   protected override void BuildRenderTree(RenderTreeBuilder builder)
   {
      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", "epos-seite epos-projektkopf");
      builder.OpenComponent<Gruppenkopf>(2);
      builder.AddComponentParameter(3, "Titel", KopfText);
      builder.CloseComponent();

      builder.OpenElement(4, "div");
      builder.AddAttribute(5, "class", "epos-projektkopf-formular");

      builder.OpenElement(6, "div");
      builder.AddAttribute(7, "class", "epos-projektkopf-einleitung");
      builder.OpenComponent<Herleitungszeile>(8);
      builder.AddComponentParameter(9, "Text", HinweisText);
      builder.CloseComponent();
      // The paragraph is left out when no explanation of required fields is supplied.
      if (!string.IsNullOrEmpty(PflichtText))
      {
         builder.OpenElement(10, "p");
         builder.AddAttribute(11, "class", "epos-projektkopf-pflicht");
         builder.AddContent(12, PflichtText);
         builder.CloseElement();
      }
      builder.CloseElement();

      builder.OpenComponent<Formularraster>(13);
      // The grid content is built by its own builder but continues the number range, so every
      // literal in this method stays unique.
      builder.AddAttribute(14, "KindInhalt", (RenderFragment)(raster =>
      {
         raster.OpenComponent<Textfeld>(15);
         // PflichtMarke is empty by default, so required fields only carry a mark when the caller
         // supplies one.
         raster.AddComponentParameter(16, "Bezeichnung", LabelName + PflichtMarke);
         raster.AddComponentParameter(17, "Wert", Daten.Name);
         raster.AddComponentParameter(18, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Name = w));
         // The name is locked when the project data says it may no longer be changed. The KI gets
         // the reason through NameFestGrund.
         raster.AddComponentParameter(19, "NurLesen", !Daten.NameAenderbar);
         raster.AddComponentParameter(20, "Vorlagenfeld", "projekt.name");
         raster.CloseComponent();

         raster.OpenComponent<Suchauswahl>(21);
         raster.AddComponentParameter(22, "Bezeichnung", LabelKlima + PflichtMarke);
         raster.AddComponentParameter(23, "Kurzname", LabelKlima);
         raster.AddComponentParameter(24, "Eintraege", Klimaregionen);
         // The selection may be resolved through the region name when the stored id is 0 or not in
         // the list.
         raster.AddComponentParameter(25, "Auswahl", KlimaAuswahl);
         raster.AddComponentParameter(26, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KlimaGewaehlt));
         raster.AddComponentParameter(27, "Platzhalter", KlimaPlatzhalterText);
         raster.CloseComponent();

         raster.OpenComponent<Textfeld>(28);
         raster.AddComponentParameter(29, "Bezeichnung", LabelKunde);
         raster.AddComponentParameter(30, "Wert", Daten.Kunde);
         raster.AddComponentParameter(31, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Kunde = w));
         raster.AddComponentParameter(32, "Vorlagenfeld", "projekt.kunde");
         raster.CloseComponent();

         raster.OpenComponent<Textfeld>(33);
         raster.AddComponentParameter(34, "Bezeichnung", LabelBearbeiter);
         raster.AddComponentParameter(35, "Wert", Daten.Bearbeiter);
         raster.AddComponentParameter(36, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Bearbeiter = w));
         raster.AddComponentParameter(37, "Vorlagenfeld", "projekt.bearbeiter");
         raster.CloseComponent();

         raster.OpenComponent<Ganzzahlfeld>(62);
         raster.AddComponentParameter(63, "Bezeichnung", LabelInbetriebnahmejahr);
         raster.AddComponentParameter(64, "Wert", Daten.Inbetriebnahmejahr);
         raster.AddComponentParameter(65, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Daten.Inbetriebnahmejahr = w));
         raster.CloseComponent();

         raster.OpenComponent<Textfeld>(38);
         raster.AddComponentParameter(39, "Bezeichnung", LabelAenderung);
         // Dates are shown read-only in the current culture's short date format, with no time
         // part.
         raster.AddComponentParameter(40, "Wert", Datumstext(Daten.Aenderungsdatum));
         raster.AddComponentParameter(41, "NurLesen", true);
         raster.AddComponentParameter(42, "Vorlagenfeld", "projekt.geaendert");
         raster.CloseComponent();

         raster.OpenComponent<Textfeld>(43);
         raster.AddComponentParameter(44, "Bezeichnung", LabelErstellt);
         raster.AddComponentParameter(45, "Wert", Datumstext(Daten.Erstelldatum));
         raster.AddComponentParameter(46, "NurLesen", true);
         raster.AddComponentParameter(47, "Vorlagenfeld", "projekt.angelegt");
         raster.CloseComponent();
      }));
      builder.CloseComponent();

      // The getter is read twice per render. The cache means the origin delegate is not called a
      // second time.
      if (KlimaHerkunftZeile.Length > 0)
      {
         builder.OpenComponent<Herleitungszeile>(48);
         builder.AddComponentParameter(49, "Text", KlimaHerkunftZeile);
         builder.CloseComponent();
      }

      // Befund re-runs ProjektKopfRegeln.Pruefe on every access. This render reads it here and
      // again through Hinweis.
      if (Befund != ProjektKopfBefund.Ok)
      {
         builder.OpenElement(50, "p");
         builder.AddAttribute(51, "class", "epos-projektkopf-hinweis");
         builder.AddAttribute(52, "role", "alert");
         builder.AddContent(53, Hinweis);
         builder.CloseElement();
      }

      builder.OpenComponent<Textfeld>(54);
      builder.AddComponentParameter(55, "Bezeichnung", LabelBeschreibung);
      builder.AddComponentParameter(56, "Wert", Daten.Beschreibung);
      builder.AddComponentParameter(57, "Mehrzeilig", true);
      builder.AddComponentParameter(58, "Zeilen", 5);
      builder.AddComponentParameter(59, "Platzhalter", PlatzhalterBeschreibung);
      builder.AddComponentParameter(60, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Beschreibung = w));
      builder.AddComponentParameter(61, "Vorlagenfeld", "projekt.beschreibung");
      builder.CloseComponent();

      builder.CloseElement();
      builder.CloseElement();
   }
}
