using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Drives the program as Main starts it, through its own controls, and reads what the Waves panel paints.
public class WavesTests : IDisposable
{
    readonly ControlPanel controlPanel = new ControlPanel();
    readonly Waves waves;

    public WavesTests()
    {
        controlPanel.Show();
        waves = Application.OpenForms.OfType<Waves>().Single();
    }

    public void Dispose()
    {
        controlPanel.Close();
        waves.Close();
    }

    T Find<T>(string name) where T : Control => (T) controlPanel.Controls.Find(name, true).Single();

    string Text(string label) => Find<Label>(label).Text;

    void Click(string button) => Find<Button>(button).PerformClick();

    // A user's drag sets the value and raises Scroll.
    void Scroll(string bar, int value)
    {
        HScrollBar scrollBar = Find<HScrollBar>(bar);
        scrollBar.Value = value;
        typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(scrollBar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, value) });
    }

    // The topmost row of the colour in each column of the panel's painting, or -1 where it is absent.
    int[] Curve(Color colour)
    {
        using (Bitmap bitmap = new Bitmap(waves.panel.Width, waves.panel.Height))
        {
            waves.panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return Enumerable.Range(0, bitmap.Width).Select(x => Enumerable.Range(0, bitmap.Height)
                .Where(y => bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb()).DefaultIfEmpty(-1).First()).ToArray();
        }
    }

    static int Swing(int[] curve) => curve.Max() - curve.Where(y => y >= 0).Min();

    // How many pixels toward larger x the curve has moved, within half the starting wavelength of 155 pixels.
    static int Shift(int[] before, int[] after) => Enumerable.Range(-77, 155).OrderBy(shift =>
        Enumerable.Range(77, before.Length - 154).Where(x => before[x - shift] >= 0 && after[x] >= 0)
            .Average(x => Math.Abs(after[x] - before[x - shift]))).First();

    int StepShift(Color colour)
    {
        int[] before = Curve(colour);
        Click("btnStep");
        return Shift(before, Curve(colour));
    }

    [Fact]
    public void StartShowsBothWindowsWithTheStartingValues()
    {
        Assert.Equal(new Point(waves.Right, waves.Top), controlPanel.Location);
        Assert.Equal(new[] { "Amplitude=1.00", "Period=1.00", "Wavelength=0.408", "Amplitude=1.00", "Period=1.00", "Wavelength=0.408", "Phase=50.00" },
            new[] { "lblAmplitude1", "lblT1", "lblL1", "lblAmplitude2", "lblT2", "lblL2", "lblPhase" }.Select(Text));
        Assert.Equal(new Size(380, 280), waves.panel.Size);
        Assert.All(new[] { Color.Black, Color.Red, Color.Blue }, colour => Assert.Contains(Curve(colour), y => y >= 0));
    }

    [Fact]
    public void StepMovesThePlusXWaveTowardLargerX()
    {
        Assert.InRange(StepShift(Color.Black), 1, 77);
    }

    [Fact]
    public void GoAnimatesUntilStep()
    {
        int[] start = Curve(Color.Black);
        Click("btnGo");
        Thread.Sleep(500);
        Assert.NotEqual(start, Curve(Color.Black));
        Click("btnStep");
        Thread.Sleep(300);
        int[] stopped = Curve(Color.Black);
        Thread.Sleep(400);
        Assert.Equal(stopped, Curve(Color.Black));
    }

    [Fact]
    public void SpeedRunsFromATwentiethToAThirdOfThePeriodAStep()
    {
        // Y1 is 0.408 * 380 = 155 pixels long, so its crests move by that part of 155 pixels a step.
        Scroll("hsbAnimation", 0);
        Assert.InRange(StepShift(Color.Black), 6, 10);
        Scroll("hsbAnimation", 100);
        Assert.InRange(StepShift(Color.Black), 50, 54);
        // A zero Y2 period falls back to a tenth of T1: a thirtieth of the period at the fast end. Y2 is
        // then flat, and the Y1+Y2 curve would lie over Y1.
        Scroll("hsbT2", 0);
        Find<CheckBox>("chkY1plusY2").Checked = false;
        Assert.InRange(StepShift(Color.Black), 4, 6);
    }

    [Fact]
    public void UncheckingACurveTakesItsColourOff()
    {
        foreach (var (box, colour) in new[] { ("chkY1", Color.Black), ("chkY2", Color.Red), ("chkY1plusY2", Color.Blue) })
        {
            Find<CheckBox>(box).Checked = false;
            Assert.DoesNotContain(Curve(colour), y => y >= 0);
            Find<CheckBox>(box).Checked = true;
            Assert.Contains(Curve(colour), y => y >= 0);
        }
    }

    [Fact]
    public void Y1SettingsChangeTheBlackCurve()
    {
        Scroll("hsbAmplitude1", 50);
        Assert.Equal("Amplitude=0.50", Text("lblAmplitude1"));
        Assert.InRange(Swing(Curve(Color.Black)), 68, 72);

        // At time 0 the curve sinks from mid-height by sin(2 pi x / L); an eighth of 2 * 380 pixels in,
        // it stands 0.707 of the 35-pixel amplitude below the middle.
        Scroll("hsbL1", 1000);
        Assert.Equal("Wavelength=2.000", Text("lblL1"));
        Assert.InRange(Curve(Color.Black)[95], 163, 167);

        Scroll("hsbL1", 200);
        Find<RadioButton>("rbnMinusX1").Checked = true;
        Assert.InRange(StepShift(Color.Black), -77, -1);
    }

    [Fact]
    public void Y2SettingsChangeTheRedCurve()
    {
        Scroll("hsbAmplitude2", 50);
        Assert.Equal("Amplitude=0.50", Text("lblAmplitude2"));
        Assert.InRange(Swing(Curve(Color.Red)), 68, 72);

        Find<RadioButton>("rbnMinusX2").Checked = true;
        Assert.InRange(StepShift(Color.Red), -77, -1);

        Scroll("hsbPhase", 0);
        int[] atZero = Curve(Color.Red);
        Scroll("hsbPhase", 360);
        Assert.Equal("Phase=360.00", Text("lblPhase"));
        Assert.Equal(atZero, Curve(Color.Red));
        Scroll("hsbPhase", 180);
        Assert.NotEqual(atZero, Curve(Color.Red));

        Scroll("hsbL2", 1000);
        Assert.Equal("Wavelength=2.000", Text("lblL2"));
        Assert.NotEqual(atZero, Curve(Color.Red));

        Scroll("hsbT2", 100);
        Assert.Equal("Period=10.00", Text("lblT2"));
        Scroll("hsbT2", 0);
        Assert.Equal("Period=0.00", Text("lblT2"));
        Assert.Equal(new[] { 140 }, Curve(Color.Red).Where(y => y >= 0).Distinct());
    }

    [Fact]
    public void ResizingTheWavesWindowResizesThePanel()
    {
        waves.ClientSize = new Size(500, 400);
        Assert.Equal(new Size(480, 380), waves.panel.Size);
    }

    [Fact]
    public void ClosingTheControlPanelEndsTheAnimation()
    {
        Click("btnGo");
        Thread.Sleep(300);
        controlPanel.Close();
        Thread.Sleep(300);
        int[] closed = Curve(Color.Black);
        Thread.Sleep(400);
        Assert.Equal(closed, Curve(Color.Black));
    }
}
