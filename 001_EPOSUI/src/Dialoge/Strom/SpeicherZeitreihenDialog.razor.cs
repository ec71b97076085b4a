/*
 * Reads a CSV file already held in memory as a load or price time series, and rebuilds a preview
 * after every change. In Blazor, OnInitialized runs first and registers the form with the AI
 * connection. The first OnParametersSet then copies the role into the shared options, picks a
 * default unit and reads the first preview. Every setter writes into the same _optionen object and
 * calls Geaendert, which reads the preview again and either stores it or stores the error text.
 * Uebernehmen reads the full series with those options and passes it to the caller's callback.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using S = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Lastprofil- oder Preiszeitreihe aus einer CSV-Datei lesen.
/// Die Vorschau zeigt die gelesenen Zeilen und der
/// Aufrufer übernimmt die nach Spalten und Zeitzone gezogene Zeitreihe.
/// </summary>
public class SpeicherZeitreihenDialog : ComponentBase, IDisposable
{
    /// <summary>Die einzulesende Datei.</summary>
    [Parameter, EditorRequired]
    public SpeicherImportDatei Datei { get; set; } = new();

    /// <summary>Reihe die gelesen wird: Last oder Preis.</summary>
    [Parameter]
    public SpeicherZeitreihenRolle Rolle { get; set; }

    /// <summary>Die gezogene Zeitreihe nach Übernahme.</summary>
    [Parameter]
    public EventCallback<SpeicherZeitreihe> Uebernommen { get; set; }

    /// <summary>Der Dialog wird ohne Übernahme geschlossen.</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>Die Texte der Bedienteile.</summary>
    [Parameter]
    public SpeicherZeitreihenTexte Texte { get; set; } = new();

    /// <summary>Die im Dialog verwendeten Texte aus der lokalisierten Ressourcendatei.</summary>
    public sealed class SpeicherZeitreihenTexte
    {
        /// <summary>
        /// Every text defaults to an entry of the localized resource; a caller may replace any of
        /// them through the Texte parameter.
        /// </summary>
        public string CsvFormat { get; set; } = S.SZR_GRP_FORMAT;
        public string SpaltenUndZeit { get; set; } = S.SZR_GRP_SPALTEN;
        public string Vorschau { get; set; } = S.SZR_GRP_VORSCHAU;
        public string Trennzeichen { get; set; } = S.SZR_LBL_TRENNZEICHEN;
        public string Dezimaltrenner { get; set; } = S.SZR_LBL_DEZIMALTRENNER;
        public string Kodierung { get; set; } = S.SZR_LBL_KODIERUNG;
        public string Kopfzeile { get; set; } = S.SZR_LBL_KOPFZEILE;
        public string Ueberspringen { get; set; } = S.SZR_LBL_UEBERSPRINGEN;
        public string Zeitangabe { get; set; } = S.SZR_LBL_ZEITANGABE;
        public string Zeitstempelspalte { get; set; } = S.SZR_LBL_ZEITSTEMPELSPALTE;
        public string Zeitstempelformat { get; set; } = S.SZR_LBL_ZEITSTEMPELFORMAT;
        public string Datumsspalte { get; set; } = S.SZR_LBL_DATUMSSPALTE;
        public string Uhrzeitspalte { get; set; } = S.SZR_LBL_UHRZEITSPALTE;
        public string Datumsformat { get; set; } = S.SZR_LBL_DATUMSFORMAT;
        public string Uhrzeitformat { get; set; } = S.SZR_LBL_UHRZEITFORMAT;
        public string Wertspalte { get; set; } = S.SZR_LBL_WERTSPALTE;
        public string Zeitzone { get; set; } = S.SZR_LBL_ZEITZONE;
        public string Intervalllage { get; set; } = S.SZR_LBL_INTERVALLLAGE;
        public string Einheit { get; set; } = S.SZR_LBL_EINHEIT;
        public string Abbrechen { get; set; } = S.SZR_BTN_ABBRECHEN;
        public string Uebernehmen { get; set; } = S.SZR_BTN_UEBERNEHMEN;
        public string Semikolon { get; set; } = S.SZR_OPT_SEMIKOLON;
        public string Komma { get; set; } = S.SZR_OPT_KOMMA;
        public string Tabulator { get; set; } = S.SZR_OPT_TABULATOR;
        public string DezKomma { get; set; } = S.SZR_OPT_DEZ_KOMMA;
        public string DezPunkt { get; set; } = S.SZR_OPT_DEZ_PUNKT;
        public string Utf8 { get; set; } = S.SZR_OPT_UTF8;
        public string Windows1252 { get; set; } = S.SZR_OPT_WINDOWS1252;
        public string ZeitEineSpalte { get; set; } = S.SZR_OPT_ZEIT_EINE_SPALTE;
        public string ZeitGetrennt { get; set; } = S.SZR_OPT_ZEIT_GETRENNT;
        public string KwhJeIntervall { get; set; } = S.SZR_OPT_KWH_INTERVALL;
        /// <summary>
        /// Spalten uses this text as a composite format string and passes the 1-based column
        /// number, so it needs a placeholder to show that number.
        /// </summary>
        public string Spalte { get; set; } = S.SZR_OPT_SPALTE;
    }

    /// <summary>Auswahl je Aspekt, Format und Zeitpunkt oder Datum mit Uhrzeit.</summary>
    private readonly SpeicherZeitreihenOptionen _optionen = new();
    /// <summary>
    /// Null before the first read or after a failed read. While it is null, the preview table is
    /// hidden and the accept button is disabled.
    /// </summary>
    private SpeicherZeitreihenVorschau? _vorschau;
    /// <summary>
    /// True when date and time come from two columns. It decides which column and format fields
    /// SpaltenUndZeitRendern shows.
    /// </summary>
    private bool _getrennteZeit;
    /// <summary>
    /// Lets only the first OnParametersSet set up the options. Later parameter updates from the
    /// parent therefore do not reset choices the user already made.
    /// </summary>
    private bool _initialisiert;
    /// <summary>
    /// An empty string means no error. Any other text shows the error banner, disables the accept
    /// button and is returned to the AI connection through Pruefen.
    /// </summary>
    private string _fehler = "";

    // ----- Darstellung -----

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed per source position. Blazor's diff compares them, so each
        // conditional block keeps its own numbers whether it is rendered or not.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "role", "dialog");
        builder.AddAttribute(3, "aria-modal", "true");

        builder.OpenComponent<Herleitungszeile>(4);
        builder.AddComponentParameter(5, "Text", Datei.Dateiname);
        builder.CloseComponent();

        builder.OpenComponent<Formularraster>(6);
        // The form content is passed as a RenderFragment delegate, so Formularraster calls
        // FormularRendern when it renders its child content.
        builder.AddAttribute(7, "KindInhalt", (RenderFragment)FormularRendern);
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(_fehler))
        {
            builder.OpenComponent<Warnbanner>(8);
            builder.AddComponentParameter(9, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(10, "Text", _fehler);
            builder.CloseComponent();
        }

        // The table has no header row. Each inner list of Zeilen becomes one row and each string
        // becomes one cell, all in the order the import returned them.
        if (_vorschau != null)
        {
            builder.OpenElement(11, "section");
            builder.OpenComponent<Gruppenkopf>(12);
            builder.AddComponentParameter(13, "Titel", Texte.Vorschau);
            builder.CloseComponent();
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "epos-raster-huelle");
            builder.OpenElement(16, "table");
            builder.AddAttribute(17, "class", "epos-tabelle");
            builder.OpenElement(18, "tbody");
            foreach (var zeile in _vorschau.Zeilen)
            {
                builder.OpenElement(19, "tr");
                foreach (var zelle in zeile)
                {
                    builder.OpenElement(20, "td");
                    builder.AddContent(21, zelle);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            // These four closes end tbody, table, the wrapper div and section, in that order,
            // matching the opens above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "epos-leiste");
        builder.OpenElement(24, "button");
        builder.AddAttribute(25, "type", "button");
        builder.AddAttribute(26, "class", "epos-knopf");
        // Cancel only invokes the caller's Geschlossen callback and changes no state of the
        // dialog.
        builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Geschlossen));
        builder.AddContent(28, Texte.Abbrechen);
        builder.CloseElement();
        builder.OpenElement(29, "button");
        builder.AddAttribute(30, "type", "button");
        builder.AddAttribute(31, "class", "epos-knopf epos-knopf--primaer");
        // Accepting is possible only when a preview was read and no error is pending, so
        // Uebernehmen never runs on options known to fail.
        builder.AddAttribute(32, "disabled", _vorschau == null || !string.IsNullOrEmpty(_fehler));
        builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
        builder.AddContent(34, Texte.Uebernehmen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Die beiden Gruppen des Formulars.</summary>
    private void FormularRendern(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formulargruppe>(0);
        builder.AddComponentParameter(1, "Titel", Texte.CsvFormat);
        builder.AddAttribute(2, "KindInhalt", (RenderFragment)CsvFormatRendern);
        builder.CloseComponent();

        builder.OpenComponent<Formulargruppe>(3);
        builder.AddComponentParameter(4, "Titel", Texte.SpaltenUndZeit);
        builder.AddAttribute(5, "KindInhalt", (RenderFragment)SpaltenUndZeitRendern);
        builder.CloseComponent();
    }

    /// <summary>Trennzeichen, Dezimaltrenner, Kodierung, Kopfzeile und zu überspringende Zeilen.</summary>
    private void CsvFormatRendern(RenderTreeBuilder builder)
    {
        // The options store the delimiter as a character, so TrennzeichenIndex turns it back into
        // the dropdown value.
        AuswahlfeldRendern(builder, 0, Texte.Trennzeichen, Trennzeichen, TrennzeichenIndex, TrennzeichenSetzen);
        AuswahlfeldRendern(builder, 1, Texte.Dezimaltrenner, Dezimaltrenner, DezimalIndex, DezimalSetzen);
        // The encoding enum is cast to int and matched against the values 0 and 1 listed in
        // Kodierungen.
        AuswahlfeldRendern(builder, 2, Texte.Kodierung, Kodierungen, (int)_optionen.Encoding, KodierungSetzen);

        builder.OpenComponent<Schalter>(3);
        builder.AddComponentParameter(4, "Bezeichnung", Texte.Kopfzeile);
        builder.AddComponentParameter(5, "Wert", _optionen.Kopfzeile);
        builder.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<bool>(this, KopfzeileSetzen));
        builder.CloseComponent();

        builder.OpenComponent<Ganzzahlfeld>(7);
        builder.AddComponentParameter(8, "Bezeichnung", Texte.Ueberspringen);
        builder.AddComponentParameter(9, "Wert", (int?)_optionen.ZuUeberspringendeZeilen);
        // A minimum of 0 keeps the field from offering negative skip counts.
        builder.AddComponentParameter(10, "Min", (int?)0);
        builder.AddComponentParameter(11, "WertChanged", EventCallback.Factory.Create<int?>(this, UeberspringenSetzen));
        builder.CloseComponent();
    }

    /// <summary>Zeitangabe, Spalten, Formate, Zeitzone, Intervalllage und Einheit.</summary>
    private void SpaltenUndZeitRendern(RenderTreeBuilder builder)
    {
        // Value 1 stands for separate date and time columns. The two branches use different region
        // numbers (1–2 and 3–6), so switching modes replaces the fields instead of reusing them.
        AuswahlfeldRendern(builder, 0, Texte.Zeitangabe, Zeitarten, _getrennteZeit ? 1 : 0, ZeitartSetzen);
        if (!_getrennteZeit)
        {
            AuswahlfeldRendern(builder, 1, Texte.Zeitstempelspalte, Spalten, _optionen.ZeitstempelSpalte, ZeitstempelSpalteSetzen);
            TextfeldRendern(builder, 2, Texte.Zeitstempelformat, _optionen.ZeitstempelFormat, ZeitstempelFormatSetzen);
        }
        else
        {
            AuswahlfeldRendern(builder, 3, Texte.Datumsspalte, Spalten, _optionen.DatumSpalte, DatumSpalteSetzen);
            AuswahlfeldRendern(builder, 4, Texte.Uhrzeitspalte, Spalten, _optionen.UhrzeitSpalte, UhrzeitSpalteSetzen);
            TextfeldRendern(builder, 5, Texte.Datumsformat, _optionen.DatumFormat, DatumFormatSetzen);
            TextfeldRendern(builder, 6, Texte.Uhrzeitformat, _optionen.UhrzeitFormat, UhrzeitFormatSetzen);
        }
        // The value column, time zone, interval position and unit appear in both time modes.
        AuswahlfeldRendern(builder, 7, Texte.Wertspalte, Spalten, _optionen.WertSpalte, WertSpalteSetzen);
        TextfeldRendern(builder, 8, Texte.Zeitzone, _optionen.ZeitzoneId, ZeitzoneSetzen);
        // IntervallKonvention is cast to int to match the values that Konventionen builds from the
        // same enum.
        AuswahlfeldRendern(builder, 9, Texte.Intervalllage, Konventionen, (int)_optionen.Konvention, KonventionSetzen);
        AuswahlfeldRendern(builder, 10, Texte.Einheit, Einheiten, (int)_optionen.Einheit, EinheitSetzen);
    }

    /// <summary>Ein Auswahlfeld mit Bezeichnung, Einträgen und Auswahl.</summary>
    private void AuswahlfeldRendern(RenderTreeBuilder builder, int sequenz, string bezeichnung,
        IReadOnlyList<(int Wert, string Anzeige)> eintraege, int auswahl, Action<int?> setzen)
    {
        // The region gives every helper call its own sequence space. This lets the inner numbers 0
        // to 4 repeat across calls without clashing in the diff.
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Auswahlfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Eintraege", eintraege);
        builder.AddComponentParameter(3, "Auswahl", (int?)auswahl);
        // Creating the callback with this as receiver makes the component render again after the
        // setter has run.
        builder.AddComponentParameter(4, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>Ein Textfeld mit Bezeichnung und Wert.</summary>
    private void TextfeldRendern(RenderTreeBuilder builder, int sequenz, string bezeichnung, string wert, Action<string> setzen)
    {
        // Same region technique as AuswahlfeldRendern. The setter receives the field's string as
        // entered.
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Textfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Wert", wert);
        builder.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<string>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    // ----- Auswahlfelder des CSV-Formats -----

    /// <summary>Die im Dialog wählbaren Trennzeichen mit ihren Anzeigen.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Trennzeichen => new (int, string)[]
    {
        (0, Texte.Semikolon),
        (1, Texte.Komma),
        (2, Texte.Tabulator)
    };

    /// <summary>Die im Dialog wählbaren Dezimaltrenner mit ihren Anzeigen.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Dezimaltrenner => new (int, string)[]
    {
        (0, Texte.DezKomma),
        (1, Texte.DezPunkt)
    };

    /// <summary>Die im Dialog wählbaren Kodierungen mit ihren Anzeigen.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Kodierungen => new (int, string)[]
    {
        (0, Texte.Utf8),
        (1, Texte.Windows1252)
    };

    // ----- Zeitangabe, Spalten und Einheit -----

    /// <summary>Die im Dialog wählbaren Arten der Zeitangabe.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Zeitarten => new (int, string)[]
    {
        (0, Texte.ZeitEineSpalte),
        (1, Texte.ZeitGetrennt)
    };

    /// <summary>Die im Dialog wählbaren Lagen der Messung im Intervall.</summary>
    private static IReadOnlyList<(int Wert, string Anzeige)> Konventionen
    {
        get
        {
            // Values and texts are paired by position. The text list must have at least as many
            // entries as the value list, otherwise the loop throws an index error.
            var werte = GanglinienOptionenModell.Konventionswerte;
            var anzeigen = GanglinienOptionenModell.KonventionTexte();
            var liste = new (int, string)[werte.Length];
            for (var i = 0; i < liste.Length; i++)
            {
                liste[i] = ((int)werte[i], anzeigen[i]);
            }
            return liste;
        }
    }

    /// <summary>Die im Dialog wählbaren Einheiten der Wertspalte.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Einheiten =>
        Rolle == SpeicherZeitreihenRolle.PreisVorgeben
            ? new (int, string)[]
            {
                (3, "€/kWh"),
                (4, "ct/kWh"),
                (5, "€/MWh")
            }
            : new (int, string)[]
            {
                (0, "kW"),
                (1, "MW"),
                (2, Texte.KwhJeIntervall)
            };

    /// <summary>Die Spalten der Vorschauzeilen mit einlaufenden Nummern.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Spalten => Enumerable
        .Range(0, Math.Max(1, _vorschau?.Spaltenzahl ?? 2))
        .Select(i => (i, string.Format(CultureInfo.CurrentCulture, Texte.Spalte, i + 1)))
        .ToArray();

    /// <summary>Die Zeilenposition des gewählten Trennzeichens.</summary>
    private int TrennzeichenIndex => _optionen.Trennzeichen switch
    {
        '\t' => 2,
        ',' => 1,
        _ => 0
    };

    /// <summary>Die Zeilenposition des gewählten Dezimaltrenners.</summary>
    private int DezimalIndex => _optionen.Dezimaltrenner == '.' ? 1 : 0;

    // ----- Lebenszeit und Anträge -----

    protected override void OnParametersSet()
    {
        // Blazor calls this on every parameter update from the parent. The flag limits the setup
        // to the first call.
        if (_initialisiert)
        {
            return;
        }
        _initialisiert = true;
        // The role is copied into the options before the first read, so the import sees it from
        // the start.
        _optionen.Rolle = Rolle;
        // Der voreingestellte Wert folgt der Rolle.
        _optionen.Einheit = Rolle == SpeicherZeitreihenRolle.PreisVorgeben
            ? SpeicherZeitreihenEinheit.EuroJeKwh
            : SpeicherZeitreihenEinheit.Kw;
        // The first preview uses the default options, so the user sees the file contents, or an
        // error, at once.
        VorschauLesen();
    }

    /// <summary>Die Sicht der KI-Anbindung auf Form und Auswahl.</summary>
    private SpeicherZeitreihenKiSicht? _kiSicht;

    /// <summary>Die Anmeldung der Maske bei der KI-Anbindung.</summary>
    private KiMaskenanmeldung? _kiMaske;

    protected override void OnInitialized()
    {
        // The AI view gets delegates instead of values, so it always reads the current options,
        // time mode, column and unit lists and file name. ZeitartUmstellen and KiAufgefrischt let
        // it change the time mode and trigger a new read.
        _kiSicht = new SpeicherZeitreihenKiSicht(
            () => _optionen,
            () => _getrennteZeit,
            ZeitartUmstellen,
            KiAufgefrischt,
            () => KiMaskenanmeldung.Eintraege(Spalten, z => z.Wert, z => z.Anzeige),
            () => KiMaskenanmeldung.Eintraege(Einheiten, z => z.Wert, z => z.Anzeige),
            () => Datei?.Dateiname ?? "");
        // The registration keeps the view and hooks until Dispose releases it.
        _kiMaske = KiMaskenanmeldung.Fuer("Speicherzeitreihen", () => _kiSicht, KiHaken());
    }

    private void ZeitartUmstellen(bool getrennt)
    {
        // Maps the flag to the dropdown value, so the AI path gets the same column resets as a
        // user choice.
        ZeitartSetzen(getrennt ? 1 : 0);
    }

    private void KiAufgefrischt()
    {
        // After changes from the AI connection, the preview is read again and a render is
        // requested, both through InvokeAsync. The call may arrive outside the renderer's
        // synchronization context.
        _ = InvokeAsync(() =>
        {
            Geaendert();
            StateHasChanged();
        });
    }

    /// <summary>
    /// Auffrischen only renders again and does not reread the preview; Pruefen reports the current
    /// error text.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => _ = InvokeAsync(StateHasChanged),
        Pruefen = () => _fehler
    };

    public void Dispose()
    {
        // Null-conditional, so disposing is harmless if no registration was made.
        _kiMaske?.Dispose();
    }

    // ----- Lesen und Vorschau -----

    /// <summary>Die Datei mit den gewählten Angaben im Speicher lesen und die Vorschau erneuern.</summary>
    private void VorschauLesen()
    {
        // Any exception from the import becomes the error text. The preview is then cleared, which
        // hides the table and disables accepting.
        try
        {
            _vorschau = SpeicherZeitreihenImport.Vorschau(Datei.Inhalt, _optionen);
            _fehler = "";
        }
        catch (Exception ex)
        {
            _vorschau = null;
            _fehler = ex.Message;
        }
    }

    /// <summary>Nach jeder Änderung der Angaben die Vorschau erneuern.</summary>
    private void Geaendert() => VorschauLesen();

    // ----- Änderungen je Aspekt -----

    /// <summary>Ein anderes Trennzeichen wählen.</summary>
    private void TrennzeichenSetzen(int? v)
    {
        // Null or any value other than 1 and 2 falls back to the semicolon.
        _optionen.Trennzeichen = v switch
        {
            1 => ',',
            2 => '\t',
            _ => ';'
        };
        Geaendert();
    }

    /// <summary>Einen anderen Dezimaltrenner wählen.</summary>
    private void DezimalSetzen(int? v)
    {
        // Only value 1 selects the point; null and all other values give the comma.
        _optionen.Dezimaltrenner = v == 1 ? '.' : ',';
        Geaendert();
    }

    /// <summary>Eine andere Kodierung wählen.</summary>
    private void KodierungSetzen(int? v)
    {
        // Null falls back to 0, the first entry in Kodierungen.
        _optionen.Encoding = (SpeicherZeitreihenEncoding)(v ?? 0);
        Geaendert();
    }

    /// <summary>Die Kopfzeile der Datei einlesen oder nicht.</summary>
    private void KopfzeileSetzen(bool v)
    {
        _optionen.Kopfzeile = v;
        Geaendert();
    }

    /// <summary>Die Anzahl der zu überspringenden Zeilen zu Beginn der Datei setzen.</summary>
    private void UeberspringenSetzen(int? v)
    {
        // An empty field gives null. In that case the last count is kept, but the preview is still
        // read again.
        if (v.HasValue)
        {
            _optionen.ZuUeberspringendeZeilen = v.Value;
        }
        Geaendert();
    }

    /// <summary>Zwischen ein und zwei Zeitspalten wechseln.</summary>
    private void ZeitartSetzen(int? v)
    {
        // A column index of -1 marks a column as unused. Switching modes resets the columns to 0
        // and 1 or to 0, so earlier column choices are lost.
        _getrennteZeit = v == 1;
        if (_getrennteZeit)
        {
            _optionen.ZeitstempelSpalte = -1;
            _optionen.DatumSpalte = 0;
            _optionen.UhrzeitSpalte = 1;
        }
        else
        {
            _optionen.ZeitstempelSpalte = 0;
            _optionen.DatumSpalte = -1;
            _optionen.UhrzeitSpalte = -1;
        }
        Geaendert();
    }

    /// <summary>Die Spalte des Zeitstempels wählen.</summary>
    private void ZeitstempelSpalteSetzen(int? v)
    {
        // Null falls back to column 0, the default that ZeitartSetzen uses for a single time
        // column.
        _optionen.ZeitstempelSpalte = v ?? 0;
        Geaendert();
    }

    /// <summary>Die Spalte des Datums wählen.</summary>
    private void DatumSpalteSetzen(int? v)
    {
        _optionen.DatumSpalte = v ?? 0;
        Geaendert();
    }

    /// <summary>Die Spalte der Uhrzeit wählen.</summary>
    private void UhrzeitSpalteSetzen(int? v)
    {
        // Null falls back to column 1, the default that ZeitartSetzen gives the time column.
        _optionen.UhrzeitSpalte = v ?? 1;
        Geaendert();
    }

    /// <summary>Die Spalte der Wertwerte wählen.</summary>
    private void WertSpalteSetzen(int? v)
    {
        // Null falls back to column 1.
        _optionen.WertSpalte = v ?? 1;
        Geaendert();
    }

    /// <summary>Das Format des Zeitstempels setzen.</summary>
    private void ZeitstempelFormatSetzen(string v)
    {
        _optionen.ZeitstempelFormat = v;
        Geaendert();
    }

    /// <summary>Das Format des Datums setzen.</summary>
    private void DatumFormatSetzen(string v)
    {
        _optionen.DatumFormat = v;
        Geaendert();
    }

    /// <summary>Das Format der Uhrzeit setzen.</summary>
    private void UhrzeitFormatSetzen(string v)
    {
        _optionen.UhrzeitFormat = v;
        Geaendert();
    }

    /// <summary>Die Zeitzone anders wählen.</summary>
    private void ZeitzoneSetzen(string v)
    {
        _optionen.ZeitzoneId = v;
        Geaendert();
    }

    /// <summary>Die Bezugsart des Intervalls wählen.</summary>
    private void KonventionSetzen(int? v)
    {
        // Null falls back to the enum value 1.
        _optionen.Konvention = (IntervallKonvention)(v ?? 1);
        Geaendert();
    }

    /// <summary>Die Einheit der Wertspalte wählen.</summary>
    private void EinheitSetzen(int? v)
    {
        // Null falls back to enum value 0, which is one of the load units in Einheiten.
        _optionen.Einheit = (SpeicherZeitreihenEinheit)(v ?? 0);
        Geaendert();
    }

    /// <summary>Die Datei einlesen und die gezogene Zeitreihe übernehmen.</summary>
    private async Task Uebernehmen()
    {
        try
        {
            // The full read uses the same options as the preview. It can still fail on rows that
            // the preview did not cover.
            var zeitreihe = SpeicherZeitreihenImport.Lesen(Datei.Inhalt, Datei.Dateiname, _optionen);
            _fehler = "";
            // The error is cleared before the callback runs. If reading or the caller's handler
            // throws, the message is shown and the dialog stays open.
            await Uebernommen.InvokeAsync(zeitreihe);
        }
        catch (Exception ex)
        {
            _fehler = ex.Message;
        }
    }
}
