using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using EPOS.UI.Bausteine;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Satzbearbeitung mit Blättern — ihr C#-Teil.
/// </summary>
public partial class Satzbearbeitung
{
    /// <summary>
    /// Die Satzart, nach der die Sätze des Aufrufs geteilt werden.
    /// </summary>
    [Parameter, EditorRequired]
    public Satzmarke Art { get; set; }

    /// <summary>
    /// Die Sätze des Aufrufs — je Satz ein Blatt, sofern er bearbeitbar ist.
    /// </summary>
    [Parameter, EditorRequired]
    public IReadOnlyList<Bearbeitungssatz> Saetze { get; set; } = Array.Empty<Bearbeitungssatz>();

    /// <summary>
    /// Die Lese- und Schreibwege der Felder.
    /// </summary>
    [Parameter, EditorRequired]
    public Satzbearbeitungswege Wege { get; set; }

    /// <summary>
    /// Meldet das Schließen; <c>true</c> nach erfolgreichem Speichern.
    /// </summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    private IReadOnlyList<Bearbeitungssatz> _aktiv = Array.Empty<Bearbeitungssatz>();
    private IReadOnlyList<Bearbeitungssatz> _uebersprungen = Array.Empty<Bearbeitungssatz>();
    private readonly List<IReadOnlyList<BrowserFeldwert>> _felder = new();

    // Der Ausgangswert je Schlüssel je Satz — der Vergleich für Geaenderte().
    private readonly List<Dictionary<string, string>> _ursprung = new();

    // „Für alle": die Schlüssel der Felder, deren Wert in alle Blätter übertragen wird.
    private readonly HashSet<string> _fuerAlle = new(StringComparer.Ordinal);

    private bool _nurLesen;
    private int _index;
    private string _meldung = "";

    // Ein Feld meldet einen Fehler; Speichern ist dann gesperrt.
    private bool _fehler;

    /// <summary>Nur lesen, wenn die Sätze gesperrt sind oder kein Speicherweg da ist.</summary>
    public bool NurLesend => _nurLesen || Wege?.Speichern == null;

    /// <summary>Das gezeigte Blatt.</summary>
    public int Index => _index;

    /// <summary>Die bearbeitbaren Sätze.</summary>
    public IReadOnlyList<Bearbeitungssatz> Aktiv => _aktiv;

    /// <summary>Die Felder je bearbeitbarem Satz.</summary>
    public IReadOnlyList<IReadOnlyList<BrowserFeldwert>> Felder => _felder;

    /// <summary>
    /// Die Indizes der Blätter, deren Felder vom Ausgangswert abweichen.
    /// </summary>
    public IReadOnlyList<int> Geaenderte()
    {
        var erg = new List<int>();
        for (var i = 0; i < _felder.Count; i++)
        {
            var ursprung = _ursprung[i];
            // A key missing from the starting values counts as a change, as does any different
            // value; the comparison is ordinal.
            if (_felder[i].Any(f => !ursprung.TryGetValue(f.Schluessel, out var alt) || alt != f.Wert))
                erg.Add(i);
        }

        return erg;
    }

    /// <summary>Teilt die Sätze und liest die Felder der bearbeitbaren.</summary>
    protected override void OnInitialized()
    {
        (_aktiv, _uebersprungen, _nurLesen) = Satzbearbeitungsregel.Teilen(Art, Saetze);
        foreach (var satz in _aktiv)
        {
            var felder = Wege?.Lesen(satz.Id) ?? Array.Empty<BrowserFeldwert>();
            _felder.Add(felder);
            // The starting values are taken when the fields are read, so a later edit or copy
            // shows up as a change; ToDictionary throws if a sheet has a key twice.
            _ursprung.Add(felder.ToDictionary(f => f.Schluessel, f => f.Wert, StringComparer.Ordinal));
        }
    }

    // <c>_index</c> bleibt in <c>0</c>…<c>Aktiv.Count-1</c>.
    private void Blaettern(int schritt) =>
        _index = Math.Clamp(_index + schritt, 0, Math.Max(0, _aktiv.Count - 1));

    private RenderFragment<BrowserFeldwert> Fueralle => feld => b =>
    {
        b.OpenElement(0, "label");
        b.AddAttribute(1, "class", "epos-satzbearbeitung-fueralle");
        b.OpenElement(2, "input");
        b.AddAttribute(3, "type", "checkbox");
        // The box state comes from the set on every render, so it is the same on all sheets.
        b.AddAttribute(4, "checked", _fuerAlle.Contains(feld.Schluessel));
        b.AddAttribute(5, "aria-label", feld.Feldname + ": " + WindowsFormsApplication1.MyResource.Resource.SATZBEARB_FUER_ALLE);
        b.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
            FuerAlleSetzen(feld.Schluessel, e.Value is bool an && an)));
        b.CloseElement();
        b.AddMarkupContent(7, "\n            ");
        b.OpenElement(8, "span");
        b.AddContent(9, WindowsFormsApplication1.MyResource.Resource.SATZBEARB_FUER_ALLE);
        b.CloseElement();
        b.CloseElement();
    };

    /// <summary>
    /// „Für alle" umlegen; beim Einschalten wird der Wert des gezeigten Blatts
    /// in die anderen Blätter übertragen.
    /// </summary>
    public void FuerAlleSetzen(string schluessel, bool an)
    {
        if (an)
        {
            _fuerAlle.Add(schluessel);
            Uebertragen(schluessel);
        }
        else
        {
            _fuerAlle.Remove(schluessel);
        }

        // Any old save message is cleared once the user changes something again.
        _meldung = "";
    }

    private void Uebertragen(string schluessel)
    {
        // The value comes from the shown sheet; if that sheet has no field with this key, nothing
        // is copied and the other sheets stay as they are.
        var wert = _felder[_index].FirstOrDefault(f => f.Schluessel == schluessel)?.Wert;
        if (wert is null)
            return;
        foreach (var blatt in _felder)
        foreach (var feld in blatt)
            if (feld.Schluessel == schluessel && feld.Editierbar)
                feld.Wert = wert;
    }

    // Das Übertragen mutiert die Felder der anderen Blätter.
    private void BeiGeaendert()
    {
        // Every field marked for all is copied again after each edit, so the shown sheet's latest
        // value reaches all sheets.
        foreach (var schluessel in _fuerAlle)
            Uebertragen(schluessel);
        _meldung = "";
    }

    /// <summary>
    /// Only the flag is kept; the message text is dropped here.
    /// </summary>
    private void BeiFehler((string Meldung, bool Fehler) meldung) =>
        _fehler = meldung.Fehler;

    private async Task Speichern()
    {
        // This repeats the read-only check of the markup, so a call that bypasses the disabled
        // button still saves nothing.
        if (_nurLesen || Wege?.Speichern is null)
            return;
        var geaenderte = Geaenderte();
        // With no change the save path is never called and the dialog stays open.
        if (geaenderte.Count == 0)
            return;

        // Only the changed sheets go to the save path, each as its record id with its current
        // fields; two edited of five sends two pairs.
        var arbeit = geaenderte.Select(i => (_aktiv[i].Id, _felder[i])).ToList();
        var erg = Wege.Speichern(arbeit);
        // On failure the message is shown and the dialog stays open with its edits; on success it
        // reports true to the caller.
        if (!erg.Ok)
        {
            _meldung = erg.Meldung;
            return;
        }

        await Geschlossen.InvokeAsync(true);
    }
}
