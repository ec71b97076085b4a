using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Das Netz des Hydraulikschemas: Knoten (Quellen, Erzeuger, Speicher, Abnehmer) je Bahn (Wärme,
/// Kälte), die Kanten zwischen ihnen und die Ketten (Reihenfolgen) als Band darunter.
/// </summary>
public sealed class SchemaModell
{
    /// <summary>Die Bahn eines Knotens.</summary>
    public enum Bahn
    {
        Waerme,
        Kaelte,
    }

    /// <summary>Die Art eines Knotens, zugleich seine Spalte im Schaltplan (0 bis 3).</summary>
    public enum Knotenart
    {
        Quelle = 0,
        Erzeuger = 1,
        Speicher = 2,
        Abnehmer = 3,
    }

    /// <summary>Die Art einer Kante.</summary>
    public enum Kantenart
    {
        Quelle,
        Kaskade,
        Ladung,
        Versorgung,
        Prozess,
    }

    /// <summary>Ein Kästchen im Schaltplan.</summary>
    public sealed class Knoten
    {
        /// <summary>Eindeutiger Schlüssel über beide Bahnen, etwa „ERZEUGER_5“.</summary>
        public string Schluessel = "";
        public int ID;
        public Knotenart Art;
        public Bahn Bahn;
        public string Titel = "";
        /// <summary>Der Rang in der Folge, leer ohne Rang.</summary>
        public string Rang = "";
        public List<string> Zeilen = [];
        public List<string> Badges = [];
        public bool Warnung;
    }

    /// <summary>Eine gerichtete Verbindung zwischen zwei Knoten, nach Schlüssel.</summary>
    public sealed class Kante
    {
        public string Von = "";
        public string Nach = "";
        public Kantenart Art;
        public int Prioritaet;
    }

    /// <summary>Ein Glied einer Kette im Band.</summary>
    public sealed class Kettenglied
    {
        public string Schluessel = "";
        public string Text = "";
    }

    public List<Knoten> Knotenliste { get; } = [];
    public List<Kante> Kantenliste { get; } = [];
    public List<List<Kettenglied>> Ketten { get; } = [];

    /// <summary>Ohne Knoten ist das Schema leer.</summary>
    public bool IstLeer => Knotenliste.Count == 0;

    /// <summary>Ob ein Knoten auf der Kältebahn liegt.</summary>
    public bool HatKaelte => Knotenliste.Exists(k => k.Bahn == Bahn.Kaelte);

    /// <summary>Der Knoten mit dem Schlüssel (ordinal), sonst null.</summary>
    public Knoten? Finden(string schluessel) =>
        schluessel == null ? null : Knotenliste.Find(k => string.Equals(k.Schluessel, schluessel, StringComparison.Ordinal));

    /// <summary>Die Knoten einer Art auf einer Bahn, in der Reihenfolge der Liste.</summary>
    public List<Knoten> Spalte(Knotenart art, Bahn bahn) => Knotenliste.FindAll(k => k.Art == art && k.Bahn == bahn);
}
