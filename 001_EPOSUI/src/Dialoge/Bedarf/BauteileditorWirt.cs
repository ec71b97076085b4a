namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Wirt, der <c>BauteileditorDialog</c> ueber den <b>EPOS-Kern</b> versorgt:
/// Bauteil ziehen, Katalogaufbau ziehen, Baustoffe ziehen, den <b>Entwurf</b> anreichern
/// und die <b>Schreibwege</b> spannen — Aufbau und Baustoff.</summary>
public sealed class BauteileditorWirt
{
    /// <summary>Der Reiter des Aufbaus.</summary>
    public const string REITER_AUFBAU = "aufbau";

    /// <summary>Das Bauteil des Vorgangs: die Flaeche aus dem Grundriss (auch bei einem
    /// neuen Bauteil), die L-Node-Titel der Begrenzung, die Zone-Ausstattung.</summary>
    public Func<int, IReadOnlyDictionary<string, object>>? Bauteil { get; init; }

    /// <summary>Der Aufbau des Katalog-Bauteils.</summary>
    public Func<int, AufbaureiterDaten>? Katalogaufbau { get; init; }

    /// <summary>Der Baustoff des Katalogs.</summary>
    public Func<int, bool, BaustoffreiterDaten?>? Baustoff { get; init; }

    /// <summary>Die verknuepften und die Reihenwege eines Baustoffs eines Kopfes
    /// (Baustoff 3d').</summary>
    public Baustoffwege? Baustoffwege { get; init; }

    /// <summary>Die Feuchtewege der Baustoffe eines Kopfes.</summary>
    public Feuchtewege? Feuchtewege { get; init; }

    /// <summary>Die Baustoffe des Katalogs, zur Wahl einer Schicht.</summary>
    public Func<IReadOnlyList<BaustoffWahl>>? Katalogbaustoffe { get; init; }

    /// <summary>Die Herleitung: ein UEbertragsaufbau (ohne Schichtenliste) wird heute
    /// Schicht fuer Schicht hergeleitet (Problem 8) — kein Schreibweg.</summary>
    public Func<BauteilaufbauDaten, AufbaureiterDaten>? Vorschlagsherleitung { get; init; }

    /// <summary>Der Entwurf: aus dem Bauteil dieser Quelle entstehen die Gaben fuer
    /// <c>BauteileditorDialog.AufOeffnen</c>.</summary>
    public Func<BauteilEntwurfsquelle, IReadOnlyDictionary<string, object>>? Entwurf { get; init; }

    /// <summary>Der Schreibweg des Aufbaus: hinein, dann schreiben (3d Kopf Speichern).</summary>
    public Func<int, BauteilaufbauDaten, BauteileditorErgebnisDaten>? AufbauSchreiben { get; init; }

    /// <summary>Der Schreibweg eines Kopfes am Baustoff (3e).</summary>
    public Func<BaustoffkennwerteDaten, BauteileditorErgebnisDaten>? BaustoffSchreiben { get; init; }

    /// <summary>Der U-Wert am Bauteil: ungeschrieben aus dem Aufbau unter Uebernahme des
    /// Bauteils gerechnet; <c>null</c>, wenn er sich nicht rechnen laesst.</summary>
    public Func<BauteilaufbauDaten, BauteilDaten, double?>? UAmBauteil { get; init; }

    /// <summary>Spannt einen Uebersetzungsauftrag: die Herkunft des Vorgangs bleibt, der
    /// Startreiter kommt dazu.</summary>
    public static IReadOnlyDictionary<string, object> MitStartreiter(
        IReadOnlyDictionary<string, object> gaben, string reiter) =>
        new Dictionary<string, object>(gaben) { ["Startreiter"] = reiter };

    /// <summary>Der Arbeitsstand des Bauteils: der Katalogaufbau plus der
    /// Startreiter; <c>null</c> ohne Katalogaufbau.</summary>
    public IReadOnlyDictionary<string, object>? Arbeitsstand(int? idKatalogaufbau)
    {
        // Only a positive id counts as a catalogue build-up; null, zero and negative ids return
        // null without asking the Katalogaufbau delegate.
        if (idKatalogaufbau is not > 0) return null;
        // An unset Katalogaufbau delegate and a delegate that yields null both end in null, so
        // callers cannot tell the two apart.
        var aufbau = Katalogaufbau?.Invoke(idKatalogaufbau.Value);
        // Delegates to the overload with the default start tab "aufbau", so a stored build-up
        // always opens on the build-up tab.
        return aufbau is null ? null : Arbeitsstand(aufbau);
    }

    /// <param name="aufbau">Der Ausgangstand des Aufbaus.</param>
    /// <param name="startreiter">Der Reiter, aus dem der Editor oeffnet.</param>
    public IReadOnlyDictionary<string, object>? Arbeitsstand(
        AufbaureiterDaten? aufbau, string startreiter = REITER_AUFBAU)
    {
        // Without a starting state there is nothing to open; the caller gets null rather than an
        // empty set of parameters.
        if (aufbau is null) return null;
        // A new dictionary on every call, so callers may add keys such as a different Startreiter
        // without touching another caller's parameters.
        var gaben = new Dictionary<string, object>
        {
            ["KatalogaufbauDaten"] = aufbau,
            ["Startreiter"] = startreiter,
        };
        // The delegate itself is passed on, not its list, so the dialog reads the catalogue
        // materials only when it needs them.
        if (Katalogbaustoffe is not null) gaben["Baustoffe"] = Katalogbaustoffe;
        // Unset routes are left out rather than stored as null, so the dialog can test for the key
        // to see whether the route exists.
        if (Baustoffwege is not null) gaben["Baustoffwege"] = Baustoffwege;
        if (Feuchtewege is not null) gaben["Feuchtewege"] = Feuchtewege;
        return gaben;
    }
}

/// <summary>Der Entwurf, aus dem ein Bauteil entsteht: <c>BauteileditorWirt.Entwurf</c>.</summary>
public sealed record BauteilEntwurfsquelle(
    Func<BauteilDaten> Bauteil, int IdZone, string Zone, int IdGebaeude, int IdProjekt);
