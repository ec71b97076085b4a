using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using KiKern;
using WindowsFormsApplication1;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Dialog „Kostenprofil“ – bearbeitet das Jahresprofil der Stromkosten auf drei Ebenen.
    /// </summary>
    /// <remarks>
    /// <para>Auf der Ebene <b>Monat</b> steht je Monat ein voller Monatswert. Auf der Ebene
    /// <b>Woche</b> wird <em>nicht</em> der volle Stundenpreis, sondern die <b>Abweichung</b> des
    /// Wochentags vom Monatswert erfasst (negativ nach unten, 0 wie der Monat); sie wird zum
    /// Monatswert addiert.</para>
    ///
    /// <para><b>Vorschau.</b> Die Seite zeichnet beim ersten Anzeigen einmal, damit der Dialog nicht
    /// leer beginnt.</para>
    /// </remarks>
    public class KostenprofilDialog : Farbwahlwirt, IDisposable
    {
        // ------------------------------------------------------------------ Parameter

        /// <summary>Bezeichner beim Öffnen.</summary>
        [Parameter] public string Bezeichner { get; set; } = "";

        /// <summary>
        /// Anfangswerte der zwölf Monate [ct/kWh]. Fehlen Einträge, gilt <c>0</c>.
        /// </summary>
        [Parameter] public IReadOnlyList<double> Monatswerte { get; set; } = System.Array.Empty<double>();

        /// <summary>Anfangswerte der 168 Wochenabweichungen [ct/kWh], Tag mal 24 Stunden plus Stunde.</summary>
        [Parameter] public IReadOnlyList<double> Wochenwerte { get; set; } = System.Array.Empty<double>();

        /// <summary>
        /// Monatsbezeichnungen für die Zahlenfelder des Monatsrasters, zwölf Stück; vorgegeben sind die
        /// Monatsnamen der aktuellen Kultur.
        /// </summary>
        [Parameter] public IReadOnlyList<string> Monatsnamen { get; set; } = KulturMonate();

        /// <summary>
        /// Wochentage des Auswahlfelds als Id und Bezeichnung, Id 0 bis 6 mit 0 = Montag.
        /// </summary>
        [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Wochentage { get; set; } = KulturWochentage();

        /// <summary>Dialogtitel.</summary>
        [Parameter] public string TitelText { get; set; } = "Kostenprofil";

        /// <summary>Hinweistext unter dem Titel.</summary>
        [Parameter] public string InfoText { get; set; } = "Preisniveau je Monat und Tagesgang je Woche [ct/kWh].";

        /// <summary>Bezeichnung des Bezeichnerfelds.</summary>
        [Parameter] public string LabelBezeichner { get; set; } = "Bezeichner:";

        /// <summary>Überschrift der Monatstabelle.</summary>
        [Parameter] public string KopfMonat { get; set; } = "Preisniveau je Monat [ct/kWh]";

        /// <summary>Überschrift der Tagestabelle.</summary>
        [Parameter] public string KopfWoche { get; set; } = "Abweichung je Wochentag und Stunde";

        /// <summary>Überschrift des Grafikblatts.</summary>
        [Parameter] public string KopfGrafik { get; set; } = "Grafik";

        /// <summary>Überschrift des Reiters.</summary>
        [Parameter] public string ReiterBezeichnung { get; set; } = "Kostenprofil";

        /// <summary>Einheit der Preiszahlenfelder und des Diagramms.</summary>
        [Parameter] public string Einheit { get; set; } = "ct/kWh";

        /// <summary>Bezeichnung des Wochentagsfelds.</summary>
        [Parameter] public string LabelWochentag { get; set; } = "Wochentag:";

        /// <summary>Hinweis unter der Tabelle der Wochenabweichungen.</summary>
        [Parameter] public string HinweisAbweichung { get; set; } = "Die Abweichung wird zum Monatswert addiert.";

        /// <summary>Knopf der Monatsebene.</summary>
        [Parameter] public string AlleMonateText { get; set; } = "Januar-Wert für alle Monate übernehmen";

        /// <summary>Knopf der Tagesebene: Tag kopieren.</summary>
        [Parameter] public string TagKopierenText { get; set; } = "Tag kopieren";

        /// <summary>Knopf der Tagesebene: Tag einfügen.</summary>
        [Parameter] public string TagEinfuegenText { get; set; } = "Tag einfügen";

        /// <summary>Knopf der Tagesebene: für alle Tage.</summary>
        [Parameter] public string AlleTageText { get; set; } = "Für alle Tage";

        /// <summary>Knopf der Tagesebene: Stundenwerte übernehmen.</summary>
        [Parameter] public string TagUebernehmenText { get; set; } = "Stundenwerte für diesen Tag übernehmen";

        /// <summary>Knopf der Grafikebene, der die Vorschau neu zeichnet.</summary>
        [Parameter] public string AktualisierenText { get; set; } = "Vorschau aktualisieren";

        /// <summary>Bildbeschreibung der Grafikebene.</summary>
        [Parameter] public string BildAlt { get; set; } = "Jahresprofil der Strompreise über 8760 Stunden";

        /// <summary>Platzhalter des Diagramms, bis die Vorschau berechnet ist.</summary>
        [Parameter] public string PlatzhalterText { get; set; } = "Noch kein Diagramm";

        /// <summary>Hinweis nach dem Übernehmen der Stunden auf alle Wochentage.</summary>
        [Parameter] public string MeldungAlleTage { get; set; } = "Die Stundenwerte gelten jetzt für alle Wochentage.";

        /// <summary>Hinweis, solange noch kein Tag kopiert wurde.</summary>
        [Parameter] public string MeldungErstKopieren { get; set; } = "Bitte zuerst einen Tag kopieren.";

        /// <summary>Hinweis, wenn das Speichern fehlschlägt.</summary>
        [Parameter] public string MeldungNichtGespeichert { get; set; } = "Das Kostenprofil konnte nicht gespeichert werden.";

        /// <summary>Knopf „OK“.</summary>
        [Parameter] public string OkText { get; set; } = "OK";

        /// <summary>Knopf „Abbrechen“.</summary>
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

        /// <summary>Hilfeschlüssel des Dialogs.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Kostenprofil.btn_Help";

        /// <summary>
        /// Speichert ein Diagramm als CSV-Datei. Nur gesetzt, wenn ein Übergabeweg vorhanden ist.
        /// </summary>
        [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

        /// <summary>CSV-Naht, die als Kaskadenwert an die Bausteine des Dialogs geht.</summary>
        private Ganglinienexport? CsvNaht =>
            CsvSpeichern is null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);
        private Ganglinienexport? _csvNaht;

        /// <summary>Wurzelelement des Dialogs; bekommt beim ersten Anzeigen den Fokus.</summary>
        private ElementReference _wurzel;

        /// <summary>
        /// Zeichnet das Diagramm. Bekommt die zwölf Monatswerte und die 168 Wochenabweichungen und liefert
        /// das fertige Modell. Fehlt die Naht, bleibt das Diagramm leer.
        /// </summary>
        [Parameter] public Func<IReadOnlyList<double>, IReadOnlyList<double>, Task<Zeichenmodell>>? Vorschau { get; set; }

        /// <summary>
        /// Schließt den Dialog ab: bekommt Bezeichner, zwölf Monatswerte und 168 Wochenabweichungen und
        /// sagt, ob gespeichert wurde. Wird abgebrochen, bleibt alles unberührt.
        /// </summary>
        [Parameter] public Func<string, IReadOnlyList<double>, IReadOnlyList<double>, bool>? Speichern { get; set; }

        /// <summary>Wird ausgelöst, wenn der Dialog schließt – <c>true</c> bei Übernehmen, sonst <c>false</c>.</summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }

        // ------------------------------------------------------------------ Zustand

        private bool _ersterAufbau = true;

        private string _reiter = "MONAT";
        private string _bezeichner = "";
        private readonly double?[] _monat = new double?[12];

        /// <summary>
        /// Wochenabweichungen [Tag, Stunde] [ct/kWh]. Negative Werte bedeuten, dass eine Stunde unter dem
        /// Monatswert liegt.
        /// </summary>
        private readonly double?[,] _woche = new double?[7, 24];

        /// <summary>Gewählter Wochentag, 0 = Montag.</summary>
        private int? _tag = 0;
        private double[]? _tagKopie;
        private Zeichenmodell? _modell;
        private bool _zeichnet;
        private string _meldung = "";
        private WarnStufe _meldungStufe = WarnStufe.Hinweis;

        // ------------------------------------------------------------------ Einblick

        /// <summary>Die zwölf Monatsfelder, wie sie gerade stehen.</summary>
        public IReadOnlyList<double?> Monatsfelder => _monat;

        /// <summary>Wochenabweichung eines Tages und einer Stunde.</summary>
        public double? Wochenwert(int tag, int stunde) => _woche[tag, stunde];

        /// <summary>Der gewählte Wochentag, 0 = Montag.</summary>
        public int GewaehlterTag => _tag.GetValueOrDefault();

        /// <summary>Die angezeigte Meldung.</summary>
        public string Meldung => _meldung;

        /// <summary>Das zuletzt gezeichnete Diagramm.</summary>
        public Zeichenmodell? Modell => _modell;

        // ------------------------------------------------------------------ Aufbau

        protected override void OnInitialized()
        {
            _bezeichner = Bezeichner ?? "";
            // Missing entries become 0, so a short or empty Monatswerte still yields twelve filled
            // fields. Entries beyond twelve are ignored.
            for (var i = 0; i < 12; i++)
                _monat[i] = i < Monatswerte.Count ? Monatswerte[i] : 0d;
            for (var tag = 0; tag < 7; tag++)
                for (var stunde = 0; stunde < 24; stunde++)
                {
                    // The flat layout is day-major. Tuesday (tag 1) at hour 5 is pos 1 * 24 + 5 =
                    // 29. KiWochenwerte, KiWochenwerteSetzen and Wochenliste use the same formula,
                    // so all four must change together.
                    var pos = tag * 24 + stunde;
                    // Missing entries become 0, meaning the same as the month value. A Wochenwerte
                    // shorter than 168 leaves the later days and hours at 0.
                    _woche[tag, stunde] = pos < Wochenwerte.Count ? Wochenwerte[pos] : 0d;
                }
            // The registration is kept in _kiMaske so that Dispose can release it. KiSicht is
            // handed over as a method group, so the view object is only built when it is first
            // requested.
            _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<KostenprofilKiSicht>(
                "Form_Kostenprofil", KiSicht, KiHaken(),
                System.Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
        }

        /// <summary>Anmeldung der Maske für den KI-Zugriff.</summary>
        private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
        private KostenprofilKiSicht? _kiSicht;
        /// <summary>
        /// The view object is created once and reused. Its delegates read and write the live dialog
        /// fields rather than copies, except MonatswerteLesen, which returns a clone of the array.
        /// </summary>
        private KostenprofilKiSicht KiSicht() => _kiSicht ??= new KostenprofilKiSicht
        {
            BezeichnerLesen  = () => _bezeichner,
            BezeichnerSetzen = w => _bezeichner = w,
            TagLesen         = () => _tag,
            TagSetzen        = BeiTagwechsel,
            TagEintraege     = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Wochentage, z => z.Id, z => z.Bezeichnung),
            EinheitLesen     = () => Einheit,
            MonatswerteLesen = () => (double?[])_monat.Clone(),
            MonatswerteSetzen = KiMonatswerteSetzen,
            WochenwerteLesen  = KiWochenwerte,
            WochenwerteSetzen = KiWochenwerteSetzen
        };

        /// <summary>Setzt die zwölf Monatswerte; leere Einträge lassen den Wert stehen.</summary>
        private void KiMonatswerteSetzen(double?[] werte)
        {
            // Both bounds apply. A longer input is cut at twelve, and a shorter one leaves the
            // remaining months untouched.
            for (var i = 0; i < 12 && i < werte.Length; i++)
                _monat[i] = werte[i] ?? _monat[i];
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>Die 168 Wochenabweichungen, Tag mal 24 Stunden plus Stunde.</summary>
        private double?[] KiWochenwerte()
        {
            var liste = new double?[7 * 24];
            for (var tag = 0; tag < 7; tag++)
                for (var stunde = 0; stunde < 24; stunde++)
                    liste[tag * 24 + stunde] = _woche[tag, stunde];
            return liste;
        }

        /// <summary>Setzt die Wochenmatrix; leere Einträge lassen den Wert stehen.</summary>
        private void KiWochenwerteSetzen(double?[] werte)
        {
            for (var tag = 0; tag < 7; tag++)
                for (var stunde = 0; stunde < 24; stunde++)
                {
                    var pos = tag * 24 + stunde;
                    // Positions past the end of the input are skipped, so a partial list only
                    // overwrites the leading days and hours.
                    if (pos < werte.Length)
                        _woche[tag, stunde] = werte[pos] ?? _woche[tag, stunde];
                }
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>Haken der Maskenanmeldung; frischt die Anzeige auf.</summary>
        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged)
        };

        /// <summary>
        /// Only the assistant registration needs releasing. The class holds no other disposable
        /// state.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        // ------------------------------------------------------------------ Darstellung

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The CSV export object is passed as a cascading value, so nested diagram parts can
            // reach it without explicit parameters. It is null when CsvSpeichern is not set.
            builder.OpenComponent<CascadingValue<Ganglinienexport?>>(0);
            builder.AddComponentParameter(1, "Value", CsvNaht);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)Dialogaufbau);
            builder.CloseComponent();
        }

        private void Dialogaufbau(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog");
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(4, r => _wurzel = r);

            builder.OpenElement(5, "div");
            // With an empty title, the close cross is left out as well. Escape and the Cancel
            // button remain the ways to close.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, TitelText);
                builder.CloseElement();
            }
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenComponent<Schliesskreuz>(12);
                builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenComponent<Herleitungszeile>(14);
            builder.AddComponentParameter(15, "Text", InfoText);
            builder.CloseComponent();

            builder.OpenComponent<Formularraster>(16);
            builder.AddAttribute(17, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Textfeld>(0);
                inhalt.AddComponentParameter(1, "Bezeichnung", LabelBezeichner);
                inhalt.AddComponentParameter(2, "Wert", _bezeichner);
                inhalt.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<string>(this, w => _bezeichner = w));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();

            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(18);
                builder.AddComponentParameter(19, "Stufe", _meldungStufe);
                builder.AddComponentParameter(20, "Text", _meldung);
                builder.CloseComponent();
            }

            builder.OpenComponent<Reiter>(21);
            builder.AddComponentParameter(22, "Bezeichnung", ReiterBezeichnung);
            builder.AddComponentParameter(23, "Aktiv", _reiter);
            builder.AddComponentParameter(24, "AktivChanged", EventCallback.Factory.Create<string>(this, w => _reiter = w));
            builder.AddAttribute(25, "KindInhalt", (RenderFragment)(blaetter =>
            {
                blaetter.OpenComponent<Reiterblatt>(0);
                blaetter.AddComponentParameter(1, "Schluessel", "MONAT");
                blaetter.AddComponentParameter(2, "Titel", KopfMonat);
                blaetter.AddAttribute(3, "KindInhalt", (RenderFragment)Monatsblatt);
                blaetter.CloseComponent();

                blaetter.OpenComponent<Reiterblatt>(4);
                blaetter.AddComponentParameter(5, "Schluessel", "WOCHE");
                blaetter.AddComponentParameter(6, "Titel", KopfWoche);
                blaetter.AddAttribute(7, "KindInhalt", (RenderFragment)Wochenblatt);
                blaetter.CloseComponent();

                blaetter.OpenComponent<Reiterblatt>(8);
                blaetter.AddComponentParameter(9, "Schluessel", "GRAFIK");
                blaetter.AddComponentParameter(10, "Titel", KopfGrafik);
                // Entering the chart tab triggers a redraw. Edits on the other tabs do not redraw,
                // except paste and "all days".
                blaetter.AddComponentParameter(11, "Betreten", EventCallback.Factory.Create(this, VorschauZeichnen));
                blaetter.AddAttribute(12, "KindInhalt", (RenderFragment)Grafikblatt);
                blaetter.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "epos-leiste");
            builder.OpenElement(28, "button");
            builder.AddAttribute(29, "type", "button");
            builder.AddAttribute(30, "class", "epos-knopf");
            builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAbbrechen));
            builder.AddContent(32, AbbrechenText);
            builder.CloseElement();
            builder.OpenElement(33, "button");
            builder.AddAttribute(34, "type", "button");
            builder.AddAttribute(35, "class", "epos-knopf epos-knopf--primaer");
            builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiOk));
            builder.AddContent(37, OkText);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>Reiterblatt der Monatswerte.</summary>
        private void Monatsblatt(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-zahlenraster");
            for (var i = 0; i < 12; i++)
            {
                // The loop variable is copied so that each WertChanged lambda captures its own
                // month index.
                var m = i;
                builder.OpenComponent<Zahlenfeld>(2);
                builder.AddComponentParameter(3, "Bezeichnung", Monatsname(m));
                builder.AddComponentParameter(4, "Einheit", Einheit);
                builder.AddComponentParameter(5, "Wert", _monat[m]);
                builder.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<double?>(this, w => BeiMonat(m, w)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "epos-leiste");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "epos-knopf");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleMonate));
            builder.AddContent(13, AlleMonateText);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Reiterblatt der Wochenabweichungen des gewählten Wochentags.</summary>
        private void Wochenblatt(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Formularraster>(0);
            builder.AddAttribute(1, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Auswahlfeld>(0);
                inhalt.AddComponentParameter(1, "Bezeichnung", LabelWochentag);
                inhalt.AddComponentParameter(2, "Eintraege", Wochentage);
                inhalt.AddComponentParameter(3, "Auswahl", _tag);
                inhalt.AddComponentParameter(4, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTagwechsel));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "epos-zahlenraster");
            // A null selection shows Monday, the same fallback as in BeiStunde, TagKopieren and
            // the other day handlers.
            var tag = _tag ?? 0;
            for (var i = 0; i < 24; i++)
            {
                // The loop variable is copied so that each lambda keeps its own hour index.
                var h = i;
                builder.OpenComponent<Zahlenfeld>(4);
                builder.AddComponentParameter(5, "Bezeichnung", Stundenname(h));
                builder.AddComponentParameter(6, "Einheit", Einheit);
                builder.AddComponentParameter(7, "Wert", _woche[tag, h]);
                builder.AddComponentParameter(8, "WertChanged", EventCallback.Factory.Create<double?>(this, w => BeiStunde(h, w)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenComponent<Herleitungszeile>(9);
            builder.AddComponentParameter(10, "Text", HinweisAbweichung);
            builder.CloseComponent();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "epos-leiste");

            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "epos-knopf");
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TagKopieren));
            builder.AddContent(17, TagKopierenText);
            builder.CloseElement();

            builder.OpenElement(18, "button");
            builder.AddAttribute(19, "type", "button");
            builder.AddAttribute(20, "class", "epos-knopf");
            // Paste stays disabled until a day has been copied. TagEinfuegen checks this again for
            // callers that bypass the button.
            builder.AddAttribute(21, "disabled", _tagKopie is null);
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TagEinfuegen));
            builder.AddContent(23, TagEinfuegenText);
            builder.CloseElement();

            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "type", "button");
            builder.AddAttribute(26, "class", "epos-knopf");
            builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleTage));
            builder.AddContent(28, AlleTageText);
            builder.CloseElement();

            builder.OpenElement(29, "button");
            builder.AddAttribute(30, "type", "button");
            builder.AddAttribute(31, "class", "epos-knopf");
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TagUebernehmen));
            builder.AddContent(33, TagUebernehmenText);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>Reiterblatt des Diagramms.</summary>
        private void Grafikblatt(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DiagrammSvg>(0);
            builder.AddComponentParameter(1, "Modell", _modell);
            builder.AddComponentParameter(2, "Kennung", "kostenprofil");
            builder.AddComponentParameter(3, "Bezeichnung", BildAlt);
            builder.AddComponentParameter(4, "PlatzhalterText", PlatzhalterText);
            builder.AddComponentParameter(5, "Einheit", Einheit);
            builder.AddComponentParameter(6, "Palette", Farbpalette.Aktuell);
            builder.AddComponentParameter(7, "FarbwahlErlaubt", Farbwahl);
            builder.AddComponentParameter(8, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            builder.AddComponentParameter(9, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            builder.CloseComponent();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "epos-leiste");
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "class", "epos-knopf");
            builder.AddAttribute(15, "disabled", _zeichnet);
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorschauZeichnen));
            builder.AddContent(17, AktualisierenText);
            builder.CloseElement();
            builder.CloseElement();
        }

        // ------------------------------------------------------------------ Vorschau

        /// <summary>Zeichnet das Diagramm zum ersten Mal, denn der Dialog soll nicht leer beginnen.</summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Both checks are needed. firstRender is true once per component instance, and
            // _ersterAufbau additionally guards against a second entry while the awaits below are
            // still pending.
            if (!firstRender || !_ersterAufbau)
                return;
            // The flag is cleared before the first await, so a render that arrives during
            // FocusAsync or the preview cannot start a second initial pass.
            _ersterAufbau = false;
            // The root div has tabindex -1 so it can take focus. That lets the onkeydown handler
            // receive Escape without the user clicking into the dialog first.
            await _wurzel.FocusAsync(true);
            await VorschauZeichnen();
        }

        /// <summary>
        /// Monatsname als Zahlenfeldbezeichnung, ersatzweise die Monatsnummer.
        /// </summary>
        private string Monatsname(int m) => (m < Monatsnamen.Count ? Monatsnamen[m] : (m + 1).ToString()) + ":";

        /// <summary>
        /// Stundenbezeichnung „1.“ bis „24.“.
        /// </summary>
        private static string Stundenname(int h) => (h + 1).ToString() + ".";

        /// <summary>Monatsfeld geändert; wird es geleert, bleibt der bisherige Wert.</summary>
        private void BeiMonat(int m, double? wert)
        {
            // An emptied field keeps its previous value, so _monat holds no null after user edits.
            // Clearing the message removes any earlier error banner.
            _monat[m] = wert ?? _monat[m];
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>
        /// Stundenzelle des gewählten Wochentags geändert; wird sie geleert, bleibt der bisherige Wert.
        /// Kein neues Zeichnen.
        /// </summary>
        private void BeiStunde(int h, double? wert)
        {
            var t = _tag ?? 0;
            _woche[t, h] = wert ?? _woche[t, h];
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>
        /// Wochentag geändert; eine leere Auswahl gilt als Montag. Kein neues Zeichnen.
        /// </summary>
        private void BeiTagwechsel(int? id)
        {
            // Only the view changes here. The day's values stay as they are in _woche.
            _tag = id ?? 0;
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>
        /// „Januar-Wert für alle Monate übernehmen“ – kopiert den Wert des <b>Januar</b> in alle zwölf
        /// Monatsfelder.
        /// </summary>
        private void AlleMonate()
        {
            // An empty January counts as 0 and is copied into all twelve months.
            var januar = _monat[0].GetValueOrDefault();
            for (var i = 0; i < 12; i++)
                _monat[i] = januar;
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>
        /// „Tag kopieren“ – kopiert die 24 Stundenwerte des gewählten Wochentags in den Merker.
        /// </summary>
        private void TagKopieren()
        {
            var tag = _tag ?? 0;
            // A new array is allocated on each copy, so later edits to the day do not change what
            // was copied.
            _tagKopie = new double[24];
            for (var h = 0; h < 24; h++)
                _tagKopie[h] = _woche[tag, h].GetValueOrDefault();
            Melden("", WarnStufe.Hinweis);
        }

        /// <summary>
        /// „Tag einfügen“ – kopiert den Merker in den gewählten Wochentag und zeichnet neu.
        /// </summary>
        private async Task TagEinfuegen()
        {
            if (_tagKopie is null)
            {
                Melden(MeldungErstKopieren, WarnStufe.Hinweis);
                return;
            }
            var tag = _tag ?? 0;
            for (var h = 0; h < 24; h++)
                _woche[tag, h] = _tagKopie[h];
            Melden("", WarnStufe.Hinweis);
            await VorschauZeichnen();
        }

        /// <summary>
        /// „Für alle Tage“ – kopiert die Stundenwerte des <b>gewählten</b> Wochentags in alle Wochentage
        /// und zeichnet neu.
        /// </summary>
        private async Task AlleTage()
        {
            var tag = _tag ?? 0;
            for (var t = 0; t < 7; t++)
                for (var h = 0; h < 24; h++)
                    _woche[t, h] = _woche[tag, h];
            Melden(MeldungAlleTage, WarnStufe.Hinweis);
            await VorschauZeichnen();
        }

        /// <summary>
        /// „Stundenwerte für diesen Tag übernehmen“ – zeichnet die Vorschau neu.
        /// </summary>
        private Task TagUebernehmen() => VorschauZeichnen();

        private async Task VorschauZeichnen()
        {
            // Vorschau is null: the diagram stays empty. _zeichnet is set: a preview is already
            // running, and this call is dropped rather than queued, so at most one Vorschau call
            // is in flight.
            if (Vorschau is null || _zeichnet)
                return;
            _zeichnet = true;
            // This render shows the refresh button as disabled before the await yields, because
            // _zeichnet feeds its disabled attribute.
            StateHasChanged();
            try
            {
                // Vorschau gets fresh double arrays with empty fields turned into 0, never the
                // live _monat or _woche storage.
                _modell = await Vorschau(Monatsliste(), Wochenliste());
            }
            finally
            {
                _zeichnet = false;
                StateHasChanged();
            }
        }

        private double[] Monatsliste()
        {
            var liste = new double[12];
            for (var i = 0; i < 12; i++)
                liste[i] = _monat[i].GetValueOrDefault();
            return liste;
        }

        /// <summary>Die 168 Wochenabweichungen, Tag mal 24 Stunden plus Stunde.</summary>
        private double[] Wochenliste()
        {
            var liste = new double[7 * 24];
            for (var tag = 0; tag < 7; tag++)
                for (var stunde = 0; stunde < 24; stunde++)
                    liste[tag * 24 + stunde] = _woche[tag, stunde].GetValueOrDefault();
            return liste;
        }

        // ------------------------------------------------------------------ Abschluss

        private async Task BeiOk()
        {
            if (Speichern is null)
            {
                // Ohne Speichernaht wird nichts gespeichert; der Dialog schließt als nicht übernommen.
                await Geschlossen.InvokeAsync(false);
                return;
            }
            // The name is trimmed only here, when passed to Speichern. _bezeichner itself keeps
            // any surrounding whitespace. If Speichern returns false, the dialog stays open with
            // an error banner, and Geschlossen is not raised.
            if (!Speichern(_bezeichner.Trim(), Monatsliste(), Wochenliste()))
            {
                Melden(MeldungNichtGespeichert, WarnStufe.Fehler);
                return;
            }
            await Geschlossen.InvokeAsync(true);
        }

        private Task BeiAbbrechen() => Geschlossen.InvokeAsync(false);

        private void Melden(string text, WarnStufe stufe)
        {
            _meldung = text;
            _meldungStufe = stufe;
        }

        /// <summary>
        /// Esc schließt den Dialog wie „Abbrechen“.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) =>
            e.Key == "Escape" ? BeiAbbrechen() : Task.CompletedTask;

        /// <summary>
        /// Monatsnamen der aktuellen Kultur, Januar bis Dezember.
        /// </summary>
        private static string[] KulturMonate()
        {
            var namen = CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames;
            var ergebnis = new string[12];
            // Culture MonthNames has thirteen entries, the last being an empty string for
            // calendars with a thirteenth month. Only the first twelve are used here.
            for (var i = 0; i < 12; i++)
                ergebnis[i] = i < namen.Length ? namen[i] : "";
            return ergebnis;
        }

        /// <summary>
        /// Wochentage der Kultur in der Reihenfolge Montag bis Sonntag, Id 0 bis 6.
        /// </summary>
        private static (int Id, string Bezeichnung)[] KulturWochentage()
        {
            var namen = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames;
            var ergebnis = new (int Id, string Bezeichnung)[7];
            for (var i = 0; i < 7; i++)
                ergebnis[i] = (i, namen[(i + 1) % 7]);
            return ergebnis;
        }
    }
}
