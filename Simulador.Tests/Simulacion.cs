using System;
using System.IO;
using System.Linq;
using SistemaOperativo;
using Simulador.BLL;
using Simulador.Model;
using Simulador.Model.Configuracion;
using Xunit;

// The simulator keeps its state in static singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Simulador.Tests
{
    /// <summary>
    /// Drives the simulator as frmMain does, on the shipped samples or on a settings line of the
    /// test's own with the sample users and processes.
    /// </summary>
    static class Simulacion
    {
        public static string Ejemplo(string archivo)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ejemplos", archivo);
        }

        public static string Salida(string archivo)
        {
            return Path.Combine(Path.GetTempPath(), "simulador-tests-" + archivo);
        }

        public static string Archivo(string nombre, params string[] lineas)
        {
            File.WriteAllLines(Salida(nombre), lineas);
            return Salida(nombre);
        }

        /// <summary>
        /// The state of a new program, as frmMain_Load finds it.
        /// </summary>
        public static void EstadoInicial()
        {
            Reloj.GetInstancia().ResetearReloj();
            CadenaDeEventos.GetCadenaEventos().VaciarCadena();
            TablaDeProcesos.GenerarInstancia();
            ColaDeListos.GenerarInstancia();
            Procesador.GetInstancia().QuitarProcesoActual();
        }

        /// <summary>
        /// Loads a settings line, with the sample processes unless others are given, as btnRecargar
        /// does.
        /// </summary>
        public static ProcesadorDeEventos Recargar(string configuracion, params string[] procesos)
        {
            ProcesadorDeEventos procesador = new ProcesadorDeEventos();
            procesador.PathAlArchivoDeEventos = Salida("trace.txt");
            Reiniciar(procesador, configuracion, procesos);
            return procesador;
        }

        /// <summary>
        /// Reinicializar, then Resetear, as btnReiniciar does.
        /// </summary>
        public static void Reiniciar(ProcesadorDeEventos procesador, string configuracion, params string[] procesos)
        {
            procesador.Reinicializar(Archivo("config.txt", configuracion), Ejemplo("users.txt"),
                procesos.Length > 0 ? Archivo("procs.txt", procesos) : Ejemplo("procs.txt"));
            procesador.Resetear(Salida("trace.txt"), Salida("proc-sys.txt"), Salida("proc-ind.txt"));
        }

        /// <summary>
        /// Steps as btnAvanzarPaso does until the clock passes the given moment or the events run out.
        /// </summary>
        public static void Avanzar(ProcesadorDeEventos procesador, int hasta = int.MaxValue)
        {
            do
            {
                procesador.ProcesarEventosActuales();
            } while (procesador.AvanzarRelojAProximoEvento() && Reloj.GetInstancia().PasoActual <= hasta);
        }

        public static Proceso Proceso(int pid)
        {
            return ConfiguracionProcesos.GetInstancia().ListaDeProcesos.Single(p => p.PCB.PID == pid);
        }

        public static string Rangos(int pid)
        {
            return string.Join(" ", Proceso(pid).RangoDeEjecuciones.Select(r => r.TimestampInicioEjecucion + "-" + r.TimestampFinalEjecucion));
        }
    }
}
