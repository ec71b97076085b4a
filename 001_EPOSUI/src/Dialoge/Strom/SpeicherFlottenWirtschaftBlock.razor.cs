/*
 * Renders a section of input fields for the economic settings of a storage fleet study: energy
 * compensation price, interest rate, projection mode, project years, residual value and maximum
 * design candidates. The render tree is built by hand, and each field reads from and writes back
 * into the Wert configuration. Three accessors at the end create missing sub-objects on first
 * access, so a default or partly filled configuration still renders every field. Each accepted
 * edit goes through Setzen, which applies the assignment and then invokes Geaendert. Empty input
 * is dropped for the interest, project-year, residual-value, candidate and projection-mode fields,
 * but the compensation field passes it through.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Texte = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom;

public class SpeicherFlottenWirtschaftBlock : ComponentBase{

   /// <summary>Projektionsarten für das Dropdown.</summary>
   public static readonly IReadOnlyList<(int Id, string Bezeichnung)> Projektionsarten =
      new (int Id, string Bezeichnung)[]{
         (0, "Eingelesene Jahre einzeln bewerten"),
         (1, "Referenzjahr ausdrücklich wiederholen")};

   /// <summary>Konfiguration der Flottenstudie; für Aufrufer optional.</summary>
   [Parameter] public SpeicherEngine.FlottenStudieKonfiguration Wert { get; set; } =
      new SpeicherEngine.FlottenStudieKonfiguration();

   /// <summary>Schaltet die Zahlenfelder frei; sperrt sie solange gerechnet wird.</summary>
   [Parameter] public bool Aktiv { get; set; } = true;

   /// <summary>Meldet jede Änderung; der Aufrufer berechnet daraufhin erneut.</summary>
   [Parameter] public EventCallback Geaendert { get; set; }

   /// <summary>
   /// The sequence numbers are constant literals so that Blazor's diff can match frames between
   /// renders. A newly inserted element or parameter needs its own unique literal rather than a
   /// number computed at runtime.
   /// </summary>
   protected override void BuildRenderTree(RenderTreeBuilder builder){
      builder.OpenElement(0, "section");
      builder.AddAttribute(1, "class", "epos-flotte-abschnitt");
      builder.AddAttribute(2, "aria-labelledby", "flotte-wirtschaft-titel");
      builder.OpenElement(3, "h3");
      builder.AddAttribute(4, "id", "flotte-wirtschaft-titel");
      builder.AddContent(5, Texte.FLOTTE_ED_JAHRESPROJEKTION);
      builder.CloseElement();
      builder.AddMarkupContent(6, "\r\n\r\n    ");

      // Energieausgleich
      builder.OpenElement(7, "div");
      builder.AddAttribute(8, "class", "epos-flotte-feldraster");
      builder.OpenComponent<Zahlenfeld>(9);
      builder.AddComponentParameter(10, "Bezeichnung", Texte.FLOTTE_ED_AUSGLEICH);
      builder.AddComponentParameter(11, "Einheit", "€/kWh gespeichert");
      // This value goes to the field unchanged, and its callback assigns v without a null check.
      // Clearing this field therefore stores null and still raises Geaendert, unlike the other
      // numeric fields, which ignore empty input.
      builder.AddComponentParameter(12, "Wert", Optionen.EnergieAusgleichEuroProKWh);
      builder.AddComponentParameter(13, "Aktiv", Aktiv);
      builder.AddComponentParameter(14, "WertChanged", EventCallback.Factory.Create<double?>(this,
         v => Setzen(() => Optionen.EnergieAusgleichEuroProKWh = v)));
      builder.CloseComponent();
      builder.CloseElement();
      builder.AddMarkupContent(15, "\r\n    ");
      builder.OpenComponent<Herleitungszeile>(16);
      builder.AddComponentParameter(17, "Text", Texte.FLOTTE_ED_AUSGLEICH_ERL);
      builder.CloseComponent();
      builder.AddMarkupContent(18, "\r\n\r\n    ");

      // Zins und Projektion
      builder.OpenElement(19, "p");
      builder.AddAttribute(20, "class", "epos-flotte-hinweis");
      builder.AddContent(21, Texte.FLOTTE_ED_PROJEKTION_HINWEIS);
      builder.CloseElement();
      builder.AddMarkupContent(22, "\r\n    ");
      builder.OpenElement(23, "div");
      builder.AddAttribute(24, "class", "epos-flotte-feldraster");
      builder.OpenComponent<Zahlenfeld>(25);
      builder.AddComponentParameter(26, "Bezeichnung", Texte.FLOTTE_ED_ZINS);
      builder.AddComponentParameter(27, "Einheit", "%");
      // The rate is stored as a fraction but shown in percent. A stored 0.035 appears as 3.5, and
      // typing 3.5 stores 3.5 / 100 = 0.035 through the callback below.
      builder.AddComponentParameter(28, "Wert", (double?)(Wirtschaft.Kalkulationszins * 100d));
      builder.AddComponentParameter(29, "Min", (double?)0d);
      builder.AddComponentParameter(30, "Aktiv", Aktiv);
      builder.AddComponentParameter(31, "Nachkommastellen", (int?)2);
      builder.AddComponentParameter(32, "WertChanged", EventCallback.Factory.Create<double?>(this,
         v => ZahlSetzen(x => Wirtschaft.Kalkulationszins = x / 100d, v)));
      builder.CloseComponent();
      builder.AddMarkupContent(33, "\r\n        ");
      builder.OpenComponent<Auswahlfeld>(34);
      builder.AddComponentParameter(35, "Bezeichnung", Texte.FLOTTE_ED_PROJEKTIONSART);
      builder.AddComponentParameter(36, "Eintraege", Projektionsarten);
      // Converts the flag to a dropdown Id: true selects entry 1 and false selects entry 0.
      builder.AddComponentParameter(37, "Auswahl", (int?)(Wirtschaft.ReferenzjahrExplizitWiederholen ? 1 : 0));
      builder.AddComponentParameter(38, "Aktiv", Aktiv);
      builder.AddComponentParameter(39, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
         (Func<int?, Task>)ProjektionsartSetzen));
      builder.CloseComponent();
      builder.AddMarkupContent(40, "\r\n        ");
      builder.OpenComponent<Ganzzahlfeld>(41);
      builder.AddComponentParameter(42, "Bezeichnung", Texte.FLOTTE_ED_PROJEKTJAHRE);
      builder.AddComponentParameter(43, "Einheit", "Jahre");
      builder.AddComponentParameter(44, "Wert", (int?)Wirtschaft.ProjektjahreBeiWiederholung);
      builder.AddComponentParameter(45, "Min", (int?)1);
      builder.AddComponentParameter(46, "Aktiv", Aktiv);
      builder.AddComponentParameter(47, "WertChanged", EventCallback.Factory.Create<int?>(this,
         v => GanzSetzen(x => Wirtschaft.ProjektjahreBeiWiederholung = x, v)));
      builder.CloseComponent();
      builder.CloseElement();
      builder.AddMarkupContent(48, "\r\n\r\n    ");

      // Restwert
      builder.OpenElement(49, "div");
      builder.AddAttribute(50, "class", "epos-flotte-feldraster");
      builder.OpenComponent<Zahlenfeld>(51);
      builder.AddComponentParameter(52, "Bezeichnung", Texte.FLOTTE_ED_RESTWERT_GESAMT);
      builder.AddComponentParameter(53, "Einheit", "€");
      builder.AddComponentParameter(54, "Wert", (double?)Wirtschaft.RestwertEuro);
      builder.AddComponentParameter(55, "Min", (double?)0d);
      builder.AddComponentParameter(56, "Aktiv", Aktiv);
      builder.AddComponentParameter(57, "WertChanged", EventCallback.Factory.Create<double?>(this,
         v => ZahlSetzen(x => Wirtschaft.RestwertEuro = x, v)));
      builder.CloseComponent();
      builder.CloseElement();
      builder.AddMarkupContent(58, "\r\n    ");
      builder.OpenComponent<Herleitungszeile>(59);
      builder.AddComponentParameter(60, "Text", Texte.FLOTTE_ED_RESTWERT_ERL);
      builder.CloseComponent();
      builder.AddMarkupContent(61, "\r\n\r\n    ");

      // Auslegungskandidaten
      builder.OpenElement(62, "div");
      builder.AddAttribute(63, "class", "epos-flotte-feldraster");
      builder.OpenComponent<Ganzzahlfeld>(64);
      builder.AddComponentParameter(65, "Bezeichnung", Texte.FLOTTE_ED_MAX_KANDIDATEN);
      builder.AddComponentParameter(66, "Wert", (int?)Auslegung.MaximaleKandidaten);
      builder.AddComponentParameter(67, "Min", (int?)1);
      builder.AddComponentParameter(68, "Aktiv", Aktiv);
      builder.AddComponentParameter(69, "WertChanged", EventCallback.Factory.Create<int?>(this,
         v => GanzSetzen(x => Auslegung.MaximaleKandidaten = x, v)));
      builder.CloseComponent();
      builder.CloseElement();
      builder.AddMarkupContent(70, "\r\n    ");
      builder.OpenComponent<Herleitungszeile>(71);
      builder.AddComponentParameter(72, "Text", Texte.FLOTTE_ED_KANDIDATEN_ERL);
      builder.CloseComponent();
      builder.CloseElement();}

   // Eine leere Angabe setzt nichts zurück.
   private Task Setzen(Action setzen){
      setzen();

      return Geaendert.InvokeAsync();}

   /// <summary>
   /// A null value returns a completed task without calling Setzen. The previous value stays in
   /// place and no recalculation is triggered. A present value is unwrapped and passed to the given
   /// assignment.
   /// </summary>
   private Task ZahlSetzen(Action<double> setzen, double? wert){
      if (!wert.HasValue) return Task.CompletedTask;

      return Setzen(() => setzen(wert.Value));}

   /// <summary>
   /// Same flow as ZahlSetzen for integer fields such as the project years and the candidate count.
   /// </summary>
   private Task GanzSetzen(Action<int> setzen, int? wert){
      if (!wert.HasValue) return Task.CompletedTask;

      return Setzen(() => setzen(wert.Value));}

   // Der Modellschalter wird im Dialog als Aufzählung geführt.
   private Task ProjektionsartSetzen(int? wert){
      if (!wert.HasValue) return Task.CompletedTask;

      return Setzen(() => Wirtschaft.ReferenzjahrExplizitWiederholen = wert.Value == 1);}

   /// <summary>
   /// The ??= writes a new object into Wert the first time it is read, so even rendering can change
   /// the configuration. Later edits then go into that same stored instance.
   /// </summary>
   private SpeicherEngine.FlottenSimulationOptionen Optionen =>
      Wert.Optionen ??= new SpeicherEngine.FlottenSimulationOptionen();

   /// <summary>
   /// Serves the interest, projection-mode, project-year and residual-value fields, using the same
   /// lazy creation.
   /// </summary>
   private SpeicherEngine.FlottenWirtschaftlichkeitEingang Wirtschaft =>
      Wert.Wirtschaftlichkeit ??= new SpeicherEngine.FlottenWirtschaftlichkeitEingang();

   /// <summary>
   /// Serves only the candidate-count field, using the same lazy creation.
   /// </summary>
   private SpeicherEngine.FlottenAuslegungEingang Auslegung =>
      Wert.Auslegung ??= new SpeicherEngine.FlottenAuslegungEingang();}
