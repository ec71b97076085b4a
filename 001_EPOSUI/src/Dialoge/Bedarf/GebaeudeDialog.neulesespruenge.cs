using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Sprünge aus dem Bauteil-Steckbrief der Neulese-Ansicht: zum Bauteil öffnet der Projekteditor
/// des neu gelesenen Gebäudes die Hülle auf der Bauteilebene; zur Baustoffzuordnung öffnet in der
/// Neulese-Ansicht der Baustoffabgleich, den auch der Gebäudeeditor zeigt.
/// </summary>
public partial class GebaeudeDialog
{
    /// <summary>Die Zeile, deren Datei zuletzt neu gelesen wurde.</summary>
    private GebaeudeProjektZeile? _neulesenZeile;

    /// <summary>Die Gaben des offenen Baustoffabgleichs in der Neulese-Ansicht; <c>null</c>, solange er zu ist.</summary>
    private IReadOnlyDictionary<string, object>? _neulesenBaustoffe;

    /// <summary>Ob der Baustoffabgleich der Neulese-Ansicht offen ist.</summary>
    public bool NeulesenBaustoffeOffen => _neulesenBaustoffe is not null;

    /// <summary>Der Sprung zum Bauteil: nur außerhalb des Wizards und mit Projekteditor.</summary>
    private EventCallback<int> NeulesenZumBauteil =>
        !Wizard && ProjektGaben is not null && _neulesenZeile is not null
            ? EventCallback.Factory.Create<int>(this, NeulesenBauteilOeffnen) : default;

    /// <summary>Der Sprung zur Baustoffzuordnung: nur mit den Gaben des Abgleichs.</summary>
    private EventCallback<string> NeulesenZurBaustoffzuordnung =>
        BaustoffzuordnungenWirt is not null
            ? EventCallback.Factory.Create<string>(this, NeulesenBaustoffeOeffnen) : default;

    /// <summary>
    /// Schließt die Neulese-Ansicht und öffnet den Projekteditor der Zeile in der Hülle auf der
    /// Bauteilebene (ein offener Editor springt nur dorthin).
    /// </summary>
    private void NeulesenBauteilOeffnen(int idBauteil)
    {
        if (_neulesenZeile is not { } z || idBauteil <= 0) return;
        NeuLesenSchliessen();
        EditorImBereich(z, "huelle", ANKER_BAUTEILEBENE_NEULESEN, false);
    }

    /// <summary>Die Bauteilebene der Hülle im Gebäudeeditor.</summary>
    private const string ANKER_BAUTEILEBENE_NEULESEN = "huelle.bauteile";

    /// <summary>Öffnet den Baustoffabgleich in der Neulese-Ansicht.</summary>
    private void NeulesenBaustoffeOeffnen(string material) => _neulesenBaustoffe = BaustoffzuordnungenWirt?.Invoke();

    /// <summary>Schließt den Baustoffabgleich; entfernte Einträge werden gemeldet wie im Gebäudeeditor.</summary>
    private void NeulesenBaustoffeFertig(int? entfernt)
    {
        _neulesenBaustoffe = null;
        if (entfernt is { } n && n > 0)
            Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                WindowsFormsApplication1.MyResource.Resource.GEB_MSG_BAUSTOFFZUORDNUNGEN_ENTFERNT, n), WarnStufe.Hinweis);
    }

    /// <summary>Der Baustoffabgleich der Neulese-Ansicht, solange er offen ist.</summary>
    private void NeulesenBaustoffeZeichnen(RenderTreeBuilder b)
    {
        if (_neulesenBaustoffe is null) return;
        b.OpenComponent<BaustoffzuordnungenDialog>(0);
        b.AddMultipleAttributes(1, _neulesenBaustoffe);
        b.AddComponentParameter(2, "TitelAnzeigen", false);
        b.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create<int?>(this, NeulesenBaustoffeFertig));
        b.CloseComponent();
    }
}
