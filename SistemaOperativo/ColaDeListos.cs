using System;
using System.Collections.Generic;
using System.Linq;

namespace SistemaOperativo
{
    /// <summary>
    /// Inherits the table only to reuse its singleton shape; its own list is separate from the
    /// table's.
    /// </summary>
    public class ColaDeListos : TablaDeProcesos
    {
        private IList<Proceso> _colaDeListos = new List<Proceso>();//Lista de procesos tipo FIFO
        private static ColaDeListos _instancia;

        /// <summary>
        /// Actualiza la cola de listos.
        /// </summary>
        public void ActualizarColaDeListos()
        {
            IList<Proceso> tablaDeProcesos = TablaDeProcesos.GetInstancia().DevolverListadoProcesos();

            foreach (Proceso proc in tablaDeProcesos)
            {
                if (!_colaDeListos.Contains(proc) && proc.PCB.Estado == ProcessControlBlock.EstadosDeProceso.Listo)
                {
                    _colaDeListos.Add(proc);
                }
            }
            // Every queued process is checked, so one that left the table leaves the queue too.
            foreach (Proceso proc in _colaDeListos.ToList())
            {
                if (!tablaDeProcesos.Contains(proc) || proc.PCB.Estado != ProcessControlBlock.EstadosDeProceso.Listo)
                {
                    _colaDeListos.Remove(proc);
                }
            }
        }

        /// <summary>
        /// Obtiene los procesos listos.
        /// </summary>
        /// <returns>La lista de procesos listos.</returns>
        public IList<Proceso> ObtenerProcesosListos()
        {
            // Refreshes first, so every scheduler sees the current states; the returned list is
            // the live queue.
            ActualizarColaDeListos();
            return _colaDeListos;
        }

        /// <summary>
        /// Recibe un proceso y si está en listos lo devuelve.
        /// </summary>
        /// <param name="procesoBuscado">Proceso que se desea buscar en listos.</param>
        /// <returns>El proceso.</returns>
        public new Proceso ObtenerProceso(Proceso procesoBuscado)
        {
            foreach (Proceso proceso in _colaDeListos)
            {
                if (proceso == procesoBuscado)
                    return proceso;
            }
            return null;
        }

        /// <summary>
        /// Obtiene la única instancia de la cola de listos que puede haber en la simulación.
        /// </summary>
        /// <returns>La única instancia de la cola de listos.</returns>
        public static new ColaDeListos GetInstancia()
        {
            if (_instancia == null)
            {
                GenerarInstancia();
            }
            return _instancia;
        }

        /// <summary>
        /// Genera la única instancia de la cola de listos en la simulacion.
        /// </summary>
        public new static void GenerarInstancia()
        {
            _instancia = new ColaDeListos();
        }

        public void VaciarCola()
        {
            _colaDeListos.Clear();
        }

    }
}
