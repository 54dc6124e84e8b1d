/*
 * Picks which process should hold the CPU next, using one of five algorithms, and stores that
 * choice in _procesoElegido. Each algorithm reads the ready queue through
 * ColaDeListos.ObtenerProcesosListos, which first re-syncs the queue from the process table, and
 * reads the running process from Procesador. The choice is only recorded: nothing here puts a
 * process on the processor or changes its state. When the ready queue is empty, every algorithm
 * returns the running process, which may be null.
 */
using System;
using System.Collections.Generic;

namespace SistemaOperativo
{
    public class PlanificadorCortoPlazo
    {

        public enum AlgoritmosDePlanificacionCortoPlazo { FCFSNoEstricto = 1, PrioridadesSinDesalojo = 2, PrioridadesConDesalojo = 3, SJFConDesalojo = 4, RoundRobin = 5 };

        /// <summary>
        /// The enum default is 0, which names no algorithm, so ElegirNuevoProceso throws until
        /// SettearAlgoritmoPlanificacion has set one.
        /// </summary>
        private AlgoritmosDePlanificacionCortoPlazo _algoritmoDePlanificacion;
        /// <summary>
        /// Holds the result of the last ElegirNuevoProceso call and is null when nothing was ready
        /// and the CPU was idle. The ProcesoElegido property and ObtenerProcesoElegido both expose
        /// it.
        /// </summary>
        private Proceso _procesoElegido;
        private static PlanificadorCortoPlazo _instancia;

        public Proceso ProcesoElegido
        {
            get { return _procesoElegido; }
            set { _procesoElegido = value; }
        }

        /// <summary>
        /// Elige un nuevo proceso según el algoritmo de planificación establecido.
        /// </summary>
        public void ElegirNuevoProceso()
        {
            switch (_algoritmoDePlanificacion)
            {
                case AlgoritmosDePlanificacionCortoPlazo.FCFSNoEstricto:
                    _procesoElegido = PlanificacionFCFSNoEstricto();
                    break;
                case AlgoritmosDePlanificacionCortoPlazo.PrioridadesSinDesalojo:
                    _procesoElegido = PlanificacionPrioridadesSinDesalojo();
                    break;
                case AlgoritmosDePlanificacionCortoPlazo.PrioridadesConDesalojo:
                    _procesoElegido = PlanificacionPrioridadesConDesalojo();
                    break;
                case AlgoritmosDePlanificacionCortoPlazo.SJFConDesalojo:
                    _procesoElegido = PlanificacionSJFConDesalojo();
                    break;
                case AlgoritmosDePlanificacionCortoPlazo.RoundRobin:
                    _procesoElegido = PlanificacionRoundRobin();
                    break;
                default:
                    throw new Exception("Algoritmo de planificación a corto plazo no válido.");
            }
        }



        private Proceso PlanificacionFCFSNoEstricto()
        {
            Proceso procesoAElegir;

            IList<Proceso> colaDeListos = ColaDeListos.GetInstancia().ObtenerProcesosListos();
            // This choice is non-preemptive. The queue head is taken only while the CPU is idle,
            // otherwise the running process is kept. With an empty queue and an idle CPU the
            // result is null.
            if (colaDeListos.Count > 0 && Procesador.GetInstancia().GetProcesoActual() == null)
            {
                procesoAElegir = colaDeListos[0];
            }
            else
            {
                procesoAElegir = Procesador.GetInstancia().GetProcesoActual();
            }
            return procesoAElegir;
        }

        private Proceso PlanificacionPrioridadesSinDesalojo()
        {
            if (Procesador.GetInstancia().GetProcesoActual() != null)//Si el procesador tiene un proceso corriendo
            {
                return Procesador.GetInstancia().GetProcesoActual();
            }
            else
            {
                IList<Proceso> procesos = ColaDeListos.GetInstancia().ObtenerProcesosListos();
                if (procesos.Count > 0)
                {
                    // The higher Prioridad number wins, and equal priority goes to the smaller
                    // Timestamp. Example: (prio 2, ts 5), (4, 9), (4, 3) picks (4, 3).
                    Proceso proceso = procesos[0];
                    foreach (Proceso proc in procesos)
                    {
                        int prioridadProc = proc.PCB.Prioridad;
                        if (prioridadProc > proceso.PCB.Prioridad)
                        {
                            proceso = proc;
                        }
                        else if (prioridadProc == proceso.PCB.Prioridad)
                        {
                            if (proc.PCB.Timestamp < proceso.PCB.Timestamp)
                            {
                                proceso = proc;
                            }
                        }
                    }

                    return proceso;
                }
                // This is reached only with an idle CPU and an empty queue, so it returns null.
                return Procesador.GetInstancia().GetProcesoActual();
            }
        }

        private Proceso PlanificacionPrioridadesConDesalojo()
        {
            IList<Proceso> procesos = ColaDeListos.GetInstancia().ObtenerProcesosListos();
            if (procesos.Count > 0)
            {
                Proceso proceso = procesos[0];
                foreach (Proceso proc in procesos)
                {
                    int prioridadProc = proc.PCB.Prioridad;
                    // Here a lower Prioridad number wins, the opposite order to
                    // PlanificacionPrioridadesSinDesalojo. Ties again go to the smaller Timestamp.
                    if (prioridadProc < proceso.PCB.Prioridad)
                    {
                        proceso = proc;
                    }
                    else if (prioridadProc == proceso.PCB.Prioridad)
                    {
                        if (proc.PCB.Timestamp < proceso.PCB.Timestamp)
                        {
                            proceso = proc;
                        }
                    }
                }

                if (Procesador.GetInstancia().GetProcesoActual() != null)//Si el procesador tiene un proceso corriendo
                {
                    // Preempts only when the running process has a strictly greater number.
                    // Running 3 against best ready 1 switches; running 1 against ready 1 keeps the
                    // running process.
                    if (Procesador.GetInstancia().GetProcesoActual().PCB.Prioridad > proceso.PCB.Prioridad)
                    {
                        return proceso;
                    }
                    else
                    {
                        return Procesador.GetInstancia().GetProcesoActual();
                    }
                }
                return proceso;
            }
            return Procesador.GetInstancia().GetProcesoActual();
        }

        /// <summary>
        /// Preemptive shortest-remaining-time. Ties keep the earlier queue position, and the
        /// running process is kept unless it has strictly more time left: its TiempoFaltante less
        /// the use stamped since it was dispatched.
        /// </summary>
        private Proceso PlanificacionSJFConDesalojo()
        {
            IList<Proceso> procesos = ColaDeListos.GetInstancia().ObtenerProcesosListos();
            if (procesos.Count > 0)
            {
                Proceso proceso = procesos[0];
                foreach (Proceso proc in procesos)
                {
                    if (proc.PCB.TiempoFaltante < proceso.PCB.TiempoFaltante)
                        proceso = proc;
                }
                if (Procesador.GetInstancia().GetProcesoActual() != null)
                {
                    ProcessControlBlock actual = Procesador.GetInstancia().GetProcesoActual().PCB;
                    // Example: running TiempoFaltante 10 with stamps 4 and 7 gives 10 - 3 = 7. A
                    // ready process with 5 takes over; one with 7 does not.
                    if (actual.TiempoFaltante - (actual.TimestampFinUsoProcesador - actual.TimestampComienzoUsoProcesador) > proceso.PCB.TiempoFaltante)
                    {
                        return proceso;
                    }
                    else
                    {
                        return Procesador.GetInstancia().GetProcesoActual();
                    }
                }
                return proceso;
            }
            return Procesador.GetInstancia().GetProcesoActual();
        }

        private Proceso PlanificacionRoundRobin()
        {
            IList<Proceso> procesos = ColaDeListos.GetInstancia().ObtenerProcesosListos();
            // No quantum and no running process is checked here. Whenever the queue is non-empty
            // its head is returned, even while another process runs.
            if (procesos.Count > 0)
            {
                return procesos[0];
            }
            return Procesador.GetInstancia().GetProcesoActual();
        }
        /// <summary>
        /// Establece el algoritmo que se utilizará para elegir procesos.
        /// </summary>
        /// <param name="algoritmoDePlanificacion">El algoritmo de planificación a utilizar.</param>
        public void SettearAlgoritmoPlanificacion(AlgoritmosDePlanificacionCortoPlazo algoritmoDePlanificacion)
        {
            _algoritmoDePlanificacion = algoritmoDePlanificacion;
        }

        /// <summary>
        /// Obtiene el algoritmo utilizado por el planificador a corto plazo.
        /// </summary>
        /// <returns>El algoritmo utilizado por el planificador a corto plazo.</returns>
        public AlgoritmosDePlanificacionCortoPlazo ObtenerAlgoritmoPlanificacion()
        {
            return _algoritmoDePlanificacion;
        }

        /// <summary>
        /// Obtiene la única instancia del planificador a corto plazo que puede haber en la simulación.
        /// </summary>
        /// <returns>La única instancia del planificador a corto plazo.</returns>
        public static PlanificadorCortoPlazo GetInstancia()
        {
            if (_instancia == null)
            {
                _instancia = new PlanificadorCortoPlazo();

            }
            return _instancia;
        }

        public Proceso ObtenerProcesoElegido()
        {
            return _procesoElegido;
        }
    }
}
