/*
 * Data types for a model-check dialog: a snapshot with a status, a status text and group rows; the
 * result of an action as a success flag, a message and a new snapshot; and a bundle of callbacks
 * the dialog calls to check, apply, revert or confirm.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed record ModellpruefungStand(
	Rechenstatus Status,
	string Statustext,
	IReadOnlyList<ModellpruefungGruppenzeile> Gruppen)
{
	/// <summary>
	/// Sums the suggestion counts of all group rows; an empty group list gives 0.
	/// </summary>
	public int Vorschlaege => Gruppen.Sum( g => g.Vorschlaege );
}

public sealed record ModellpruefungAusgang(
	bool Ok,
	string Meldung,
	ModellpruefungStand Stand);

public sealed class ModellpruefungWeg
{
	public string Gebaeudename { get; init; } = "";
	/// <summary>
	/// If unset, checking returns null, and each apply or revert reports failure with an empty
	/// message and a null snapshot, so callers must handle a null Stand.
	/// </summary>
	public Func<ModellpruefungStand> Pruefen { get; init; } = () => null;
	public Func<Pruefgruppe, ModellpruefungAusgang> Uebernehmen { get; init; } =
		_ => new ModellpruefungAusgang( false, "", null );
	public Func<ModellpruefungAusgang> AlleUebernehmen { get; init; } =
		() => new ModellpruefungAusgang( false, "", null );
	public Func<Pruefgruppe, ModellpruefungAusgang> Zuruecknehmen { get; init; } =
		_ => new ModellpruefungAusgang( false, "", null );
	/// <summary>
	/// This callback and those below have no default and stay null unless set, so check before
	/// invoking.
	/// </summary>
	public Func<ModellpruefungAusgang> NordrichtungBestaetigen { get; init; }
	public Func<ModellpruefungAuswahl, ModellpruefungAusgang> UebernehmenAuswahl { get; init; }
	public Func<ModellpruefungAuswahl, ModellpruefungAusgang> VerwerfenAuswahl { get; init; }
	public Func<AufbauSchnellzuordnungWeg> Schnellzuordnung { get; init; }
	public Func<bool, ModellpruefungAusgang> UHerkunftSetzen { get; init; }
	public Func<FehlendeBauteileWeg> FehlendeBauteile { get; init; }
}
