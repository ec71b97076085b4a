using System.Globalization;
using System.Threading;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using EPOS.UI.Seiten.Assistent;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>
/// Kopiert das Projekt mit anderem Namen.
/// </summary>
public class ProjektKopieDialog : ComponentBase, IDisposable
{  
    #region Dialog-Parameter

    /// <summary>
    /// Projekt, das beim Öffnen vorgewählt ist (0 = keines).
    /// </summary>
    [Parameter]
    public int AktivesProjekt { get; set; }

    /// <summary>
    /// Liest Beschreibung, Kunde und Bearbeiter eines Projektes nach Namen.
    /// </summary>
    [Parameter]
    public Func<string, ProjektKopfDaten?>? Quellfelder { get; set; }

    /// <summary>
    /// Vorabprüfung von Quelle und neuem Namen; Quelle ist der Name, den die Markierung trägt.
    /// </summary>
    [Parameter]
    public Func<string, string, DuplizierBefund>? Pruefen { get; set; }

    /// <summary>
    /// Kopiert das Projekt unter dem neuen Namen; eine Rückgabe kleiner 1 heißt gescheitert.
    /// </summary>
    [Parameter]
    public Func<string, string, IProgress<KopierStand>, CancellationToken, Task<int>>? Duplizieren { get; set; }

    /// <summary>
    /// Schreibt Beschreibung, Kunde und Bearbeiter zur Kopie; die Rückgabe meldet den Befund.
    /// Bleibt der Haken leer, überspringt der Dialog den Schritt.
    /// </summary>
    [Parameter]
    public Func<string, string, string, string, VerwaltungsfelderErgebnis>? Verwaltungsfelder { get; set; }

    /// <summary>
    /// Wird beim Schließen der Befund abgelegt (true = OK).
    /// </summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Kopierbetrieb läuft.
    /// </summary>
    public bool Laeuft => _laeuft;

    /// <summary>
    /// Name des markierten Quellprojekts.
    /// </summary>
    public string Quelle => _quelle;

    #endregion
    #region Texte

    /// <summary>
    /// Beschriftung der Projektauswahl.
    /// </summary>
    [Parameter]
    public string LabelAuswahl { get; set; } = "Projektauswahl:";

    /// <summary>
    /// Zeilen der Projektliste; bleibt die Liste leer, kommt die Meldung <see cref="LeerText"/>.
    /// </summary>
    [Parameter] public IReadOnlyList<ProjektKopfZeile> Zeilen { get; set; } = Array.Empty<ProjektKopfZeile>();

    /// <summary>Wie lange der Dialog nach vollem Balken offen bleibt, bevor er schließt
    /// (ms).</summary>
    [Parameter]
    public int FertigAnzeigeMs { get; set; } = 1000;

    /// <summary>
    /// Titel im Kopf.
    /// </summary>
    [Parameter]
    public string TitelText { get; set; } = "Projekt Speichern unter";

    /// <summary>
    /// Beschriftung der Namenseingabe.
    /// </summary>
    [Parameter]
    public string LabelNeuerName { get; set; } = "Neuer Projektname:";

    /// <summary>
    /// Beschriftung des Beschreibungsfelds.
    /// </summary>
    [Parameter]
    public string LabelBeschreibung { get; set; } = "Beschreibung:";

    /// <summary>
    /// Beschriftung des Kundenfelds.
    /// </summary>
    [Parameter]
    public string LabelKunde { get; set; } = "Kunde:";

    /// <summary>
    /// Beschriftung der Bearbeiterfelds.
    /// </summary>
    [Parameter]
    public string LabelBearbeiter { get; set; } = "Bearbeiter:";

    /// <summary>
    /// Beschriftung der OK-Taste.
    /// </summary>
    [Parameter]
    public string OkText { get; set; } = "OK";

    /// <summary>
    /// Beschriftung der Abbrechen-Taste.
    /// </summary>
    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>
    /// Meldung bei leerem Namen.
    /// </summary>
    [Parameter]
    public string MeldungNameLeer { get; set; } = "Bitte einen neuen Projektnamen eingeben.";

    /// <summary>
    /// Meldung, wenn der Name schon belegt ist.
    /// </summary>
    [Parameter]
    public string MeldungNameBelegt { get; set; } = "Projektname bereits vorhanden!";

    /// <summary>
    /// Meldung, wenn das Quellprojekt der Prüfung unbekannt ist
    /// ({0} ist der Name der Markierung).
    /// </summary>
    [Parameter]
    public string MeldungQuelleFehlt { get; set; } = "Quellprojekt '{0}' wurde nicht gefunden.";

    /// <summary>
    /// Meldung, wenn das Kopieren scheitert ({0} ist die Fehlermeldung).
    /// </summary>
    [Parameter]
    public string MeldungFehler { get; set; } = "Fehler beim Speichern unter: {0}";

    /// <summary>
    /// Meldung, wenn die Kopie nachher nicht gefunden wird. {0} = Name der Kopie.
    /// </summary>
    [Parameter]
    public string MeldungKopieFehlt { get; set; } = "Die Kopie '{0}' wurde nicht gefunden. Beschreibung, Kunde und Bearbeiter wurden nicht übernommen.";

    /// <summary>
    /// Meldung, wenn die Stammfelder der Kopie nicht gespeichert werden konnten (ohne Grund).
    /// </summary>
    [Parameter]
    public string MeldungFelderNicht { get; set; } = "Beschreibung, Kunde und Bearbeiter konnten nicht gespeichert werden. Die Projektkopie selbst ist angelegt.";

    /// <summary>
    /// Meldung, wenn das Schreiben der Stammfelder mit Fehler scheitert ({0} = Fehlertext).
    /// </summary>
    [Parameter]
    public string MeldungFelderFehler { get; set; } = "Beschreibung, Kunde und Bearbeiter konnten nicht gespeichert werden: {0}\nDie Projektkopie selbst ist angelegt.";

    /// <summary>
    /// Fortschrittstext je Tabelle, {0} = Nummer, {1} = Gesamt, {2} = Bezeichnung.
    /// </summary>
    [Parameter]
    public string FortschrittFormat { get; set; } = "Kopiere Tabelle {0}/{1}: {2}";

    /// <summary>
    /// Fortschrittstext beim Fertigstellen der Kopie.
    /// </summary>
    [Parameter]
    public string FortschrittFertigstellen { get; set; } = "Fertigstellen ...";

    /// <summary>
    /// Fortschrittstext, wenn die Kopie fertig ist (der Balken steht dann voll).
    /// </summary>
    [Parameter]
    public string FortschrittFertig { get; set; } = "Fertig";

    /// <summary>
    /// Anzahl über der Projektliste, {0} = gezeigt, {1} = gesamt.
    /// </summary>
    [Parameter]
    public string AnzahlFormat { get; set; } = "{0} von {1} Projekten";

    /// <summary>
    /// Spaltenkopf der Projektliste.
    /// </summary>
    [Parameter]
    public string SpalteName { get; set; } = "Projektname";

    /// <summary>
    /// Spaltenkopf der Projektliste.
    /// </summary>
    [Parameter]
    public string SpalteKunde { get; set; } = "Kunde";

    /// <summary>
    /// Spaltenkopf der Projektliste.
    /// </summary>
    [Parameter]
    public string SpalteGeaendert { get; set; } = "Geändert";

    /// <summary>
    /// Spaltenkopf der Projektliste.
    /// </summary>
    [Parameter]
    public string SpalteArt { get; set; } = "Art";

    /// <summary>
    /// Anzeigetext der Art Stamm.
    /// </summary>
    [Parameter]
    public string ArtStammText { get; set; } = "Stamm";

    /// <summary>
    /// Anzeigetext der Art Variante.
    /// </summary>
    [Parameter]
    public string ArtVarianteText { get; set; } = "Variante";

    /// <summary>
    /// Zeilentooltip der Variante, {0} = Name des Stammes.
    /// </summary>
    [Parameter]
    public string VarianteVonFormat { get; set; } = "Variante von {0}";

    /// <summary>
    /// Beschriftung der Suchzeile.
    /// </summary>
    [Parameter]
    public string SucheText { get; set; } = "Suchen:";

    /// <summary>
    /// Beschriftung der Kurzwahl-Spaltenkopf.
    /// </summary>
    [Parameter]
    public string WahlText { get; set; } = "Wahl";

    /// <summary>
    /// Meldung bei leerer Projektliste.
    /// </summary>
    [Parameter]
    public string LeerText { get; set; } = "Es ist noch kein Projekt angelegt.";

    /// <summary>
    /// Hilfeschlüssel — "" ohne Info-Schaltfläche.
    /// </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "";

    #endregion
    #region Zustand

    /// <summary>
    /// Suchtext der Listenfilterung.
    /// </summary>
    private string _suche = "";

    /// <summary>
    /// Id des markierten Quellprojekts (0 = keines).
    /// </summary>
    private int _markiert;

    /// <summary>
    /// Name des markierten Quellprojekts.
    /// </summary>
    private string _quelle = "";

    /// <summary>
    /// Neuer Projektname.
    /// </summary>
    private string _neuerName = "";

    /// <summary>
    /// Die drei Stammfelder — vom Quellprojekt eingelesen, der Kopie mitgegeben.
    /// </summary>
    private string _beschreibung = "";
    private string _kunde = "";
    private string _bearbeiter = "";

    /// <summary>
    /// Kopierbetrieb läuft / ist fertig.
    /// </summary>
    private bool _laeuft;
    private bool _fertig;

    /// <summary>
    /// Fortschrittbalken: Anteil 0..1 (null = unbestimmt), Unterschrift.
    /// </summary>
    private double? _anteil;
    private string _fortschrittText = "";

    /// <summary>
    /// Abbruchmarke des laufenden Kopierens.
    /// </summary>
    private CancellationTokenSource? _abbruch;

    /// <summary>
    /// Die Meldung unter dem Raster.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    /// <summary>
    /// KI-Maskenanmeldung des Dialogs.
    /// </summary>
    private KiMaskenanmeldung _kiMaske = null!;

    /// <summary>
    /// Die Feldsätze der Kopieranmeldung, einmal angelegt.
    /// </summary>
    private ProjektKopieKiSicht? _kiSicht;

    #endregion
    #region Initialisierung

    /// <summary>
    /// The registration is created before the preselection, because the view's getters read
    /// _markiert and the fields it sets.
    /// </summary>
    protected override void OnInitialized()
    {
        // Erst anmelden, dann das aktive Projekt vorwählen.
        _kiMaske = KiMaskenanmeldung.Fuer<ProjektKopieKiSicht>(
            "Form_ProjektSpeichernUnter",
            () => KiSicht(),
            KiHaken());
        AktivesVorwaehlen();
    }

    /// <summary>
    /// Das aktive Projekt als Quelle: in der Liste markiert und seine Stammfelder geladen.
    /// </summary>
    private void AktivesVorwaehlen()
    {
        // 0 or below means no preselection. If the id is not in Zeilen, nothing is marked and the
        // fields stay empty.
        if (AktivesProjekt <= 0)
        {
            return;
        }

        foreach (ProjektKopfZeile z in Zeilen)
        {
            if (z.Id == AktivesProjekt)
            {
                BeiMarkierung(z);
                return;
            }
        }
    }

    /// <summary>
    /// Die Sicht der Kopieranmeldung auf diesen Dialog — einmal angelegt, die Getter lesen
    /// bei jedem Aufruf den aktuellen Zustand (Zeilen, _markiert, _neuerName).
    /// </summary>
    private ProjektKopieKiSicht KiSicht() => _kiSicht ??= new ProjektKopieKiSicht
    {
        QuelleLesen = () => _markiert > 0 ? _markiert : null,
        QuelleSetzen = KiQuelle,
        QuelleEintraege = () => KiMaskenanmeldung.Eintraege<ProjektKopfZeile>(
            Zeilen, z => z.Id, z => z.Name),
        NameLesen = () => _neuerName,
        NameSetzen = w => { _neuerName = w ?? ""; _meldung = ""; },
        BeschreibungLesen = () => _beschreibung,
        BeschreibungSetzen = w => _beschreibung = w ?? "",
        KundeLesen = () => _kunde,
        KundeSetzen = w => _kunde = w ?? "",
        BearbeiterLesen = () => _bearbeiter,
        BearbeiterSetzen = w => _bearbeiter = w ?? ""
    };

    /// <summary>
    /// Das aufgerufene Quellprojekt als Markierung übernehmen.
    /// </summary>
    private void KiQuelle(int? id)
    {
        // Null leaves the current marking as it is. An id that is not in Zeilen is ignored the
        // same way.
        if (id is null)
        {
            // Leer = noch keine Quelle gewählt.
            return;
        }

        foreach (ProjektKopfZeile z in Zeilen)
        {
            if (z.Id == id.Value)
            {
                BeiMarkierung(z);
                return;
            }
        }
    }

    /// <summary>Der Haken der Anmeldung: frischt die Anzeige auf und prüft den neuen Namen.</summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = KiPruefung
    };

    private string KiPruefung()
    {
        // The name is trimmed as in Starten, so a name made only of blanks counts as empty.
        string neu = (_neuerName ?? "").Trim();
        if (neu.Length == 0)
        {
            return MeldungNameLeer;
        }

        if (Pruefen is null)
        {
            return "";
        }

        // This uses the same mapping as Starten, but for the registration's check. An empty string
        // means no objection, including when no check delegate is set.
        return Pruefen(_quelle, neu) switch
        {
            DuplizierBefund.NamenLeer => MeldungNameLeer,
            DuplizierBefund.QuelleFehlt => string.Format(CultureInfo.CurrentCulture, MeldungQuelleFehlt, _quelle),
            DuplizierBefund.ZielExistiert => MeldungNameBelegt,
            _ => ""
        };
    }

    /// <summary>
    /// Die Anmeldung aufheben, wenn der Dialog schließt.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
        Abbrechen();
        _abbruch?.Dispose();
    }
    #endregion

    #region Darstellung

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-projektkopie");
        builder.AddAttribute(2, "tabindex", "-1");
        // Keys are handled on the outer div, whose tabindex -1 lets it take focus. Escape is
        // ignored while a copy runs.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

        // Kopf mit Titel, Info und Schließkreuz
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-dialog-kopf");
        builder.OpenElement(6, "h1");
        builder.AddAttribute(7, "class", "epos-dialog-titel");
        builder.AddContent(8, TitelText);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(HilfeSchluessel))
        {
            builder.OpenComponent<InfoKnopf>(9);
            builder.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
        }
        // The close cross is hidden while copying, so the dialog cannot close through it in the
        // middle of a run. Cancelling goes through the progress bar or the bar's Abbrechen.
        if (!_laeuft)
        {
            builder.OpenComponent<Schliesskreuz>(11);
            builder.AddComponentParameter(12, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "epos-projektkopie-raster");

        // Quellprojekt
        builder.OpenElement(16, "section");
        builder.AddAttribute(17, "class", "epos-projektkopie-quelle");
        builder.OpenComponent<Gruppenkopf>(18);
        builder.AddComponentParameter(19, "Titel", LabelAuswahl);
        builder.CloseComponent();
        builder.OpenComponent<ProjektListe>(21);
        builder.AddComponentParameter(22, "Zeilen", Zeilen);
        builder.AddComponentParameter(23, "Suche", _suche);
        // The search text is only stored here. Filtering is left to the list.
        builder.AddComponentParameter(24, "SucheChanged", EventCallback.Factory.Create<string>(this, s => { _suche = s; }));
        builder.AddComponentParameter(25, "Markiert", _markiert);
        builder.AddComponentParameter(26, "MarkiertChanged", EventCallback.Factory.Create<ProjektKopfZeile>(this, BeiMarkierung));
        builder.AddComponentParameter(27, "Gewaehlt", EventCallback.Factory.Create<ProjektKopfZeile>(this, BeiDoppelklick));
        // The marked row is passed on to be shown at the top of the list.
        builder.AddComponentParameter(28, "MarkierteOben", true);
        builder.AddComponentParameter(29, "AnzahlFormat", AnzahlFormat);
        builder.AddComponentParameter(30, "SpalteName", SpalteName);
        builder.AddComponentParameter(31, "SpalteKunde", SpalteKunde);
        builder.AddComponentParameter(32, "SpalteGeaendert", SpalteGeaendert);
        builder.AddComponentParameter(33, "SpalteArt", SpalteArt);
        builder.AddComponentParameter(34, "ArtStammText", ArtStammText);
        builder.AddComponentParameter(35, "ArtVarianteText", ArtVarianteText);
        builder.AddComponentParameter(36, "VarianteVonFormat", VarianteVonFormat);
        builder.AddComponentParameter(37, "SucheText", SucheText);
        builder.AddComponentParameter(38, "WahlText", WahlText);
        builder.AddComponentParameter(39, "LeerText", LeerText);
        builder.CloseComponent();
        builder.CloseElement();

        // Name und Stammfelder der Kopie
        builder.OpenElement(41, "section");
        builder.AddAttribute(42, "class", "epos-projektkopie-felder");
        builder.OpenComponent<Formularraster>(43);
        builder.AddComponentParameter(44, "Einspaltig", true);
        builder.AddAttribute(45, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Textfeld>(46);
            inhalt.AddComponentParameter(47, "Bezeichnung", LabelNeuerName);
            inhalt.AddComponentParameter(48, "Wert", _neuerName);
            // Editing the name clears the current message, so a warning about the old name does
            // not stay next to a new one.
            inhalt.AddComponentParameter(49, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _neuerName = w; _meldung = ""; }));
            // All four fields are read-only while copying, so the values passed to the copy cannot
            // change midway.
            inhalt.AddComponentParameter(50, "NurLesen", _laeuft);
            inhalt.CloseComponent();

            inhalt.OpenComponent<Textfeld>(52);
            inhalt.AddComponentParameter(53, "Bezeichnung", LabelBeschreibung);
            inhalt.AddComponentParameter(54, "Wert", _beschreibung);
            inhalt.AddComponentParameter(55, "Mehrzeilig", true);
            inhalt.AddComponentParameter(56, "Zeilen", 4);
            inhalt.AddComponentParameter(57, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _beschreibung = w; }));
            inhalt.AddComponentParameter(58, "NurLesen", _laeuft);
            inhalt.CloseComponent();

            inhalt.OpenComponent<Textfeld>(60);
            inhalt.AddComponentParameter(61, "Bezeichnung", LabelKunde);
            inhalt.AddComponentParameter(62, "Wert", _kunde);
            inhalt.AddComponentParameter(63, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _kunde = w; }));
            inhalt.AddComponentParameter(64, "NurLesen", _laeuft);
            inhalt.CloseComponent();

            inhalt.OpenComponent<Textfeld>(66);
            inhalt.AddComponentParameter(67, "Bezeichnung", LabelBearbeiter);
            inhalt.AddComponentParameter(68, "Wert", _bearbeiter);
            inhalt.AddComponentParameter(69, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _bearbeiter = w; }));
            inhalt.AddComponentParameter(70, "NurLesen", _laeuft);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The banner only appears when there is text. An empty _meldung hides it whatever the
        // level.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(71);
            builder.AddComponentParameter(72, "Stufe", _meldungStufe);
            builder.AddComponentParameter(73, "Text", _meldung);
            builder.CloseComponent();
        }

        // The progress display stays visible after finishing (_fertig) until the dialog closes,
        // not only while running.
        if (_laeuft || _fertig)
        {
            builder.OpenComponent<Fortschritt>(74);
            builder.AddComponentParameter(75, "Anteil", _anteil);
            builder.AddComponentParameter(76, "Text", _fortschrittText);
            builder.AddComponentParameter(77, "AbbrechenText", AbbrechenText);
            // A null callback once finished removes the cancel action from the progress display.
            // The dialog is about to close and there is nothing left to cancel.
            builder.AddComponentParameter(78, "Abbrechen", _fertig ? (EventCallback?)null : EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }

        builder.OpenComponent<SpeichernLeiste>(79);
        builder.AddComponentParameter(80, "OkText", OkText);
        builder.AddComponentParameter(81, "AbbrechenText", AbbrechenText);
        // OK is blocked only during a run. After a failure it is available again.
        builder.AddComponentParameter(82, "OkErlaubt", !_laeuft);
        builder.AddComponentParameter(83, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    #endregion

    #region Aktionen

    /// <summary>
    /// Doppelklick in der Liste markiert die Zeile.
    /// </summary>
    private void BeiDoppelklick(ProjektKopfZeile z) => BeiMarkierung(z);

    /// <summary>Die Markierung (<paramref name="z"/>) übernehmen: Quelle setzen und die drei
    /// Stammfelder nach ihr füllen.</summary>
    private void BeiMarkierung(ProjektKopfZeile? z)
    {
        // A null row clears the marking and the source name. The three fields keep their values,
        // because loading returns early for an empty source.
        _markiert = z?.Id ?? 0;
        _quelle = z?.Name ?? "";
        QuellfelderLaden();
    }

    /// <summary>
    /// Die Stammfelder zur Quelle einlesen.
    /// </summary>
    private void QuellfelderLaden()
    {
        if (string.IsNullOrEmpty(_quelle) || Quellfelder is null)
        {
            return;
        }

        ProjektKopfDaten? k = Quellfelder(_quelle);
        // If the source is unknown to the lookup, whatever the user typed stays in place rather
        // than being blanked.
        if (k is null)
        {
            return;
        }

        // Null values from the lookup become "", so the fields and the later write never see null.
        _beschreibung = k.Beschreibung ?? "";
        _kunde = k.Kunde ?? "";
        _bearbeiter = k.Bearbeiter ?? "";
    }

    /// <summary>
    /// Ergebnis der Speichern-Leiste: Abbrechen bricht ein laufendes Kopieren ab und schließt,
    /// OK startet das Kopieren.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Once finished, the pending close with true is left to run alone.
        if (_fertig)
        {
            return;
        }

        // Before that, cancel signals the running copy first and then closes with false. If nothing is
        // running, Abbrechen does nothing.
        if (!ok)
        {
            Abbrechen();
            await Geschlossen.InvokeAsync(false);
            return;
        }

        // This guards against a second start while a copy is running. The OK button is also
        // disabled then, but the call may still arrive.
        if (_laeuft)
        {
            return;
        }

        await Starten();
    }

    /// <summary>
    /// Kopieren starten: Namen prüfen, kopieren, Stammfelder schreiben und den Dialog schließen.
    /// </summary>
    private async Task Starten()
    {
        // Leading and trailing blanks are removed. Both the check and the copy get the trimmed
        // name.
        string neu = (_neuerName ?? "").Trim();
        if (string.IsNullOrWhiteSpace(neu))
        {
            Melden(MeldungNameLeer);
            return;
        }

        if (Pruefen is not null)
        {
            // Results not listed here count as passed and let the copy start. The checks run
            // against the trimmed name.
            switch (Pruefen(_quelle, neu))
            {
                case DuplizierBefund.NamenLeer:
                    Melden(MeldungNameLeer);
                    return;
                case DuplizierBefund.QuelleFehlt:
                    Melden(string.Format(MeldungQuelleFehlt, _quelle));
                    return;
                case DuplizierBefund.ZielExistiert:
                    Melden(MeldungNameBelegt);
                    return;
            }
        }

        // Without a copy delegate, OK does nothing and shows no message.
        if (Duplizieren is null)
        {
            return;
        }

        // The message and progress are reset before the run, so old warnings and an old bar do not
        // show during the new copy.
        _meldung = "";
        _laeuft = true;
        _fertig = false;
        _anteil = null;
        _fortschrittText = "";
        // Every start gets a new source, so a cancel from an earlier run does not affect the new
        // one. Abbrechen acts on whichever source was created last.
        _abbruch?.Dispose();
        _abbruch = new CancellationTokenSource();

        // The handler is built here, inside the component's event, so progress reports come back
        // on the renderer's context and can call StateHasChanged directly. With Gesamt 0 the bar
        // stays indeterminate (null). Otherwise Aktuell is capped at Gesamt, so the share never
        // exceeds 1: Aktuell 3 of Gesamt 12 gives 0.25, and Aktuell 14 of 12 gives 1.0.
        var stand = new Progress<KopierStand>(stand =>
        {
            // Der Balken füllt sich je gemeldeter Tabelle.
            _anteil = stand.Gesamt > 0 ? Math.Min(stand.Aktuell, stand.Gesamt) / (double)stand.Gesamt : null;
            // The text names the table now being copied, one past the finished count: Aktuell 3 of
            // 12 shows "Kopiere Tabelle 4/12". Once Aktuell reaches Gesamt, or Gesamt is 0, it
            // shows the finishing text instead.
            _fortschrittText = stand.Gesamt > 0 && stand.Aktuell < stand.Gesamt
                ? string.Format(FortschrittFormat, stand.Aktuell + 1, stand.Gesamt, stand.Tabelle)
                : FortschrittFertigstellen;
            StateHasChanged();
        });

        int tab;
        try
        {
            tab = await Duplizieren(_quelle, neu, stand, _abbruch.Token);
        }
        catch (Exception e)
        {
            // Any exception from copying, whatever its kind, ends the run with its message shown
            // at error level. The dialog stays open; the close callback is not invoked.
            _laeuft = false;
            Melden(string.Format(MeldungFehler, e.Message), WarnStufe.Fehler);
            return;
        }

        // A result below 1 counts as failed. This branch sets no message of its own. The dialog
        // stays open and editable, so the user can try again.
        if (tab <= 0)
        {
            _laeuft = false;
            _fertig = false;
            return;
        }

        // Die Stammfelder zur Kopie schreiben; scheitert das, kommt eine Meldung —
        // die Kopie selbst ist da.
        if (Verwaltungsfelder is not null)
        {
            // This step only runs after a successful copy. Its outcome only sets a message; the
            // dialog still goes on to the full bar and closes with true. Null fields are passed as
            // "".
            VerwaltungsfelderErgebnis z = Verwaltungsfelder(neu, _beschreibung ?? "", _kunde ?? "", _bearbeiter ?? "");
            // Results not listed here leave the current message unchanged, which is empty after
            // the reset before copying.
            switch (z.Befund)
            {
                case VerwaltungsfelderBefund.ZielFehlt:
                    Melden(string.Format(MeldungKopieFehlt, neu));
                    break;
                case VerwaltungsfelderBefund.NichtAufschlagbar:
                    Melden(MeldungFelderNicht);
                    break;
                case VerwaltungsfelderBefund.SchreibenFehlgeschlagen:
                    Melden(string.Format(MeldungFelderFehler, z.Fehlertext), WarnStufe.Fehler);
                    break;
            }
        }

        // The finished state is set and rendered before the delay, so the full bar and the
        // finishing text are visible while the dialog waits.
        _laeuft = false;
        _fertig = true;
        _anteil = 1;
        _fortschrittText = FortschrittFertig;
        StateHasChanged();

        // Den vollen Balken kurz stehen lassen, dann schließt der Dialog.
        if (FertigAnzeigeMs > 0)
        {
            // With FertigAnzeigeMs 0 or below, the dialog closes at once. Example: 1000 keeps the
            // full bar on screen for one second.
            await Task.Delay(FertigAnzeigeMs);
        }

        // Only this path closes with true. Failures return earlier and leave the dialog open.
        await Geschlossen.InvokeAsync(true);
    }

    /// <summary>
    /// Den laufenden Kopierauftrag über die Abbruchmarke beenden.
    /// </summary>
    private void Abbrechen()
    {
        try
        {
            // Exceptions thrown by Cancel, for example from callbacks registered on the token, are
            // swallowed so that closing still goes ahead.
            _abbruch?.Cancel();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Meldung unter dem Raster setzen.
    /// </summary>
    private void Melden(string text, WarnStufe stufe = WarnStufe.Warnung)
    {
        _meldung = text;
        _meldungStufe = stufe;
    }

    /// <summary>
    /// Escape bricht ab.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        _laeuft ? Task.CompletedTask : (e.Key == "Escape" ? BeiErgebnis(false) : Task.CompletedTask);

    #endregion
}
