/*
 * Shows and edits the heating-up optimisation settings as a Blazor component whose render tree is
 * built by hand. The parent owns the value. Each render reads Vorgabe, with Aufheizvorgabe.Aus and
 * Vorheizvorgabe.Sollwertrampe as fallbacks, and each edit builds a new Aufheizvorgabe and passes
 * it back through VorgabeChanged. In read mode the component lists Stammblattwert rows; otherwise
 * it renders input fields in a Formularraster keyed by Neuaufbau, and a field with a non-empty
 * reason in Feldsperren becomes a read-only text line. Top-level edits go through Neu. Pre-heating
 * edits go through VorheizenMelden, which turns an ArgumentOutOfRangeException from the builder
 * into Abgelehnt. The only local state is the flag that keeps the free accuracy input open.
 */
using System.Globalization;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// The component keeps no copy of the settings: every render reads Vorgabe again. An edit therefore
/// appears on screen only after the parent handles VorgabeChanged and passes the new Vorgabe back
/// in. If the parent does not, the fields fall back to the old value on the next render.
/// </summary>
public class Aufheizvorgabefelder : ComponentBase
{
    /// <summary>Die Vorgabe zur Aufheizoptimierung; <c>null</c> heißt: aus.</summary>
    [Parameter] public Aufheizvorgabe? Vorgabe { get; set; }

    /// <summary>Jede Änderung an der Vorgabe.</summary>
    [Parameter] public EventCallback<Aufheizvorgabe?> VorgabeChanged { get; set; }

    /// <summary>Meldung nach außen, dass eine Eingabe von den prüfenden Bauhelfern abgelehnt wurde.</summary>
    [Parameter] public EventCallback Abgelehnt { get; set; }

    /// <summary>Lesemodus: Werte ohne Auswahlfelder; die Stammblattzeile zeigt die Zeilen.</summary>
    [Parameter] public bool Lesemodus { get; set; }

    /// <summary>Sperrgrund des ganzen Feldsatzes; gesetzt erzwingt er die Ansicht im Lesemodus
    /// und steht im Titel.</summary>
    [Parameter] public string? Sperrgrund { get; set; }

    /// <summary>Feld-Kennung (<c>FELD_*</c>) → Sperrgrund für einzelne Felder; gesetztes Feld bleibt
    /// sichtbar, schreibgeschützt und trägt den Grund im Titel.</summary>
    [Parameter] public IReadOnlyDictionary<string, string>? Feldsperren { get; set; }

    /// <summary>Gekoppelter Betrieb; ergänzt die Herleitung um eine Zeile.</summary>
    [Parameter] public bool Gekoppelt { get; set; }

    /// <summary>Aufbau-Zähler; als Schlüssel des Formularrasters baut ein neuer Wert die Eingabefelder
    /// neu auf.</summary>
    [Parameter] public int Neuaufbau { get; set; }

    /// <summary>Kompaktdarstellung (zusätzliche CSS-Klasse am Wurzelelement).</summary>
    [Parameter] public bool Kompakt { get; set; }

    /// <summary>Eingabefelder bedienbar.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Unterkopf mit dem Titel des Feldsatzes zeigen.</summary>
    [Parameter] public bool MitTitel { get; set; } = true;

    /// <summary>Infoknopf im Unterkopf zeigen.</summary>
    [Parameter] public bool MitHilfe { get; set; } = true;

    // ===================== Zustand =====================

    private Aufheizvorgabe Aufheizung => Vorgabe ?? Aufheizvorgabe.Aus;
    /// <summary>
    /// A missing pre-heating part counts as the setpoint ramp. With a null Vorheizen the form takes
    /// the ramp branch, and every pre-heating builder starts from the Sollwertrampe default.
    /// </summary>
    private Vorheizvorgabe Vorheizen => Aufheizung.Vorheizen ?? Vorheizvorgabe.Sollwertrampe;
    /// <summary>
    /// An empty Sperrgrund does not force read mode; only a non-empty text does, just as Grund
    /// ignores empty field reasons.
    /// </summary>
    private bool ImLesemodus => Lesemodus || !string.IsNullOrEmpty(Sperrgrund);
    /// <summary>
    /// Example: Kompakt true and not in read mode gives "epos-aufhfelder epos-aufhfelder--kompakt";
    /// read mode appends " epos-aufhfelder--lesen".
    /// </summary>
    private string Wurzelklassen => "epos-aufhfelder" + (Kompakt ? " epos-aufhfelder--kompakt" : "") + (ImLesemodus ? " epos-aufhfelder--lesen" : "");

    /// <summary>Sperrgrund eines Feldes (<c>FELD_*</c>), sonst <c>null</c>. Leere Texte zählen nicht,
    /// damit ein Aufrufer mit <c>""</c> nichts sperrt.</summary>
    private string? Grund(string feld) => Feldsperren is not null && Feldsperren.TryGetValue(feld, out string? grund) && !string.IsNullOrEmpty(grund) ? grund : null;

    /// <summary>Die Reserve wird in der Oberfläche in Prozent gezeigt, in der Vorgabe als 0…1.</summary>
    private double? ReserveProzent => Aufheizung.Reserve * 100;

    /// <summary>Standardwert der Reserve (20 %), als Zahl im Vorgabetext der Zeile.</summary>
    private static string Reservevorgabetext => string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_AUFH_VORGABE_RESERVE, 20.0.ToString("0.##", CultureInfo.CurrentCulture));

    /// <summary>Vorgabekopf einer Zahlenzeile: <c>Vorgabe (…)</c> mit der wirksamen Zahl.</summary>
    private static string Vorgabetext(double wert)
        => string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_AUFH_VORGABE, wert.ToString("0.##", CultureInfo.CurrentCulture));

    // Vorgabekopf der Toleranz.
    private static string Toleranzvorgabetext => string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_AUFH_TOLERANZ_VORGABE, 20.0.ToString("0.##", CultureInfo.CurrentCulture));

    /// <summary>Vorgabekopf der Überhöhung, mit Einheit Kelvin.</summary>
    private static string Ueberhoehungsvorgabetext => Vorgabetext(2) + " K";

    /// <summary>Herleitungszeile bei ausgeschalteter Optimierung mit den wirksamen Aufschlagswerten.</summary>
    private string AufschlagAusZeile => string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_AUFH_AUFSCHLAG_HRL_AUS,
        Aufheizung.AufschlagHWirksam.ToString(CultureInfo.CurrentCulture),
        Aufheizung.AufschlagProzentWirksam.ToString("0.##", CultureInfo.CurrentCulture));

    /// <summary>Bezeichnung eines Listeneintrags; leer, wenn keiner passt.</summary>
    private static string Eintragtext(IReadOnlyList<(int Wert, string Text)> eintraege, int id)
        => eintraege.FirstOrDefault(e => e.Wert == id).Text ?? "";

    /// <summary>Textwert einer Herleitungszahl mit Einheit; ohne Zahl der Vorgabekopf der Zeile. Ganze
    /// Zahlen ohne Dezimalstellen, gebrochene mit höchstens zwei.</summary>
    private static string Zahltext(double? wert, string einheit, string vorgabe)
        => wert is { } voll ? voll.ToString("0.##", CultureInfo.CurrentCulture) + einheit : vorgabe;

    /// <summary>
    /// Localised yes/no text for boolean rows in the read-mode list.
    /// </summary>
    private static string Ja(bool an) => an ? Resource.SIMKONF_AUFH_LESEN_JA : Resource.SIMKONF_AUFH_LESEN_NEIN;

    /// <summary>
    /// With a value, the number is formatted with at most two decimals and followed by the unit
    /// name looked up in Toleranzeintraege. For example, 12.345 with Toleranzart 1 gives "12.35 "
    /// plus the second entry's text. An enum value with no matching Wert gives an empty name,
    /// because FirstOrDefault on the tuple list yields a null Text.
    /// </summary>
    private string Toleranztext => Vorheizen.ToleranzWert is { } wert
        ? wert.ToString("0.##", CultureInfo.CurrentCulture) + " " + Eintragtext(Toleranzeintraege, (int)Vorheizen.Toleranzart)
        : Toleranzvorgabetext;

    /// <summary>
    /// Without a value this shows the default header for 1 K. That matches GenauigkeitGewaehlt,
    /// which stores the 1 K step as null.
    /// </summary>
    private string Genauigkeitstext => Zahltext(Vorheizen.GenauigkeitK, " K", Vorgabetext(1) + " K");

    /// <summary>Reserve als Text; ohne Wert der Vorgabekopf.</summary>
    private string Reservetext => Zahltext(ReserveProzent, " %", Reservevorgabetext);

    /// <summary>Die Werte für den Lesemodus, eine Zeile je Feld.</summary>
    private IReadOnlyList<Stammblattwert> Lesewerte
    {
        // Builds the read-mode rows in the same order and under the same conditions as the input
        // fields in Eingabefelder. A change to either place usually needs the same change in the
        // other.
        get
        {
            // The switch row always comes first, even when the optimisation is off.
            List<Stammblattwert> werte = new() { new(Resource.SIMKONF_AUFH_LBL_SCHALTER, Ja(Aufheizung.An), "") };
            // When switched off, the list has only the switch row.
            if (!Aufheizung.An) return werte;
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_VERFAHREN, Eintragtext(Verfahreneintraege, (int)Vorheizen.Verfahren), ""));
            if (Vorheizen.Verfahren == Aufheizverfahren.Sollwertrampe)
            {
                // MitAbzug is shown as index 1 or 0 of Bemessungseintraege, the same mapping the
                // selection field uses.
                werte.Add(new(Resource.SIMKONF_AUFH_LBL_BEMESSUNG, Eintragtext(Bemessungseintraege, Aufheizung.MitAbzug ? 1 : 0), ""));
                // The deduction row appears only when MitAbzug is true; without a value it shows
                // the default header for 2.
                if (Aufheizung.MitAbzug) werte.Add(new(Resource.SIMKONF_AUFH_LBL_ABZUG, Zahltext(Aufheizung.AbzugK, " K", Vorgabetext(2)), ""));
                werte.Add(new(Resource.SIMKONF_AUFH_LBL_RESERVE, Reservetext, ""));
                werte.Add(new(Resource.SIMKONF_AUFH_LBL_ART, Eintragtext(Arteintraege, Aufheizung.IstFest ? 1 : 0), ""));
                // An empty unit is passed because the row label carries the unit; a missing value
                // shows the default header for 0.
                werte.Add(new(Resource.SIMKONF_AUFH_AUFSCHLAG_LBL_H, Zahltext(Aufheizung.AufschlagH, "", Vorgabetext(0)), ""));
                werte.Add(new(Resource.SIMKONF_AUFH_AUFSCHLAG_LBL_PROZENT, Zahltext(Aufheizung.AufschlagProzent, "", Vorgabetext(0)), ""));
                // Returning here keeps the pre-heating rows out of the ramp case.
                return werte;
            }
            // The pre-heating time row exists only for the preset method; the computed method
            // skips it.
            if (Vorheizen.IstVorgabe)
                werte.Add(new(Resource.SIMKONF_AUFH_LBL_VORHEIZZEIT, Zahltext(Vorheizen.VorheizzeitH, " h", Resource.SIMKONF_AUFH_VORHEIZZEIT_LEER), ""));
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_TOLERANZ, Toleranztext, ""));
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_GENAUIGKEIT, Genauigkeitstext, ""));
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_GELTUNG, Eintragtext(Geltungseintraege, (int)Vorheizen.Geltung), ""));
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_HEIZKREIS, Ja(Vorheizen.HeizkreisEinbeziehen), ""));
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_RESERVE, Reservetext, ""));
            werte.Add(new(Resource.SIMKONF_AUFH_LBL_SCHNELL, Ja(Vorheizen.Schnellaufheizung), ""));
            // The overshoot row follows the quick-heat row only when quick heating is on,
            // mirroring the input form.
            if (Vorheizen.Schnellaufheizung) werte.Add(new(Resource.SIMKONF_AUFH_LBL_UEBERHOEHUNG, Zahltext(Vorheizen.UeberhoehungK, " K", Ueberhoehungsvorgabetext), ""));
            return werte;
        }
    }

    /// <summary>
    /// The fixed accuracy steps in kelvin. Their positions are the Wert keys 0, 1 and 2 of the
    /// accuracy list. GenauigkeitAuswahl compares a stored value to these entries exactly.
    /// </summary>
    private static readonly double[] GenauigkeitStufenK = { 0.5, 1.0, 2.0 };
    /// <summary>
    /// The index of the free-input entry, one past the last step. The literal 3 in
    /// Genauigkeitseintraege, GenauigkeitAuswahl and GenauigkeitGewaehlt must stay equal to this if
    /// the steps change.
    /// </summary>
    private const int GENAUIGKEIT_EINGABE = 3;
    /// <summary>
    /// Set when the user picks the free-input entry and cleared when a fixed step is picked. It
    /// keeps the input row open even while the stored value still equals a step or is empty.
    /// </summary>
    private bool _genauigkeitEingabe;

    /// <summary>
    /// The public keys callers use in Feldsperren. A locked switch (FELD_SCHALTER, FELD_HEIZKREIS,
    /// FELD_SCHNELL) stays a disabled switch with its reason. Other locked fields are replaced by a
    /// Textzeile.
    /// </summary>
    public const string FELD_SCHALTER = "aufheizoptimierung";
    public const string FELD_VERFAHREN = "aufheiz_verfahren";
    public const string FELD_BEMESSUNG = "aufheiz_bemessung";
    public const string FELD_ABZUG = "aufheiz_abzug";
    public const string FELD_RESERVE = "aufheiz_reserve";
    public const string FELD_ART = "aufheiz_art";
    public const string FELD_AUFSCHLAG_H = "aufheiz_aufschlag_h";
    public const string FELD_AUFSCHLAG_PROZENT = "aufheiz_aufschlag_prozent";
    public const string FELD_VORHEIZZEIT = "aufheiz_vorheizzeit";
    public const string FELD_TOLERANZ = "aufheiz_toleranz";
    public const string FELD_GENAUIGKEIT = "aufheiz_genauigkeit";
    public const string FELD_GELTUNG = "aufheiz_geltung";
    public const string FELD_HEIZKREIS = "aufheiz_heizkreis";
    public const string FELD_SCHNELL = "aufheiz_schnell";
    public const string FELD_UEBERHOEHUNG = "aufheiz_ueberhoehung";

    /// <summary>Zusätzliche Zeilen der Herleitung bei eingeschalteter Aufheizoptimierung; sie stehen
    /// vor der Geltungszeile.</summary>
    [Parameter] public IReadOnlyList<string> Herleitungszeilen { get; set; } = Array.Empty<string>();

    // ===================== Aufbau =====================

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The help button sits inside the header, so it shows only when both MitTitel and MitHilfe
        // are true.
        if (MitTitel)
        {
            builder.OpenElement(0, "p");
            builder.AddAttribute(1, "class", "epos-simkonfig-unterkopf");
            builder.OpenElement(2, "span");
            builder.AddContent(3, Resource.SIMKONF_AUFH_GRP);
            builder.CloseElement();
            if (MitHilfe)
            {
                // The help text is looked up under a fixed key, with a fallback short text from
                // the resources.
                builder.OpenComponent<InfoKnopf>(4);
                builder.AddComponentParameter(5, "Schluessel", "Form_Simulation_Config_Aufheizung.btn_Help");
                builder.AddComponentParameter(6, "StandardKurztext", Resource.SIMKONF_AUFH_HILFE_KNOPF);
                builder.AddComponentParameter(7, "MitAssistent", false);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        // The root div is rendered in both modes, so the mode classes and attributes always have
        // an element to sit on.
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", Wurzelklassen);
        // A null attribute value makes the renderer omit the attribute, so aria-disabled appears
        // only in read mode.
        builder.AddAttribute(10, "aria-disabled", ImLesemodus ? "true" : null);
        // Lesemodus alone gives no title; only a locking reason is shown as a tooltip.
        builder.AddAttribute(11, "title", ImLesemodus && !string.IsNullOrEmpty(Sperrgrund) ? Sperrgrund : null);
        // Read mode shows the text rows followed by the same derivation lines the edit form ends
        // with.
        if (ImLesemodus)
        {
            builder.OpenComponent<Stammblattwerte>(12);
            builder.AddComponentParameter(13, "Werte", Lesewerte);
            builder.CloseComponent();
            builder.AddContent(14, Herleitung);
        }
        else
        {
            // The edit form is a single-column raster whose content is the Eingabefelder method,
            // converted to a RenderFragment.
            builder.OpenComponent<Formularraster>(15);
            builder.AddComponentParameter(16, "Einspaltig", true);
            builder.AddComponentParameter(17, "KindInhalt", (RenderFragment)Eingabefelder);
            // The key makes the renderer discard and rebuild the raster and all its input fields
            // whenever Neuaufbau changes. Any state held inside those fields, such as half-typed
            // text, is dropped.
            builder.SetKey(Neuaufbau);
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    /// <summary>Die Eingabefelder im Formularraster; gesperrte Felder erscheinen als Textzeile.</summary>
    private void Eingabefelder(RenderTreeBuilder builder)
    {
        // The main switch is always shown. A lock disables it and passes the reason to it instead
        // of replacing it with a text line.
        builder.OpenComponent<Schalter>(18);
        builder.AddComponentParameter(19, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_SCHALTER);
        builder.AddComponentParameter(20, "Wert", Aufheizung.An);
        builder.AddComponentParameter(21, "Aktiv", Aktiv && Grund(FELD_SCHALTER) is null);
        builder.AddComponentParameter(22, "Grund", Grund(FELD_SCHALTER));
        builder.AddComponentParameter(23, "WertChanged", EventCallback.Factory.Create<bool>(this, SchalterGesetzt));
        builder.CloseComponent();

        // Every other field depends on the switch; when it is off, only the derivation follows.
        if (Aufheizung.An)
        {
            // A non-empty lock reason replaces the selection with a text line showing the current
            // method's name.
            if (Grund(FELD_VERFAHREN) is { } grundVerfahren)
                builder.AddContent(24, Textzeile(Resource.SIMKONF_AUFH_LBL_VERFAHREN, Eintragtext(Verfahreneintraege, (int)Vorheizen.Verfahren), grundVerfahren));
            else
            {
                builder.OpenComponent<Auswahlfeld>(25);
                builder.AddComponentParameter(26, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_VERFAHREN);
                builder.AddComponentParameter(27, "Eintraege", Verfahreneintraege);
                builder.AddComponentParameter(28, "Auswahl", (int?)(int)Vorheizen.Verfahren);
                builder.AddComponentParameter(29, "Aktiv", Aktiv);
                builder.AddComponentParameter(30, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VerfahrenGewaehlt));
                builder.CloseComponent();
            }

            // The ramp method edits the top-level values. Every other method edits the pre-heating
            // part and takes the else branch.
            if (Vorheizen.Verfahren == Aufheizverfahren.Sollwertrampe)
            {
                if (Grund(FELD_BEMESSUNG) is { } grundBemessung)
                    builder.AddContent(31, Textzeile(Resource.SIMKONF_AUFH_LBL_BEMESSUNG, Eintragtext(Bemessungseintraege, Aufheizung.MitAbzug ? 1 : 0), grundBemessung));
                else
                {
                    builder.OpenComponent<Auswahlfeld>(32);
                    builder.AddComponentParameter(33, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_BEMESSUNG);
                    builder.AddComponentParameter(34, "Eintraege", Bemessungseintraege);
                    // The selection index comes from MitAbzug. BemessungGewaehlt maps index 1 back
                    // to the "STUNDE_ABZUG" code and 0 to null.
                    builder.AddComponentParameter(35, "Auswahl", (int?)(Aufheizung.MitAbzug ? 1 : 0));
                    builder.AddComponentParameter(36, "Aktiv", Aktiv);
                    builder.AddComponentParameter(37, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BemessungGewaehlt));
                    builder.CloseComponent();
                }

                // The deduction field exists only while the "with deduction" sizing is active.
                if (Aufheizung.MitAbzug)
                {
                    if (Grund(FELD_ABZUG) is { } grundAbzug)
                        builder.AddContent(38, Textzeile(Resource.SIMKONF_AUFH_LBL_ABZUG, Zahltext(Aufheizung.AbzugK, " K", Vorgabetext(2)), grundAbzug));
                    else
                    {
                        // Deduction in kelvin, bounded to 0 to 10 in the field. The placeholder
                        // shows the default of 2 when no value is stored.
                        builder.OpenComponent<Zahlenfeld>(39);
                        builder.AddComponentParameter(40, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_ABZUG);
                        builder.AddComponentParameter(41, "Wert", Aufheizung.AbzugK);
                        builder.AddComponentParameter(42, "Einheit", "K");
                        builder.AddComponentParameter(43, "Min", (double?)0);
                        builder.AddComponentParameter(44, "Max", (double?)10);
                        builder.AddComponentParameter(45, "Platzhalter", Vorgabetext(2));
                        builder.AddComponentParameter(46, "Aktiv", Aktiv);
                        builder.AddComponentParameter(47, "WertChanged", EventCallback.Factory.Create<double?>(this, AbzugGesetzt));
                        builder.CloseComponent();
                    }
                }

                // Reserve input or locked line, shared with the pre-heating branch. Its sequence
                // numbers are local to the fragment.
                builder.AddContent(48, Reservefeld);
                // ZeileEinfuegen takes two sequence numbers (49 and 50), so the next element
                // starts at 51.
                ZeileEinfuegen(builder, 49, Resource.SIMKONF_AUFH_HRL_RESERVE);

                if (Grund(FELD_ART) is { } grundArt)
                    builder.AddContent(51, Textzeile(Resource.SIMKONF_AUFH_LBL_ART, Eintragtext(Arteintraege, Aufheizung.IstFest ? 1 : 0), grundArt));
                else
                {
                    builder.OpenComponent<Auswahlfeld>(52);
                    builder.AddComponentParameter(53, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_ART);
                    builder.AddComponentParameter(54, "Eintraege", Arteintraege);
                    builder.AddComponentParameter(55, "Auswahl", (int?)(Aufheizung.IstFest ? 1 : 0));
                    builder.AddComponentParameter(56, "Aktiv", Aktiv);
                    builder.AddComponentParameter(57, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ArtGewaehlt));
                    builder.CloseComponent();
                }

                if (Grund(FELD_AUFSCHLAG_H) is { } grundAufschlagH)
                    builder.AddContent(58, Textzeile(Resource.SIMKONF_AUFH_AUFSCHLAG_LBL_H, Zahltext(Aufheizung.AufschlagH, "", Vorgabetext(0)), grundAufschlagH));
                else
                {
                    // Whole hours from 0 to 24; the placeholder shows the default of 0.
                    builder.OpenComponent<Ganzzahlfeld>(59);
                    builder.AddComponentParameter(60, "Bezeichnung", Resource.SIMKONF_AUFH_AUFSCHLAG_LBL_H);
                    builder.AddComponentParameter(61, "Wert", Aufheizung.AufschlagH);
                    builder.AddComponentParameter(62, "Min", (int?)0);
                    builder.AddComponentParameter(63, "Max", (int?)24);
                    builder.AddComponentParameter(64, "Platzhalter", Vorgabetext(0));
                    builder.AddComponentParameter(65, "Aktiv", Aktiv);
                    builder.AddComponentParameter(66, "WertChanged", EventCallback.Factory.Create<int?>(this, AufschlagHGesetzt));
                    builder.CloseComponent();
                }

                if (Grund(FELD_AUFSCHLAG_PROZENT) is { } grundAufschlagProzent)
                    builder.AddContent(67, Textzeile(Resource.SIMKONF_AUFH_AUFSCHLAG_LBL_PROZENT, Zahltext(Aufheizung.AufschlagProzent, "", Vorgabetext(0)), grundAufschlagProzent));
                else
                {
                    // The percentage is stored as entered (0 to 100), unlike the reserve, which is
                    // shown in percent but stored as a fraction.
                    builder.OpenComponent<Zahlenfeld>(68);
                    builder.AddComponentParameter(69, "Bezeichnung", Resource.SIMKONF_AUFH_AUFSCHLAG_LBL_PROZENT);
                    builder.AddComponentParameter(70, "Wert", Aufheizung.AufschlagProzent);
                    builder.AddComponentParameter(71, "Min", (double?)0);
                    builder.AddComponentParameter(72, "Max", (double?)100);
                    builder.AddComponentParameter(73, "Platzhalter", Vorgabetext(0));
                    builder.AddComponentParameter(74, "Aktiv", Aktiv);
                    builder.AddComponentParameter(75, "WertChanged", EventCallback.Factory.Create<double?>(this, AufschlagProzentGesetzt));
                    builder.CloseComponent();
                }

                // The surcharge explanation closes the ramp-specific part of the form.
                ZeileEinfuegen(builder, 76, Resource.SIMKONF_AUFH_AUFSCHLAG_HRL);
            }
            else
            {
                // Only the preset method asks for a fixed pre-heating time; the computed method
                // goes straight to the tolerance.
                if (Vorheizen.IstVorgabe)
                {
                    if (Grund(FELD_VORHEIZZEIT) is { } grundVorheizzeit)
                        builder.AddContent(78, Textzeile(Resource.SIMKONF_AUFH_LBL_VORHEIZZEIT, Zahltext(Vorheizen.VorheizzeitH, " h", Resource.SIMKONF_AUFH_VORHEIZZEIT_LEER), grundVorheizzeit));
                    else
                    {
                        // Whole hours from 1 to 47; an empty value shows the resource text for "no
                        // time".
                        builder.OpenComponent<Ganzzahlfeld>(79);
                        builder.AddComponentParameter(80, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_VORHEIZZEIT);
                        builder.AddComponentParameter(81, "Wert", Vorheizen.VorheizzeitH);
                        builder.AddComponentParameter(82, "Min", (int?)1);
                        builder.AddComponentParameter(83, "Max", (int?)47);
                        builder.AddComponentParameter(84, "Platzhalter", Resource.SIMKONF_AUFH_VORHEIZZEIT_LEER);
                        builder.AddComponentParameter(85, "Aktiv", Aktiv);
                        builder.AddComponentParameter(86, "WertChanged", EventCallback.Factory.Create<int?>(this, VorheizzeitGesetzt));
                        builder.CloseComponent();
                    }
                    ZeileEinfuegen(builder, 87, Resource.SIMKONF_AUFH_HRL_VORHEIZZEIT);
                }

                if (Grund(FELD_TOLERANZ) is { } grundToleranz)
                    builder.AddContent(89, Textzeile(Resource.SIMKONF_AUFH_LBL_TOLERANZ, Toleranztext, grundToleranz));
                else
                {
                    // The tolerance field combines the number with a unit picker whose entries are
                    // the Toleranzarten.
                    builder.OpenComponent<Zahlenfeld>(90);
                    builder.AddComponentParameter(91, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_TOLERANZ);
                    builder.AddComponentParameter(92, "Wert", Vorheizen.ToleranzWert);
                    builder.AddComponentParameter(93, "Einheiten", Toleranzeintraege);
                    builder.AddComponentParameter(94, "EinheitAuswahl", (int)Vorheizen.Toleranzart);
                    builder.AddComponentParameter(95, "EinheitenName", Resource.SIMKONF_AUFH_LBL_TOLERANZ_EINHEIT);
                    // A lambda is needed because the callback is typed for int while
                    // ToleranzartGewaehlt takes int?. A method group cannot be converted across
                    // that parameter type; the lambda converts the value implicitly.
                    builder.AddComponentParameter(96, "EinheitAuswahlChanged", EventCallback.Factory.Create<int>(this, art => ToleranzartGewaehlt(art)));
                    // Only a lower bound is passed; no maximum is set for the tolerance.
                    builder.AddComponentParameter(97, "Min", (double?)0);
                    builder.AddComponentParameter(98, "Platzhalter", Toleranzvorgabetext);
                    builder.AddComponentParameter(99, "Aktiv", Aktiv);
                    builder.AddComponentParameter(100, "WertChanged", EventCallback.Factory.Create<double?>(this, ToleranzGesetzt));
                    builder.CloseComponent();
                }

                if (Grund(FELD_GENAUIGKEIT) is { } grundGenauigkeit)
                    builder.AddContent(101, Textzeile(Resource.SIMKONF_AUFH_LBL_GENAUIGKEIT, Genauigkeitstext, grundGenauigkeit));
                else
                {
                    // The selection index comes from GenauigkeitAuswahl: a matching step, 1 for an
                    // empty value, or the free-input entry 3.
                    builder.OpenComponent<Auswahlfeld>(102);
                    builder.AddComponentParameter(103, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_GENAUIGKEIT);
                    builder.AddComponentParameter(104, "Eintraege", Genauigkeitseintraege);
                    builder.AddComponentParameter(105, "Auswahl", (int?)GenauigkeitAuswahl);
                    builder.AddComponentParameter(106, "Aktiv", Aktiv);
                    builder.AddComponentParameter(107, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, GenauigkeitGewaehlt));
                    builder.CloseComponent();
                    // The free number field appears below the list only while the free-input entry
                    // is selected.
                    if (GenauigkeitAuswahl == GENAUIGKEIT_EINGABE)
                    {
                        builder.OpenComponent<Zahlenfeld>(108);
                        builder.AddComponentParameter(109, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_GENAUIGKEIT_WERT);
                        builder.AddComponentParameter(110, "Wert", Vorheizen.GenauigkeitK);
                        builder.AddComponentParameter(111, "Einheit", "K");
                        // A free accuracy value is bounded to 0.1 to 5 K in the field; the
                        // placeholder shows the default of 1.
                        builder.AddComponentParameter(112, "Min", (double?)0.1);
                        builder.AddComponentParameter(113, "Max", (double?)5);
                        builder.AddComponentParameter(114, "Platzhalter", Vorgabetext(1));
                        builder.AddComponentParameter(115, "Aktiv", Aktiv);
                        builder.AddComponentParameter(116, "WertChanged", EventCallback.Factory.Create<double?>(this, GenauigkeitGesetzt));
                        builder.CloseComponent();
                    }
                }

                if (Grund(FELD_GELTUNG) is { } grundGeltung)
                    builder.AddContent(117, Textzeile(Resource.SIMKONF_AUFH_LBL_GELTUNG, Eintragtext(Geltungseintraege, (int)Vorheizen.Geltung), grundGeltung));
                else
                {
                    builder.OpenComponent<Auswahlfeld>(118);
                    builder.AddComponentParameter(119, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_GELTUNG);
                    builder.AddComponentParameter(120, "Eintraege", Geltungseintraege);
                    builder.AddComponentParameter(121, "Auswahl", (int?)(int)Vorheizen.Geltung);
                    builder.AddComponentParameter(122, "Aktiv", Aktiv);
                    builder.AddComponentParameter(123, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, GeltungGewaehlt));
                    builder.CloseComponent();
                }

                // The heating-circuit switch behaves like the main switch: a lock disables it and
                // passes the reason instead of hiding it.
                builder.OpenComponent<Schalter>(124);
                builder.AddComponentParameter(125, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_HEIZKREIS);
                builder.AddComponentParameter(126, "Wert", Vorheizen.HeizkreisEinbeziehen);
                builder.AddComponentParameter(127, "Aktiv", Aktiv && Grund(FELD_HEIZKREIS) is null);
                builder.AddComponentParameter(128, "Grund", Grund(FELD_HEIZKREIS));
                builder.AddComponentParameter(129, "WertChanged", EventCallback.Factory.Create<bool>(this, HeizkreisGesetzt));
                builder.CloseComponent();

                // Same reserve fragment as in the ramp branch. Sequence 130 belongs to this branch
                // only, so it does not clash with 48.
                builder.AddContent(130, Reservefeld);
                ZeileEinfuegen(builder, 131, Resource.SIMKONF_AUFH_HRL_RESERVE);

                // The switch starts at 133 because the derivation line above uses both 131 and
                // 132.
                builder.OpenComponent<Schalter>(133);
                builder.AddComponentParameter(134, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_SCHNELL);
                builder.AddComponentParameter(135, "Wert", Vorheizen.Schnellaufheizung);
                builder.AddComponentParameter(136, "Aktiv", Aktiv && Grund(FELD_SCHNELL) is null);
                builder.AddComponentParameter(137, "Grund", Grund(FELD_SCHNELL));
                builder.AddComponentParameter(138, "WertChanged", EventCallback.Factory.Create<bool>(this, SchnellGesetzt));
                builder.CloseComponent();

                // The overshoot value is editable only while quick heating is on; its stored value
                // stays when the switch goes off.
                if (Vorheizen.Schnellaufheizung)
                {
                    if (Grund(FELD_UEBERHOEHUNG) is { } grundUeberhoehung)
                        builder.AddContent(139, Textzeile(Resource.SIMKONF_AUFH_LBL_UEBERHOEHUNG, Zahltext(Vorheizen.UeberhoehungK, " K", Ueberhoehungsvorgabetext), grundUeberhoehung));
                    else
                    {
                        builder.OpenComponent<Zahlenfeld>(140);
                        builder.AddComponentParameter(141, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_UEBERHOEHUNG);
                        builder.AddComponentParameter(142, "Wert", Vorheizen.UeberhoehungK);
                        builder.AddComponentParameter(143, "Einheit", "K");
                        builder.AddComponentParameter(144, "Min", (double?)0);
                        builder.AddComponentParameter(145, "Max", (double?)10);
                        builder.AddComponentParameter(146, "Platzhalter", Ueberhoehungsvorgabetext);
                        builder.AddComponentParameter(147, "Aktiv", Aktiv);
                        builder.AddComponentParameter(148, "WertChanged", EventCallback.Factory.Create<double?>(this, UeberhoehungGesetzt));
                        builder.CloseComponent();
                    }
                }

                // This derivation line follows the quick-heat fields whether or not the overshoot
                // field is shown.
                ZeileEinfuegen(builder, 149, Resource.SIMKONF_AUFH_HRL_SCHNELL);
            }
        }

        // The derivation block always ends the edit form, in every branch.
        builder.AddContent(151, Herleitung);
    }

    // ===================== Listeneinträge =====================

    private static IReadOnlyList<(int Wert, string Text)> Bemessungseintraege => new (int, string)[]
    {
        (0, Resource.SIMKONF_AUFH_BEMESSUNG_STUNDE),
        (1, Resource.SIMKONF_AUFH_BEMESSUNG_ABZUG)
    };

    /// <summary>
    /// A new array on each access. The Wert keys 0 and 1 must stay in step with the IstFest mapping
    /// and with ArtGewaehlt, which treats 1 as "FEST".
    /// </summary>
    private static IReadOnlyList<(int Wert, string Text)> Arteintraege => new (int, string)[]
    {
        (0, Resource.SIMKONF_AUFH_ART_TAEGLICH),
        (1, Resource.SIMKONF_AUFH_ART_FEST)
    };

    /// <summary>
    /// The Wert keys are cast to Aufheizverfahren after an Enum.IsDefined check, so they must equal
    /// the enum's numeric values.
    /// </summary>
    private static IReadOnlyList<(int Wert, string Text)> Verfahreneintraege => new (int, string)[]
    {
        (0, Resource.SIMKONF_AUFH_VERFAHREN_RAMPE),
        (1, Resource.SIMKONF_AUFH_VERFAHREN_VORGABE),
        (2, Resource.SIMKONF_AUFH_VERFAHREN_BERECHNET)
    };

    /// <summary>
    /// The Wert keys are cast to Vorheiztoleranzart, so they must match the enum's numbers, as for
    /// the method list.
    /// </summary>
    private static IReadOnlyList<(int Wert, string Text)> Toleranzeintraege => new (int, string)[]
    {
        (0, Resource.SIMKONF_AUFH_TOLERANZ_PROZENT),
        (1, Resource.SIMKONF_AUFH_TOLERANZ_KW)
    };

    /// <summary>
    /// The Wert keys are cast to Vorheizgeltung in GeltungGewaehlt and looked up by (int)Geltung,
    /// so they must match the enum.
    /// </summary>
    private static IReadOnlyList<(int Wert, string Text)> Geltungseintraege => new (int, string)[]
    {
        (0, Resource.SIMKONF_AUFH_GELTUNG_GEBAEUDE),
        (1, Resource.SIMKONF_AUFH_GELTUNG_ZONE)
    };

    /// <summary>Genauigkeitsliste: die festen Stufen und zuletzt ein Eintrag für eine freie Eingabe.</summary>
    private static IReadOnlyList<(int Wert, string Text)> Genauigkeitseintraege => GenauigkeitStufenK
        .Select((k, i) => (i, k.ToString("0.#", CultureInfo.CurrentCulture) + " K"))
        .Append((3, Resource.SIMKONF_AUFH_GENAUIGKEIT_EINGABE))
        .ToList();

    /// <summary>Auswahl der Genauigkeit: die Eingabezeile, wenn sie gewählt ist oder der Wert keine Stufe
    /// trifft; ohne Wert die Stufe 1 K.</summary>
    private int GenauigkeitAuswahl
    {
        // Worked cases: the free-input flag set gives 3; no value gives 1 (the 1 K step); 2.0
        // gives 2; 1.5 matches no step and gives 3.
        get
        {
            // The flag wins over the stored value, so the input row stays open even if the typed
            // value equals a step.
            if (_genauigkeitEingabe) return 3;
            // An empty accuracy counts as the 1 K step, which GenauigkeitGewaehlt stores as null.
            if (Vorheizen.GenauigkeitK is not { } k) return 1;
            // Exact double comparison, so a value such as 1.0000001 is not a step and opens the
            // free input.
            int index = Array.IndexOf(GenauigkeitStufenK, k);
            return index < 0 ? 3 : index;
        }
    }

    // ===================== Zeilen und Felder =====================

    /// <summary>Schreibgeschützte Textzeile statt Feld für eine gesperrte Größe; der Grund steht im Titel.</summary>
    private static RenderFragment Textzeile(string bezeichnung, string wert, string grund) => builder =>
    {
        // Sequence numbers here are local to this fragment, so every locked line can reuse 0 to 9.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-feld epos-aufhfelder-gesperrt");
        builder.AddAttribute(2, "aria-disabled", "true");
        builder.AddAttribute(3, "title", grund);
        builder.OpenElement(4, "span");
        builder.AddAttribute(5, "class", "epos-feld-text");
        builder.AddContent(6, bezeichnung);
        builder.CloseElement();
        builder.OpenElement(7, "span");
        builder.AddAttribute(8, "class", "epos-aufhfelder-wert");
        builder.AddContent(9, wert);
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>Eine Herleitungszeile mit dem gegebenen Text.</summary>
    private static void ZeileEinfuegen(RenderTreeBuilder builder, int sequenz, string text)
    {
        // Uses sequenz and sequenz + 1, so every caller must leave the following number free.
        builder.OpenComponent<Herleitungszeile>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Text", text);
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows the reserve in percent, converted from the stored fraction by ReserveProzent.
    /// </summary>
    private RenderFragment Reservefeld => builder =>
    {
        // A locked reserve shows the formatted value, or the 20 % default header when empty.
        if (Grund(FELD_RESERVE) is { } grund)
        {
            builder.AddContent(0, Textzeile(Resource.SIMKONF_AUFH_LBL_RESERVE, Reservetext, grund));
            return;
        }
        builder.OpenComponent<Zahlenfeld>(1);
        builder.AddComponentParameter(2, "Bezeichnung", Resource.SIMKONF_AUFH_LBL_RESERVE);
        builder.AddComponentParameter(3, "Wert", ReserveProzent);
        // The percentage must be 1 to 100 in the field; ReserveGesetzt divides it by 100 before
        // storing.
        builder.AddComponentParameter(4, "Min", (double?)1);
        builder.AddComponentParameter(5, "Max", (double?)100);
        builder.AddComponentParameter(6, "Platzhalter", Reservevorgabetext);
        builder.AddComponentParameter(7, "Aktiv", Aktiv);
        builder.AddComponentParameter(8, "WertChanged", EventCallback.Factory.Create<double?>(this, ReserveGesetzt));
        builder.CloseComponent();
    };

    /// <summary>
    /// The derivation shown under both modes depends on the switch, the method, coupling and the
    /// lines supplied by the caller.
    /// </summary>
    private RenderFragment Herleitung => builder =>
    {
        // die Geltungszeile steht in beiden Fällen am Ende
        if (!Aufheizung.An)
        {
            // When switched off, the derivation explains the off state.
            ZeileEinfuegen(builder, 0, Resource.SIMKONF_AUFH_HRL_AUS);
            // When a surcharge is set, a second line shows the effective hours and percent from
            // AufschlagHWirksam and AufschlagProzentWirksam.
            if (Aufheizung.HatAufschlag)
                ZeileEinfuegen(builder, 2, AufschlagAusZeile);
        }
        else
        {
            // The preset and computed methods each add their own line plus a shared cap line. The
            // default case covers the ramp and any other method value.
            switch (Vorheizen.Verfahren)
            {
                case Aufheizverfahren.Vorgabe:
                    ZeileEinfuegen(builder, 4, Resource.SIMKONF_AUFH_HRL_VORGABE);
                    ZeileEinfuegen(builder, 6, Resource.SIMKONF_AUFH_HRL_DECKEL);
                    break;
                case Aufheizverfahren.Berechnet:
                    ZeileEinfuegen(builder, 8, Resource.SIMKONF_AUFH_HRL_BERECHNET);
                    ZeileEinfuegen(builder, 10, Resource.SIMKONF_AUFH_HRL_DECKEL);
                    break;
                default:
                    ZeileEinfuegen(builder, 12, Resource.SIMKONF_AUFH_HRL_AN);
                    break;
            }
            // The availability line follows for every method, before the optional coupling line.
            ZeileEinfuegen(builder, 14, Resource.SIMKONF_AUFH_HRL_VERFUEGBAR);
            // Added only in coupled operation, as the Gekoppelt parameter describes.
            if (Gekoppelt)
                ZeileEinfuegen(builder, 16, Resource.SIMKONF_AUFH_HRL_GEKOPPELT);
            // Each caller line reuses sequence numbers 18 and 19, as repeated output from one loop
            // does in a render tree.
            foreach (string zeile in Herleitungszeilen)
                ZeileEinfuegen(builder, 18, zeile);
        }
        ZeileEinfuegen(builder, 20, Resource.SIMKONF_AUFH_HRL_GELTUNG);
    };

    // ===================== Änderungen =====================

    private Task Melden(Aufheizvorgabe neu) => VorgabeChanged.InvokeAsync(neu);

    /// <summary>Die bestehende Vorgabe mit den genannten Änderungen; ungenannte Werte und der
    /// Vorheizanteil bleiben.</summary>
    private Aufheizvorgabe Neu(bool? an = null, string? bemessung = null, bool bemessungSetzen = false, double? abzug = null,
        bool abzugSetzen = false, double? reserve = null, bool reserveSetzen = false, string? art = null,
        bool artSetzen = false, int? aufschlagH = null, bool aufschlagHSetzen = false, double? aufschlagProzent = null,
        bool aufschlagProzentSetzen = false)
    {
        // Starts from the current value or, when Vorgabe is null, from Aufheizvorgabe.Aus. Each
        // value has a Setzen flag because null is a valid new value that clears it. For example,
        // Neu(abzug: null, abzugSetzen: true) clears AbzugK, while Neu(abzug: null) keeps it. Only
        // the switch uses ?? because a bool cannot be cleared. The pre-heating part is taken from
        // the current value.
        Aufheizvorgabe aktuell = Aufheizung;
        return new Aufheizvorgabe(an ?? aktuell.An,
            bemessungSetzen ? bemessung : aktuell.Bemessung,
            abzugSetzen ? abzug : aktuell.AbzugK,
            reserveSetzen ? reserve : aktuell.Reserve,
            artSetzen ? art : aktuell.Art,
            aufschlagHSetzen ? aufschlagH : aktuell.AufschlagH,
            aufschlagProzentSetzen ? aufschlagProzent : aktuell.AufschlagProzent)
        { Vorheizen = aktuell.Vorheizen };
    }

    /// <summary>
    /// Flips only the main switch; all other values and the pre-heating part stay.
    /// </summary>
    private Task SchalterGesetzt(bool an) => Melden(Neu(an: an));
    /// <summary>
    /// An empty selection changes nothing. Index 1 stores the "STUNDE_ABZUG" code; any other index
    /// clears the sizing to null.
    /// </summary>
    private Task BemessungGewaehlt(int? index) => index is null ? Task.CompletedTask : Melden(Neu(bemessung: index is 1 ? "STUNDE_ABZUG" : null, bemessungSetzen: true));
    /// <summary>
    /// An emptied field is passed on as null and clears the deduction.
    /// </summary>
    private Task AbzugGesetzt(double? wert) => Melden(Neu(abzug: wert, abzugSetzen: true));
    /// <summary>
    /// The reserve is entered in percent and stored as a fraction: 25 becomes 0.25, and null stays
    /// null.
    /// </summary>
    private Task ReserveGesetzt(double? prozent) => Melden(Neu(reserve: prozent / 100, reserveSetzen: true));
    /// <summary>
    /// An empty selection changes nothing. Index 1 stores "FEST"; any other index clears the type
    /// to null.
    /// </summary>
    private Task ArtGewaehlt(int? index) => index is null ? Task.CompletedTask : Melden(Neu(art: index is 1 ? "FEST" : null, artSetzen: true));
    /// <summary>
    /// Hours are stored as entered; null clears them.
    /// </summary>
    private Task AufschlagHGesetzt(int? stunden) => Melden(Neu(aufschlagH: stunden, aufschlagHSetzen: true));
    /// <summary>
    /// Stored in percent without conversion, unlike the reserve.
    /// </summary>
    private Task AufschlagProzentGesetzt(double? prozent) => Melden(Neu(aufschlagProzent: prozent, aufschlagProzentSetzen: true));

    // --- Vorheizbereich: neue Vorgabe über die (prüfenden) Bauhelfer ---

    private Task VerfahrenGewaehlt(int? index)
        => index is { } i && Enum.IsDefined(typeof(Aufheizverfahren), i) ? VorheizenMelden(v => v.MitVerfahren((Aufheizverfahren)i)) : Task.CompletedTask;

    /// <summary>
    /// An emptied field passes null to the builder; whether that is accepted is up to
    /// MitVorheizzeit.
    /// </summary>
    private Task VorheizzeitGesetzt(int? stunden) => VorheizenMelden(v => v.MitVorheizzeit(stunden));

    /// <summary>
    /// Changes only the unit and passes the current tolerance value on unchanged.
    /// </summary>
    private Task ToleranzartGewaehlt(int? index)
        => index is { } i && Enum.IsDefined(typeof(Vorheiztoleranzart), i) ? VorheizenMelden(v => v.MitToleranz((Vorheiztoleranzart)i, v.ToleranzWert)) : Task.CompletedTask;

    /// <summary>
    /// Changes only the value and keeps the current tolerance unit.
    /// </summary>
    private Task ToleranzGesetzt(double? wert) => VorheizenMelden(v => v.MitToleranz(v.Toleranzart, wert));

    /// <summary>
    /// Manages the choice between fixed steps and free input. Picking a step stores its value, with
    /// 1 K stored as null. Picking free input only opens the number field.
    /// </summary>
    private Task GenauigkeitGewaehlt(int? index)
    {
        // An empty selection leaves everything as it is.
        if (index is not { } i)
            return Task.CompletedTask;
        // die Eingabezeile bleibt, bis eine feste Stufe gewählt wird
        if (i == 3)
        {
            // Nothing is reported here. The stored value stays until a number is typed, and the
            // callback's re-render of this component shows the input row.
            _genauigkeitEingabe = true;
            return Task.CompletedTask;
        }
        // Indices outside the step list are ignored without clearing the flag.
        if (i < 0 || i >= GenauigkeitStufenK.Length)
            return Task.CompletedTask;
        // Clearing the flag lets GenauigkeitAuswahl follow the stored value again.
        _genauigkeitEingabe = false;
        double k = GenauigkeitStufenK[i];
        // The 1 K step is stored as null, the default. For example, index 0 stores 0.5, index 1
        // stores null and index 2 stores 2.0.
        return VorheizenMelden(v => v.MitGenauigkeit(k == 1 ? null : k));
    }

    /// <summary>
    /// A typed value, or null when the field is emptied, goes to the builder as it is; the flag
    /// keeps the field open.
    /// </summary>
    private Task GenauigkeitGesetzt(double? wert) => VorheizenMelden(v => v.MitGenauigkeit(wert));
    /// <summary>
    /// Indices that are not defined Vorheizgeltung values are ignored.
    /// </summary>
    private Task GeltungGewaehlt(int? index)
        => index is { } i && Enum.IsDefined(typeof(Vorheizgeltung), i) ? VorheizenMelden(v => v.MitGeltung((Vorheizgeltung)i)) : Task.CompletedTask;

    /// <summary>
    /// Only the heating-circuit flag changes.
    /// </summary>
    private Task HeizkreisGesetzt(bool an) => VorheizenMelden(v => v.MitHeizkreis(an));
    /// <summary>
    /// Turning quick heating on or off keeps the current overshoot value.
    /// </summary>
    private Task SchnellGesetzt(bool an) => VorheizenMelden(v => v.MitSchnellaufheizung(an, v.UeberhoehungK));
    /// <summary>
    /// Changes only the overshoot and keeps the quick-heat switch as it is.
    /// </summary>
    private Task UeberhoehungGesetzt(double? wert) => VorheizenMelden(v => v.MitSchnellaufheizung(v.Schnellaufheizung, wert));

    /// <summary>
    /// The shared path for every pre-heating change. It builds the new pre-heating value from the
    /// current one and reports the whole settings object.
    /// </summary>
    private Task VorheizenMelden(Func<Vorheizvorgabe, Vorheizvorgabe> bau)
    {
        Vorheizvorgabe neu;
        try
        {
            // The builder gets the effective pre-heating value, which is the Sollwertrampe default
            // when none is stored.
            neu = bau(Vorheizen);
        }
        catch (ArgumentOutOfRangeException)
        {
            // When the builder rejects a value, VorgabeChanged is not raised and only Abgelehnt
            // fires. Other exception types are not caught here.
            return Abgelehnt.InvokeAsync();
        }
        // The new pre-heating part replaces the old one in the current settings, or in
        // Aufheizvorgabe.Aus when Vorgabe is null.
        return Melden(Aufheizung.MitVorheizen(neu));
    }
}
