/*
 * Holds a process as the simulation sees it: its PCB, which the schedulers read and change, plus
 * execution ranges and waiting-time counters that are plain get/set values with no logic.
 */
using System.Collections.Generic;

namespace SistemaOperativo
{
    public class Proceso
    {
        /// <summary>
        /// Each Proceso starts with its own new PCB, whose numeric fields are all 0.
        /// </summary>
        private ProcessControlBlock _pcb = new ProcessControlBlock();

        /// <summary>
        /// Starts empty, and its entries are start/end timestamp pairs.
        /// </summary>
        private IList<RangoDeEjecucion> _rangoDeEjecuciones = new List<RangoDeEjecucion>();
        private int _tiempoDeEspera;

        public ProcessControlBlock PCB
        {
            get { return _pcb; }
            set { _pcb = value; }
        }

        /// <summary>
        /// Almacena los rangos de ejecución que tiene un proceso.
        /// </summary>
        public IList<RangoDeEjecucion> RangoDeEjecuciones
        {
            get { return _rangoDeEjecuciones; }
            set { _rangoDeEjecuciones = value; }
        }

        public int TiempoDeEspera
        {
            get { return _tiempoDeEspera; }
            set { _tiempoDeEspera = value; }
        }

        private int _tiempoDeEsperaEnColaDeListos;

        public int TiempoDeEsperaEnColaDeListos
        {
            get { return _tiempoDeEsperaEnColaDeListos; }
            set { _tiempoDeEsperaEnColaDeListos = value; }
        }
    }
}
