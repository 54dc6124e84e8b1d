/*
 * Describes a user. MFT PrioridadDeUsuario scheduling reads Prioridad, and a lower number is
 * served first.
 */
namespace SistemaOperativo
{
    public class Usuario
    {
        private int _uid;
        private string _nombre;
        private int _prioridad;

        public int UID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        public int Prioridad
        {
            get { return _prioridad; }
            set { _prioridad = value; }
        }
    }
}
