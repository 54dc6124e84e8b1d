/*
 * Keeps the simulation's current step in one lazily created shared clock that callers read, set
 * and reset to zero.
 */
using Simulador.Model.Configuracion;

namespace Simulador.Model
{
    public class Reloj
    {
        #region ATRIBUTOS

        int _pasoActual;

        private static Reloj _instancia = null;

        #endregion


        #region PROPIEDADES

        public int PasoActual
        {
            get { return _pasoActual; }
            set { _pasoActual = value; }
        }

        #endregion


        #region METODO
        /// <summary>
        /// Only the step changes; the shared instance stays the same.
        /// </summary>
        public void ResetearReloj()
        {
            _pasoActual = 0;
        }

        #endregion

        #region SINGLETON

        public static Reloj GetInstancia()
        {
            if (_instancia == null)
                _instancia = new Reloj();
            return _instancia;
        }


        #endregion
    }
}
