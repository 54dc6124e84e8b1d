using System.Linq;
using Simulador.Model.Configuracion;
using Xunit;

namespace Simulador.Tests
{
    /// <summary>
    /// What each scheduling algorithm gives the sample processes, worked out by hand. The first
    /// arrival's context switch (0-1) moves the arrivals of processes 1 and 3 to 2.
    /// </summary>
    public class AlgoritmosTests
    {
        [Theory]
        [InlineData('1', "2 1 3 4 6 5")] // FCFS: in the order they became ready.
        [InlineData('2', "2 1 6 3 5 4")] // Without preemption, highest number first, then earliest arrival.
        [InlineData('3', "2 4 3 5 1 6")] // Lowest number first; 2 (1) is not preempted by 4 (1).
        [InlineData('4', "2 6 4 3 5 1")] // Shortest remaining time; 2 keeps the processor on ties (2 left at 2, 1 at 3).
        [InlineData('5', "2 1 3 4 6 5")] // Round Robin: ready-queue order.
        public void CortoPlazoDaElProcesadorEnElOrdenDeSuRegla(char codigo, string orden)
        {
            // MVT of 2000 with best fit, so memory holds no one back.
            Simulacion.Avanzar(Simulacion.Recargar(codigo + "    2   1  2  3    2000       0       0       0       0       0       0       0"));

            Assert.Equal(orden, string.Join(" ", ConfiguracionProcesos.GetInstancia().ListaDeProcesos
                .OrderBy(p => p.RangoDeEjecuciones[0].TimestampInicioEjecucion).Select(p => p.PCB.PID)));
        }

        // Regions 200 and 300, preemptive priorities. Process 3 (250) and 6 (300) wait for region
        // 1, 4 (90) and 5 (200) for region 0. Region 1 frees at 4 (3 goes in) and at 9, when FCFS
        // takes its own queue (6) and user priority takes 5 (user 1) from region 0's queue.
        [Theory]
        [InlineData('1', "0 1 1 0 0 1")]
        [InlineData('2', "0 1 1 0 1 1")]
        public void MFTCargaEnLaRegionQueDaSuRegla(char codigo, string regiones)
        {
            Simulacion.Avanzar(Simulacion.Recargar("3    2   1  1  " + codigo + "       0     200     300       0       0       0       0       0"));

            Assert.Equal(regiones, string.Join(" ", ConfiguracionProcesos.GetInstancia().ListaDeProcesos.Select(p => p.PCB.NumeroRegionODireccionInicio)));
        }

        // 1100 of memory, preemptive priorities. Processes 1-4 fill 0-700; 1 and 3 end at 4 and 7,
        // leaving holes of 300 at 0, 200 at 400 and 400 at 700 when 5 (150) arrives at 10.
        [Theory]
        [InlineData('3', 400)]
        [InlineData('4', 0)]
        [InlineData('5', 700)]
        public void MVTCargaEnLaDireccionQueDaSuRegla(char codigo, int direccion)
        {
            Simulacion.Avanzar(Simulacion.Recargar("3    2   1  2  " + codigo + "    1100       0       0       0       0       0       0       0",
                "   1   1      0  1      3     300",
                "   2   2      1  3     10     100",
                "   3   1      2  1      2     200",
                "   4   2      3  3     10     100",
                "   5   1     10  1      1     150"));

            Assert.Equal("0 300 400 600 " + direccion, string.Join(" ", ConfiguracionProcesos.GetInstancia().ListaDeProcesos.Select(p => p.PCB.NumeroRegionODireccionInicio)));
        }
    }
}
