namespace WindowsFormsApplication1
{
    /// <summary>
    /// <para>Der im Projekt aufgebaute Bedarfszustand.</para>
    ///
    /// <para>Wärme- und Strombedarf werden bei Bedarf angelegt und beim Wechsel auf ein anderes Projekt verworfen.
    /// Der Zustand wird gehalten, nicht berechnet.
    /// </para>
    /// </summary>
    public sealed class BedarfsZustand
    {
        private int _idProjekt;
        private SimulationWaermebedarf _waerme;
        private SimulationStrombedarf _strom;

        public int ProjektId
        {
            get { return _idProjekt; }
        }

        public SimulationWaermebedarf Waerme
        {
            // Created on first read and kept until FuerProjekt changes the project.
            get { return _waerme ?? (_waerme = new SimulationWaermebedarf()); }
        }

        public SimulationStrombedarf Strom
        {
            get { return _strom ?? (_strom = new SimulationStrombedarf()); }
        }

        /// <summary>
        /// Switching to another id drops both demand objects, so the next read of Waerme or Strom
        /// starts fresh. The same id keeps them, and a new instance already counts as project 0.
        /// </summary>
        public void FuerProjekt(int idProjekt)
        {
            if (_idProjekt == idProjekt)
                return;
            _idProjekt = idProjekt;
            _waerme = null;
            _strom = null;
        }

        public BedarfsZustand()
        {
        }
    }
}
