/*
 * Moves processes on and off the processor singleton, keeping each one's PCB state and the ready
 * queue in step. A process is first stored with SettearProcesoElegido, and the parameterless
 * SettearProcesoActual later dispatches it.
 */
namespace SistemaOperativo
{
    public class Dispatcher
    {
        /// <summary>
        /// Holds the process picked for the next dispatch; it stays null until
        /// SettearProcesoElegido is called.
        /// </summary>
        private Proceso _procesoElegido;
        #region singleton
        private static Dispatcher _instancia;
        #endregion singleton
        #region funciones
        public void SacarProcesoActual()
        { 
            Proceso procesoElegido = Procesador.GetInstancia().GetProcesoActual();
            if (procesoElegido != null)
            {
                procesoElegido.PCB.Estado = ProcessControlBlock.EstadosDeProceso.Listo;
                ColaDeListos.GetInstancia().ActualizarColaDeListos();
            }
            // Runs even when no process is current, so the processor is cleared either way.
            Procesador.GetInstancia().QuitarProcesoActual();
        }//SacarProcesoActual

        public void SettearProcesoActual(Proceso procesoActual)
        { 
            // Uses the ready queue's own instance of the process, which is the one marked
            // Ejecutando and handed to the processor.
            Proceso procesoColaListos = ColaDeListos.GetInstancia().ObtenerProceso(procesoActual);

            procesoColaListos.PCB.Estado = ProcessControlBlock.EstadosDeProceso.Ejecutando;

            ColaDeListos.GetInstancia().ActualizarColaDeListos();

            Procesador.GetInstancia().SettearProcesoActual(procesoColaListos);
        }//SettearProcesoActual()

        public void SettearProcesoActual()
        { 
            // Passes along whatever was last chosen, including null if nothing was chosen yet.
            this.SettearProcesoActual(_procesoElegido);
        }//SettearProcesoActual

        public void SettearProcesoElegido(Proceso proceso)
        { 
            _procesoElegido = proceso;
        }//SettearProcesoElegido

        public Proceso ObtenerProcesoElegido()
        { 
            return _procesoElegido;
        }//ObtenerProcesoElegido
        #endregion funciones

        #region singleton
        /// <summary>
        /// The single instance is created on the first call and reused after that.
        /// </summary>
        public static Dispatcher GetInstancia() 
        { 
            if(_instancia == null)
            {
                _instancia = new Dispatcher();
            }
            return _instancia;
        }
        #endregion singleton
    }//class Dispatcher
}//namespace SistemaOperativo
