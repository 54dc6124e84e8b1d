/*
 * Checks the span that a Gantt chart set covers across all of its rows.
 */
using Simulador.UI.GantProcesos;
using Xunit;

namespace Simulador.Tests
{
    public class GantTests
    {
        [Fact]
        public void ElPrimerYElUltimoMomentoAbarcanTodasLasFilas()
        {
            ProcesoEnGant uno = new ProcesoEnGant("1"), dos = new ProcesoEnGant("2");
            // The earliest start is 1, from the second row. The latest end is 9 + 3 = 12, from the
            // first row, not the last execution added.
            uno.AgregarEjecucion(4, 2);
            uno.AgregarEjecucion(9, 3);
            dos.AgregarEjecucion(1, 2);
            dos.AgregarEjecucion(7, 1);
            ConjuntoProcesos conjunto = new ConjuntoProcesos();
            conjunto.AgregarProceso(1, uno);
            conjunto.AgregarProceso(2, dos);

            Assert.Equal(1, conjunto.ObtenerPrimerMomentoDeEjecucion());
            Assert.Equal(12, conjunto.ObtenerUltimoMomentoDeEjecucion());
        }
    }
}
