using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json;
namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    ///   Leistenreiter „Berichte und Kosten“.
    ///   Fünf Seiten (Übersicht · Energie · Kosten · Wirtschaftlichkeit · Bericht),
    ///   alle aus einem Reiterzweig.
    /// </summary>
    public class BerichteKostenSeite : ComponentBase, IDisposable
    {
#region Eingaben


        [Parameter] public Func<string, IReadOnlyDictionary<string, object>> SeitenGaben { get; set; }
        [Parameter] public Func<string> Stamm { get; set; }
        [Parameter] public string StammBeschriftung { get; set; } = "Stamm:";

        /// <summary>
        ///   Die gerade aktive Seite als Schlüssel.
        /// </summary>
        public string AktiveSeite => _seite;
        [Parameter] public string Startseite { get; set; } = SEITE_UEBERSICHT;

        /// <summary>Status je Seite(nschlüssel), vom Hauptteil.</summary>
        [Parameter] public Func<string, EPOS.UI.Bausteine.Reiterstatus> Status { get; set; }
        [Parameter] public SeitenZustand Zustand { get; set; }

        /// <summary>
        ///   Wohin die Seite gerade zeigen möchte (Vordernav).
        /// </summary>
        [Parameter] public Func<string> Seitenwunsch { get; set; }

        /// <summary>
        ///   Hilfeschlüssel, wenn keine Seite passt, vom Hauptteil.
        /// </summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "UcBerichteKosten.btn_Help";
        [Parameter] public string NavUebersicht { get; set; } = "Übersicht";
        [Parameter] public string NavEnergie { get; set; } = "Energie";
        [Parameter] public string NavKosten { get; set; } = "Kosten";
        [Parameter] public string NavWirtschaft { get; set; } = "Wirtschaftlichkeit";
        [Parameter] public string NavBericht { get; set; } = "Bericht";

        /// <summary>
        ///   Die Bezeichnung des Reiters, auch für den Hilfekontext.
        /// </summary>
        [Parameter] public string NavigationBezeichnung { get; set; } = "Berichte und Kosten";
        [Parameter] public EventCallback Geschlossen { get; set; }
        [Parameter] public string ZurueckText { get; set; } = "◀ Zurück";
        [Parameter] public string KeinStammText { get; set; } = "Bitte zuerst ein Stammprojekt wählen.";
        [CascadingParameter(Name = "HilfePilleImKopfband")] public bool HilfePilleImKopfband { get; set; }
        [CascadingParameter] public Dienste.Hilfekontextmelder Hilfemelder { get; set; }
#endregion

#region Aktion

        /// <summary>
        ///   Im Fenster (mit Rücksprung) melden, was dieser Reiter gerade zeigt.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            var melder = Hilfemelder;
            // Only a tab shown in a window (with a back button, that is a Geschlossen delegate)
            // reports its help context; embedded, the main part does that.
            if (melder is null || !Geschlossen.HasDelegate) return;
            var ganz = Kontext;
            // Report only on change: OnAfterRender runs after every render, and the comparison
            // relies on Hilfekontext equality, so an unchanged context is not sent again.
            if (_gemeldet is not null && _gemeldet.Equals(ganz)) return;
            _gemeldet = ganz;
            melder.Melden(ganz);
        }
#endregion

#region Hilfeschlüsselfolge je Seite

        /// <summary>
        ///   Hat der Reiter dennoch seine eigene Leiste (im Fenster), steht die Pille dort.
        /// </summary>
        private bool PilleImKopfband => HilfePilleImKopfband && Geschlossen.HasDelegate;

        /// <summary>
        ///   Der Hilfekontext, den das bindende Fenster bildet — dieselben Werte, die den Knopf speisen.
        /// </summary>
        public Dienste.Hilfekontext Kontext => new Dienste.Hilfekontext(HilfeJeSeite, NavigationBezeichnung, Seitenname, null);

        /// <summary>
        /// Empty name for a key outside the five; _seite never holds one, since it is only set to
        /// known keys or from the Reiter.
        /// </summary>
        private string Seitenname => _seite switch
        {
            SEITE_UEBERSICHT => NavUebersicht,
            SEITE_ENERGIE => NavEnergie,
            SEITE_KOSTEN => NavKosten,
            SEITE_WIRTSCHAFT => NavWirtschaft,
            SEITE_BERICHT => NavBericht,
            _ => ""
        };
        private string HilfeJeSeite => _seite switch
        {
            SEITE_UEBERSICHT => "UcBkUebersicht.btn_Help",
            SEITE_ENERGIE => "UcBkEnergie.btn_Help",
            SEITE_KOSTEN => "UcBkKosten.btn_Help",
            SEITE_WIRTSCHAFT => "UcWirtschaftlichkeit.btn_Help",
            SEITE_BERICHT => "UcBericht.btn_Help",
            _ => HilfeSchluessel
        };
#endregion

#region Seiten

        public const string SEITE_UEBERSICHT = "UEBERSICHT";
        public const string SEITE_ENERGIE = "ENERGIE";
        public const string SEITE_KOSTEN = "KOSTEN";
        public const string SEITE_WIRTSCHAFT = "WIRTSCHAFT";
        public const string SEITE_BERICHT = "BERICHT";
        /// <summary>
        /// Identifier passed to the Reiter as Kennung.
        /// </summary>
        public const string KENNUNG = "bk";
        private IReadOnlyList<(string Schluessel, string Bezeich)> Eintraege => new[]
        {
            (SEITE_UEBERSICHT, NavUebersicht),
            (SEITE_ENERGIE, NavEnergie),
            (SEITE_KOSTEN, NavKosten),
            (SEITE_WIRTSCHAFT, NavWirtschaft),
            (SEITE_BERICHT, NavBericht),
        };
#endregion

#region Leben

        private string _seite = SEITE_UEBERSICHT;

        /// <summary>
        ///   Zuletzt gemeldeter Hilfekontext — nur bei Änderung neu melden.
        /// </summary>
        private Dienste.Hilfekontext _gemeldet;
        private IReadOnlyDictionary<string, object> _gaben;
        private int _stand;
        /// <summary>
        /// Set by ZumBericht, consumed by Ergaenzt on the next GabenHolen for the report page.
        /// </summary>
        private BerichtVorbelegung _vorbelegung;
        /// <summary>
        /// Set when the overview announces a new or renamed variant, consumed by the next BeiZustand.
        /// </summary>
        private bool _selbstGemeldet;

        protected override void OnInitialized()
        {
            // An unknown or null Startseite falls back to the overview, so _seite always holds one
            // of the five keys.
            _seite = Bekannt(Startseite) ? Startseite : SEITE_UEBERSICHT;
            if (Zustand is not null)
            {
                // Subscriptions are made only here and removed in Dispose; without that, a
                // disposed tab would still be called on state changes.
                Zustand.Geaendert += BeiZustand;
                Zustand.KurzstandGeaendert += BeiKurzstand;
            }
            GabenHolen();
        }
        public void Dispose()
        {
            if (Zustand is not null)
            {
                Zustand.Geaendert -= BeiZustand;
                Zustand.KurzstandGeaendert -= BeiKurzstand;
            }
            // The counterpart to OnAfterRender: a windowed tab clears its reported context on
            // close.
            if (Geschlossen.HasDelegate) Hilfemelder?.Melden(null);
        }

        /// <summary>
        ///   Es ist etwas passiert (Stamm, Zeile, Lauf): den Wunsch lesen und neu stellen.
        /// </summary>
        private void BeiZustand() => InvokeAsync(() =>
        {
            // A change this tab announced itself (a variant of the overview) needs no new page:
            // the overview has refreshed already.
            if (_selbstGemeldet)
            {
                _selbstGemeldet = false;
                return;
            }
            // No wish or an unknown key leaves the current page; the Gaben are refetched anyway,
            // since base project or row may have changed.
            var wunsch = Seitenwunsch?.Invoke() ?? "";
            if (Bekannt(wunsch)) _seite = wunsch;
            GabenHolen();
            StateHasChanged();
        });

        /// <summary>
        ///   Fortschritt einer Berichtsart: nur neu zeichnen.
        /// </summary>
        private void BeiKurzstand() => InvokeAsync(() => StateHasChanged());

        /// <summary>
        ///   Leistenreiter-Aktiv ist der Schlüssel: Wechsel reicht Gaben neu.
        /// </summary>
        private void SeiteGewechselt() => GabenHolen();

        private static bool Bekannt(string s) =>
            s == SEITE_UEBERSICHT || s == SEITE_ENERGIE || s == SEITE_KOSTEN || s == SEITE_WIRTSCHAFT || s == SEITE_BERICHT;

        /// <summary>
        ///   Öffentlich: Navigation kann die Seite vorbelegen.
        /// </summary>
        public void Zeige(string schluessel)
        {
            if (!Bekannt(schluessel)) return;
            _seite = schluessel;
            GabenHolen();
            StateHasChanged();
        }

        /// <summary>
        ///   Neue Gaben je Seite mit Stempel — der Stempel erzwingt eine neue Seiteninstanz.
        /// </summary>
        private void GabenHolen()
        {
            _gaben = Ergaenzt(SeitenGaben?.Invoke(_seite));
            _stand++;
        }

        /// <summary>
        ///   Etwas, was die Seite selbst verkörpert — statt es durchzureichen.
        /// </summary>
        /// <remarks>
        ///   Der Gemeinschaftszustand wertet Gaben nur aus: was er nicht kennt,
        ///   geht ungelesen weiter.   Verzweigen muss darum die Seite des Reiters.
        /// </remarks>
        private IReadOnlyDictionary<string, object> Ergaenzt(IReadOnlyDictionary<string, object> gaben)
        {
            // Null Gaben mean no base project; Inhalt then shows the warning banner instead of a
            // page, so no entries are added here.
            if (gaben is null) return null;
            if (_seite == SEITE_UEBERSICHT && Zustand is not null)
            {
                // A new or renamed variant changes the project lists (the header of the start
                // page), so a successful action is announced on the page state.
                var aus = new Dictionary<string, object>(gaben);
                foreach (var name in new[] { nameof(UebersichtSeite.VarianteAnlegen), nameof(UebersichtSeite.VarianteUmbenennen) })
                {
                    if (!gaben.TryGetValue(name, out var weg) || weg is not Func<int, string, VariantenAktionErgebnis> aktion) continue;
                    aus[name] = (Func<int, string, VariantenAktionErgebnis>)((id, bezeichner) =>
                    {
                        var ergebnis = aktion(id, bezeichner);
                        if (ergebnis.Gelungen)
                        {
                            _selbstGemeldet = true;
                            Zustand.Melden();
                        }
                        return ergebnis;
                    });
                }
                return aus;
            }
            if (_seite == SEITE_WIRTSCHAFT)
                return new Dictionary<string, object>(gaben) { ["ZumBericht"] = EventCallback.Factory.Create<BerichtVorbelegung>(this, ZumBericht) };
            if (_seite == SEITE_BERICHT && _vorbelegung is not null)
            {
                var aus = new Dictionary<string, object>(gaben) { ["Vorbelegung"] = _vorbelegung };
                // The Vorbelegung is handed over exactly once: cleared here, so a later GabenHolen
                // for the report page (state change, tab switch) yields the plain Gaben again.
                _vorbelegung = null;
                return aus;
            }
            return gaben;
        }

        /// <summary>
        ///   Die Vorbelegung liegt vor — erst dann die Seite tauschen und neu geben.
        /// </summary>
        private void ZumBericht(BerichtVorbelegung vorbelegung)
        {
            if (vorbelegung is null) return;
            // Store before Zeige, because Zeige calls GabenHolen, and Ergaenzt reads _vorbelegung
            // only while _seite is already the report page.
            _vorbelegung = vorbelegung;
            Zeige(SEITE_BERICHT);
        }
        /// <summary>
        ///   Die Vorbelegung, die Wirtschaftlichkeit dem Bericht mitgibt.
        /// </summary>
        public BerichtVorbelegung WartendeVorbelegung => _vorbelegung;

#endregion

#region Ausgabe

        /// <summary>Stammprojekt: Name für die Leiste.</summary>
        private string Stammname
        {
            // The name is only shown in the bar; a failing delegate yields an empty name, and the
            // name block is then left out.
            get { try { return Stamm?.Invoke() ?? ""; } catch (Exception) { return ""; } }
        }
        private EPOS.UI.Bausteine.Reiterstatus StatusVon(string schluessel)
        {
            if (Status is null) return null;
            // A failing status delegate yields null, so the sheet shows empty status text and
            // Statusstufe.Normal instead of breaking the render.
            try { return Status(schluessel); }
            catch (Exception) { return null; }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-berichtekosten epos-reiter--bereich");
            builder.OpenComponent<Reiter>(2);
            builder.AddComponentParameter(3, "Kennung", KENNUNG);
            builder.AddComponentParameter(4, "Bezeichnung", NavigationBezeichnung);
            builder.AddComponentParameter(5, "Leistenende", Leistenende);
            builder.AddComponentParameter(6, "Aktiv", _seite);
            builder.AddComponentParameter(7, "AktivChanged", EventCallback.Factory.Create<string>(this, wert =>
            {
                // The Reiter reports the newly chosen key; the Gaben must then be refetched for
                // that page.
                _seite = wert;
                SeiteGewechselt();
            }));
            builder.AddComponentParameter(8, "KindInhalt", Blaetter);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>Je Seite ein Reiterblatt mit Status; der Inhalt zeigt die aktive Seite.</summary>
        private RenderFragment Blaetter => builder =>
        {
            foreach (var (schluessel, titel) in Eintraege)
            {
                var status = StatusVon(schluessel);
                builder.OpenComponent<Reiterblatt>(9);
                builder.AddComponentParameter(10, "Schluessel", schluessel);
                builder.AddComponentParameter(11, "Titel", titel);
                builder.AddComponentParameter(12, "Status", status?.Text ?? "");
                builder.AddComponentParameter(13, "StatusKurz", status?.Kurz ?? "");
                builder.AddComponentParameter(14, "Statusstufe", status?.Stufe ?? Statusstufe.Normal);
                // Every sheet gets the same Inhalt; it renders only the active _seite, not the
                // sheet's own key.
                builder.AddComponentParameter(15, "KindInhalt", (RenderFragment)(inhalt => inhalt.AddContent(16, Inhalt)));
                // Each sheet is keyed by its page key, so the five sheets stay matched to their
                // keys across renders.
                builder.SetKey(schluessel);
                builder.CloseComponent();
            }
        };

        /// <summary>Leistenende: Stammprojekt, Vorlagenfeldumschalter, Hilfeknopf und Rücksprung.</summary>
        private RenderFragment Leistenende => builder =>
        {
            var name = Stammname;
            if (name.Length > 0)
            {
                builder.OpenElement(17, "span");
                builder.AddAttribute(18, "class", "epos-berichtekosten-stamm");
                builder.AddAttribute(19, "title", StammBeschriftung + " " + name);
                builder.OpenElement(20, "span");
                builder.AddAttribute(21, "class", "epos-berichtekosten-stamm-beschriftung");
                builder.AddContent(22, StammBeschriftung);
                builder.CloseElement();
                builder.AddMarkupContent(23, " ");
                builder.OpenElement(24, "span");
                builder.AddAttribute(25, "class", "epos-berichtekosten-stamm-name");
                builder.AddContent(26, name);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.OpenComponent<Vorlagenfeldumschalter>(27);
            builder.AddComponentParameter(28, "Ort", "BERICHTE_KOSTEN");
            builder.CloseComponent();
            // With the pill in the header band (cascaded and windowed) the help button would
            // appear twice, so it is left out here.
            if (!PilleImKopfband)
            {
                builder.OpenComponent<InfoKnopf>(29);
                builder.AddComponentParameter(30, "Schluessel", HilfeJeSeite);
                // Key and dialog name come from the same values as Kontext, so button and reported
                // context agree.
                builder.AddComponentParameter(31, "Dialogname", Kontext.Dialogname);
                builder.CloseComponent();
            }
            if (Geschlossen.HasDelegate)
            {
                builder.OpenElement(32, "button");
                builder.AddAttribute(33, "type", "button");
                builder.AddAttribute(34, "class", "epos-knopf epos-berichtekosten-zurueck");
                builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync()));
                builder.AddContent(36, ZurueckText);
                builder.CloseElement();
            }
        };

        /// <summary>Die aktive Seite mit ihren Gaben, ohne Stamm ein Warnbanner.</summary>
        private RenderFragment Inhalt => builder =>
        {
            builder.OpenComponent<Vorlagenfeldzeile>(37);
            builder.CloseComponent();
            if (_gaben is null)
            {
                builder.OpenComponent<Warnbanner>(38);
                builder.AddComponentParameter(39, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(40, "Text", KeinStammText);
                builder.CloseComponent();
                return;
            }
            switch (_seite)
            {
                case SEITE_UEBERSICHT: SeiteZeigen<UebersichtSeite>(builder, 41); break;
                case SEITE_ENERGIE: SeiteZeigen<EnergieSeite>(builder, 43); break;
                case SEITE_KOSTEN: SeiteZeigen<KostenSeite>(builder, 45); break;
                case SEITE_WIRTSCHAFT: SeiteZeigen<WirtschaftlichkeitSeite>(builder, 47); break;
                case SEITE_BERICHT: SeiteZeigen<BerichtSeite>(builder, 49); break;
            }
        };

        /// <summary>Eine Seite mit den Gaben, neu je Stempel.</summary>
        private void SeiteZeigen<TSeite>(RenderTreeBuilder builder, int folge) where TSeite : Microsoft.AspNetCore.Components.IComponent
        {
            builder.OpenComponent<TSeite>(folge);
            // The Gaben become the page parameters directly; the sequence number folge + 1 is why
            // the cases above step by two.
            builder.AddMultipleAttributes(folge + 1, _gaben);
            // _stand rises on every GabenHolen call, so a new key makes Blazor drop the old page
            // instance and build a fresh one; without it a page would keep its state and not
            // reread the new Gaben.
            builder.SetKey(_stand);
            builder.CloseComponent();
        }
#endregion
    }
}
