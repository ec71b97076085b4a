using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Parameter eines SQL-Befehls.  Gebunden wird nach der Stelle: der n-te Parameter
    /// füllt das n-te Fragezeichen im Befehl, von links nach rechts; der Name dient nur der
    /// Lesbarkeit beim Aufrufer.
    /// </summary>
    public sealed class DbParam
    {
        /// <summary>Parameter mit Wert; der Typ ergibt sich aus dem Wert.</summary>
        public DbParam(string name, object wert)
        {
            Name = name;
            Wert = wert;
        }

        /// <summary>Parameter mit festem Typ; der Wert folgt über <see cref="Wert"/>.</summary>
        public DbParam(string name, DbParamTyp typ)
        {
            Name = name;
            Typ = typ;
        }

        /// <summary>Der Name des Parameters; gebunden wird nach der Stellung.</summary>
        public string Name { get; }

        /// <summary>Der Typ, in den der Wert beim Binden gewandelt wird.</summary>
        public DbParamTyp Typ { get; }

        /// <summary>Der Wert; <c>null</c> und <see cref="DBNull"/> binden NULL.</summary>
        public object Wert { get; set; }
    }
}
