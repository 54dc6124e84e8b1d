/*
 * Runs the shipped samples end to end through the same call sequence as the main form. It then
 * checks that every process finished with its configured CPU time and that the trace and the
 * indicator files have the expected number of lines.
 */
using System.IO;
using System.Linq;
using SistemaOperativo;
using Simulador.BLL;
using Simulador.Model.Configuracion;
using Xunit;

namespace Simulador.Tests
{
    public class SimulacionTests
    {
        [Fact]
        public void LasMuestrasCorrenHastaElFinYEscribenLasSalidas()
        {
            // Clears the static singletons so that state left by an earlier test cannot leak into
            // this run.
            Simulacion.EstadoInicial();
            string trace = Simulacion.Salida("trace.txt"), sistema = Simulacion.Salida("proc-sys.txt"), indicadores = Simulacion.Salida("proc-ind.txt");
            ProcesadorDeEventos procesador = new ProcesadorDeEventos();
            InformacionEstadistica informacion = new InformacionEstadistica();

            // frmMain_Load, then EjecutarPaso until no event is left.
            Configuraciones.CargarConfiguraciones(Simulacion.Ejemplo("config.txt"), Simulacion.Ejemplo("users.txt"), Simulacion.Ejemplo("procs.txt"));
            procesador.GenerarMemoria();
            procesador.GenerarPrimerosEventos(ConfiguracionProcesos.GetInstancia());
            procesador.PathAlArchivoDeEventos = trace;
            procesador.AsignarAlgoritmos();
            procesador.Resetear(trace, sistema, indicadores);
            Simulacion.Avanzar(procesador);
            informacion.GuardarIndicadoresDeSistema(sistema);
            informacion.GuardarIndicadoresDeProceso(indicadores);

            var procesos = ConfiguracionProcesos.GetInstancia().ListaDeProcesos;
            string[] lineas = File.ReadAllLines(Simulacion.Ejemplo("procs.txt"));
            foreach (Proceso proceso in procesos)
            {
                Assert.Equal(ProcessControlBlock.EstadosDeProceso.Terminado, proceso.PCB.Estado);
                // The CPU time column of the process's line.
                Assert.Equal(lineas[procesos.IndexOf(proceso)].Substring(20, 5).Trim(),
                    proceso.RangoDeEjecuciones.Sum(r => r.ObtenerDuracion()).ToString());
            }
            // The sample file defines six processes, and all of them must be reported as finished.
            Assert.Equal(6, informacion.ObtenerListadoProcesosTerminados().Count);
            // One trace line per event: an arrival and an end per process, and a context switch
            // (start and end) before each execution range.
            var ids = File.ReadAllLines(trace).Select(l => int.Parse(l.Substring(0, 2))).ToList();
            int rangos = procesos.Sum(p => p.RangoDeEjecuciones.Count);
            Assert.Equal(6, ids.Count(id => id == 0));
            Assert.Equal(6, ids.Count(id => id == 1));
            Assert.Equal(rangos, ids.Count(id => id == 2));
            Assert.Equal(rangos, ids.Count(id => id == 3));
            // Trace id 4 appears once per execution range except each process's first range, so
            // with six processes the count is the total of ranges minus 6.
            Assert.Equal(rangos - 6, ids.Count(id => id == 4));
            // The system indicators file holds a single line, while the process indicators file
            // holds one line per process.
            Assert.Single(File.ReadAllLines(sistema));
            Assert.Equal(6, File.ReadAllLines(indicadores).Length);
        }
    }
}
