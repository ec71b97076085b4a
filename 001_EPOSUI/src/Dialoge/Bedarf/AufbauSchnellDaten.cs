using System.Collections.Generic;

using WindowsFormsApplication1;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Bedarf;

    /// <summary>Ein Typ-Eintrag (Code und Text) des Schnelldialogs.</summary>
    public sealed record AufbauSchnelltypZeile(string Code, string Text);

    /// <summary>Ersatzgruppe des Schnelldialogs mit ihren Typen, dem
    /// Katalog der Alternativen und den Kennungen.</summary>
    public sealed record AufbauSchnellErsatzZeile(
        string Schluessel,
        string ArtText,
        string Titel,
        int Anzahl,
        string Flaeche,
        string UDatei,
        string Typcode,
        IReadOnlyList<AufbauSchnelltypZeile> Typen,
        IReadOnlyList<AufbauSchnellalternativeZeile>? Katalog = null,
        IReadOnlyList<string>? Kennungen = null);

    /// <summary>Kopfdaten und Gruppenliste des Schnelldialogs.</summary>
    public sealed record AufbauSchnellStand(
        string Kopf,
        bool MitGeschoss,
        IReadOnlyList<AufbauSchnellgruppeZeile> Gruppen);

    /// <summary>Auswahl einer Gruppe des Schnelldialogs: Geltung und
    /// gewaehlter Aufbau.</summary>
    public sealed record AufbauSchnellwahlDaten(
        string Gruppe,
        WindowsFormsApplication1.Aufbaugeltungsweite Geltung,
        int? IdAufbau);

    /// <summary>Ausgang einer Aktion des Schnelldialogs: Erfolg, Meldung,
    /// Hinweise und Stand.</summary>
    public sealed record AufbauSchnellAusgang(
        bool Ok,
        string Meldung,
        IReadOnlyList<string> Hinweise,
        AufbauSchnellStand Stand);

    /// <summary>Gewaehlter Aufbau zum Schluessel einer Ersatzgruppe.</summary>
    public sealed record AufbauSchnellErsatzwahl(string Schluessel, int IdAufbau);
