/*
 * Checks that each kind of load failure surfaces as an Exception whose message chain names its
 * cause: a missing file, a bad settings value, a process with an unknown user, regions that
 * decrease, and MVT with an incompatible long-term algorithm. Every case changes one input and
 * keeps the sample files for the rest.
 */
using System;
using Simulador.BLL;
using Xunit;

namespace Simulador.Tests
{
    public class CargaTests
    {
        [Fact]
        public void LosErroresDeCargaLlevanSuCausa()
        {
            string configuracion = Simulacion.Ejemplo("config.txt"), usuarios = Simulacion.Ejemplo("users.txt"), procesos = Simulacion.Ejemplo("procs.txt");

            Falla("Ocurrió un error al leer el archivo", Simulacion.Salida("no-existe.txt"), usuarios, procesos);
            Falla("valor inválido en la lectura del archivo de configuración",
                Simulacion.Archivo("config.txt", "5    3   1  2  3    1000       0       0       0       0       0       0      0"), usuarios, procesos);
            Falla("El proceso 7 está asignado a un usuario que no existe",
                configuracion, usuarios, Simulacion.Archivo("procs.txt", "   7   9      0  3      6     150"));
            Falla("deben estar definidas de forma creciente",
                Simulacion.Archivo("config.txt", "1    2   1  1  1       0     300     200       0       0       0       0       0"), usuarios, procesos);
            Falla("MVT y un algoritmo de Scheduling de Largo Plazo no compatible",
                Simulacion.Archivo("config.txt", "1    2   1  2  2    1000       0       0       0       0       0       0       0"), usuarios, procesos);
        }

        /// <summary>
        /// Assert.Throws matches only the exact type Exception, not a subclass. The messages of the
        /// whole InnerException chain are joined with no separator, because the cause may sit in an
        /// inner exception.
        /// </summary>
        private static void Falla(string causa, string configuracion, string usuarios, string procesos)
        {
            Exception excepcion = Assert.Throws<Exception>(() => Configuraciones.CargarConfiguraciones(configuracion, usuarios, procesos));
            string mensajes = "";
            for (; excepcion != null; excepcion = excepcion.InnerException)
            {
                mensajes += excepcion.Message;
            }
            Assert.Contains(causa, mensajes);
        }
    }
}
