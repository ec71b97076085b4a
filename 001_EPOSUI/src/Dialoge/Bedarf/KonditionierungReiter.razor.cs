/*
 * Code-behind of the Blazor component for the conditioning tab of the demand dialog, holding which
 * quantity is shown and building the calendar detail content for it. Every setter writes into the
 * working state's Stand or hands off to Bearbeitung, then raises Geaendert so the parent learns of
 * each change. The computed loads are fetched once per parameter set in OnParametersSet and cached
 * in _lasten, which the placeholder and annual-mean texts read. Jumps to a field go through
 * ZumFeld, which stores the anchor and requests a render. OnAfterRenderAsync then consumes that
 * anchor once and scrolls to it through a JavaScript module.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Der Reiter "Konditionierung" des Bedarfsdialogs.
    /// </summary>
    public partial class KonditionierungReiter : ComponentBase
    {
        /// <summary>
        /// Welche Größe gezeigt wird.
        /// </summary>
        private KonditionierungGroesse _groesse;

        /// <summary>
        /// Die Lasten zu diesem Stand, einmal je Parametersatz berechnet.
        /// </summary>
        private KonditionierungLasten? _lasten;

        /// <summary>
        /// Die eigene Wahl beim Konvektivanteil gilt nur für den Stand, an dem sie getroffen wurde.
        /// </summary>
        private bool _konvektivEigen;
        /// <summary>
        /// The Stand object for which _konvektivEigen was set; KonvektivPlatz compares it by
        /// reference and drops the own choice as soon as Arbeit.Stand is a different object.
        /// </summary>
        private GebaeudeKatalogDaten? _konvektivStand;

        /// <summary>
        /// Set by UebertragenOeffnen and cleared by UebertragenSchliessen; non-null while a
        /// transfer for that quantity is open.
        /// </summary>
        private KonditionierungGroesse? _uebertragenGroesse;
        /// <summary>
        /// Recorded by KalenderZeigen just before it jumps to that quantity's calendar anchor.
        /// </summary>
        private KonditionierungGroesse? _kalenderGroesse;
        /// <summary>
        /// Anchor requested by ZumFeld; OnAfterRenderAsync reads it and clears it, so each request
        /// scrolls only once.
        /// </summary>
        private string? _sprung;
        /// <summary>
        /// The group references are null until rendered, so GruppeFuer also sets the matching open
        /// flag, which carries the state while the reference is still missing.
        /// </summary>
        private Blattklappgruppe? _gruppeRegelung;
        private Blattklappgruppe? _gruppeFerien;
        private const string EINSTIEG_ANKER = "nutzung.kalendereinstieg";
        private bool _regelungOffen;
        private bool _ferienOffen;
        private bool _vuOffen;
        private bool _kopierenOffen;
        private int? _kopierPlatz;
        public const string ABLAUFB_MERKER = "KalenderAblaufB";
        private const int ABLAUFB_START = 3;
        private Hilfeleiste? _ablaufB;
        private KalenderbedienungAbschnitt? _kalbAbschnitt;
        private bool _ablaufBVorschau;
        /// <summary>
        /// When true, the next OnAfterRenderAsync resets it and scrolls the preview row into view
        /// once.
        /// </summary>
        private bool _ablaufBVorschauRollen;
        private bool _kalMehrOffen;
        private int? _wlPinsel;
        private (int, int)? _wlAnker;

        /// <summary>
        /// Required; Arbeit and all setters go through it, so it must be set before the first
        /// render.
        /// </summary>
        [Parameter, EditorRequired]
        public KonditionierungBearbeitung Bearbeitung { get; set; } = null!;
        private GebaeudeArbeitsstand Arbeit => Bearbeitung.Arbeit;

        [Parameter] public bool Projekt { get; set; }

        [Parameter] public bool Lesemodus { get; set; }

        [Parameter] public bool Altweg { get; set; }

        [Parameter] public string? Kuehlsperre { get; set; }

        /// <summary>
        /// Bei jeder Änderung einer Angabe.
        /// </summary>
        [Parameter] public EventCallback Geaendert { get; set; }

        [Parameter] public EventCallback<(string Feld, bool Unrichtig)> FehlerZustand { get; set; }

        /// <summary>
        /// Die Vorlagen zu dieser Größe öffnen.
        /// </summary>
        [Parameter] public EventCallback<KonditionierungGroesse> VorlagenVerwalten { get; set; }

        /// <summary>
        /// Die Größe, die beim Öffnen des Reiters gezeigt wird.
        /// </summary>
        [Parameter] public KonditionierungGroesse Vorn { get; set; }

        [Parameter] public bool KartenAufgeklappt { get; set; }

        /// <summary>
        /// Die Größe der aufgeklappten Karten.
        /// </summary>
        [Parameter] public KonditionierungGroesse? AufgeklappteGroesse { get; set; }

        [Parameter] public RenderFragment? FerienZusatz { get; set; }

        /// <summary>
        /// Runs only at first initialisation, so later changes to Vorn do not reset the quantity
        /// the user switched to.
        /// </summary>
        protected override void OnInitialized() => _groesse = Vorn;

        /// <summary>
        /// Details are offered if either the basic entry or the standard week can be edited.
        /// </summary>
        private bool MitEinzelheiten => Bearbeitung.Bietet(KonditionierungHandlung.Grundangabe)
            || Bearbeitung.Bietet(KonditionierungHandlung.Standardwoche);

        /// <summary>
        /// Builds the render tree by hand: with calendar operation, a KalenderbedienungAbschnitt
        /// plus a heading come first, and KalenderkarteInhalt always follows. The sequence numbers
        /// are fixed literals so the diff can match frames between renders.
        /// </summary>
        private RenderFragment Einzelheiten(KonditionierungGroesse g) => builder =>
        {
            if (Bearbeitung.MitKalenderbedienung)
            {
                builder.OpenComponent<KalenderbedienungAbschnitt>(110);
                builder.AddComponentParameter(111, "Bearbeitung", Bearbeitung);
                builder.AddComponentParameter(112, "Groesse", g);
                builder.AddComponentParameter(113, "Texte", Texte);
                builder.AddComponentParameter(114, "Tagesnamen", HuelleTexte.Uebergabe.Raster.Tagesnamen);
                builder.AddComponentParameter(115, "Geaendert", InhaltGeaendert);
                builder.AddComponentParameter(116, "Verweigert", EventCallback.Factory.Create<string>(this, Verweigert));
                // Read mode or no transfer support yields a default callback with no delegate,
                // which leaves the transfer action without a handler.
                builder.AddComponentParameter(117, "Uebertragen", !Bearbeitung.MitUebertragung || Lesemodus
                    ? default(EventCallback<KonditionierungGroesse>)
                    : EventCallback.Factory.Create<KonditionierungGroesse>(this, UebertragenOeffnen));
                builder.AddComponentParameter(118, "UebertragenText", UebertragenTexte.BtnOeffnen);
                builder.AddComponentParameter(119, "UebertragenHinweis", UebertragenTexte.BtnOeffnenHinweis);
                // Keying by quantity makes a switch of g create a fresh component instance instead
                // of reusing the previous one with its state.
                builder.SetKey(g);
                builder.CloseComponent();
                builder.OpenElement(121, "h4");
                builder.AddAttribute(122, "class", "epos-kond-abschnitt-titel epos-kalb-werte-titel");
                builder.AddContent(123, Texte.LabelKalbWerteJeStunde);
                builder.CloseElement();
            }
            builder.OpenComponent<KalenderkarteInhalt>(124);
            builder.AddComponentParameter(125, "Bearbeitung", Bearbeitung);
            builder.AddComponentParameter(126, "Groesse", g);
            builder.AddComponentParameter(127, "Texte", Texte);
            builder.AddComponentParameter(128, "Rastertexte", HuelleTexte.Uebergabe.Raster);
            builder.AddComponentParameter(129, "Lesemodus", Lesemodus);
            builder.AddComponentParameter(130, "Geaendert", InhaltGeaendert);
            builder.AddComponentParameter(131, "FehlerZustand", FehlerZustand);
            builder.AddComponentParameter(132, "Verweigert", EventCallback.Factory.Create<string>(this, Verweigert));
            builder.AddComponentParameter(133, "EntprellungMs", EntprellungMs);
            builder.CloseComponent();
        };

        /// <summary>
        /// Wraps Geaendert so child components can report content changes through the parent's
        /// callback.
        /// </summary>
        private EventCallback InhaltGeaendert => EventCallback.Factory.Create(this, () => Geaendert.InvokeAsync());

        public KonditionierungGroesse AktiveGroesse => _groesse;

        private bool ZeigtKatalogErneut => Projekt && Bearbeitung.Bietet(KonditionierungHandlung.KatalogErneut);

        /// <summary>
        /// Returns an empty string for an index beyond the list, e.g. n = 2 with two holiday names.
        /// </summary>
        private string Ferienname(int n) => Ferienzeitraeume.Count <= n ? "" : Ferienzeitraeume[n];

        private string Ferientext(int n)
        {
            // Both day and month are needed; day 3, month 7 gives "03.07.", with invariant digits
            // and zero padding.
            static string Datum(int? tag, int? monat) =>
                tag is int t && monat is int m
                    ? t.ToString("00", CultureInfo.InvariantCulture) + "." + m.ToString("00", CultureInfo.InvariantCulture) + "."
                    : "";

            string beginn = Datum(Arbeit.BeginnTag[n], Arbeit.BeginnMonat[n]);
            string ende = Datum(Arbeit.EndeTag[n], Arbeit.EndeMonat[n]);
            // One side suffices, so a begin of 03.07. with no end shows "03.07.–"; only when both
            // are empty is the placeholder shown.
            if (beginn.Length != 0 || ende.Length != 0)
            {
                return beginn + "–" + ende;
            }
            return Texte.PlatzhalterLeer;
        }

        private static string Feldname(string beschriftung) => GebaeudeArbeitsstand.Feld(beschriftung);

        /// <summary>
        /// An action that Bearbeitung does not offer gets a default callback with no delegate;
        /// otherwise the action runs first and Geaendert is raised after it.
        /// </summary>
        private EventCallback Rueckruf(KonditionierungHandlung h, Action handlung)
        {
            if (!Bearbeitung.Bietet(h))
            {
                return default;
            }
            return EventCallback.Factory.Create(this, async () =>
            {
                handlung();
                await Geaendert.InvokeAsync();
            });
        }

        /// <summary>
        /// Recomputes on every get, which is why OnParametersSet stores the result once. It yields
        /// null when no calculation path exists, the old path is chosen or no load function is set,
        /// and a throwing calculation also yields null.
        /// </summary>
        private KonditionierungLasten? Lasten
        {
            get
            {
                if (!Bearbeitung.MitWeg || Altweg || Bearbeitung.Weg.Lasten == null)
                {
                    return null;
                }
                try
                {
                    return Bearbeitung.Weg.Lasten(Bearbeitung.Eingabestand(), Bearbeitung.Zone?.Id);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        private string PersonenPlatzhalter
        {
            get
            {
                var lasten = _lasten;
                // The negated comparison also treats NaN as no value; 123.456 W is shown rounded
                // to one place as 123.5.
                if (lasten is null || !(lasten.PersonenNennwertW > 0d))
                {
                    return "";
                }
                return Zahlen.Anzeigetext(Math.Round(lasten.PersonenNennwertW, 1));
            }
        }

        private string? Jahresmittel
        {
            get
            {
                var lasten = _lasten;
                if (lasten is null)
                {
                    return null;
                }
                // The sum covers devices and persons; e.g. 300 W plus 200 W gives 500 W.
                double summe = lasten.GeraeteJahresmittelW + lasten.PersonenJahresmittelW;
                // Load per area only with a positive area, e.g. 500 W over 200 m² gives 2.5;
                // otherwise "—" fills that slot of the format string.
                double? flaeche = lasten.NutzflaecheM2 is double f && f > 0d ? f : null;
                return string.Format(CultureInfo.CurrentCulture, Texte.TextJahresmittel,
                    Zahlen.Watt(lasten.GeraeteJahresmittelW),
                    Zahlen.Watt(lasten.PersonenJahresmittelW),
                    Zahlen.Watt(summe),
                    flaeche.HasValue ? Zahlen.Anzeigetext(Math.Round(summe / flaeche.Value, 2)) : "—",
                    Zahlen.Watt(Arbeit.Stand.Waermegewinne));
            }
        }

        /// <summary>
        /// Refreshes the cached loads for each new parameter set before anything renders from them.
        /// </summary>
        protected override void OnParametersSet()
        {
            _lasten = Lasten;
            // With area texts present and A.Kalender false, a pending anchor opens its group ahead
            // of the render.
            if (Bereichstexte != null && !A.Kalender)
            {
                string? anstehend = A.Anstehend;
                if (anstehend != null)
                {
                    GruppeFuer(OhneZone(anstehend));
                }
            }
        }

        /// <summary>
        /// Matches by ordinal prefix; control anchors open the control group, holiday anchors and
        /// the heat-up time open the holiday group, and any other anchor changes nothing.
        /// </summary>
        private void GruppeFuer(string anker)
        {
            if (anker.StartsWith("nutzung.regelung.", StringComparison.Ordinal))
            {
                _regelungOffen = true;
                _gruppeRegelung?.Oeffnen();
                return;
            }
            if (anker.StartsWith("nutzung.ferien.", StringComparison.Ordinal) || anker == "nutzung.aufheizzeit")
            {
                _ferienOffen = true;
                _gruppeFerien?.Oeffnen();
            }
        }

        private async Task MaxTemperaturSetzen(double? w)
        {
            Arbeit.Stand.MaxTemperatur = w;
            await Geaendert.InvokeAsync();
        }

        private async Task SommerlueftungSetzen(bool an)
        {
            Arbeit.Stand.Sommerlueftung = an;
            await Geaendert.InvokeAsync();
        }

        private async Task SommerLuftwechselSetzen(double? n)
        {
            Arbeit.Stand.SommerlueftungLuftwechsel = n;
            await Geaendert.InvokeAsync();
        }

        private async Task SommerAbstandSetzen(double? k)
        {
            Arbeit.Stand.SommerlueftungAbstandK = k;
            await Geaendert.InvokeAsync();
        }

        private async Task Normwerte4108()
        {
            Bearbeitung.Normwerte4108Fragen(Texte);
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Turns a fraction into percent for display, e.g. 0.35 into 35; null stays null.
        /// </summary>
        internal static double? Prozent(double? anteil) => anteil.HasValue ? anteil.Value * 100d : null;

        private async Task RueckgewinnungSetzen(double? prozent)
        {
            // Inverse of Prozent: an input of 35 stores 0.35, and an empty input clears the value.
            Arbeit.Stand.Waermerueckgewinnung = prozent.HasValue ? prozent.Value / 100d : null;
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// The getter has a side effect: a changed Stand object resets the own choice before the
        /// position is derived.
        /// </summary>
        internal int KonvektivPlatz
        {
            get
            {
                if (!ReferenceEquals(_konvektivStand, Arbeit.Stand))
                {
                    _konvektivStand = Arbeit.Stand;
                    _konvektivEigen = false;
                }
                return KonvektivPlatzAus(Arbeit.Stand.InnereLastenKonvektiv, _konvektivEigen);
            }
        }

        /// <summary>
        /// Maps the convective share to a choice: 0 for no value or 1.0, 1 for 0.5, 2 for anything
        /// else or when an own choice is marked, e.g. 0.7 gives 2. The comparison uses a 1e-9
        /// tolerance.
        /// </summary>
        internal static int KonvektivPlatzAus(double? anteil, bool eigen = false)
        {
            if (eigen)
            {
                return 2;
            }
            if (!anteil.HasValue || Math.Abs(anteil.Value - 1d) < 1e-9)
            {
                return 0;
            }
            return Math.Abs(anteil.Value - 0.5) < 1e-9 ? 1 : 2;
        }

        private string KonvektivText
        {
            get
            {
                // Derived from the stored value alone, without the own-choice flag, so a value of
                // exactly 0.5 shows the VDI text even after choosing the own option.
                return KonvektivPlatzAus(Arbeit.Stand.InnereLastenKonvektiv) switch
                {
                    0 => HuelleTexte.KonvektivNorm,
                    1 => HuelleTexte.KonvektivVdi,
                    _ => Zahlen.Anzeigetext(Prozent(Arbeit.Stand.InnereLastenKonvektiv)) + " %",
                };
            }
        }

        private async Task HeiztagOffenSetzen(bool an)
        {
            Arbeit.Stand.SonnenschutzHeiztagOffen = an;
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Choice 2 keeps the current value and only marks it as own; pinning _konvektivStand stops
        /// the getter from resetting that mark. Choice 0 clears the value, choice 1 sets 0.5, and
        /// null leaves it unchanged.
        /// </summary>
        private async Task KonvektivWaehlen(int? platz)
        {
            _konvektivStand = Arbeit.Stand;
            _konvektivEigen = platz == 2;
            if (platz == 0)
            {
                Arbeit.Stand.InnereLastenKonvektiv = null;
            }
            else if (platz == 1)
            {
                Arbeit.Stand.InnereLastenKonvektiv = 0.5;
            }
            await Geaendert.InvokeAsync();
        }

        private async Task KonvektivSetzen(double? prozent)
        {
            Arbeit.Stand.InnereLastenKonvektiv = prozent.HasValue ? prozent.Value / 100d : null;
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Operative unless IstOperativ returns false, so a null result also counts as position 1.
        /// </summary>
        internal int RegelgroessePlatz =>
            WindowsFormsApplication1.GebaeudeRegelungSchema.IstOperativ(Arbeit.Stand.Regelgroesse) != false ? 1 : 0;

        private async Task RegelgroesseWaehlen(int? platz)
        {
            // Position 1 stores "OPERATIV"; otherwise an empty value stays null instead of
            // becoming an explicit "RAUMLUFT".
            Arbeit.Stand.Regelgroesse = platz == 1
                ? "OPERATIV"
                : string.IsNullOrEmpty(Arbeit.Stand.Regelgroesse) ? null : "RAUMLUFT";
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Shown only for operative control while a heating circuit or cooling transfer is active.
        /// </summary>
        private bool RegelgroesseHinweis =>
            RegelgroessePlatz == 1 && (Arbeit.Stand.HeizkreisAktiv || Arbeit.Stand.KuehluebergabeAktiv);

        private async Task FerienSetzen(Action setzen)
        {
            setzen();
            await Geaendert.InvokeAsync();
        }

        private async Task KatalogErneut()
        {
            Bearbeitung.KatalogErneut();
            await Geaendert.InvokeAsync();
        }

        private void UebertragenOeffnen(KonditionierungGroesse g) => _uebertragenGroesse = g;

        /// <summary>
        /// Closing always hides the transfer, but only a completed transfer raises Geaendert.
        /// </summary>
        private async Task UebertragenSchliessen(bool uebertragen)
        {
            _uebertragenGroesse = null;
            if (uebertragen)
            {
                await Geaendert.InvokeAsync();
            }
        }

        private async Task Zuruecknehmen()
        {
            Rueckbearbeitung.Zuruecknehmen();
            await Geaendert.InvokeAsync();
        }

        [Parameter] public KonditionierungBearbeitung? UebertragenBearbeitung { get; set; }

        /// <summary>
        /// Without a separate transfer editor, transfers run through the tab's own editor.
        /// </summary>
        private KonditionierungBearbeitung Uebertragungsbearbeitung => UebertragenBearbeitung ?? Bearbeitung;

        /// <summary>
        /// For a zone, transfer is offered only when a separate transfer editor was passed in.
        /// </summary>
        private bool MitUebertragungHier =>
            Uebertragungsbearbeitung.MitUebertragung && (!Bearbeitung.IstZone || UebertragenBearbeitung != null);

        /// <summary>
        /// Undo goes to the other editor only if it can undo, its last step was a transfer, it is a
        /// different object, and the own editor either cannot undo or has an older step. E.g. own
        /// step 5, other step 7 selects the other; other step 4 keeps the own.
        /// </summary>
        private KonditionierungBearbeitung Rueckbearbeitung
        {
            get
            {
                var andere = UebertragenBearbeitung;
                if (andere == null
                    || !andere.KannZuruecknehmen
                    || !andere.LetzterIstUebertragung
                    || ReferenceEquals(andere, Bearbeitung)
                    || (Bearbeitung.KannZuruecknehmen && andere.LetzteSchrittnummer <= Bearbeitung.LetzteSchrittnummer))
                {
                    return Bearbeitung;
                }
                return andere;
            }
        }

        private async Task VorlagenGeaendert()
        {
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Empty messages raise no warning, but Geaendert is raised either way.
        /// </summary>
        private async Task Abgelehnt(string meldung)
        {
            if (!string.IsNullOrEmpty(meldung))
            {
                Bearbeitung.Melden?.Invoke(meldung, WarnStufe.Warnung);
            }
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Refusals are always reported at hint level, including an empty reason.
        /// </summary>
        private async Task Verweigert(string grund)
        {
            Bearbeitung.Melden?.Invoke(grund, WarnStufe.Hinweis);
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Switches to the quantity and increments its counter, which starts at 1 for a quantity
        /// not yet in the dictionary.
        /// </summary>
        private void VorlageZeigen(KonditionierungGroesse g)
        {
            _groesse = g;
            _listeZeigen[g] = (_listeZeigen.TryGetValue(g, out int anzahl) ? anzahl : 0) + 1;
        }

        private async Task VorlageWaehlen(KonditionierungGroesse g, long? id)
        {
            Bearbeitung.VorlageWaehlen(g, id);
            await Geaendert.InvokeAsync();
        }

        private async Task Beantwortet(bool? antwort)
        {
            Bearbeitung.Beantworten(antwort);
            await Geaendert.InvokeAsync();
        }

        [Parameter] public GebaeudebereichTexte? Bereichstexte { get; set; }

        [Parameter] public NutzungZielwahl? Zielwahl { get; set; }

        [Parameter] public string? Vorgabenzeile { get; set; }

        [Parameter] public RenderFragment? VorgabenZusatz { get; set; }

        [Parameter] public string? Heizsperre { get; set; }

        [Inject] private IJSRuntime Js { get; set; } = null!;

        public IReadOnlyCollection<string> Fehlerfelder => _fehler;

        public string? LetzterSprung { get; private set; }

        private string Ort => Ortname.Length > 0 ? Ortname : Bereichstexte?.OrtGebaeude ?? "";

        /// <summary>
        /// Keeps the error set in step with each report and forwards it only when the parent bound
        /// a handler.
        /// </summary>
        private async Task BeiFehler((string Feld, bool Unrichtig) e)
        {
            if (e.Unrichtig)
            {
                _fehler.Add(e.Feld);
            }
            else
            {
                _fehler.Remove(e.Feld);
            }
            if (FehlerZustand.HasDelegate)
            {
                await FehlerZustand.InvokeAsync(e);
            }
        }

        /// <summary>
        /// Counts error fields whose anchor maps to a field and appears among the origin's set
        /// anchors; without an origin the count is 0.
        /// </summary>
        private int UngueltigGesetzt
        {
            get
            {
                var herkunft = Bearbeitung.Herkunftsstand;
                if (herkunft is null)
                {
                    return 0;
                }
                return _fehler.Count(f =>
                    Bearbeitung.AnkerZumFeld(f) is { } treffer
                    && treffer.Item1 is string anker
                    && herkunft.Gesetzt.Contains(anker));
            }
        }

        /// <summary>
        /// The zone is stripped only for matching: calendar anchors switch A.Kalender on and pick
        /// the quantity when one can be read from the anchor, and other usage anchors switch it off
        /// and open their group. _sprung keeps the full anchor, and StateHasChanged forces the
        /// render after which OnAfterRenderAsync scrolls.
        /// </summary>
        public async Task ZumFeld(string anker)
        {
            string feld = OhneZone(anker);
            if (feld.StartsWith("nutzung.kalender.", StringComparison.Ordinal))
            {
                A.Kalender = true;
                if (GroesseAusAnker(feld) is KonditionierungGroesse groesse)
                {
                    A.Groesse = groesse;
                }
            }
            else if (feld.StartsWith("nutzung.", StringComparison.Ordinal))
            {
                A.Kalender = false;
                GruppeFuer(feld);
            }
            _sprung = anker;
            StateHasChanged();
            await Task.CompletedTask;
        }

        /// <summary>
        /// Remembers the quantity, then jumps to the check anchor of that quantity's calendar.
        /// </summary>
        private async Task KalenderZeigen(KonditionierungGroesse g)
        {
            _kalenderGroesse = g;
            await ZumFeld(Bearbeitung.Anker(KonditionierungBearbeitung.KalenderPruefanker(g)));
        }

        /// <summary>
        /// Clearing _sprung and the pending anchor before the early return makes each anchor scroll
        /// only once. The module is imported anew each time and disposed by await using, and
        /// JavaScript failures are swallowed so they do not break rendering.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_ablaufBVorschauRollen)
            {
                _ablaufBVorschauRollen = false;
                try
                {
                    await using var vorschauModul = await Js.InvokeAsync<IJSObjectReference>("import", "./_content/EPOS.UI/epos-sprung.js");
                    await vorschauModul.InvokeVoidAsync("zeileInSicht", ".epos-kond--bereich", "data-ablaufziel", "vorschau");
                }
                catch (Exception)
                {
                }
            }

            string? anker = _sprung ?? (Bereichstexte != null ? A.Anstehend : null);
            _sprung = null;
            if (Bereichstexte != null)
            {
                A.Anstehend = null;
            }
            if (anker == null)
            {
                return;
            }
            LetzterSprung = anker;
            try
            {
                await using var modul = await Js.InvokeAsync<IJSObjectReference>("import", "./_content/EPOS.UI/epos-sprung.js");
                if (A.KalenderOben && A.Kalender)
                {
                    // Resets the scroll position only when both A.KalenderOben and A.Kalender
                    // hold; A.KalenderOben is cleared afterwards either way.
                    await modul.InvokeAsync<int>("rollstandNull", ".epos-kond--bereich");
                }
                A.KalenderOben = false;
                await modul.InvokeAsync<bool>("ankerInSicht", ".epos-kond--bereich", anker);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns the zero-based index into a one-based anchor: n = 0 with begin gives
        /// "nutzung.ferien.1.beginn".
        /// </summary>
        private static string Ferienanker(int n, bool beginn) =>
            "nutzung.ferien." + (n + 1).ToString() + (beginn ? ".beginn" : ".ende");

        /// <summary>
        /// Builds a new dictionary on each access: heating gets the setpoint line when it is
        /// non-empty, and cooling gets the cooling lock text only when one is set and the tab is
        /// editable.
        /// </summary>
        private IReadOnlyDictionary<KonditionierungGroesse, string> Hilfen
        {
            get
            {
                var hilfen = new Dictionary<KonditionierungGroesse, string>();
                if (!string.IsNullOrEmpty(Sollwertzeile))
                {
                    hilfen[KonditionierungGroesse.Heizen] = Sollwertzeile;
                }
                if (Kuehlsperre != null && !Lesemodus)
                {
                    hilfen[KonditionierungGroesse.Kuehlen] = Kuehlsperre;
                }
                return hilfen;
            }
        }
    }
}
