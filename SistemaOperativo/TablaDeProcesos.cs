using System;
using System.Collections.Generic;
using System.Linq;

namespace SistemaOperativo
{
    /// <summary>
    /// Holds every loaded process; entries are matched by reference.
    /// </summary>
    public class TablaDeProcesos
    {
        private IList<Proceso> _listadoDeProcesos = new List<Proceso>();
        private static TablaDeProcesos _instancia;

        /// <summary>
        /// Agrega un proceso en la tabla de procesos.
        /// </summary>
        /// <param name="proceso">Proceso que se desea agregar.</param>
        public void AgregarProceso(Proceso proceso)
        {
            // Contains uses reference equality for Proceso, so the same object is never added
            // twice.
            if (!_listadoDeProcesos.Contains(proceso))
            {
                _listadoDeProcesos.Add(proceso);
            }
        }

        /// <summary>
        /// Recibe un proceso y si existe en la tabla de procesos lo devuelve.
        /// </summary>
        /// <param name="procesoBuscado">Proceso que se desea buscar en la tabla.</param>
        /// <returns>El proceso.</returns>
        public Proceso ObtenerProceso(Proceso procesoBuscado)
        {
            foreach (Proceso proceso in _listadoDeProcesos)
            {
                if (proceso == procesoBuscado)
                {
                    return proceso;
                }
            }
            return null;
        }

        /// <summary>
        /// Devuelve el listado de procesos.
        /// </summary>
        /// <returns>Listado de procesos.</returns>
        public IList<Proceso> DevolverListadoProcesos()
        {
            // Returns the live list; callers that change it change the table.
            return _listadoDeProcesos;
        }
        /// <summary>
        /// Obtiene la única instancia de la tabla de procesos que puede haber en la simulación.
        /// </summary>
        /// <returns>La única instancia de la tabla de procesos.</returns>
        public static TablaDeProcesos GetInstancia()
        {
            if (_instancia == null)
            {
                GenerarInstancia();
            }
            return _instancia;
        }

        /// <summary>
        /// Genera la única instancia de la tabla de procesos en la simulacion.
        /// </summary>
        public static void GenerarInstancia()
        {
            _instancia = new TablaDeProcesos();
        }

        public void VaciarTabla()
        {
            _listadoDeProcesos.Clear();
        }

    }
}
