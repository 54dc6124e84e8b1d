/*
 * Runs an event-driven simulation from a form. On load it asks for three input files and three
 * output files, loads the configuration, builds memory and the first events, and resets the event
 * processor. Each step comes from the timer or the single-step button. It processes the current
 * events, refreshes the finished-process list, the memory map and the Gantt chart, then advances
 * the clock. When no next event exists it saves the system and process indicators and stops the
 * timer. Every handler shares the event processor and the statistics object, and the clock, memory
 * and processor are read through their GetInstancia singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Simulador.BLL;
using Simulador.UI.GantProcesos;
using SistemaOperativo;
using Simulador.UI.HistorialMemoria;
using Simulador.Model;
using Simulador.Model.Configuracion;

namespace Simulador.UI {
    public partial class frmMain : Form {
        /// <summary>
        /// These names are the initial paths. PedirArchivos shows each one as the dialog's starting
        /// name and replaces it only when the user confirms that dialog.
        /// </summary>
        private string _archivoConfiguracionGeneral = "config.txt";
        private string _archivoConfiguracionUsuarios = "users.txt";
        private string _archivoConfiguracionProcesos = "procs.txt";
        private string _archivoSalidaIndicadoresProcesos = "proc-ind.txt";
        private string _archivoSalidaIndicadoresSistema = "proc-sys.txt";
        private string _archivoSalidaEventos = "trace.txt";
        /// <summary>
        /// Shared by every step, restart and reload. Its internal state is what carries the
        /// simulation from one timer tick to the next.
        /// </summary>
        private ProcesadorDeEventos procesadorDeEventos = new ProcesadorDeEventos();
        /// <summary>
        /// Supplies the process lists and memory state drawn after each step, and writes the two
        /// indicator files when the simulation ends.
        /// </summary>
        private InformacionEstadistica informacionEstadistica = new InformacionEstadistica();

        public frmMain() {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. Current events are processed before the views are refreshed, so the
        /// views show their effect. The clock is advanced only afterwards, so the clock label
        /// reflects the time after the advance.
        /// </summary>
        private void EjecutarPaso() {
            try {
                this.procesadorDeEventos.ProcesarEventosActuales();
                this.ActualizarProcesosTerminados();
                this.ActualizarMapaMemoria();
                this.ActualizarGantProcesos();

                // A false result means no further event exists. The timer is disabled before the
                // modal message box opens so that ticks don't keep calling EjecutarPaso while the
                // box waits.
                if (!this.procesadorDeEventos.AvanzarRelojAProximoEvento()) {
                    this.informacionEstadistica.GuardarIndicadoresDeSistema(this._archivoSalidaIndicadoresSistema);
                    this.informacionEstadistica.GuardarIndicadoresDeProceso(this._archivoSalidaIndicadoresProcesos);

                    this.tmrIntervalos.Enabled = false;
                    MessageBox.Show(this, "¡La simulación terminó!", "Simulador", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                this.lblReloj.Text = Reloj.GetInstancia().PasoActual.ToString() + " ut";
            } catch (Exception e) {
                Mensajes.MostrarMensajeDeError(this, e);
            }
        }

        /// <summary>
        /// Rebuilds the simulation from the currently stored configuration paths without showing
        /// any dialog, resets the outputs, and redraws all views.
        /// </summary>
        private void Reiniciar() {
            try {
                // Stopped first so that no tick runs against a processor that is halfway through
                // being reinitialized.
                this.tmrIntervalos.Enabled = false;
                this.procesadorDeEventos.Reinicializar(this._archivoConfiguracionGeneral, this._archivoConfiguracionUsuarios, this._archivoConfiguracionProcesos);
                this.procesadorDeEventos.Resetear(this._archivoSalidaEventos, this._archivoSalidaIndicadoresSistema, this._archivoSalidaIndicadoresProcesos);
                this.ActualizarGantProcesos();
                this.ActualizarMapaMemoria();
                this.ActualizarProcesosTerminados();
                this.lblReloj.Text = Reloj.GetInstancia().PasoActual.ToString() + " ut";
            } catch (Exception e) {
                Mensajes.MostrarMensajeDeError(this, e);
                // After a failure the step buttons are disabled. Only the reload button stays
                // usable to pick other files.
                this.SettearHabilitacionDeSimulacion(false);
            }
        }

        /// <summary>
        /// Shows six dialogs in a fixed order, three files to read and then three to write. It
        /// returns false at the first cancel, and any paths confirmed before that cancel stay
        /// changed. The save dialog has OverwritePrompt off, so an existing output file is accepted
        /// without a warning.
        /// </summary>
        private bool PedirArchivos() {
            // Configuración general
            odAbrirArchivo.Title = "Archivo de configuración general";
            odAbrirArchivo.FileName = this._archivoConfiguracionGeneral;

            if (odAbrirArchivo.ShowDialog(this) == DialogResult.OK) {
                this._archivoConfiguracionGeneral = odAbrirArchivo.FileName;
            } else {
                return false;
            }

            // Configuración de usuarios
            odAbrirArchivo.Title = "Archivo de configuración de usuarios";
            odAbrirArchivo.FileName = this._archivoConfiguracionUsuarios;

            if (odAbrirArchivo.ShowDialog(this) == DialogResult.OK) {
                this._archivoConfiguracionUsuarios = odAbrirArchivo.FileName;
            } else {
                return false;
            }
            
            // Configuración de procesos
            odAbrirArchivo.Title = "Archivo de configuración de procesos";
            odAbrirArchivo.FileName = this._archivoConfiguracionProcesos;

            if (odAbrirArchivo.ShowDialog(this) == DialogResult.OK) {
                this._archivoConfiguracionProcesos = odAbrirArchivo.FileName;
            } else {
                return false;
            }
            
            // Eventos
            sdGuardarArchivo.Title = "Archivo de salida de eventos";
            sdGuardarArchivo.FileName = this._archivoSalidaEventos;

            if (sdGuardarArchivo.ShowDialog(this) == DialogResult.OK) {
                this._archivoSalidaEventos = sdGuardarArchivo.FileName;
            } else {
                return false;
            }
            
            // Indicadores de procesos
            sdGuardarArchivo.Title = "Archivo de salida de indicadores de proceso";
            sdGuardarArchivo.FileName = this._archivoSalidaIndicadoresProcesos;

            if (sdGuardarArchivo.ShowDialog(this) == DialogResult.OK) {
                this._archivoSalidaIndicadoresProcesos = sdGuardarArchivo.FileName;
            } else {
                return false;
            }
            
            // Indicadores de sistema
            sdGuardarArchivo.Title = "Archivo de salida de indicadores de sistema";
            sdGuardarArchivo.FileName = this._archivoSalidaIndicadoresSistema;

            if (sdGuardarArchivo.ShowDialog(this) == DialogResult.OK) {
                this._archivoSalidaIndicadoresSistema = sdGuardarArchivo.FileName;
            } else {
                return false;
            }

            // Terminamos
            return true;
        }

        /// <summary>
        /// Lays the memory regions end to end, each starting where the previous one ended. Sizes
        /// 100, 250 and 50 give ranges 0–100, 100–350 and 350–400, numbered 0, 1 and 2. A region
        /// with no assigned process gets an empty name.
        /// </summary>
        private void ActualizarMapaMemoria() {
            try {
                IList<SistemaOperativo.RegionDeMemoria> regionesMemoria = informacionEstadistica.ObtenerEstadoMemoria();
                int acumulador = 0;
                int numeroDeRegion = 0;

                // Only multiple-queue MFT counts as fixed regions. In that mode each region lists
                // its own waiting processes; otherwise one shared queue is taken from Memoria.
                hmMapaDeMemoria.RegionesFijas = Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas;

                IList<HistorialMemoria.RegionDeMemoria> regionesHistorial = new List<Simulador.UI.HistorialMemoria.RegionDeMemoria>();

                foreach (SistemaOperativo.RegionDeMemoria region in regionesMemoria) {
                    HistorialMemoria.RegionDeMemoria regionHistorial = new HistorialMemoria.RegionDeMemoria();

                    regionHistorial.ComienzoRegion = acumulador;
                    acumulador += region.Tamanyo;
                    regionHistorial.FinRegion = acumulador;
                    regionHistorial.NombreProcesoActual = region.ProcesoAsignado != null ? region.ProcesoAsignado.PCB.PID.ToString() : "";
                    regionHistorial.NumeroDeRegion = numeroDeRegion++;

                    if (hmMapaDeMemoria.RegionesFijas) {
                        foreach (Proceso p in region.ProcesosEnEspera) {
                            regionHistorial.ProgramasEnEspera.Add(p.PCB.PID.ToString());
                        }
                    }

                    regionesHistorial.Add(regionHistorial);
                }

                if (!hmMapaDeMemoria.RegionesFijas) {
                    // Cleared and refilled on every call so the list mirrors the current queue
                    // instead of piling up entries from earlier steps.
                    hmMapaDeMemoria.ProgramasEnEspera.Clear();

                    foreach (Proceso p in Memoria.GetInstancia().ProcesosEnCola) {
                        hmMapaDeMemoria.ProgramasEnEspera.Add(p.PCB.PID.ToString());
                    }
                }
                                
                // Assigned last, so the control receives the complete list in a single assignment.
                hmMapaDeMemoria.Regiones = regionesHistorial;
            } catch (Exception e) {
                Mensajes.MostrarMensajeDeError(this, e);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call, sorted by finish timestamp. Each entry
        /// shows the finish time, the PID and the user name.
        /// </summary>
        private void ActualizarProcesosTerminados() {
            try {
                IList<Proceso> terminados = this.informacionEstadistica.ObtenerListadoProcesosTerminados();

                this.lbProcesosTerminados.Items.Clear();

                foreach (Proceso p in from p in terminados orderby p.PCB.TimestampDeFinalizacion select p) {
                    this.lbProcesosTerminados.Items.Add(p.PCB.TimestampDeFinalizacion.ToString() + " ut - Proceso " + p.PCB.PID.ToString() + " (Usuario " + p.PCB.Usuario.Nombre + ")");
                }
            } catch (Exception e) {
                Mensajes.MostrarMensajeDeError(this, e);
            }
        }

        /// <summary>
        /// Has no try block of its own, so a failure here reaches the caller; EjecutarPaso and
        /// Reiniciar both catch it. The chart set is emptied and refilled by PID, with each
        /// execution range added as a start time and a duration.
        /// </summary>
        private void ActualizarGantProcesos() {
            IList<Proceso> procesos = this.informacionEstadistica.ObtenerListadoProcesos();

            this.gpGantDeProcesos.ConjuntoDeProcesos.BorrarProcesos();

            foreach (Proceso p in procesos) {
                GantProcesos.ProcesoEnGant procesoDeGant = new GantProcesos.ProcesoEnGant(p.PCB.PID.ToString());

                foreach (RangoDeEjecucion r in p.RangoDeEjecuciones) {
                    procesoDeGant.AgregarEjecucion(r.TimestampInicioEjecucion, r.ObtenerDuracion());
                }

                this.gpGantDeProcesos.ConjuntoDeProcesos.AgregarProceso(p.PCB.PID, procesoDeGant);
            }

            // Forces an immediate repaint, since the contents of the set changed without the
            // control being replaced.
            this.gpGantDeProcesos.Refresh();
            // A null current process means the processor is idle and shows "<ninguno>".
            this.lblProcesoEnProcesador.Text = "Actualmente en el procesador: " + (Procesador.GetInstancia().GetProcesoActual() == null ? "<ninguno>" : Procesador.GetInstancia().GetProcesoActual().PCB.PID.ToString());
        }

        /// <summary>
        /// The reload button is left out of this set, so it stays enabled to recover after a failed
        /// load.
        /// </summary>
        private void SettearHabilitacionDeSimulacion(bool habilitado) {
            this.btnAvanzar.Enabled = habilitado;
            this.btnAvanzarPaso.Enabled = habilitado;
            this.btnPausar.Enabled = habilitado;
            this.btnReiniciar.Enabled = habilitado;
        }

        private void tmrIntervalos_Tick(object sender, EventArgs e) {
            this.EjecutarPaso();
        }

        /// <summary>
        /// Fills the about box with fixed rich text, then runs the initial setup. If any file
        /// dialog is cancelled, the step buttons are disabled and nothing is loaded.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e) {
            rtAcercaDe.Rtf = @"{\rtf1\ansi\ansicpg1252\deff0\deflang11274\deflangfe11274\deftab708{\fonttbl{\f0\fswiss\fprq2\fcharset0 Arial;}{\f1\fswiss\fprq2\fcharset0 Calibri;}{\f2\fnil\fcharset2 Symbol;}}
{\*\generator Msftedit 5.41.15.1507;}\viewkind4\uc1\pard\sa200\sl276\slmult1\f0\fs16 Este simulador fue desarrollado por:\par
\pard{\pntext\f2\'B7\tab}{\*\pn\pnlvlblt\pnf2\pnindent0{\pntxtb\'B7}}\fi-720\li720\sa200\sl276\slmult1 Perez, Ana\par
{\pntext\f2\'B7\tab}Gomez, Luis\par
{\pntext\f2\'B7\tab}Diaz, Marta\par
\pard\sa200\sl276\slmult1 para la materia Sistemas Operativos, en el a\'f1o lectivo 2008 de la Universidad Ejemplo, Facultad de Ingenier\'eda.\par
\pard Todos los derechos de autor reservados, este es un trabajo acad\'e9mico y bajo licencia GPL, su versi\'f3n m\'e1s actual se encuentra disponible en http://repo.example/simulador/.\f1\fs22\par
}";

            try {
                if (!this.PedirArchivos()) {
                    this.SettearHabilitacionDeSimulacion(false);
                    return;
                }

                // Configuration is loaded first, and the first events are then built from the
                // ConfiguracionProcesos instance. The event path and the algorithms are set before
                // Resetear prepares the output files.
                Configuraciones.CargarConfiguraciones(this._archivoConfiguracionGeneral, this._archivoConfiguracionUsuarios, this._archivoConfiguracionProcesos);
                this.procesadorDeEventos.GenerarMemoria();
                this.procesadorDeEventos.GenerarPrimerosEventos(ConfiguracionProcesos.GetInstancia());
                this.procesadorDeEventos.PathAlArchivoDeEventos = this._archivoSalidaEventos;
                this.procesadorDeEventos.AsignarAlgoritmos();
                this.procesadorDeEventos.Resetear(this._archivoSalidaEventos, this._archivoSalidaIndicadoresSistema, this._archivoSalidaIndicadoresProcesos);
            } catch (Exception ex) {
                Mensajes.MostrarMensajeDeError(this, ex);
                this.SettearHabilitacionDeSimulacion(false);
            }
        }

        private void btnAvanzar_Click(object sender, EventArgs e) {
            // Continuous run. The tick interval comes from the up-down control through
            // udTiempoEntrePasos_ValueChanged.
            this.tmrIntervalos.Enabled = true;
        }

        private void btnAvanzarPaso_Click(object sender, EventArgs e) {
            // A single step stops any continuous run first, so it doesn't overlap with timer
            // ticks.
            this.tmrIntervalos.Enabled = false;
            this.EjecutarPaso();
        }

        private void btnPausar_Click(object sender, EventArgs e) {
            this.tmrIntervalos.Enabled = false;
        }

        private void udTiempoEntrePasos_ValueChanged(object sender, EventArgs e) {
            // The up-down control allows 0, but Timer.Interval must be at least 1, so Max clamps
            // it. For example, 0 becomes 1 ms and 250 stays 250.
            this.tmrIntervalos.Interval = Math.Max(1, (int)this.udTiempoEntrePasos.Value);
        }

        private void btnReiniciar_Click(object sender, EventArgs e) {
            this.Reiniciar();
        }

        /// <summary>
        /// Asks for all six files again. On success it re-enables the step buttons, updates the
        /// event output path and calls Reiniciar, which rereads the configuration through
        /// Reinicializar.
        /// </summary>
        private void btnRecargar_Click(object sender, EventArgs e) {
            try {
                if (this.PedirArchivos()) {
                    this.SettearHabilitacionDeSimulacion(true);
                    this.procesadorDeEventos.PathAlArchivoDeEventos = this._archivoSalidaEventos;
                    this.Reiniciar();
                } else {
                    // Pause is disabled below, so a continuous run is stopped here.
                    this.tmrIntervalos.Enabled = false;
                    this.SettearHabilitacionDeSimulacion(false);
                }
            } catch (Exception ex) {
                Mensajes.MostrarMensajeDeError(this, ex);
                this.SettearHabilitacionDeSimulacion(false);
            }
        }
    }
}
