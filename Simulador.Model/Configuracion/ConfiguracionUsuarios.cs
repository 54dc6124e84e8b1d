/*
 * Holds the shared list of users, starting empty, with a lazy GetInstancia and a replacing
 * GenerarInstancia, plus a lookup by user id.
 */
using System.Collections.Generic;
using SistemaOperativo;

namespace Simulador.Model.Configuracion
{
    public class ConfiguracionUsuarios
    {
        #region ATRIBUTOS

        IList<Usuario> _listaDeUsuarios;

        private static ConfiguracionUsuarios _instancia;

        #endregion


        #region CONSTRUCTORES
        private ConfiguracionUsuarios()
        {
            _listaDeUsuarios = new List<Usuario>();
        }
        #endregion


        #region PROPIEDADES

        public IList<Usuario> ListaDeUsuarios
        {
            get { return _listaDeUsuarios; }
            set { _listaDeUsuarios = value; }
        }

        #endregion

        #region STATIC METODOS

        public static ConfiguracionUsuarios GetInstancia()
        {
            if (_instancia == null)
            {
                GenerarInstancia();
            }
            return _instancia;
        }

        public static ConfiguracionUsuarios GenerarInstancia()
        {
            _instancia = new ConfiguracionUsuarios();
            return _instancia;
        }
        #endregion
        #region METODOS

        /// <summary>
        /// Searches the current ListaDeUsuarios linearly, so a replaced list is the one searched.
        /// It returns the first user whose UID matches, so later duplicates are never returned, and
        /// null when none matches.
        /// </summary>
        public Usuario ObtenerUsuario(int id)
        {
            foreach (Usuario usuario in ListaDeUsuarios)
            {
                if (usuario.UID == id)
                {
                    return usuario;
                }
            }

            return null;
        }
        #endregion
    }
}
