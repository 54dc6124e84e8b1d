namespace SistemaOperativo
{
    /// <summary>
    /// Holds the single process on the CPU; null means the processor is idle.
    /// </summary>
    public class Procesador
    {
        private Proceso _procesoActual;
        private static Procesador _instancia;
        /// <summary>
        /// Quita el proceso actual del procesador.
        /// </summary>
        public void QuitarProcesoActual()
        {
            _procesoActual = null;
        }
        /// <summary>
        /// Establece el proceso que está corriendo actualmente en el procesador.
        /// </summary>
        /// <param name="proceso">El proceso que desea establecerse como corriente.</param>
        public void SettearProcesoActual(Proceso proceso)
        {
            _procesoActual = proceso;
        }
        /// <summary>
        /// Obtiene el proceso que está corriendo actualmente en el procesador.
        /// </summary>
        /// <returns>El proceso que está utilizando el CPU.</returns>
        public Proceso GetProcesoActual()
        {
            return _procesoActual;
        }

        /// <summary>
        /// Lazy singleton with no locking, so it assumes one thread.
        /// </summary>
        public static Procesador GetInstancia()
        {
            if (_instancia == null)
            {
                _instancia = new Procesador();
            }
            return _instancia;
        }
    }
}
