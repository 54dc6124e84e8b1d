/*
 * Keeps one chosen process. CargarProceso marks that process Listo if the process table holds the
 * very same object, so the ready queue takes it in on its next refresh. SettearProcesoElegido must
 * run first.
 */
using System;

namespace SistemaOperativo
{
    /// <summary>
    /// Clase que guarda todas las clases necesarias para reejecutar la simulacion.
    /// </summary>
    public class Loader
    {
        private Proceso _procesoElegido;
        private static Loader _instancia;
        public void CargarProceso()
        {
            // The lookup compares object references, so a different object with the same PID is
            // not found and leads to the exception.
            Proceso proc = TablaDeProcesos.GetInstancia().ObtenerProceso(_procesoElegido);
            if (proc == null)
            {
                throw new Exception("Se quiso cargar un proceso que no existe, PID: " +
                        _procesoElegido.PCB.PID.ToString());
            }
            proc.PCB.Estado = ProcessControlBlock.EstadosDeProceso.Listo;
        }
        public void SettearProcesoElegido(Proceso proceso)
        {
            _procesoElegido = proceso;
        }
        public Proceso ObtenerProcesoElegido()
        {
            return _procesoElegido;
        }

        public static Loader GetInstancia()
        {
            if (_instancia == null)
            {
                _instancia = new Loader();
            }
            return _instancia;
        }

    }
}
