/*
 * Shows a window with a double-buffered panel inset 10 pixels on each side, resizing and
 * invalidating the panel whenever the form resizes so its contents repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


public class Waves : Form
{
    public Panel panel = new DoubleBufferedPanel();

    public Waves ()
        {
        ForeColor = SystemColors.ControlText;
        BackColor = SystemColors.Control;
        Text      = "Waves";
        ClientSize = new Size (400,300);
        panel.Parent = this;
        panel.ForeColor = SystemColors.WindowText;
        panel.BackColor = SystemColors.Window;
        panel.Location    = new Point (10, 10);
        ResizeRedraw = true;
       OnResize(EventArgs.Empty);     // to force initial Panel size
       }// Waves()  (constructor)

    protected override void OnResize (EventArgs ea)
        {
        base.OnResize (ea);
        // Keeps the 10-pixel margin on all sides, so a 400x300 client area gives a 380x280 panel.
        panel.Size = new Size (ClientSize.Width - 20, ClientSize.Height - 20);
        panel.Invalidate();
        }
    }// class Waves

/// <summary>
/// Panel whose painting runs only through WM_PAINT into an off-screen buffer, so resize repaints
/// avoid flicker.
/// </summary>
public class DoubleBufferedPanel : Panel
    { public DoubleBufferedPanel() => SetStyle (ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true); }
