using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Hilfe;

/// <summary>Blatt-Seite des Über-Dialogs.</summary>
public partial class UeberDialog : ComponentBase, IDisposable
{
    // ----- Daten (von aussen) hinein -----

    /// <summary>Das anzuzeigende Produkt. Es bleibt der anzeigenden Schicht fremd.</summary>
    [Parameter] public UeberDaten? Daten { get; set; }

    /// <summary>
    /// Legt den Diagnosetext in die Zwischenablage der Fensterseite.
    /// Fehlt die Gabe, verschwindet der Knopf.
    /// Eine Ausnahme der Gabe kommt als Warnung zurück, die Ansicht bleibt bestehen.
    /// </summary>
    [Parameter] public Action<string>? Kopieren { get; set; }

    /// <summary>Öffnet den Protokollordner; fehlt die Gabe, verschwindet der Knopf.</summary>
    [Parameter] public Action? ProtokollordnerOeffnen { get; set; }

    /// <summary>Öffnet den Fernwartungs-Dialog; fehlt die Gabe, verschwindet der Knopf.</summary>
    [Parameter] public Action? FernwartungOeffnen { get; set; }

    /// <summary>
    /// Öffnet eine Adresse im Standardprogramm. Die anzeigende Schicht schickt nur die
    /// Adresse hinein; fehlt die Gabe, bleibt die Mail-Adresse als reiner Text stehen.
    /// Die Rückgabe meldet, ob sich ein Programm gefunden hat, das die Adresse öffnet.
    /// Eine Ausnahme der Gabe gilt als nicht geöffnet, die Ansicht bleibt bestehen.
    /// </summary>
    [Parameter] public Func<string, bool>? AdresseOeffnen { get; set; }

    /// <summary>
    /// Schaltet den Entwicklermodus. Die Rückgabe ist der neue Diagnosetext: Ist er gesetzt und
    /// anders als der bisherige, zeigt ihn der Dialog an.
    /// Die Ausnahme der Gabe kommt als Warnung zurück, die Ansicht bleibt bestehen.
    /// </summary>
    [Parameter] public Func<string>? EntwicklermodusSchalten { get; set; }

    /// <summary>
    /// Speichert das Supportpaket und liefert seine Ergebnis-Darstellung zurück;
    /// der Schalter für das KI-Protokoll geht mit. Fehlt die Gabe, verschwindet der Bereich.
    /// Die Ausnahme der Gabe kommt als Warnung zurück, die Ansicht bleibt bestehen.
    /// </summary>
    [Parameter] public Func<bool, Task<SupportpaketAnzeige>>? SupportpaketSpeichern { get; set; }

    /// <summary>
    /// Stösst die Geste von aussen an: Die Ansicht meldet sich als Empfänger an und schaltet
    /// daraufhin den Entwicklermodus.
    /// </summary>
    [Parameter] public UeberAnstoss? Anstoss { get; set; }

    /// <summary>Wird bei der Tastengeste aufgerufen; fehlt die Gabe, bleibt die Geste ohne Wirkung.</summary>
    [Parameter] public Action? GesteAusgeloest { get; set; }

    // ----- Entscheidungen, die von aussen getragen werden -----

    /// <summary>
    /// Nach einem schliessenden Aktionsknopf oder der Escape-Taste.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Die Texte des Dialogs; fehlen sie, gelten die Vorgabetexte.
    /// </summary>
    [Parameter] public UeberTexte? Texte { get; set; }

    // ----- Zustand der Ansicht -----
    private UeberDaten D => Daten ?? UeberDaten.Leer;
    private readonly UeberTexte _vorgabeTexte = new();
    private UeberTexte T => Texte ?? _vorgabeTexte;
    private UeberDaten? _gezeigteDaten;
    private string _diagnosetext = "";
    private string _meldung = "";
    private WarnStufe _meldungStufe;
    private bool _ersterAufbau = true;
    private UeberAnstoss? _angemeldet;
    private ElementReference _wurzel;
    private bool _fokusNachSchalten;
    private readonly List<string> _paketzeilen = new();
    private bool _mitKiProtokoll;

    protected override void OnParametersSet()
    {
        // Diagnostic text is reset only when a different Daten instance arrives; a re-render with
        // the same instance keeps a text replaced by the developer mode switch.
        if (!ReferenceEquals(_gezeigteDaten, Daten))
        {
            _gezeigteDaten = Daten;
            _diagnosetext = D.Diagnosetext;
        }

        // Die Ansicht meldet sich beim neuen Anstoss an und beim vorigen ab.
        if (!ReferenceEquals(_angemeldet, Anstoss))
        {
            // The previous Anstoss is detached first so it can no longer reach this view once
            // another view or no view is attached.
            if (_angemeldet is not null)
            {
                _angemeldet.Empfaenger = null;
            }

            _angemeldet = Anstoss;
            if (_angemeldet is not null)
            {
                // The receiver is wrapped in InvokeAsync so an outside trigger from another thread
                // runs BeiGeste on the renderer's context.
                _angemeldet.Empfaenger = () => InvokeAsync(BeiGeste);
            }
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Fokus auf die Wurzel beim ersten Aufbau und nach dem Schalten des Entwicklermodus.
        if (!(firstRender && _ersterAufbau) && !_fokusNachSchalten)
        {
            return;
        }

        // Both flags are cleared before the await so a render during FocusAsync does not focus
        // twice.
        _ersterAufbau = false;
        _fokusNachSchalten = false;
        try
        {
            // Focus on the root lets BeiTaste receive Escape and the gesture without a prior
            // click.
            await _wurzel.FocusAsync(true);
        }
        catch (Exception)
        {
            // Eine Darstellung ohne Fokus-Ziel bleibt ohne Fokus.
        }
    }

    public void Dispose()
    {
        // Detaching on dispose keeps a live Anstoss from calling into a disposed component.
        if (_angemeldet is not null)
        {
            _angemeldet.Empfaenger = null;
        }

        _angemeldet = null;
    }
    private void BeiKopieren()
    {
        if (Kopieren is null)
        {
            return;
        }

        try
        {
            Kopieren(_diagnosetext);
        }
        // Die Aufruf-Vertragseinhaltung kann unabhängig von der Gabe fehlschlagen,
        // die der Baustein voraussetzt; die Ansicht blendet sie ein.
        catch (Exception ausnahme)
        {
            Melden(WarnStufe.Fehler, ausnahme.Message);
            return;
        }

        Melden(WarnStufe.Erfolg, T.Kopiert);
    }

    private void BeiProtokollordner()
    {
        if (ProtokollordnerOeffnen is null)
        {
            return;
        }

        try
        {
            ProtokollordnerOeffnen();
        }
        // Die Aufruf-Vertragseinhaltung kann unabhängig von der Gabe fehlschlagen,
        // die der Baustein voraussetzt; die Ansicht blendet sie ein.
        catch (Exception ausnahme)
        {
            Melden(WarnStufe.Fehler, ausnahme.Message);
        }
    }

    private void BeiFernwartung()
    {
        if (FernwartungOeffnen is null)
        {
            return;
        }

        try
        {
            FernwartungOeffnen();
        }
        // Die Aufruf-Vertragseinhaltung kann unabhängig von der Gabe fehlschlagen,
        // die der Baustein voraussetzt; die Ansicht blendet sie ein.
        catch (Exception ausnahme)
        {
            Melden(WarnStufe.Fehler, ausnahme.Message);
        }
    }

    private async Task BeiSupportpaket()
    {
        if (SupportpaketSpeichern is null)
        {
            return;
        }

        SupportpaketAnzeige ergebnis;
        try
        {
            ergebnis = await SupportpaketSpeichern(_mitKiProtokoll);
        }
        catch (Exception ausnahme)
        {
            // A failed save clears the lines of an earlier package so no stale path stays beside
            // the error.
            _paketzeilen.Clear();
            Melden(WarnStufe.Fehler, string.Format(T.SupportpaketFehler, ausnahme.Message));
            return;
        }

        _paketzeilen.Clear();
        // A null result or an empty path leaves the area empty without a warning.
        if (ergebnis is null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(ergebnis.Fehler))
        {
            Melden(WarnStufe.Fehler, string.Format(T.SupportpaketFehler, ergebnis.Fehler));
            return;
        }

        if (string.IsNullOrEmpty(ergebnis.Pfad))
        {
            return;
        }

        // Die Rückmeldung steht unten am Bereich und ersetzt eine Warnung von eben.
        _meldung = "";
        // With path "C:\x.zip", one included item and no missing items, two lines show: the saved
        // line and the contents line.
        _paketzeilen.Add(string.Format(T.SupportpaketGespeichert, ergebnis.Pfad));
        if (ergebnis.Enthalten.Count > 0)
        {
            _paketzeilen.Add(string.Format(T.SupportpaketEnthalten, string.Join(", ", ergebnis.Enthalten)));
        }

        if (ergebnis.Fehlend.Count > 0)
        {
            _paketzeilen.Add(string.Format(T.SupportpaketFehlend, string.Join(", ", ergebnis.Fehlend)));
        }
    }

    /// <summary>
    /// Only a boolean true counts; any other value, including null, turns the AI log off.
    /// </summary>
    private void BeiKiHaken(ChangeEventArgs e)
        => _mitKiProtokoll = e.Value is true;

    private void BeiMail()
    {
        if (AdresseOeffnen is null || D.Mail.Length == 0)
        {
            return;
        }

        bool gestartet;
        try
        {
            // The mailto prefix is added here as well as in the link, because the click default is
            // prevented and only this call opens the address.
            gestartet = AdresseOeffnen("mailto:" + D.Mail);
        }
        // Die Aufruf-Vertragseinhaltung kann unabhängig von der Gabe fehlschlagen,
        // die der Baustein voraussetzt; die Ansicht blendet sie als Rückmeldung ein, nicht als Ausnahme.
        catch
        {
            // A throwing opener is treated like one that found no program, so both paths end in
            // the same mail warning.
            gestartet = false;
        }

        if (gestartet)
        {
            // A successful open clears any earlier warning instead of reporting success.
            _meldung = "";
            return;
        }

        Melden(WarnStufe.Fehler, string.Format(T.MailFehler, D.Mail));
    }
    private void BeiGeste()
    {
        if (EntwicklermodusSchalten is null)
        {
            return;
        }

        // Focus is requested even when the switch throws, so the root keeps receiving keys
        // afterwards.
        _fokusNachSchalten = true;
        try
        {
            var rueckseite = EntwicklermodusSchalten();

            // An empty result, or one equal to the current text, changes nothing and shows no
            // notice.
            if (!string.IsNullOrEmpty(rueckseite) && rueckseite != _diagnosetext)
            {
                _diagnosetext = rueckseite;
                Melden(WarnStufe.Hinweis, T.ModusGewechselt);
            }
        }
        // Die Aufruf-Vertragseinhaltung kann unabhängig von der Gabe fehlschlagen,
        // die der Baustein voraussetzt; die Ansicht blendet sie ein.
        catch (Exception ausnahme)
        {
            Melden(WarnStufe.Fehler, ausnahme.Message);
        }

        // StateHasChanged is needed because this path can run from the outside trigger, where no
        // event handler re-renders on its own.
        StateHasChanged();
    }

    private void Melden(WarnStufe stufe, string text)
    {
        _meldungStufe = stufe;
        // A null exception message becomes an empty text, which hides the banner.
        _meldung = text ?? "";
    }

    /// <summary>
    /// Closing always reports false; no other value is ever sent.
    /// </summary>
    private async Task Schliessen()
        => await Geschlossen.InvokeAsync(false);

    /// <summary>
    /// Die Geste ist Strg+Umschalt+F12 ohne Alt.
    /// </summary>
    internal static bool IstGeste(KeyboardEventArgs? e)
        => e is not null && e.Code == "F12" && e.CtrlKey && e.ShiftKey && !e.AltKey;

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        // The gesture is checked before Escape and returns in every case, so it never closes the
        // dialog.
        if (IstGeste(e))
        {
            // The key gesture only forwards to GesteAusgeloest; the mode switch itself arrives
            // through Anstoss.
            if (GesteAusgeloest is null)
            {
                return;
            }

            try
            {
                GesteAusgeloest();
            }
            // Die Aufruf-Vertragseinhaltung kann unabhängig von der Gabe fehlschlagen,
            // die der Baustein voraussetzt; die Ansicht blendet sie ein.
            catch (Exception ausnahme)
            {
                Melden(WarnStufe.Fehler, ausnahme.Message);
            }

            return;
        }

        if (e.Key == "Escape")
        {
            await Schliessen();
        }
    }
}
