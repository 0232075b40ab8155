/*
 * Runs RainStat end to end through its real entry point and checks what the user sees: preview
 * labels, button states, message boxes, the written report and the reused help and about windows.
 * Run starts Main and schedules the test steps onto the running message loop. Choose and Reply
 * answer modal windows by polling Application.OpenForms from that same loop. Process chains a
 * whole Start run, and Report reads and deletes its output. Tests share one temp folder and global
 * culture, so they are not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RainStat.Tests
{
    /// <summary>
    /// Drives Form1 as Program.Main starts it, under Xvfb, answering its dialogs and message boxes
    /// the way a user would.
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// Two rains, each opening with a 0 mm reading. The second crosses midnight, 23:50 to
        /// 00:40, which the report is expected to show as "5-6 июля" lasting 50 minutes.
        /// </summary>
        const string WorkedExample = "1;2010;6;3;14:00;0\n1;2010;6;3;14:10;0.5\n1;2010;6;3;14:20;1.5\n1;2010;6;3;14:30;1.8\n"
            + "1;2010;7;5;23:50;0\n1;2010;7;5;00:10;0.4\n1;2010;7;5;00:40;1.0\n";
        // One folder for every test: Mono's file dialog opens in the last folder used, and warns
        // when that folder is gone.
        readonly string dir = Path.Combine(Path.GetTempPath(), "RainStat.Tests");

        public Form1Tests()
        {
            // A leftover report.csv would make the save dialog ask about replacing it, so the
            // folder is emptied for each test.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // Threads started later and the test thread both use the invariant culture, so
            // decimals read and write with ".", as in "1.8" in the expected report.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        string Csv(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Runs the program's entry point and, once its message loop runs, the steps on its Form1;
        /// then closes the form.
        /// </summary>
        static void Run(Func<Form1, Task> steps)
        {
            Exception error = null;
            // The first tick can only fire once Application.Run inside Main is pumping messages,
            // so the steps see a shown Form1.
            var timer = new Timer { Interval = 100 };
            timer.Tick += async (s, e) =>
            {
                // Stopped before awaiting so a slow step is not started again by later ticks while
                // it yields to the loop.
                timer.Stop();
                var form = Application.OpenForms.OfType<Form1>().Single();
                try { await steps(form); }
                catch (Exception ex) { error = ex; }
                // Closing the form even after a failure ends Main's loop, so Invoke returns and
                // the test cannot hang.
                form.Close();
            };
            timer.Start();
            // Main takes no parameters, hence the null argument array.
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static T Field<T>(Form1 form, string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        static string Text(Form1 form, string name) => Field<Control>(form, name).Text;

        /// <summary>
        /// Waits for the next window of the kind (Mono's "MessageBoxForm" or the file dialogs'
        /// "DialogForm"), answers it on its own thread and waits until it is gone; returns its caption.
        /// </summary>
        static async Task<string> Answer(string kind, Action<Form> answer)
        {
            Form box = null;
            // 200 polls of 50 ms give each window about ten seconds to appear and then to close.
            for (int n = 0; n < 200; n++)
            {
                if (box == null)
                {
                    // Only a visible window counts, so hidden reused forms and earlier boxes are
                    // not picked up.
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == kind && f.Visible);
                    // Posted rather than called, so the answer runs from the window's own modal
                    // loop after it has finished showing. It is posted only once, on the poll that
                    // first finds the window.
                    box?.BeginInvoke(answer, box);
                }
                else if (box.IsDisposed || !box.Visible)
                    return box.Text;
                await Task.Delay(50);
            }
            throw new TimeoutException(kind + (box == null ? " did not show" : " was not answered"));
        }

        /// <summary>
        /// Setting DialogResult on a modal message box closes it with that result.
        /// </summary>
        static Task<string> Reply(DialogResult result) => Answer("MessageBoxForm", box => box.DialogResult = result);

        /// <summary>
        /// Clicks the button and answers the file dialog it opens with the path, or cancels it.
        /// </summary>
        static async Task Choose(Form1 form, string button, string path)
        {
            // Started before the click: the click handler shows the dialog modally and returns
            // only after it closes. This poll keeps running inside that nested loop.
            var answered = Answer("DialogForm", dialog =>
            {
                if (path == null)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                // The editable combo box is the one holding the file name. Setting it and pressing
                // the accept button acts like typing a path and confirming.
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.AcceptButton.PerformClick();
            });
            Field<Button>(form, button).PerformClick();
            await answered;
        }

        [Fact]
        public void StartShowsMainWindowWithResources()
        {
            Run(form =>
            {
                Assert.True(form.Visible);
                Assert.Equal("RainStat", form.Text);
                // On start, Start and the save-path button stay disabled until an input file is
                // chosen.
                Assert.False(Field<Button>(form, "Button_Start").Enabled);
                var savePathButton = Field<Button>(form, "Button_select_savePath");
                Assert.False(savePathButton.Enabled);
                // Checks that the loupe bitmap was loaded from the resources and has its 16×16
                // size.
                Assert.Equal(new Size(16, 16), savePathButton.BackgroundImage.Size);
                Assert.Equal("Количество дождей: ", Text(form, "Label_rainsCount"));
                Assert.Equal("Справка", Field<ToolStripMenuItem>(form, "Help_ToolStripMenuItem").Text);
                Assert.Equal("О программе", Field<ToolStripMenuItem>(form, "About_ToolStripMenuItem1").Text);
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void ChoosingInputShowsPreviewAndEnablesStartAfterSavePathAndClearsOnBadFileOrCancel()
        {
            string rain = Csv("rain.csv", WorkedExample);
            string bad = Csv("bad.csv", "1;2010;6;3;14:00;0\n1;2010;6;3;14:10;x\n");
            Run(async form =>
            {
                await Choose(form, "search", rain);
                Assert.Equal(rain, Text(form, "TextBox_filepath"));
                // The suggested report name is only a bare file name built from the input name.
                Assert.Equal("rain_export.csv", Text(form, "TextBox_savePath"));
                Assert.Equal("Количество строк: 7", Text(form, "Label_linesCount"));
                // Both rains fall in 2010, so the period reads "2010-2010г".
                Assert.Equal("Исследуемый период: 2010-2010г", Text(form, "Label_periodRsrch"));
                Assert.Equal("Количество дождей: 2", Text(form, "Label_rainsCount"));
                Assert.True(Field<Button>(form, "Button_select_savePath").Enabled);

                var start = Field<Button>(form, "Button_Start");
                await Choose(form, "Button_select_savePath", Path.Combine(dir, "new.csv"));
                // Queued before the choice, because the error box opens inside the same click
                // handler that the file dialog blocks.
                var warning = Reply(DialogResult.OK);
                await Choose(form, "search", bad);
                Assert.Equal("Ошибка", await warning);
                // A file with a non-numeric rainfall clears the preview and disables Start, even
                // though a save path was already chosen.
                Assert.Equal("Количество строк: ", Text(form, "Label_linesCount"));
                Assert.Equal("Количество дождей: ", Text(form, "Label_rainsCount"));
                Assert.False(start.Enabled);

                await Choose(form, "search", rain);
                // Choosing the good file again enables Start without choosing a new save path.
                Assert.True(start.Enabled);
                await Choose(form, "search", null);
                // Cancelling the file dialog clears both paths and disables both buttons.
                Assert.Equal("", Text(form, "TextBox_filepath"));
                Assert.Equal("", Text(form, "TextBox_savePath"));
                Assert.False(Field<Button>(form, "Button_select_savePath").Enabled);
                Assert.False(start.Enabled);
            });
        }

        [Fact]
        public void SavePathShowsStatusAndStartNeedsEventsAndFullPath()
        {
            string rain = Csv("rain.csv", WorkedExample);
            string noRain = Csv("norain.csv", "1;2010;6;3;14:00;0.5\n1;2010;6;3;14:10;0.7\n");
            string existing = Csv("old.csv", "");
            Run(async form =>
            {
                var start = Field<Button>(form, "Button_Start");
                var status = Field<Label>(form, "label_statusMessage");
                await Choose(form, "search", rain);
                // Start stays off while the save path is only the suggested bare name, and turns
                // on once a full path is chosen.
                Assert.False(start.Enabled);
                await Choose(form, "Button_select_savePath", Path.Combine(dir, "new.csv"));
                Assert.Equal("Ок", status.Text);
                Assert.Equal(Color.FromArgb(30, 170, 30), status.ForeColor);
                Assert.NotNull(Field<PictureBox>(form, "pictureBox_status").Image);
                Assert.True(start.Enabled);

                // No reading is 0, so no rain starts and Start turns off again.
                await Choose(form, "search", noRain);
                Assert.False(start.Enabled);

                // Called directly because picking an existing file through the dialog would first
                // ask about replacing it.
                form.checkStatus(existing);
                Assert.Equal("файл с таким именем уже существует", status.Text);
                Assert.Equal(Color.FromArgb(220, 30, 30), status.ForeColor);
            });
        }

        /// <summary>
        /// Chooses the input and the report, presses Start, answers the boxes that the run shows
        /// in turn, and checks that the form is then reset and shown again; returns their captions.
        /// </summary>
        async Task<List<string>> Process(Form1 form, string input, params DialogResult[] answers)
        {
            await Choose(form, "search", input);
            await Choose(form, "Button_select_savePath", Path.Combine(dir, "report.csv"));
            // The click must return before any box shows, since the replies below are awaited only
            // afterwards.
            Field<Button>(form, "Button_Start").PerformClick();
            var captions = new List<string>();
            foreach (var answer in answers)
                captions.Add(await Reply(answer));
            // An empty input path is taken as the sign that the run has finished and the form has
            // been reset; it waits up to about five seconds.
            for (int n = 0; n < 100 && Text(form, "TextBox_filepath") != ""; n++)
                await Task.Delay(50);
            Assert.Equal("", Text(form, "TextBox_filepath"));
            Assert.True(form.Visible);
            Assert.False(Field<Button>(form, "Button_Start").Enabled);
            return captions;
        }

        /// <summary>
        /// Reads the report and removes it, so that the save dialog of the next run asks nothing.
        /// </summary>
        string Report()
        {
            // Read as Windows-1251, the encoding the report is written in.
            string path = Path.Combine(dir, "report.csv"), text = File.ReadAllText(path, Encoding.GetEncoding(1251));
            File.Delete(path);
            return text;
        }

        [Fact]
        public void StartWritesReportAndResetsForm()
        {
            const string header = "№;Год;Дата;Сумма;Прод.;5;10;20;40;60;90;150;300;720;1440;2880;\n";
            string rain = Csv("rain.csv", WorkedExample);
            // One rain of 1002 readings a minute apart, 0.01 mm each.
            string longRain = Csv("long.csv", string.Concat(Enumerable.Range(0, 1002).Select(n =>
                $"1;2010;6;3;{n / 60}:{n % 60:00};{n / 100.0}\n")));
            // Hour 24 passes the field checks but is no time of day.
            string hour24 = Csv("hour24.csv", "1;2010;6;3;23:50;0\n1;2010;6;3;24:00;0.5\n");
            Run(async form =>
            {
                Assert.Equal(new[] { "Уведомление" }, await Process(form, rain, DialogResult.OK));
                // First rain: 0.5, 1.0 and 0.3 mm in successive 10-minute steps give 0.1 mm/min
                // for 5 and 10 minutes and (0.5+1.0)/20 = 0.075 for 20 minutes. Windows longer
                // than the 30-minute rain stay empty. The second rain has 0.02 mm/min throughout,
                // up to its 40-minute window.
                Assert.Equal(header
                    + "1;2010;3 июня 2010;1.8;30;0.1;0.1;0.075;;;;;;;;;\n"
                    + "2;2010;5-6 июля 2010;1;50;0.02;0.02;0.02;0.02;;;;;;;;\n", Report());

                Assert.Equal(new[] { "Уведомление" }, await Process(form, longRain, DialogResult.OK));
                // The 1002 readings end at 10.01 mm after 1001 minutes. So every window through
                // 720 minutes gives 0.01, and 1440 and 2880 stay empty.
                Assert.Equal(header + "1;2010;3 июня 2010;10.01;1001;0.01;0.01;0.01;0.01;0.01;0.01;0.01;0.01;0.01;;;\n", Report());

                // The hour-24 file brings an untitled box before the notification, and the run
                // still completes.
                Assert.Equal(new[] { "", "Уведомление" }, await Process(form, hour24, DialogResult.OK, DialogResult.OK));
            });
        }

        [Fact]
        public void StartWithBadFieldPromptsAndWritesNoReport()
        {
            string rain = Csv("rain.csv", WorkedExample.Replace("1;2010;7;5;23:50;0", "1;2010;13;5;23:50;0"));
            string emptyCell = Csv("empty.csv", "1;2010;6;3;14:00;0\n1;2010;6;3;14:10;\n1;2010;6;3;14:20;1.5\n");
            Run(async form =>
            {
                // Each bad field brings a box naming the field, answered Yes, then an untitled
                // box, answered OK.
                Assert.Equal(new[] { "Ошибка в формате месяца", "" }, await Process(form, rain, DialogResult.Yes, DialogResult.OK));
                Assert.Equal(new[] { "Ошибка в формате осадков", "" }, await Process(form, emptyCell, DialogResult.Yes, DialogResult.OK));
            });
            // Neither failed run leaves a report behind.
            Assert.False(File.Exists(Path.Combine(dir, "report.csv")));
        }

        [Fact]
        public void FilteringTakesHighestMovingMeanOnlyForShorterWindows()
        {
            using (var form = new Form1())
            {
                // With window 2, the means of {0.1,0.3,0.2} are 0.2 and 0.25, and the highest is
                // expected. For {0.4,0.2,0,0.1} the first pair gives 0.3.
                Assert.Equal("0.25", form.Filtering(new List<double> { 0.1, 0.3, 0.2 }, 2, 0));
                Assert.Equal("0.3", form.Filtering(new List<double> { 0.4, 0.2, 0, 0.1 }, 2, 0));
                // A window as long as the list gives an empty result.
                Assert.Equal("", form.Filtering(new List<double> { 0.1, 0.3, 0.2 }, 3, 0));
            }
        }

        [Fact]
        public void MonthNamesAndFileFormat()
        {
            using (var form = new Form1())
            {
                Assert.Equal("июня", form.monthToName("6"));
                Assert.Equal("", form.monthToName("13"));
                Assert.Equal(".csv", form.checkFormat("data/Rain.CSV"));
                // A path without an extension is still expected to be reported as ".csv".
                Assert.Equal(".csv", form.checkFormat("data/rain"));
            }
        }

        [Fact]
        public void HelpAndAboutReopenAfterClosing()
        {
            Run(form =>
            {
                foreach (var item in new[] { "Help_ToolStripMenuItem", "About_ToolStripMenuItem1" })
                {
                    Field<ToolStripMenuItem>(form, item).PerformClick();
                    var window = Application.OpenForms.Cast<Form>().Single(f => f.Visible && f != form);
                    Assert.True(window.Visible);
                    // Closing only hides the window, so the same instance shows again on the next
                    // click.
                    window.Close();
                    Assert.False(window.Visible);
                    Field<ToolStripMenuItem>(form, item).PerformClick();
                    Assert.True(window.Visible);
                    window.Close();
                }
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void ClosingMainWindowWithHelpOpenEndsProgram()
        {
            FormHelp help = null;
            Run(form =>
            {
                Field<ToolStripMenuItem>(form, "Help_ToolStripMenuItem").PerformClick();
                help = Application.OpenForms.OfType<FormHelp>().Single();
                return Task.CompletedTask;
            });
            // Run's close of the main window ends the program, and the hidden-on-close help window
            // ends up disposed rather than keeping it alive.
            Assert.True(help.IsDisposed);
            Assert.Empty(Application.OpenForms);
        }
    }
}
