/*
 * Runs one load-curve import by handing the Einlesen delegate three callbacks and rendering one
 * overlay dialog per question stage. Starten marks the run as busy, awaits Einlesen, and clears
 * the busy mark afterwards. Each callback stores its inputs in that stage's fields, sets the
 * stage's open flag, re-renders and awaits a fresh TaskCompletionSource. The matching dialog's
 * Geschlossen handler clears the flag and completes that source, which resumes the import code.
 * The stages share no fields, so each one can be asked again independently.
 */
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dialoge.Strom;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SpeicherEngine;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Fragt beim Einlesen von Ganglinien stufenweise nach: zuerst die
/// Optionen, dann das Prüfprotokoll, dann die Namenskonflikte — jede Stufe als
/// eigener Dialog. Die mitgereichten Rückrufe warten, bis der jeweilige Dialog
/// die Antwort über ein <see cref="TaskCompletionSource{TResult}"/> zurückmeldet.
/// </summary>
public class GanglinienImportLauf : ComponentBase
{
    /// <summary>
    /// Written only by LaufSetzen and read through Laeuft.
    /// </summary>
    private bool _laeuft;

    private bool _optionenOffen;
    private string _optionenPfad = "";
    private GanglinienVorschau? _optionenErkennung;
    /// <summary>
    /// Replaced on every OptionenFragen call, so it only ever refers to the most recent question.
    /// </summary>
    private TaskCompletionSource<GanglinienImportOptionen>? _optionenWartet;

    private bool _protokollOffen;
    private IReadOnlyList<PruefMeldung>? _protokollMeldungen;
    private bool _protokollMoeglich;
    private bool _protokollBestaetigen;
    private TaskCompletionSource<bool>? _protokollWartet;

    private bool _konflikteOffen;
    private IReadOnlyList<ImportPruefung>? _konfliktPruefungen;
    private IReadOnlyCollection<string>? _konfliktNamen;
    private TaskCompletionSource<List<KonfliktEntscheidung>>? _konflikteWartet;

    /// <summary>
    /// All three overlays are always emitted with fixed sequence numbers, so Blazor's diffing can
    /// match them between renders. Only their Offen parameter and their inner dialog change.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(0);
        builder.AddComponentParameter(1, "Offen", _optionenOffen);
        builder.AddComponentParameter(2, "Titel", "");
        builder.AddComponentParameter(3, "Schliessbar", false);
        builder.AddAttribute(4, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // The dialog exists in the tree only while its stage is open, so each new question
            // gets a new dialog instance instead of keeping the state of an earlier one.
            if (_optionenOffen)
            {
                inhalt.OpenComponent<GanglinieImportOptionenDialog>(5);
                inhalt.AddComponentParameter(6, "Pfad", _optionenPfad);
                inhalt.AddComponentParameter(7, "Erkennung", _optionenErkennung);
                // Passes the Vorschau delegate through unchanged, so the dialog may receive null.
                inhalt.AddComponentParameter(8, "Vorschau", Vorschau);
                inhalt.AddComponentParameter(9, "Geschlossen",
                    EventCallback.Factory.Create<GanglinienImportOptionen>(this, OptionenFertig));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(11);
        builder.AddComponentParameter(12, "Offen", _protokollOffen);
        builder.AddComponentParameter(13, "Titel", "");
        builder.AddComponentParameter(14, "Schliessbar", false);
        builder.AddAttribute(15, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_protokollOffen)
            {
                inhalt.OpenComponent<GanglinieProtokollDialog>(16);
                inhalt.AddComponentParameter(17, "Meldungen", _protokollMeldungen);
                inhalt.AddComponentParameter(18, "ImportMoeglich", _protokollMoeglich);
                inhalt.AddComponentParameter(19, "BestaetigungNoetig", _protokollBestaetigen);
                inhalt.AddComponentParameter(20, "Geschlossen",
                    EventCallback.Factory.Create<bool>(this, ProtokollFertig));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(22);
        builder.AddComponentParameter(23, "Offen", _konflikteOffen);
        builder.AddComponentParameter(24, "Titel", "");
        builder.AddComponentParameter(25, "Schliessbar", false);
        builder.AddAttribute(26, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_konflikteOffen)
            {
                inhalt.OpenComponent<ImportKonflikteDialog>(27);
                inhalt.AddComponentParameter(28, "Pruefungen", _konfliktPruefungen);
                inhalt.AddComponentParameter(29, "VergebeneNamen", _konfliktNamen);
                inhalt.AddComponentParameter(30, "Geschlossen",
                    EventCallback.Factory.Create<List<KonfliktEntscheidung>>(this, KonflikteFertig));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Receives the path, the raster and the stage callbacks. Starten returns null when this is not
    /// set.
    /// </summary>
    [Parameter] public Func<string, GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>? Einlesen { get; set; }

    [Parameter] public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>? Vorschau { get; set; }

    /// <summary>Meldet, dass ein Import läuft oder nicht.</summary>
    [Parameter] public EventCallback<bool> LaeuftChanged { get; set; }

    public bool Laeuft => _laeuft;

    /// <summary>Ob gerade ein Import auf eine Antwort wartet.</summary>
    public bool EtwasOffen => _optionenOffen || _protokollOffen || _konflikteOffen;

    /// <summary>Ob es überhaupt etwas gibt, das einspielen könnte.</summary>
    public bool Bereit => Einlesen is not null;

    /// <summary>Liest einen bereits gewählten Pfad mit bereits gewähltem Raster ein. Ist der
    /// Import zu Ende, liefert er das Ergebnis, sonst (kein Pfad oder kein Einlesen
    /// vorgesehen) <c>null</c>.</summary>
    public async Task<GanglinienImportErgebnis?> Starten(string pfad, GanglinienRaster raster)
    {
        // An empty path or a missing Einlesen returns null before the busy flag is touched, so
        // LaeuftChanged is not raised.
        if (string.IsNullOrEmpty(pfad) || Einlesen is null)
            return null;

        // The finally block resets the busy flag even when Einlesen throws. The exception itself
        // still reaches the caller of Starten.
        await LaufSetzen(true);
        try
        {
            return await Einlesen(pfad, raster, new GanglinienImportRueckrufe
            {
                Optionen = OptionenFragen,
                Protokoll = ProtokollFragen,
                Konflikte = KonflikteFragen,
            });
        }
        finally
        {
            await LaufSetzen(false);
        }
    }

    /// <summary>
    /// Sets the field first, then notifies the parent, then re-renders. This way the parent and
    /// this component both see the new value.
    /// </summary>
    private async Task LaufSetzen(bool laeuft)
    {
        _laeuft = laeuft;
        if (LaeuftChanged.HasDelegate)
            await LaeuftChanged.InvokeAsync(laeuft);
        // InvokeAsync dispatches onto the renderer's context, so this also works when the import
        // continues on another thread.
        await InvokeAsync(StateHasChanged);
    }

    private async Task<GanglinienImportOptionen> OptionenFragen(string pfad, GanglinienVorschau vorschau)
    {
        _optionenPfad = pfad;
        _optionenErkennung = vorschau;
        _optionenOffen = true;
        // The fields and the completion source are set before the render, so the rendered dialog
        // sees them. The returned task stays pending until the user closes the dialog. With
        // default options, TrySetResult can run the awaiting import code synchronously inside
        // OptionenFertig.
        _optionenWartet = new TaskCompletionSource<GanglinienImportOptionen>();
        await InvokeAsync(StateHasChanged);
        return await _optionenWartet.Task;
    }

    private void OptionenFertig(GanglinienImportOptionen optionen)
    {
        // Because the callback is created with this component as receiver, Blazor re-renders after
        // the handler and the closed overlay disappears.
        _optionenOffen = false;
        // TrySetResult ignores a second completion, and ?. skips the call when no question was
        // ever asked.
        _optionenWartet?.TrySetResult(optionen);
    }

    private async Task<bool> ProtokollFragen(IList<PruefMeldung> meldungen, bool moeglich, bool bestaetigen)
    {
        // Keeps the caller's object when it already is an IReadOnlyList, such as a List or an
        // array; otherwise it copies it with ToList.
        _protokollMeldungen = meldungen as IReadOnlyList<PruefMeldung> ?? meldungen.ToList();
        _protokollMoeglich = moeglich;
        _protokollBestaetigen = bestaetigen;
        _protokollOffen = true;
        _protokollWartet = new TaskCompletionSource<bool>();
        await InvokeAsync(StateHasChanged);
        return await _protokollWartet.Task;
    }

    private void ProtokollFertig(bool weiter)
    {
        _protokollOffen = false;
        _protokollWartet?.TrySetResult(weiter);
    }

    private async Task<List<KonfliktEntscheidung>> KonflikteFragen(List<ImportPruefung> pruefungen, HashSet<string> namen)
    {
        // Stores the caller's list and set by reference. Changes the caller makes later are
        // visible to the dialog.
        _konfliktPruefungen = pruefungen;
        _konfliktNamen = namen;
        _konflikteOffen = true;
        _konflikteWartet = new TaskCompletionSource<List<KonfliktEntscheidung>>();
        await InvokeAsync(StateHasChanged);
        return await _konflikteWartet.Task;
    }

    private void KonflikteFertig(List<KonfliktEntscheidung> entscheidungen)
    {
        _konflikteOffen = false;
        // Same pattern as OptionenFertig: first the flag, then the result that resumes the import.
        _konflikteWartet?.TrySetResult(entscheidungen);
    }

    /// <summary>Meldet, ob dieser Import Anlass zum Warnen gibt, und wie laut. Ein Import,
    /// der gar nicht zustande kam, gilt als Fehler.</summary>
    public static WarnStufe StufeZu(GanglinienImportErgebnis erg) => erg.MeldungStufe switch
    {
        PruefStufe.Warnung => WarnStufe.Warnung,
        PruefStufe.Fehler => WarnStufe.Fehler,
        _ => erg.Ausgang == ImportAusgang.Fehlgeschlagen ? WarnStufe.Fehler : WarnStufe.Stumm,
    };
}
