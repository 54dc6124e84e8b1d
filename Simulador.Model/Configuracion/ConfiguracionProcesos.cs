/*
 * Holds the shared list of processes, created empty by the private constructor and reached only
 * through GetInstancia or GenerarInstancia.
 */
using System.Collections.Generic;
using SistemaOperativo;

namespace Simulador.Model.Configuracion
{
    public class ConfiguracionProcesos
    {
        #region ATRIBUTOS

        IList<Proceso> _listaDeProcesos;

        private static ConfiguracionProcesos _instancia;

        #endregion


        #region CONSTRUCTORES
        private ConfiguracionProcesos()
        {
            _listaDeProcesos = new List<Proceso>();
        }
        #endregion


        #region PROPIEDADES

        public IList<Proceso> ListaDeProcesos
        {
            get { return _listaDeProcesos; }
            // Stores the caller's list as is, so later changes to that list show through this
            // property.
            set { _listaDeProcesos = value; }
        }

        #endregion

        #region STATIC METODOS

        public static ConfiguracionProcesos GetInstancia()
        {
            if (_instancia == null)
            {
                GenerarInstancia();
            }
            return _instancia;
        }

        public static ConfiguracionProcesos GenerarInstancia()
        {
            // Replaces the shared instance with one holding a new empty list.
            _instancia = new ConfiguracionProcesos();
            return _instancia;
        }
        #endregion

    }
}
