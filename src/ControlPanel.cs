/*
 * Opens a Waves window, places this panel beside it, and draws two sine waves travelling along x,
 * plus their sum, on that window's panel. Each scroll bar handler turns its bar value into a field
 * such as an amplitude, period, wavelength or phase, and then invalidates the panel. PanelOnPaint
 * rebuilds the picture from those fields and the shared time. A worker thread advances time by
 * timeStep and repaints every 150 ms, while Step stops that thread and advances time once. The
 * constructor must run InitializeComponent before the handlers, and must set T1 before T2 and T2
 * before timeStep, because each value is computed from the one before it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

public class ControlPanel : Form
{
    Waves waves;
    Panel panel;
    private GroupBox grpDisplay;
    private Button btnGo;
    private Button btnStep;
    private HScrollBar hsbAnimation;
    private Label lblSlow;
    private Label lblFast;
    private CheckBox chkY1;
    private CheckBox chkY2;
    private CheckBox chkY1plusY2;
    private GroupBox grpY1;
    private Label lblAmplitude1;
    private HScrollBar hsbAmplitude1;
    private Label lblDirection1;
    private RadioButton rbnPlusX1;
    private RadioButton rbnMinusX1;
    private GroupBox grpY2;
    private RadioButton rbnMinusX2;
    private RadioButton rbnPlusX2;
    private Label lblDirection2;
    private HScrollBar hsbAmplitude2;
    private HScrollBar hsbPhase;
    private Label lblPhase;
    private HScrollBar hsbL1;
    private Label lblL1;
    private Label lblT1;
    private HScrollBar hsbL2;
    private HScrollBar hsbT2;
    private Label lblL2;
    private Label lblT2;
    private Label lblAmplitude2;
    /// <summary>
    /// Wavelengths are scaled by this width captured at startup, so later resizing of the panel
    /// leaves their pixel length unchanged.
    /// </summary>
    int initialPanelWidth;
    /// <summary>
    /// T1 stays at 1 and is not tied to any bar, while Lmin and Lmax bound the wavelength as a
    /// fraction of the panel width.
    /// </summary>
    double amplitude1, T1 = 1, L1, Lmin = 0.01, Lmax = 2;
    double amplitude2, T2, L2, phase2;
    
    Thread animationThread;
    /// <summary>
    /// Volatile because the UI thread writes this flag and the animation thread reads it.
    /// </summary>
    volatile bool isAnimationOn;
    double time, timeStep;
    
    public static void Main()
    {
        Application.Run(new ControlPanel());
    }
    void InitializeComponent()
    {
        this.grpDisplay = new System.Windows.Forms.GroupBox();
        this.chkY1plusY2 = new System.Windows.Forms.CheckBox();
        this.chkY2 = new System.Windows.Forms.CheckBox();
        this.chkY1 = new System.Windows.Forms.CheckBox();
        this.lblFast = new System.Windows.Forms.Label();
        this.lblSlow = new System.Windows.Forms.Label();
        this.hsbAnimation = new System.Windows.Forms.HScrollBar();
        this.btnStep = new System.Windows.Forms.Button();
        this.btnGo = new System.Windows.Forms.Button();
        this.grpY1 = new System.Windows.Forms.GroupBox();
        this.rbnMinusX1 = new System.Windows.Forms.RadioButton();
        this.rbnPlusX1 = new System.Windows.Forms.RadioButton();
        this.lblDirection1 = new System.Windows.Forms.Label();
        this.hsbL1 = new System.Windows.Forms.HScrollBar();
        this.hsbAmplitude1 = new System.Windows.Forms.HScrollBar();
        this.lblL1 = new System.Windows.Forms.Label();
        this.lblT1 = new System.Windows.Forms.Label();
        this.lblAmplitude1 = new System.Windows.Forms.Label();
        this.grpY2 = new System.Windows.Forms.GroupBox();
        this.hsbPhase = new System.Windows.Forms.HScrollBar();
        this.rbnMinusX2 = new System.Windows.Forms.RadioButton();
        this.rbnPlusX2 = new System.Windows.Forms.RadioButton();
        this.lblDirection2 = new System.Windows.Forms.Label();
        this.hsbL2 = new System.Windows.Forms.HScrollBar();
        this.hsbT2 = new System.Windows.Forms.HScrollBar();
        this.hsbAmplitude2 = new System.Windows.Forms.HScrollBar();
        this.lblL2 = new System.Windows.Forms.Label();
        this.lblT2 = new System.Windows.Forms.Label();
        this.lblAmplitude2 = new System.Windows.Forms.Label();
        this.lblPhase = new System.Windows.Forms.Label();
        this.grpDisplay.SuspendLayout();
        this.grpY1.SuspendLayout();
        this.grpY2.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpDisplay
        // 
        this.grpDisplay.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.chkY1plusY2,
            this.chkY2,
            this.chkY1,
            this.lblFast,
            this.lblSlow,
            this.hsbAnimation,
            this.btnStep,
            this.btnGo});
        this.grpDisplay.Location = new System.Drawing.Point(13, 10);
        this.grpDisplay.Name = "grpDisplay";
        this.grpDisplay.Size = new System.Drawing.Size(269, 109);
        this.grpDisplay.TabIndex = 0;
        this.grpDisplay.TabStop = false;
        this.grpDisplay.Text = "Display";
        // 
        // chkY1plusY2
        // 
        this.chkY1plusY2.Checked = true;
        this.chkY1plusY2.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkY1plusY2.ForeColor = System.Drawing.Color.Blue;
        this.chkY1plusY2.Location = new System.Drawing.Point(171, 83);
        this.chkY1plusY2.Name = "chkY1plusY2";
        this.chkY1plusY2.Size = new System.Drawing.Size(58, 15);
        this.chkY1plusY2.TabIndex = 5;
        this.chkY1plusY2.Text = "Y1+Y2";
        this.chkY1plusY2.CheckedChanged += new System.EventHandler(this.chkY1plusY2_CheckedChanged);
        // 
        // chkY2
        // 
        this.chkY2.Checked = true;
        this.chkY2.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkY2.ForeColor = System.Drawing.Color.Red;
        this.chkY2.Location = new System.Drawing.Point(115, 83);
        this.chkY2.Name = "chkY2";
        this.chkY2.Size = new System.Drawing.Size(58, 15);
        this.chkY2.TabIndex = 4;
        this.chkY2.Text = "Y2";
        this.chkY2.CheckedChanged += new System.EventHandler(this.chkY2_CheckedChanged);
        // 
        // chkY1
        // 
        this.chkY1.Checked = true;
        this.chkY1.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkY1.Location = new System.Drawing.Point(47, 83);
        this.chkY1.Name = "chkY1";
        this.chkY1.Size = new System.Drawing.Size(58, 15);
        this.chkY1.TabIndex = 3;
        this.chkY1.Text = "Y1";
        this.chkY1.CheckedChanged += new System.EventHandler(this.chkY1_CheckedChanged);
        // 
        // lblFast
        // 
        this.lblFast.Location = new System.Drawing.Point(206, 54);
        this.lblFast.Name = "lblFast";
        this.lblFast.Size = new System.Drawing.Size(40, 17);
        this.lblFast.TabIndex = 4;
        this.lblFast.Text = "Faster";
        // 
        // lblSlow
        // 
        this.lblSlow.Location = new System.Drawing.Point(30, 54);
        this.lblSlow.Name = "lblSlow";
        this.lblSlow.Size = new System.Drawing.Size(40, 17);
        this.lblSlow.TabIndex = 3;
        this.lblSlow.Text = "Slower";
        // 
        // hsbAnimation
        // 
        this.hsbAnimation.Location = new System.Drawing.Point(82, 52);
        this.hsbAnimation.Maximum = 109;
        this.hsbAnimation.Name = "hsbAnimation";
        this.hsbAnimation.Size = new System.Drawing.Size(112, 20);
        this.hsbAnimation.TabIndex = 2;
        this.hsbAnimation.TabStop = true;
        this.hsbAnimation.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbAnimation_Scroll);
        // 
        // btnStep
        // 
        this.btnStep.Location = new System.Drawing.Point(147, 17);
        this.btnStep.Name = "btnStep";
        this.btnStep.Size = new System.Drawing.Size(73, 22);
        this.btnStep.TabIndex = 1;
        this.btnStep.Text = "Step";
        this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
        // 
        // btnGo
        // 
        this.btnGo.Location = new System.Drawing.Point(56, 17);
        this.btnGo.Name = "btnGo";
        this.btnGo.Size = new System.Drawing.Size(73, 22);
        this.btnGo.TabIndex = 0;
        this.btnGo.Text = "Go";
        this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
        // 
        // grpY1
        // 
        this.grpY1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.rbnMinusX1,
            this.rbnPlusX1,
            this.lblDirection1,
            this.hsbL1,
            this.hsbAmplitude1,
            this.lblL1,
            this.lblT1,
            this.lblAmplitude1});
        this.grpY1.Location = new System.Drawing.Point(13, 128);
        this.grpY1.Name = "grpY1";
        this.grpY1.Size = new System.Drawing.Size(269, 112);
        this.grpY1.TabIndex = 1;
        this.grpY1.TabStop = false;
        this.grpY1.Text = "Y1";
        // 
        // rbnMinusX1
        // 
        this.rbnMinusX1.Location = new System.Drawing.Point(150, 88);
        this.rbnMinusX1.Name = "rbnMinusX1";
        this.rbnMinusX1.Size = new System.Drawing.Size(49, 14);
        this.rbnMinusX1.TabIndex = 10;
        this.rbnMinusX1.TabStop = true;
        this.rbnMinusX1.Text = "-x";
        this.rbnMinusX1.CheckedChanged += new System.EventHandler(this.rbnMinusX1_CheckedChanged);
        // 
        // rbnPlusX1
        // 
        this.rbnPlusX1.Checked = true;
        this.rbnPlusX1.Location = new System.Drawing.Point(88, 89);
        this.rbnPlusX1.Name = "rbnPlusX1";
        this.rbnPlusX1.Size = new System.Drawing.Size(34, 14);
        this.rbnPlusX1.TabIndex = 9;
        this.rbnPlusX1.TabStop = true;
        this.rbnPlusX1.Text = "+x";
        this.rbnPlusX1.CheckedChanged += new System.EventHandler(this.rbnPlusX1_CheckedChanged);
        // 
        // lblDirection1
        // 
        this.lblDirection1.Location = new System.Drawing.Point(6, 88);
        this.lblDirection1.Name = "lblDirection1";
        this.lblDirection1.Size = new System.Drawing.Size(69, 21);
        this.lblDirection1.TabIndex = 6;
        this.lblDirection1.Text = "Direction";
        // 
        // hsbL1
        // 
        this.hsbL1.LargeChange = 100;
        this.hsbL1.Location = new System.Drawing.Point(110, 63);
        this.hsbL1.Maximum = 1099;
        this.hsbL1.Name = "hsbL1";
        this.hsbL1.Size = new System.Drawing.Size(145, 16);
        this.hsbL1.TabIndex = 8;
        this.hsbL1.TabStop = true;
        this.hsbL1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbL1_Scroll);
        // 
        // hsbAmplitude1
        // 
        this.hsbAmplitude1.Location = new System.Drawing.Point(110, 15);
        this.hsbAmplitude1.Maximum = 109;
        this.hsbAmplitude1.Name = "hsbAmplitude1";
        this.hsbAmplitude1.Size = new System.Drawing.Size(145, 16);
        this.hsbAmplitude1.TabIndex = 6;
        this.hsbAmplitude1.TabStop = true;
        this.hsbAmplitude1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbAmplitude1_Scroll);
        // 
        // lblL1
        // 
        this.lblL1.Location = new System.Drawing.Point(9, 63);
        this.lblL1.Name = "lblL1";
        this.lblL1.Size = new System.Drawing.Size(130, 16);
        this.lblL1.TabIndex = 2;
        this.lblL1.Text = "Wavelength";
        // 
        // lblT1
        // 
        this.lblT1.Location = new System.Drawing.Point(9, 39);
        this.lblT1.Name = "lblT1";
        this.lblT1.Size = new System.Drawing.Size(130, 16);
        this.lblT1.TabIndex = 1;
        this.lblT1.Text = "Period";
        // 
        // lblAmplitude1
        // 
        this.lblAmplitude1.Location = new System.Drawing.Point(9, 15);
        this.lblAmplitude1.Name = "lblAmplitude1";
        this.lblAmplitude1.Size = new System.Drawing.Size(130, 16);
        this.lblAmplitude1.TabIndex = 0;
        this.lblAmplitude1.Text = "Amplitude";
        // 
        // grpY2
        // 
        this.grpY2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.hsbPhase,
            this.rbnMinusX2,
            this.rbnPlusX2,
            this.lblDirection2,
            this.hsbL2,
            this.hsbT2,
            this.hsbAmplitude2,
            this.lblL2,
            this.lblT2,
            this.lblAmplitude2,
            this.lblPhase});
        this.grpY2.ForeColor = System.Drawing.Color.Red;
        this.grpY2.Location = new System.Drawing.Point(14, 249);
        this.grpY2.Name = "grpY2";
        this.grpY2.Size = new System.Drawing.Size(269, 133);
        this.grpY2.TabIndex = 2;
        this.grpY2.TabStop = false;
        this.grpY2.Text = "Y2";
        // 
        // hsbPhase
        // 
        this.hsbPhase.LargeChange = 30;
        this.hsbPhase.Location = new System.Drawing.Point(110, 87);
        this.hsbPhase.Maximum = 389;
        this.hsbPhase.Name = "hsbPhase";
        this.hsbPhase.Size = new System.Drawing.Size(145, 16);
        this.hsbPhase.TabIndex = 14;
        this.hsbPhase.TabStop = true;
        this.hsbPhase.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbPhase_Scroll);
        // 
        // rbnMinusX2
        // 
        this.rbnMinusX2.Location = new System.Drawing.Point(150, 110);
        this.rbnMinusX2.Name = "rbnMinusX2";
        this.rbnMinusX2.Size = new System.Drawing.Size(49, 14);
        this.rbnMinusX2.TabIndex = 16;
        this.rbnMinusX2.TabStop = true;
        this.rbnMinusX2.Text = "-x";
        this.rbnMinusX2.CheckedChanged += new System.EventHandler(this.rbnMinusX2_CheckedChanged);
        // 
        // rbnPlusX2
        // 
        this.rbnPlusX2.Checked = true;
        this.rbnPlusX2.Location = new System.Drawing.Point(88, 111);
        this.rbnPlusX2.Name = "rbnPlusX2";
        this.rbnPlusX2.Size = new System.Drawing.Size(34, 14);
        this.rbnPlusX2.TabIndex = 15;
        this.rbnPlusX2.TabStop = true;
        this.rbnPlusX2.Text = "+x";
        this.rbnPlusX2.CheckedChanged += new System.EventHandler(this.rbnPlusX2_CheckedChanged);
        // 
        // lblDirection2
        // 
        this.lblDirection2.Location = new System.Drawing.Point(6, 110);
        this.lblDirection2.Name = "lblDirection2";
        this.lblDirection2.Size = new System.Drawing.Size(69, 21);
        this.lblDirection2.TabIndex = 6;
        this.lblDirection2.Text = "Direction";
        // 
        // hsbL2
        // 
        this.hsbL2.LargeChange = 100;
        this.hsbL2.Location = new System.Drawing.Point(110, 63);
        this.hsbL2.Maximum = 1099;
        this.hsbL2.Name = "hsbL2";
        this.hsbL2.Size = new System.Drawing.Size(145, 16);
        this.hsbL2.TabIndex = 13;
        this.hsbL2.TabStop = true;
        this.hsbL2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbL2_Scroll);
        // 
        // hsbT2
        // 
        this.hsbT2.Location = new System.Drawing.Point(110, 39);
        this.hsbT2.Maximum = 109;
        this.hsbT2.Name = "hsbT2";
        this.hsbT2.Size = new System.Drawing.Size(145, 16);
        this.hsbT2.TabIndex = 12;
        this.hsbT2.TabStop = true;
        this.hsbT2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbT2_Scroll);
        // 
        // hsbAmplitude2
        // 
        this.hsbAmplitude2.Location = new System.Drawing.Point(110, 15);
        this.hsbAmplitude2.Maximum = 109;
        this.hsbAmplitude2.Name = "hsbAmplitude2";
        this.hsbAmplitude2.Size = new System.Drawing.Size(145, 16);
        this.hsbAmplitude2.TabIndex = 11;
        this.hsbAmplitude2.TabStop = true;
        this.hsbAmplitude2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbAmplitude2_Scroll);
        // 
        // lblL2
        // 
        this.lblL2.Location = new System.Drawing.Point(9, 63);
        this.lblL2.Name = "lblL2";
        this.lblL2.Size = new System.Drawing.Size(130, 16);
        this.lblL2.TabIndex = 2;
        this.lblL2.Text = "Wavelength";
        // 
        // lblT2
        // 
        this.lblT2.Location = new System.Drawing.Point(9, 39);
        this.lblT2.Name = "lblT2";
        this.lblT2.Size = new System.Drawing.Size(130, 16);
        this.lblT2.TabIndex = 1;
        this.lblT2.Text = "Period";
        // 
        // lblAmplitude2
        // 
        this.lblAmplitude2.Location = new System.Drawing.Point(9, 15);
        this.lblAmplitude2.Name = "lblAmplitude2";
        this.lblAmplitude2.Size = new System.Drawing.Size(130, 16);
        this.lblAmplitude2.TabIndex = 0;
        this.lblAmplitude2.Text = "Amplitude";
        // 
        // lblPhase
        // 
        this.lblPhase.Location = new System.Drawing.Point(9, 88);
        this.lblPhase.Name = "lblPhase";
        this.lblPhase.Size = new System.Drawing.Size(130, 16);
        this.lblPhase.TabIndex = 10;
        this.lblPhase.Text = "Phase";
        // 
        // ControlPanel
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(296, 389);
        this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grpY2,
            this.grpY1,
            this.grpDisplay});
        this.MaximizeBox = false;
        this.Name = "ControlPanel";
        this.Text = "Control Panel";
        this.Closing += new System.ComponentModel.CancelEventHandler(this.ControlPanel_Closing);
        this.grpDisplay.ResumeLayout(false);
        this.grpY1.ResumeLayout(false);
        this.grpY2.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    
    public ControlPanel()
    {
        // Create Waves window for display.
        
        waves = new Waves();
        waves.StartPosition = FormStartPosition.Manual;
        waves.Location = Point.Empty;
        waves.Show();
        
        StartPosition = FormStartPosition.Manual;
        // Puts this form against the right edge of the Waves window.
        Location = new Point(waves.Right, waves.Top);
        
        // For convenience, save panel and its width.
        
        panel = waves.panel;
        initialPanelWidth = panel.Width;
        panel.Paint += new PaintEventHandler(PanelOnPaint);
        
        // Set control-dependent variables to initial values.
        
        InitializeComponent();
        
        // Setting Value does not raise Scroll, so the handlers are called directly to compute the
        // fields; 100 gives an amplitude of 1.00.
        hsbAmplitude1.Value = hsbAmplitude2.Value = 100;
        hsbAmplitude1_Scroll(null, null);
        hsbAmplitude2_Scroll(null, null);
        
        // With range 1099 - 0 - 100 + 1 = 1000, a value of 200 gives 200 * 1.99 / 1000 + 0.01 =
        // 0.408 of the panel width.
        hsbL1.Value = hsbL2.Value = 200;
        hsbL1_Scroll(null, null);
        hsbL2_Scroll(null, null);
        
        T1 = 1;
        lblT1.Text = String.Format("Period={0:F2}", T1);
        
        // T2 = 10 * 1 / 100 * 10 = 1.0.
        hsbT2.Value = 10;
        hsbT2_Scroll(null, null);
        
        // A value of 50 means 50 degrees, which is about 0.873 rad.
        hsbPhase.Value = 50;
        hsbPhase_Scroll(null, null);
        
        // This comes last because it reads T1 and T2; with both at 1, timeStep = 0.2833 * 0.5 +
        // 0.05 ≈ 0.192.
        hsbAnimation.Value = 50;
        hsbAnimation_Scroll(null, null);
    }

    void btnGo_Click(Object source, EventArgs ea)
    {
        // Start animation if not already in process.

        if (animationThread == null)
        {
            animationThread = new Thread(new ThreadStart(animate));
            isAnimationOn = true;

            animationThread.Start();
        }
    }

    /// <summary>
    /// Runs on the worker thread until the flag is cleared, then clears animationThread so a later
    /// Go can start a new thread.
    /// </summary>
    void animate()
    {
        while (isAnimationOn)
        {
            time += timeStep;
            panel.Invalidate();
            Thread.Sleep(150);
        }
        animationThread = null;
    }
        
    void btnStep_Click(Object source, EventArgs ea)
    {
        // Stop animation, if any, updated time, and refresh.
        
        isAnimationOn = false;
        // Waiting for the thread to end lets a Go right after this start a new one.
        animationThread?.Join();
        time += timeStep;
        panel.Invalidate();
    }

    void chkY1_CheckedChanged(Object source, EventArgs ea)
    {
        panel.Invalidate();
    }

    void chkY2_CheckedChanged(Object source, EventArgs ea)
    {
        panel.Invalidate();
    }

    void chkY1plusY2_CheckedChanged(Object source, EventArgs ea)
    {
        panel.Invalidate();
    }

    void hsbAnimation_Scroll(object sender, ScrollEventArgs e)
    {
        // T2 is held to at least T1/10 and the result to at most T1, so T2 = 0 gives 0.1 when T1
        // is 1.
        double weightedPeriod =  Math.Min (T1, Math.Max(T2 ,T1 / 10));
        
        // The bar reaches at most 100, so the step runs from weightedPeriod/20 at the slow end to
        // one third of weightedPeriod at the fast end.
        timeStep = (1.0 / 3 - 1.0 / 20) * weightedPeriod * hsbAnimation.Value / 100.0
                                         +      weightedPeriod / 20.0;
    }

    void hsbAmplitude1_Scroll(Object sender, ScrollEventArgs e)
    {
        amplitude1 = hsbAmplitude1.Value / 100.0;
        lblAmplitude1.Text = String.Format("Amplitude={0:F2}", amplitude1);
        panel.Invalidate();
    }

    void hsbL1_Scroll(Object sender, ScrollEventArgs e)
    {
      // The highest value the user can reach is Maximum - LargeChange + 1, so L runs from Lmin at
      // 0 to Lmax at that top.
      double range = hsbL1.Maximum - 
                     hsbL1.Minimum -
                     hsbL1.LargeChange + 1;
        
        L1 = hsbL1.Value * (Lmax - Lmin) / range + Lmin;
        lblL1.Text = String.Format("Wavelength={0:F3}", L1);
        
        // The label shows the fraction, and from here on L1 is in pixels.
        L1 *= initialPanelWidth;
        
        panel.Invalidate();
    }

    void rbnPlusX1_CheckedChanged(object sender, EventArgs e)
    {
        panel.Invalidate();
    }

    void rbnMinusX1_CheckedChanged(object sender, EventArgs e)
    {
        panel.Invalidate();
    }

    void hsbAmplitude2_Scroll(Object sender, ScrollEventArgs e)
    {
        amplitude2 = hsbAmplitude2.Value / 100.0;
        lblAmplitude2.Text = String.Format("Amplitude={0:F2}", amplitude2);
        panel.Invalidate();
    }

    void hsbT2_Scroll(Object sender, ScrollEventArgs e)
    {
        // The bar's reachable 0 to 100 maps T2 onto 0 to 10 times T1, and 0 makes Y2 a flat line.
        T2 = (10 * T1 / 100) * hsbT2.Value;
        lblT2.Text = String.Format("Period={0:F2}", T2);
        
        // timeStep depends on T2, so it is recomputed here.
        hsbAnimation_Scroll (null, null);
        
        panel.Invalidate();
    }

    void hsbL2_Scroll(Object sender, ScrollEventArgs e)
    {
      double range = hsbL2.Maximum - 
                     hsbL2.Minimum -
                     hsbL2.LargeChange + 1; 
        
        L2 = hsbL2.Value * (Lmax - Lmin) / range + Lmin;
        lblL2.Text = String.Format("Wavelength={0:F3}", L2);
        
        L2 *= initialPanelWidth;
        
        panel.Invalidate();
    }

    void hsbPhase_Scroll(Object sender, ScrollEventArgs e)
    {
        phase2 = hsbPhase.Value / 180.0 * Math.PI;
        // The label shows degrees, the reachable 0 to 360 (389 - 30 + 1), while phase2 holds
        // radians.
        lblPhase.Text = String.Format("Phase={0:F2}", hsbPhase.Value);
        panel.Invalidate();
    }

    void rbnPlusX2_CheckedChanged(object sender, EventArgs e)
    {
        panel.Invalidate();
    }

    void rbnMinusX2_CheckedChanged(object sender, EventArgs e)
    {
        panel.Invalidate();
    }

    void PanelOnPaint(Object source, PaintEventArgs pea)
    {
        // Set up Graphics object and Pen objects.
        
        Graphics grfx = pea.Graphics;
        
        float penWidth = 1;
        Pen pnBlack = new Pen(Color.Black, penWidth);
        Pen pnRed   = new Pen(Color.Red,   penWidth);
        Pen pnBlue  = new Pen(Color.Blue,  penWidth);
        
        // Get first values to plot.
        
        double Ya = Y1(time, 0);
        // Ya and Yb carry the previous column's values, so each pass draws one segment from x-1 to
        // x.
        double Yb = Y2(time, 0);
        
        // Loop right through width of panel.
        // Draw each requested line from index
        // to next index-values for y1, y2, y1 + y2.
        
        for (int x = 1; x <= panel.Width; x++)
        {
            double Ypa = Y1(time, x);
            double Ypb = Y2(time, x);
            
            if (chkY1.Checked)
                grfx.DrawLine(pnBlack, x - 1, (int) (Ya),
                                       x,     (int) (Ypa));
            if (chkY2.Checked)
                grfx.DrawLine(pnRed,   x - 1, (int) (Yb),
                                       x,     (int) (Ypb));
            // Y1 and Y2 each add the half-height offset, so the sum takes one offset away to stay
            // centred.
            if (chkY1plusY2.Checked)
                grfx.DrawLine(pnBlue,  x - 1, (int) (Ya + Yb - panel.Height / 2),
                                       x,     (int) (Ypa + Ypb - panel.Height / 2));
            Ya = Ypa;
            Yb = Ypb;
        }
        pnBlack.Dispose(); pnRed.Dispose(); pnBlue.Dispose();
    }

    double Y1(double t, double x)
    {
        // With sgn = -1 the argument is ωt - kx, so the crest moves toward +x as time grows.
        int sgn = rbnPlusX1.Checked ? -1 : 1;
        
        // The leading minus turns screen y (which grows downward) so that positive values point
        // up, and amplitude 1 swings a quarter of the panel height; the field time is used, not t.
        return -amplitude1 * panel.Height / 4 * Math.Sin(2 * Math.PI / T1 * time +
                                          sgn * 2 * Math.PI / L1 * x) +
               panel.Height / 2.0;
    }

    double Y2(double t, double x)
    {
        int sgn = rbnPlusX2.Checked ? -1 : 1;
        
        // T2 = 0 would divide by zero, so the wave is drawn flat at the centre instead.
        if (T2 != 0)
            return -amplitude2 * panel.Height / 4 * Math.Sin(2 * Math.PI / T2 * time +
                                              sgn * 2 * Math.PI / L2 * x + phase2) +
                   panel.Height / 2.0;
        else
            return panel.Height / 2.0;
    }

    void ControlPanel_Closing(object sender, CancelEventArgs e)
    {
        // The animation loop sees this flag after its current sleep and ends.
        isAnimationOn = false;
    }
}
