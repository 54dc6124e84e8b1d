namespace Simulador.UI {
    partial class frmMain {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing) {
            // The only component here is the interval timer, so disposing the container also stops
            // its Tick events.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            Simulador.UI.GantProcesos.ConjuntoProcesos conjuntoProcesos1 = new Simulador.UI.GantProcesos.ConjuntoProcesos();
            this.tmrIntervalos = new System.Windows.Forms.Timer(this.components);
            this.gbControlesSimulacion = new System.Windows.Forms.GroupBox();
            this.lblReloj = new System.Windows.Forms.Label();
            this.lblRelojTitulo = new System.Windows.Forms.Label();
            this.btnPausar = new System.Windows.Forms.Button();
            this.btnAvanzar = new System.Windows.Forms.Button();
            this.btnRecargar = new System.Windows.Forms.Button();
            this.btnReiniciar = new System.Windows.Forms.Button();
            this.btnAvanzarPaso = new System.Windows.Forms.Button();
            this.lblTiempoEntrePasosTitulo = new System.Windows.Forms.Label();
            this.udTiempoEntrePasos = new System.Windows.Forms.NumericUpDown();
            this.lbProcesosTerminados = new System.Windows.Forms.ListBox();
            this.lblProcesosTerminadosTitulo = new System.Windows.Forms.Label();
            this.gbAcercaDe = new System.Windows.Forms.GroupBox();
            this.rtAcercaDe = new System.Windows.Forms.RichTextBox();
            this.lblProcesoEnProcesador = new System.Windows.Forms.Label();
            this.odAbrirArchivo = new System.Windows.Forms.OpenFileDialog();
            this.sdGuardarArchivo = new System.Windows.Forms.SaveFileDialog();
            this.hmMapaDeMemoria = new Simulador.UI.HistorialMemoria.HistorialMemoria();
            this.gpGantDeProcesos = new Simulador.UI.GantProcesos.GantDeProcesos();
            this.gbControlesSimulacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTiempoEntrePasos)).BeginInit();
            this.gbAcercaDe.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrIntervalos
            // 
            this.tmrIntervalos.Interval = 250;
            this.tmrIntervalos.Tick += new System.EventHandler(this.tmrIntervalos_Tick);
            // 
            // gbControlesSimulacion
            // 
            this.gbControlesSimulacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbControlesSimulacion.Controls.Add(this.lblReloj);
            this.gbControlesSimulacion.Controls.Add(this.lblRelojTitulo);
            this.gbControlesSimulacion.Controls.Add(this.btnPausar);
            this.gbControlesSimulacion.Controls.Add(this.btnAvanzar);
            this.gbControlesSimulacion.Controls.Add(this.btnRecargar);
            this.gbControlesSimulacion.Controls.Add(this.btnReiniciar);
            this.gbControlesSimulacion.Controls.Add(this.btnAvanzarPaso);
            this.gbControlesSimulacion.Controls.Add(this.lblTiempoEntrePasosTitulo);
            this.gbControlesSimulacion.Controls.Add(this.udTiempoEntrePasos);
            this.gbControlesSimulacion.Location = new System.Drawing.Point(564, 197);
            this.gbControlesSimulacion.Name = "gbControlesSimulacion";
            this.gbControlesSimulacion.Size = new System.Drawing.Size(237, 111);
            this.gbControlesSimulacion.TabIndex = 3;
            this.gbControlesSimulacion.TabStop = false;
            this.gbControlesSimulacion.Text = "Controles de Simulación";
            // 
            // lblReloj
            // 
            this.lblReloj.AutoSize = true;
            this.lblReloj.Location = new System.Drawing.Point(165, 20);
            this.lblReloj.Name = "lblReloj";
            this.lblReloj.Size = new System.Drawing.Size(25, 13);
            this.lblReloj.TabIndex = 1;
            this.lblReloj.Text = "0 ut";
            // 
            // lblRelojTitulo
            // 
            this.lblRelojTitulo.AutoSize = true;
            this.lblRelojTitulo.Location = new System.Drawing.Point(6, 20);
            this.lblRelojTitulo.Name = "lblRelojTitulo";
            this.lblRelojTitulo.Size = new System.Drawing.Size(153, 13);
            this.lblRelojTitulo.TabIndex = 0;
            this.lblRelojTitulo.Text = "Momento actual de simulación:";
            // 
            // btnPausar
            // 
            this.btnPausar.Image = ((System.Drawing.Image)(resources.GetObject("btnPausar.Image")));
            this.btnPausar.Location = new System.Drawing.Point(89, 47);
            this.btnPausar.Name = "btnPausar";
            this.btnPausar.Size = new System.Drawing.Size(34, 24);
            this.btnPausar.TabIndex = 4;
            this.btnPausar.UseVisualStyleBackColor = true;
            this.btnPausar.Click += new System.EventHandler(this.btnPausar_Click);
            // 
            // btnAvanzar
            // 
            this.btnAvanzar.Image = ((System.Drawing.Image)(resources.GetObject("btnAvanzar.Image")));
            this.btnAvanzar.Location = new System.Drawing.Point(49, 47);
            this.btnAvanzar.Name = "btnAvanzar";
            this.btnAvanzar.Size = new System.Drawing.Size(34, 24);
            this.btnAvanzar.TabIndex = 3;
            this.btnAvanzar.UseVisualStyleBackColor = true;
            this.btnAvanzar.Click += new System.EventHandler(this.btnAvanzar_Click);
            // 
            // btnRecargar
            // 
            this.btnRecargar.Image = ((System.Drawing.Image)(resources.GetObject("btnRecargar.Image")));
            this.btnRecargar.Location = new System.Drawing.Point(167, 47);
            this.btnRecargar.Name = "btnRecargar";
            this.btnRecargar.Size = new System.Drawing.Size(34, 24);
            this.btnRecargar.TabIndex = 6;
            this.btnRecargar.UseVisualStyleBackColor = true;
            this.btnRecargar.Click += new System.EventHandler(this.btnRecargar_Click);
            // 
            // btnReiniciar
            // 
            this.btnReiniciar.Image = ((System.Drawing.Image)(resources.GetObject("btnReiniciar.Image")));
            this.btnReiniciar.Location = new System.Drawing.Point(129, 47);
            this.btnReiniciar.Name = "btnReiniciar";
            this.btnReiniciar.Size = new System.Drawing.Size(34, 24);
            this.btnReiniciar.TabIndex = 5;
            this.btnReiniciar.UseVisualStyleBackColor = true;
            this.btnReiniciar.Click += new System.EventHandler(this.btnReiniciar_Click);
            // 
            // btnAvanzarPaso
            // 
            this.btnAvanzarPaso.Image = ((System.Drawing.Image)(resources.GetObject("btnAvanzarPaso.Image")));
            this.btnAvanzarPaso.Location = new System.Drawing.Point(9, 47);
            this.btnAvanzarPaso.Name = "btnAvanzarPaso";
            this.btnAvanzarPaso.Size = new System.Drawing.Size(34, 24);
            this.btnAvanzarPaso.TabIndex = 2;
            this.btnAvanzarPaso.UseVisualStyleBackColor = true;
            this.btnAvanzarPaso.Click += new System.EventHandler(this.btnAvanzarPaso_Click);
            // 
            // lblTiempoEntrePasosTitulo
            // 
            this.lblTiempoEntrePasosTitulo.AutoSize = true;
            this.lblTiempoEntrePasosTitulo.Location = new System.Drawing.Point(6, 87);
            this.lblTiempoEntrePasosTitulo.Name = "lblTiempoEntrePasosTitulo";
            this.lblTiempoEntrePasosTitulo.Size = new System.Drawing.Size(137, 13);
            this.lblTiempoEntrePasosTitulo.TabIndex = 7;
            this.lblTiempoEntrePasosTitulo.Text = "Tiempo entre pasos (msec):";
            // 
            // udTiempoEntrePasos
            // 
            this.udTiempoEntrePasos.Location = new System.Drawing.Point(149, 85);
            this.udTiempoEntrePasos.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udTiempoEntrePasos.Name = "udTiempoEntrePasos";
            this.udTiempoEntrePasos.Size = new System.Drawing.Size(82, 20);
            this.udTiempoEntrePasos.TabIndex = 8;
            this.udTiempoEntrePasos.ThousandsSeparator = true;
            this.udTiempoEntrePasos.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.udTiempoEntrePasos.ValueChanged += new System.EventHandler(this.udTiempoEntrePasos_ValueChanged);
            // 
            // lbProcesosTerminados
            // 
            this.lbProcesosTerminados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProcesosTerminados.FormattingEnabled = true;
            this.lbProcesosTerminados.Location = new System.Drawing.Point(564, 352);
            this.lbProcesosTerminados.Name = "lbProcesosTerminados";
            this.lbProcesosTerminados.Size = new System.Drawing.Size(231, 56);
            this.lbProcesosTerminados.TabIndex = 6;
            // 
            // lblProcesosTerminadosTitulo
            // 
            this.lblProcesosTerminadosTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcesosTerminadosTitulo.AutoSize = true;
            this.lblProcesosTerminadosTitulo.Location = new System.Drawing.Point(561, 336);
            this.lblProcesosTerminadosTitulo.Name = "lblProcesosTerminadosTitulo";
            this.lblProcesosTerminadosTitulo.Size = new System.Drawing.Size(108, 13);
            this.lblProcesosTerminadosTitulo.TabIndex = 5;
            this.lblProcesosTerminadosTitulo.Text = "Procesos terminados:";
            // 
            // gbAcercaDe
            // 
            this.gbAcercaDe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAcercaDe.Controls.Add(this.rtAcercaDe);
            this.gbAcercaDe.Location = new System.Drawing.Point(287, 197);
            this.gbAcercaDe.Name = "gbAcercaDe";
            this.gbAcercaDe.Size = new System.Drawing.Size(271, 211);
            this.gbAcercaDe.TabIndex = 2;
            this.gbAcercaDe.TabStop = false;
            this.gbAcercaDe.Text = "Acerca de...";
            // 
            // rtAcercaDe
            // 
            this.rtAcercaDe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtAcercaDe.BackColor = System.Drawing.SystemColors.Control;
            this.rtAcercaDe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtAcercaDe.Location = new System.Drawing.Point(6, 20);
            this.rtAcercaDe.Name = "rtAcercaDe";
            this.rtAcercaDe.ReadOnly = true;
            this.rtAcercaDe.Size = new System.Drawing.Size(259, 185);
            this.rtAcercaDe.TabIndex = 0;
            this.rtAcercaDe.Text = "";
            // 
            // lblProcesoEnProcesador
            // 
            this.lblProcesoEnProcesador.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcesoEnProcesador.AutoSize = true;
            this.lblProcesoEnProcesador.Location = new System.Drawing.Point(561, 317);
            this.lblProcesoEnProcesador.Name = "lblProcesoEnProcesador";
            this.lblProcesoEnProcesador.Size = new System.Drawing.Size(204, 13);
            this.lblProcesoEnProcesador.TabIndex = 4;
            this.lblProcesoEnProcesador.Text = "Actualmente en el procesador: <ninguno>";
            // 
            // odAbrirArchivo
            // 
            this.odAbrirArchivo.DefaultExt = "txt";
            this.odAbrirArchivo.Filter = "Archivos de texto (*.txt)|*.txt|Todos los archivos (*.*)|*.*";
            // 
            // sdGuardarArchivo
            // 
            this.sdGuardarArchivo.DefaultExt = "txt";
            this.sdGuardarArchivo.Filter = "Archivos de texto (*.txt)|*.txt|Todos los archivos (*.*)|*.*";
            this.sdGuardarArchivo.OverwritePrompt = false;
            // 
            // hmMapaDeMemoria
            // 
            this.hmMapaDeMemoria.AnchoMemoria = 60;
            this.hmMapaDeMemoria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hmMapaDeMemoria.Location = new System.Drawing.Point(12, 197);
            this.hmMapaDeMemoria.MargenAbajo = 10;
            this.hmMapaDeMemoria.MargenArriba = 10;
            this.hmMapaDeMemoria.MargenIzquierda = 10;
            this.hmMapaDeMemoria.MemoriaTotal = 1000;
            this.hmMapaDeMemoria.Name = "hmMapaDeMemoria";
            this.hmMapaDeMemoria.ProgramasEnEspera = ((System.Collections.Generic.IList<string>)(resources.GetObject("hmMapaDeMemoria.ProgramasEnEspera")));
            this.hmMapaDeMemoria.Regiones = null;
            this.hmMapaDeMemoria.RegionesFijas = false;
            this.hmMapaDeMemoria.Size = new System.Drawing.Size(271, 211);
            this.hmMapaDeMemoria.TabIndex = 1;
            // 
            // gpGantDeProcesos
            // 
            this.gpGantDeProcesos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpGantDeProcesos.AutoGrow = false;
            this.gpGantDeProcesos.AutoScroll = true;
            this.gpGantDeProcesos.AutoScrollMargin = new System.Drawing.Size(2000000, 0);
            this.gpGantDeProcesos.BackColor = System.Drawing.SystemColors.Control;
            this.gpGantDeProcesos.ConjuntoDeProcesos = conjuntoProcesos1;
            this.gpGantDeProcesos.FuenteEtiquetasEjes = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)), true);
            this.gpGantDeProcesos.FuenteEtiquetasProcesos = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.gpGantDeProcesos.FuenteEtiquetasTiempos = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.gpGantDeProcesos.Location = new System.Drawing.Point(12, 12);
            this.gpGantDeProcesos.MargenAbajo = 10;
            this.gpGantDeProcesos.MargenArriba = 20;
            this.gpGantDeProcesos.MargenDerecha = 10;
            this.gpGantDeProcesos.MargenIzquierda = 20;
            this.gpGantDeProcesos.MargenTextoEjeXAbajo = 30;
            this.gpGantDeProcesos.MargenTextoEjeXDerecha = 40;
            this.gpGantDeProcesos.MargenTextoEjeYArriba = 0;
            this.gpGantDeProcesos.MargenTextoEjeYIzquierda = 0;
            this.gpGantDeProcesos.Name = "gpGantDeProcesos";
            this.gpGantDeProcesos.Size = new System.Drawing.Size(789, 179);
            this.gpGantDeProcesos.TabIndex = 0;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(813, 420);
            this.Controls.Add(this.lblProcesoEnProcesador);
            this.Controls.Add(this.gbAcercaDe);
            this.Controls.Add(this.lblProcesosTerminadosTitulo);
            this.Controls.Add(this.lbProcesosTerminados);
            this.Controls.Add(this.hmMapaDeMemoria);
            this.Controls.Add(this.gbControlesSimulacion);
            this.Controls.Add(this.gpGantDeProcesos);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Simulador de Sistemas Operativos";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.gbControlesSimulacion.ResumeLayout(false);
            this.gbControlesSimulacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTiempoEntrePasos)).EndInit();
            this.gbAcercaDe.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Simulador.UI.GantProcesos.GantDeProcesos gpGantDeProcesos;
        /// <summary>
        /// Starts at 250 ms, the same as the default of udTiempoEntrePasos;
        /// udTiempoEntrePasos_ValueChanged keeps the two in step after that.
        /// </summary>
        private System.Windows.Forms.Timer tmrIntervalos;
        private System.Windows.Forms.GroupBox gbControlesSimulacion;
        private System.Windows.Forms.Label lblTiempoEntrePasosTitulo;
        private System.Windows.Forms.NumericUpDown udTiempoEntrePasos;
        private System.Windows.Forms.Button btnPausar;
        private System.Windows.Forms.Button btnAvanzar;
        private System.Windows.Forms.Button btnAvanzarPaso;
        private System.Windows.Forms.Label lblReloj;
        private System.Windows.Forms.Label lblRelojTitulo;
        /// <summary>
        /// Redrawn from the simulation state after every step, restart and reload.
        /// </summary>
        private Simulador.UI.HistorialMemoria.HistorialMemoria hmMapaDeMemoria;
        private System.Windows.Forms.ListBox lbProcesosTerminados;
        private System.Windows.Forms.Label lblProcesosTerminadosTitulo;
        private System.Windows.Forms.GroupBox gbAcercaDe;
        private System.Windows.Forms.RichTextBox rtAcercaDe;
        private System.Windows.Forms.Label lblProcesoEnProcesador;
        private System.Windows.Forms.Button btnReiniciar;
        private System.Windows.Forms.OpenFileDialog odAbrirArchivo;
        private System.Windows.Forms.SaveFileDialog sdGuardarArchivo;
        /// <summary>
        /// This button is not in SettearHabilitacionDeSimulacion, so it stays usable and the user
        /// can always pick files again after a failed load.
        /// </summary>
        private System.Windows.Forms.Button btnRecargar;
    }
}
