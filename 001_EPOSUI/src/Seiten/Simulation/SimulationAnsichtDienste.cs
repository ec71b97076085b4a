/*
 * Bundles what a simulation view needs: configuration and result dictionaries, a lock reason, a
 * run lock and a set of parameter load and write delegates. The page puts the bundle into the
 * view's parameter dictionary under the key "Dienste", and the view reads it back with Aus. Every
 * member is nullable, so each delegate must be checked before it is invoked.
 */
using System;
using System.Collections.Generic;
using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Bündel der Datenlieferanten (classic <c>ModelDaten</c>): die Schreibwege der Parameter und die Sperre — setzt die Seite als Parameter der Ansicht.</summary>
public sealed class SimulationAnsichtDienste
{
    public const string PARAMETER = "Dienste";

    public IReadOnlyDictionary<string, object>? Konfiguration;
    public IReadOnlyDictionary<string, object>? Ergebnis;
    public Func<string?>? Sperrgrund;
    public Func<bool>? ErgebnisVorhanden;
    public SimulationParameterDienste? Parameter;
    public Func<SimulationErgebnisDaten?>? Ergebnisstand;
    public SimulationLaufsperre? Laufsperre;

    /// <summary>
    /// Returns null when the dictionary is null, the key is missing or the stored value is of
    /// another type; a wrong type never throws.
    /// </summary>
    public static SimulationAnsichtDienste? Aus(IReadOnlyDictionary<string, object>? gaben)
        => gaben is not null && gaben.TryGetValue(PARAMETER, out var o) ? o as SimulationAnsichtDienste : null;
}

/// <summary>Befehlssätze der Parameter-Schreibwege (classic SimParameter).</summary>
public sealed class SimulationParameterDienste
{
    public Func<ParameterDaten>? Laden;
    /// <summary>
    /// These Action setters give the caller no success result, unlike the Func setters below that
    /// return a bool.
    /// </summary>
    public Action<double, string>? NetzverlusteSchreiben;
    public Action<int>? BetriebsartSchreiben;
    public Action<int>? LeistungsgrenzeSchreiben;
    public Action<double>? BereitschaftSchreiben;
    public Action<double?>? HeizgrenzeSchreiben;
    public Func<bool, bool>? KuehlbetriebSchreiben;
    public Func<string, bool>? AnlagenkopplungSchreiben;
    public Func<Aufheizvorgabe, bool>? AufheizvorgabeSchreiben;
    public Func<Netzverlustvorgabe, bool>? NetzkanaeleSchreiben;
    public Func<Einspeisegrenze, bool>? EinspeisegrenzeSchreiben;
    public Func<Desinfektionsvorgabe, bool>? DesinfektionSchreiben;
    public Func<IReadOnlyList<string>>? AufheizHerleitung;
    public Func<int, WaermepumpeAnlageDaten>? WaermepumpeKonfigurationLaden;
    public Func<int, string, EPOS.UI.Dialoge.Erzeuger.IBetriebszeitenSatz?>? ErzeugerBetriebszeitenLaden;
    /// <summary>
    /// Saving answers with an AnlagenkonfigErgebnis that carries an Ok flag and a message instead
    /// of a bare bool.
    /// </summary>
    public Func<int, WaermepumpeAnlageDaten, AnlagenkonfigErgebnis>? WaermepumpeKonfigurationSpeichern;
    public Func<IReadOnlyList<EPOS.UI.Bausteine.EnergietraegerWahl.Eintrag>>? WaermepumpeTraegerkatalog;
    public Func<WaermepumpeKuehlGaben>? WaermepumpeKuehlGaben;
    public Func<int, EPOS.UI.Dialoge.Erzeuger.KopplungGaben>? WaermepumpeKopplungGaben;
}
