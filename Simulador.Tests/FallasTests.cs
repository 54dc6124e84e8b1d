using System;
using System.IO;
using System.Linq;
using SistemaOperativo;
using Simulador.BLL;
using Simulador.Model.Configuracion;
using Xunit;

namespace Simulador.Tests
{
    /// <summary>
    /// Faults seen on runs of the sample users and processes.
    /// </summary>
    public class FallasTests
    {
        [Fact]
        public void MFTReiniciadoEnCursoVuelveACorrerYEncolaEnLaMenorRegionQueAlcanza()
        {
            const string mft = "1    2   1  1  1       0     100     200     300       0       0       0       0";
            ProcesadorDeEventos procesador = Simulacion.Recargar(mft);
            Simulacion.Avanzar(procesador, 5);
            Assert.Equal(1, Procesador.GetInstancia().GetProcesoActual().PCB.PID);

            Simulacion.Reiniciar(procesador, mft);
            Simulacion.Avanzar(procesador);

            Assert.All(ConfiguracionProcesos.GetInstancia().ListaDeProcesos, p => Assert.Equal(ProcessControlBlock.EstadosDeProceso.Terminado, p.PCB.Estado));
            // Process 3 (250) waits for region 2 (300), not region 1 (200), and is loaded there.
            Assert.Equal(2, Simulacion.Proceso(3).PCB.NumeroRegionODireccionInicio);
        }

        [Theory]
        [InlineData("1")]
        [InlineData("2")]
        public void MFTNoCargaUnProcesoEnUnaRegionPosteriorMasChica(string largoPlazo)
        {
            // Regions 100 and 50 (the zero between them is skipped); round robin with quantum 2.
            Simulacion.Avanzar(Simulacion.Recargar("5    2   1  1  " + largoPlazo + "       0     100       0      50       0       0       0       0",
                "   1   1      0  1      2      80",
                "   2   1      0  1      6      80",
                "   3   2      1  1      1      40"));

            // Both processes of 80 run in region 0 (100), one after the other: the one waiting is
            // not loaded into region 1 (50) when process 3 leaves it while the other still runs.
            Assert.Equal(0, Simulacion.Proceso(1).PCB.NumeroRegionODireccionInicio);
            Assert.Equal(0, Simulacion.Proceso(2).PCB.NumeroRegionODireccionInicio);
        }

        [Fact]
        public void LaColaDeListosSueltaLosProcesosQueDejanLaTabla()
        {
            Simulacion.Avanzar(Simulacion.Recargar(File.ReadAllLines(Simulacion.Ejemplo("config.txt"))[0]), 3);
            Assert.NotEmpty(ColaDeListos.GetInstancia().ObtenerProcesosListos());

            TablaDeProcesos.GetInstancia().VaciarTabla();
            Assert.Empty(ColaDeListos.GetInstancia().ObtenerProcesosListos());
        }

        [Fact]
        public void RoundRobinEncolaDetrasDeLosListosYTerminaCuandoSeAgotaElTiempo()
        {
            Simulacion.Avanzar(Simulacion.Recargar("5    2   1  2  3     500       0       0       0       0       0       0       0"));

            // Process 1 became ready while process 2 ran 1-3, so it runs before 2's second turn,
            // and its last quantum ends with its time: it finishes at 17, with no empty range.
            Assert.Equal("1-3 7-8", Simulacion.Rangos(2));
            Assert.Equal("4-6 9-11 15-17", Simulacion.Rangos(1));
            Assert.Equal(17, Simulacion.Proceso(1).PCB.TimestampDeFinalizacion);
            Assert.All(ConfiguracionProcesos.GetInstancia().ListaDeProcesos, p => Assert.DoesNotContain(p.RangoDeEjecuciones, r => r.ObtenerDuracion() == 0));
        }

        [Fact]
        public void FirstFitTomaUnaRegionDelTamanoExactoDelProceso()
        {
            Simulacion.Avanzar(Simulacion.Recargar("1    2   1  2  4     500       0       0       0       0       0       0       0",
                "   1   1      0  3      6     300",
                "   2   2      0  1      3     200"));

            // Process 2 arrives first and takes 0-200; process 1 takes the 300 left.
            Assert.Equal(200, Simulacion.Proceso(1).PCB.NumeroRegionODireccionInicio);
        }

        [Fact]
        public void LosIndicadoresLlevanLaEsperaYLaRespuestaPromedioYLaCPUMasES()
        {
            Simulacion.Avanzar(Simulacion.Recargar(File.ReadAllLines(Simulacion.Ejemplo("config.txt"))[0]));
            InformacionEstadistica informacion = new InformacionEstadistica();
            informacion.GuardarIndicadoresDeSistema(Simulacion.Salida("proc-sys.txt"));
            informacion.GuardarIndicadoresDeProceso(Simulacion.Salida("proc-ind.txt"));

            var procesos = ConfiguracionProcesos.GetInstancia().ListaDeProcesos;
            string[] sistema = File.ReadAllText(Simulacion.Salida("proc-sys.txt")).Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(((float)procesos.Sum(p => p.TiempoDeEspera) / procesos.Count).ToString("######0"), sistema[1]);
            // Response runs from arrival to the first execution.
            Func<Proceso, int> respuesta = p => p.RangoDeEjecuciones[0].TimestampInicioEjecucion - p.PCB.Timestamp;
            Assert.Equal(((float)procesos.Sum(respuesta) / procesos.Count).ToString("######0"), sistema[2]);
            foreach (string linea in File.ReadAllLines(Simulacion.Salida("proc-ind.txt")))
            {
                string[] columnas = linea.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(respuesta(Simulacion.Proceso(int.Parse(columnas[0]))).ToString(), columnas[4]);
                // The ready wait counts from loading, also for one that waited for memory (process
                // 6 of the samples), so it is never above the total wait.
                Assert.True(int.Parse(columnas[2]) <= int.Parse(columnas[3]), linea);
                // CPU, I/O (none), CPU plus I/O.
                Assert.Equal(columnas[5], columnas[7]);
                Assert.NotEqual("0", columnas[7]);
            }
        }
    }
}
