/*
 * Loads a semicolon-separated precipitation log, splits it into rain events and writes statistics
 * for each event to a new CSV file. Choosing an input file runs imported_Fileinfo, which counts
 * lines, events and the year span for display. The save path and those counts together decide
 * whether Start is enabled. Start hides the form and runs dataProcessing on a worker thread: it
 * validates every line, finds the first line of each event, then calls rainsProcessing per event,
 * which builds a per-minute intensity series and uses Filtering for the peak mean over eleven
 * window widths. Progress and the final reset reach the UI through Invoke, and the fields carry
 * state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace RainStat
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The progress, help and about forms are created once with the main form and reused by
        /// every Show call.
        /// </summary>
        private FormProgress progressForm = new FormProgress();
        private FormHelp helpForm = new FormHelp();
        private FormAbout aboutForm = new FormAbout();
        /// <summary>
        /// Signature of SetValueToProgressForm, so the worker thread can pass its arguments through
        /// Control.Invoke.
        /// </summary>
        private delegate void Invoker(int i, int rainsCount, string importedFilename);
        /// <summary>
        /// Full path of the input file; an empty string means no file is chosen.
        /// </summary>
        private string pathToFile = "";
        /// <summary>
        /// Set only from the save dialog. A directory separator in it is the test used elsewhere
        /// for "a save location was chosen".
        /// </summary>
        private string savePath = "";
        /// <summary>
        /// Last extension found by checkFormat, lower-cased with its leading dot.
        /// </summary>
        private string fileformat = "";
        /// <summary>
        /// Set by imported_Fileinfo and passed to dataProcessing, where it sizes every per-line
        /// array.
        /// </summary>
        private int linesCount = 0;
        /// <summary>
        /// Event count from imported_Fileinfo. dataProcessing sizes rainStartKey and every
        /// per-event array with it.
        /// </summary>
        private int rainsCount = 0;
        /// <summary>
        /// Shared loop index: imported_Fileinfo uses it for lines, and dataProcessing uses it for
        /// events.
        /// </summary>
        private int i = 0;

        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs on the UI thread through Invoke after each event. i is zero-based, so i = 2 of 5
        /// shows "3 из 5" and sets the bar to 3. When the last event is reached, it hides the
        /// progress form, shows a notice and shows the main form again.
        /// </summary>
        private void SetValueToProgressForm(int i, int rainsCount, string importedFilename)
        {
            int j = i + 1;
            progressForm.label_FinishedRains.Text = j + " из " + rainsCount;
            // Maximum is set before Value so that Value never exceeds the bar's range when the
            // count changes between runs.
            progressForm.progressBar_finishedRains.Maximum = rainsCount;            
            progressForm.progressBar_finishedRains.Value = j;
            progressForm.label_importedFilename.Text = importedFilename;
            if (j == rainsCount)
            {
                progressForm.Hide();
                MessageBox.Show("Файл успешно обработан.", "Уведомление", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Show();
            }
        }
        /// <summary>
        /// Returns the text from the last dot onward, lower-cased, so "rain.CSV" gives ".csv". With
        /// no dot, the field is left as it is and its current value is returned.
        /// </summary>
        public string checkFormat(string pathToFile)
        {
            if (pathToFile.Contains("."))
                fileformat = pathToFile.Substring(pathToFile.LastIndexOf('.')).ToLower();
            return fileformat;
        }
        /// <summary>
        /// Runs only while the save-path button is enabled. An existing file gives a red notice,
        /// otherwise a green "Ок".
        /// </summary>
        public void checkStatus(string path)
        {
            if (Button_select_savePath.Enabled )
            {
                if (File.Exists(path))
                {
                    label_statusMessage.ForeColor = Color.FromArgb(220, 30, 30);
                    label_statusMessage.Text =  "файл с таким именем уже существует";
                }
                else
                {
                    label_statusMessage.ForeColor = Color.FromArgb(30, 170, 30);
                    label_statusMessage.Text = "Ок";
                }               
            }
        }
        /// <summary>
        /// Reads the chosen file and shows its line count, year span and event count in the labels.
        /// Only existing files with a ".csv" extension are scanned; anything else clears the
        /// labels. The counters are reset first, so a failed or skipped scan leaves zeros in the
        /// fields.
        /// </summary>
        public void imported_Fileinfo(string pathToFile)
        {
            i = 0;
            linesCount = 0;
            rainsCount = 0;

            if (File.Exists(pathToFile) && checkFormat(pathToFile) == ".csv")
            {
                string[] fileStrArray = new string[0];
                bool fileLoaded = false;
                // The read is retried until it succeeds or the user cancels. On Cancel, fileLoaded
                // stays false and linesCount stays 0, so the labels below are cleared.
                while (fileLoaded == false)
                {
                    try
                    {
                        fileStrArray = File.ReadAllLines(pathToFile);
                        linesCount = fileStrArray.Length;
                        fileLoaded = true;
                    }
                    catch
                    {
                        var exmessage = MessageBox.Show("Файл занят другим приложением. Закройте его.",
                        "Ошибка при чтении файла",
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                        if (exmessage == DialogResult.Cancel)
                        {
                            Button_Start.Enabled = false;
                            TextBox_filepath.Text = "";
                            TextBox_savePath.Text = "";
                            label_statusMessage.Text = "";
                            break;
                        }                        
                    }
                }
                // minyear starts high and maxyear low, so the first parsed year replaces both.
                int tmpyear = 0, minyear = 9999, maxyear = 0;
                string badValues = "";
                while (i < linesCount)
                { 
                try
                {
                        // An empty precipitation cell stays 0.001. It then counts as a nonzero
                        // reading and never starts an event.
                        double tmpMM = 0.001;                       
                        double nextMM = 0.001;
                        if (fileStrArray[i].Split(';')[5] !="")
                        {
                            tmpMM = Convert.ToDouble(fileStrArray[i].Split(';')[5]);
                        }
                        if ((i+1) < linesCount)
                        {
                            if (fileStrArray[i + 1].Split(';')[5] != "")
                            {
                                nextMM = Convert.ToDouble(fileStrArray[i + 1].Split(';')[5]);
                            }
                            if (tmpMM == 0 && nextMM != 0) 
                                rainsCount++;
                        }
                        else
                        {
                            if (tmpMM == 0)
                                rainsCount++;
                        }
                        // Column 1 is the year. An empty cell keeps the previous line's year for
                        // the min and max checks.
                        if (fileStrArray[i].Split(';')[1] != "")
                        {
                            tmpyear = Convert.ToInt32(fileStrArray[i].Split(';')[1]);
                        }
                        if (minyear > tmpyear) 
                        {
                            minyear = tmpyear;
                        }                            
                        if (maxyear < tmpyear) 
                        {
                            maxyear = tmpyear;
                        }                       
                    }
                    catch
                    {
                        if (badValues == "")
                        {
                            badValues = "В выбранном файле отсутствуют дожди, \nлибо обнаружена ошибка в базе данных.";
                            Button_Start.Enabled = false;
                        }
                    }
                    i++;
                };
                // A bad value or a cancelled read blanks the three labels. search_Click and
                // select_savePath_Click then see an empty count and keep Start disabled.
                if (badValues != "" || fileLoaded == false)
                {
                    if (badValues != "")
                        MessageBox.Show(badValues, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Label_linesCount.Text = "Количество строк: ";
                    Label_periodRsrch.Text = "Исследуемый период: ";
                    Label_rainsCount.Text = "Количество дождей: ";
                }
                else
                {
                    Label_linesCount.Text = "Количество строк: " + linesCount;
                    Label_periodRsrch.Text = "Исследуемый период: " + minyear + "-" + maxyear + "г";
                    Label_rainsCount.Text = "Количество дождей: " + rainsCount;
                }
            }
            else
            {
                Label_linesCount.Text = "Количество строк: ";
                Label_periodRsrch.Text = "Исследуемый период: ";
                Label_rainsCount.Text = "Количество дождей: ";
            }            
        }
        /// <summary>
        /// Reads every line of the file and copies the lines one by one into a second array of the
        /// same length.
        /// </summary>
        public void ReadFile(string pathToFile)
        {
            string[] fileStrArray = File.ReadAllLines(pathToFile); // прочитать все строки файла и записать в массив
            int linesCount = fileStrArray.Length; // кол-во строчек в файле
            string[] stringsArray = new string[linesCount]; // массив с заранее заданным кол-вом ячеек 
            int j = 0;
            foreach (string s in fileStrArray)
            {
                stringsArray[j] = s; // запись строчек в массив
                j++;
            }
        }
        /// <summary>
        /// Slides a window of filterWidth minutes over the per-minute series RI and returns the
        /// largest window mean as text. Each mean is rounded to 3 decimals, away from zero. For RI
        /// = 0.1,0.1,0.1,0.1,0.1,0.3 and width 5 there are 2 windows, with means 0.1 and 0.14, so
        /// the result is 0.14 in the current culture's format. The series must be longer than the
        /// width; otherwise the result is an empty string.
        /// </summary>
        public string Filtering(List<double> RI, int filterWidth, int i)
        {
            int j = 0;
            int t = 0;
            double intyVal = 0;
            double sum1 = 0;
            // Number of window positions: a series of 6 minutes with width 5 gives 2 start
            // offsets, 0 and 1.
            int measurResult = RI.Count - filterWidth + 1;
            // Starts at 0, so a series of all-zero intensities returns "0".
            double maxIntyVal = 0;
            string s = "";
            if (filterWidth < RI.Count)
            {
                t = 0;
                for (; t < measurResult; t++)
                {
                    while (j < filterWidth)
                    {
                        sum1 = sum1 + RI[t + j];
                        j++;
                    }
                    intyVal = Math.Round(sum1 / filterWidth, 3, MidpointRounding.AwayFromZero);
                    if (maxIntyVal < intyVal) 
                        maxIntyVal = intyVal;
                    sum1 = 0;
                    j = 0;
                };
                s = maxIntyVal.ToString();
            }
            else
            {
                s = ""; // Пустую ячейку в выходном файле, чтобы потом не запутаться.
            }
            return s;
        }
        /// <summary>
        /// Handles the input-file button. OK takes the dialog's file, Cancel resets paths, buttons
        /// and status. Any other result keeps the previous path. The default output name is built
        /// next, then imported_Fileinfo fills the labels.
        /// </summary>
        private void search_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                pathToFile = openFileDialog.FileName;
            }
            if (result == DialogResult.Cancel)
            {
                pathToFile = "";
                savePath = "";
                Button_select_savePath.Enabled = false;
                Button_Start.Enabled = false;
                pictureBox_status.Image = null;
                label_statusMessage.Text = "";
            }
            TextBox_filepath.Text = pathToFile;
            // Assigning the text raises TextBox_savePath_TextChanged, which sets the status icon
            // from the savePath field, not from this text.
            TextBox_savePath.Text = Path.GetFileNameWithoutExtension(pathToFile);
            if (pathToFile.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                // Builds the default output name from the bare file name. A trailing ".csv" is
                // removed in any letter case and "_export.csv" is appended, so "C:\data\rain.CSV"
                // gives "rain_export.csv". The save dialog is primed with the same name.
                string fileName = Regex.Replace(pathToFile.Substring(pathToFile.LastIndexOf(Path.DirectorySeparatorChar)), Regex.Escape(Path.DirectorySeparatorChar.ToString()), "");
                fileName = Regex.Replace(fileName, @"\.csv$", "", RegexOptions.IgnoreCase) + "_export.csv";
                TextBox_savePath.Text = fileName;
                saveFileDialog1.FileName = TextBox_savePath.Text;
            }
            imported_Fileinfo(pathToFile);
            if (pathToFile != "")
            {
                Button_select_savePath.Enabled = true;
            }
            // Start is re-evaluated here only when a save location was chosen before. It needs a
            // ".csv" input and a rain count label that is neither 0 nor blank.
            if (savePath.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                if (pathToFile != "" && checkFormat(pathToFile) == ".csv" && Label_rainsCount.Text != "Количество дождей: 0" && Label_rainsCount.Text != "Количество дождей: ")
                {
                    Button_Start.Enabled = true;
                }
                else
                {
                    Button_Start.Enabled = false;
                }
            }            
        }
        /// <summary>
        /// Takes the dialog's FileName even on Cancel. The exists check runs only for an accepted
        /// choice. dataProcessing and writeResults use TextBox_savePath.Text as the output path,
        /// which is set here to the same value as savePath.
        /// </summary>
        private void select_savePath_Click(object sender, EventArgs e)
        {
            DialogResult result = saveFileDialog1.ShowDialog();
            savePath = saveFileDialog1.FileName;
            TextBox_savePath.Text = savePath;
            if (result != DialogResult.Cancel )
                checkStatus(TextBox_savePath.Text);

            if (savePath.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                if (pathToFile != "" && checkFormat(pathToFile) == ".csv" && Label_rainsCount.Text != "Количество дождей: 0" && Label_rainsCount.Text != "Количество дождей: ")
                {
                    Button_Start.Enabled = true;
                }
                else
                {
                    Button_Start.Enabled = false;
                }
            }
        }
        /// <summary>
        /// The form hides itself and the work runs on a separate thread, so the UI stays
        /// responsive. The worker reports back only through Invoke. The counts from the last
        /// imported_Fileinfo call size every array in dataProcessing.
        /// </summary>
        private void Button_Start_Click(object sender, EventArgs e)
        {
            this.Hide();
            progressForm.Show();
            new Thread(() => dataProcessing(linesCount, rainsCount)).Start();
        }
        /// <summary>
        /// Maps the month numbers "1" to "12" to Russian month names in the genitive, as used in
        /// dates. Any other text, including a zero-padded "01", gives an empty string.
        /// </summary>
        public string monthToName(string month)
        {
            string name  = "";
            switch (month)
            {
                case "1":
                    name = "января";
                    break;
                case "2":
                    name = "февраля";
                    break;
                case "3":
                    name = "марта";
                    break;
                case "4":
                    name = "апреля";
                    break;
                case "5":
                    name = "мая";
                    break;
                case "6":
                    name = "июня";
                    break;
                case "7":
                    name = "июля";
                    break;
                case "8":
                    name = "августа";
                    break;
                case "9":
                    name = "сентября";
                    break;
                case "10":
                    name = "октября";
                    break;
                case "11":
                    name = "ноября";
                    break;
                case "12":
                    name = "декабря";
                    break;
            }
            return name;
        }
        /// <summary>
        /// Fills the start and stop fields, total, per-minute series and output row for event i. It
        /// writes only index i of the shared arrays. That lets dataProcessing pass the same arrays
        /// for every event. key is the event's last line, and the event covers lines
        /// rainStartKey[i] to key.
        /// </summary>
        public string[] rainsProcessing(int i, 
            int[] year, int[] month, int[] day, int[] hour, int[] mnte, 
            int[] rainStartKey, int rainsCount,
            List<double>[] rainInty,int[] rainDur, 
            double[] rainMM, double[] rainSum,
            double[,] rainIntPerMin,
            int linesCount, int intyPoint,
            int[] rainstartYear, int[] rainstartMonth, int[] rainstartDay, int[] rainstartHour, int[] rainstartMnte,
            int[] rainstopYear, int[] rainstopMonth, int[] rainstopDay, int[] rainstopHour, int[] rainstopMnte,
            string[] strArray
            )
        {
            DateTime dt1 = new DateTime();
            DateTime dt2 = new DateTime();
            // Start fields come from the event's first line.
            rainstartYear[i] = year[rainStartKey[i]];
            rainstartMonth[i] = month[rainStartKey[i]];
            rainstartDay[i] = day[rainStartKey[i]];
            rainstartHour[i] = hour[rainStartKey[i]];
            rainstartMnte[i] = mnte[rainStartKey[i]];
            // The last event ends at the file's last line. Every other event ends one line before
            // the next event's start.
            if ((i+1) == rainsCount)
            {
                rainstopYear[i] = year[year.Length - 1];
                rainstopMonth[i] = month[month.Length - 1];
                rainstopDay[i] = day[day.Length - 1];
                rainstopHour[i] = hour[hour.Length - 1];
                rainstopMnte[i] = mnte[mnte.Length - 1];
            }
            else
            {
                rainstopYear[i] = year[rainStartKey[i + 1] - 1];
                rainstopMonth[i] = month[rainStartKey[i + 1] - 1];
                rainstopDay[i] = day[rainStartKey[i + 1] - 1];
                rainstopHour[i] = hour[rainStartKey[i + 1] - 1];
                rainstopMnte[i] = mnte[rainStartKey[i + 1] - 1];
            }
            rainInty[i] = new List<double>();
            TimeSpan dif;
            int interval = 0;
            int key = 0;
            int j = 0;
            if ((i+1) == rainsCount)
            {
                key = linesCount - 1;
            }
            else
            {
                key = rainStartKey[i + 1] - 1;
            }
            // Under the running-total reading, the last line's value is the event total. For
            // readings 0, 0.2 and 0.7, the sum is 0.7.
            rainSum[i] = rainMM[key];
            j = rainStartKey[i];
            // Each step pairs line j with line j + 1, so an event of n lines gives n − 1
            // intervals.
            while (j < key)
            {
                try
                {
                    dt1 = new DateTime(year[j], month[j], day[j], hour[j], mnte[j], 0);
                    dt2 = new DateTime(year[j + 1], month[j + 1], day[j + 1], hour[j + 1], mnte[j + 1], 0);
                    dif = dt2.Subtract(dt1);
                }
                catch
                {
                    // When DateTime rejects a date, a message is shown and the span is set to
                    // zero. This interval then adds no minutes to the series.
                    MessageBox.Show("Возникла неизвестная ошибка при обработке дождя №" + (i + 1) + "\nПроверьте данные.");
                    dif = dt2.Subtract(dt2);
                }
                // "{0,4}" right-aligns the minutes in 4 characters, so 5 becomes "   5".
                // Convert.ToInt32 accepts the padding spaces.
                string s = string.Format("{0,4}", dif.TotalMinutes);
                int prevHour;
                // On the first step there is no earlier line, so prevHour is 0 and the wrap check
                // below cannot fire.
                if (j != rainStartKey[i])
                {
                    prevHour = hour[j - 1];
                }
                else
                {
                    prevHour = 0;
                }
                // A drop in hour, such as 23 to 0, while the start and stop day are equal moves
                // the stop day on by one. This is used only for the date text in the output row.
                if (hour[j] - prevHour < 0 && rainstartDay[i] == rainstopDay[i]) 
                {
                    rainstopDay[i] = rainstopDay[i] + 1;
                }
                // A negative span is moved forward by one day: −1430 minutes becomes 10.
                if (Convert.ToInt32(s) < 0)
                {
                    s = Convert.ToString(1440 + Convert.ToInt32(s));
                }
                intyPoint = Convert.ToInt32(s);
                // Column 5 is read as a running total that restarts at zero for each event, so the
                // amount for an interval is the difference between neighbouring readings. The
                // second dimension holds the intervals of the longest event.
                rainIntPerMin[i, interval] = Math.Abs((rainMM[j] - rainMM[j + 1]) / Convert.ToDouble(s));
                // The interval's intensity is added once per minute it covers. RI therefore holds
                // one value per minute, and its Count is the event length in minutes. For 0.5 mm
                // over 5 minutes, it adds five values of 0.1.
                int h = 0;
                for (; h < intyPoint; h++)
                {
                    var roundedInty = Math.Round(rainIntPerMin[i, interval], 3, MidpointRounding.AwayFromZero);
                    rainInty[i].Add(roundedInty);
                }
                interval++;
                j++;
            };
            string[] maxInty = new string[11];
            // The copy is the list the filter threads read. They only read it, and RI.Count
            // becomes the duration column.
            List<double> RI = new List<double>(rainInty[i]);
            // Past 4000 minutes the user is warned but processing continues once the message is
            // closed.
            if (RI.Count > 4000)
            {
                MessageBox.Show("Большая продолжительность дождя № " + (i + 1) +
                    ".\nПожалуйста, проверьте правильность данных." +
                    "\nПри нажатии на кнопку «ОК» расчёт характеристик будет продолжен.", "Уведомление", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }           
            if (key <= linesCount)
            {
                // The month name comes from the stop month, and the year from the start year. A
                // same-day event prints "d month year", and others print "d1-d2 month year".
                string monthName = monthToName(rainstopMonth[i].ToString());
                string dt;
                if (rainstartMonth[i] == rainstopMonth[i] && rainstartDay[i] == rainstopDay[i])
                {
                    dt = rainstartDay[i] + " " + monthName + " " + rainstartYear[i];
                }
                else
                {
                    dt = rainstartDay[i] + "-" + rainstopDay[i] + " " + monthName + " " + rainstartYear[i];
                }
                // Each of the eleven window widths runs on its own thread and writes only its own
                // slot of maxInty. The Joins below wait for all of them, so every slot is filled
                // before the row is built.
                Thread src;
                src = new Thread(() => { maxInty[0] = Filtering(RI, 5, i); }); src.Start();
                Thread src2;
                src2 = new Thread(() => { maxInty[1] = Filtering(RI, 10, i); }); src2.Start();
                Thread src3;
                src3 = new Thread(() => { maxInty[2] = Filtering(RI, 20, i); }); src3.Start();
                Thread src4;
                src4 = new Thread(() => { maxInty[3] = Filtering(RI, 40, i); }); src4.Start();
                Thread src5;
                src5 = new Thread(() => { maxInty[4] = Filtering(RI, 60, i); }); src5.Start();
                Thread src6;
                src6 = new Thread(() => { maxInty[5] = Filtering(RI, 90, i); }); src6.Start();
                Thread src7;
                src7 = new Thread(() => { maxInty[6] = Filtering(RI, 150, i); }); src7.Start();
                Thread src8;
                src8 = new Thread(() => { maxInty[7] = Filtering(RI, 300, i); }); src8.Start();
                Thread src9;
                src9 = new Thread(() => { maxInty[8] = Filtering(RI, 720, i); }); src9.Start();
                Thread src10;
                src10 = new Thread(() => { maxInty[9] = Filtering(RI, 1440, i); }); src10.Start();
                Thread src11;
                src11 = new Thread(() => { maxInty[10] = Filtering(RI, 2880, i); }); src11.Start();
                src.Join();
                src2.Join();
                src3.Join();
                src4.Join();
                src5.Join();
                src6.Join();
                src7.Join();
                src8.Join();
                src9.Join();
                src10.Join();
                src11.Join();
                // Row layout matches the header written in dataProcessing: number, year, date,
                // total, minutes, then the eleven peak means. Each row ends with ";\n".
                strArray[i] = (i + 1) + ";" + rainstartYear[i] + ";"
                    + dt + ";"
                    + rainSum[i] + ";"
                    + RI.Count + ";"
                    + maxInty[0] + ";"
                    + maxInty[1] + ";"
                    + maxInty[2] + ";"
                    + maxInty[3] + ";"
                    + maxInty[4] + ";"
                    + maxInty[5] + ";"
                    + maxInty[6] + ";"
                    + maxInty[7] + ";"
                    + maxInty[8] + ";"
                    + maxInty[9] + ";"
                    + maxInty[10] + ";\n";
            }
            return strArray;
        }
        /// <summary>
        /// Appends one string to the output path in code page 1251 and opens and closes the file on
        /// every call. Only IOException is caught and reported; other exceptions propagate to the
        /// caller.
        /// </summary>
        public void writeResults(string s)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(TextBox_savePath.Text, true, System.Text.Encoding.GetEncoding(1251)))
                {
                    sw.Write(s);
                }
            }
            catch (IOException)
            {
                MessageBox.Show("Файл для сохранения занят другим приложением. Закройте его.", 
                    "Ошибка при сохранении файла", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Runs on the worker thread started by Button_Start_Click. The first pass re-reads the
        /// file, parses columns 1 to 5 of each line into per-line arrays, reports errors and
        /// records each event's first line. The second pass, skipped after any error, processes
        /// events one by one and writes the output file.
        /// </summary>
        public void dataProcessing(int linesCount, int rainsCount)
        {
            // чтение файла
            string[] fileStrArray = File.ReadAllLines(pathToFile); // прочитать все строки файла и записать в массив
            // Raw column-5 text of the previous line, so the previous reading can be checked
            // against the same pattern as the current one.
            string prevRainMMCell = "";
            string[] strArrayEmpty = new string[0];
            // массивы отдельных данных из строк файла
            string[] parseStrArray = new string[linesCount]; 
            int[] year = new int[linesCount];
            int[] month = new int[linesCount];
            int[] day = new int[linesCount];
            int[] hour = new int[linesCount];
            int[] mnte = new int[linesCount];
            // доп инфо
            double[] rainMM = new double[linesCount];
            // осадки в предыдущей строке
            double prevRainMM = 0;
            // обработка дождя
            int[] rainStartKey = new int[rainsCount];
            // список ошибок:
            string yearMessage    = "";
            string monthMessage   = "";
            string dayMessage     = "";
            string hourMessage    = "";
            string rainMMMessage  = "";
            bool hasErrors = false;
            int cycle = 0;
            int k = 0;
            int rainStartIndex = 0;
            DialogResult dialogResult = DialogResult.Yes;
            MessageBoxButtons questionButtons = MessageBoxButtons.YesNo;
            MessageBoxIcon warningIcon = MessageBoxIcon.Warning;
            string questionMessage = "\nПродолжить сканирование файла?";
            bool checkCycle = true;
            foreach (string s in fileStrArray)
            {
                parseStrArray = s.Split(';');
                if (cycle != 0)
                    prevRainMMCell = fileStrArray[cycle - 1].Split(';')[5];
                // Values are reset on every line, so a field that fails its pattern stays 0
                // instead of keeping the last line's value.
                year[k]       = 0;
                month[k]      = 0;
                day[k]        = 0;
                hour[k]       = 0;
                mnte[k]       = 0;
                rainMM[k]     = 0;
                prevRainMM    = 0;
                // The year, month, day and precipitation patterns are not anchored, so they only
                // require the digits to appear somewhere in the field. The time field must be
                // exactly one or two digits, a colon, then one or two digits.
                if (Regex.IsMatch(parseStrArray[1], @"[\d]{4}"))
                {
                    year[k] = Convert.ToInt32(parseStrArray[1]);
                }
                if (Regex.IsMatch(parseStrArray[2], @"[\d]{1,2}"))
                {
                    month[k] = Convert.ToInt32(parseStrArray[2]);
                }
                if (Regex.IsMatch(parseStrArray[3], @"[\d]{1,2}"))
                {
                    day[k] = Convert.ToInt32(parseStrArray[3]);
                }
                if (Regex.IsMatch(parseStrArray[4], @"^[\d]{1,2}:[\d]{1,2}$"))
                {
                    hour[k] = Convert.ToInt32(parseStrArray[4].Split(':')[0]);
                    mnte[k] = Convert.ToInt32(parseStrArray[4].Split(':')[1]);
                }
                if (Regex.IsMatch(parseStrArray[5], @"[\d]{1,4}"))
                {
                    rainMM[k] = Convert.ToDouble(parseStrArray[5]);
                    if (cycle != 0 && Regex.IsMatch(prevRainMMCell, @"[\d]{1,4}"))
                        prevRainMM = Convert.ToDouble(prevRainMMCell);
                }
                // Each check hides the progress form through Invoke because this code runs off the
                // UI thread. A later message for the same field replaces an earlier one within a
                // line.
                if (!Regex.IsMatch(parseStrArray[1], @"[\d]{4}"))
                {
                    yearMessage = "Обнаружена ошибка в строке " + (k + 1) ;
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (!Regex.IsMatch(parseStrArray[2], @"[\d]{1,2}"))
                {
                    monthMessage = "Обнаружена ошибка в строке " + (k + 1);
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (!Regex.IsMatch(parseStrArray[3], @"[\d]{1,2}"))
                {
                    dayMessage = "Обнаружена ошибка в строке " + (k + 1);
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (!Regex.IsMatch(parseStrArray[4], @"^[\d]{1,2}:[\d]{1,2}$"))
                {
                    hourMessage = "Обнаружена ошибка в строке " + (k + 1);
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (!Regex.IsMatch(parseStrArray[5], @"[\d]{1,4}"))
                {
                    rainMMMessage = "Обнаружена ошибка в строке " + (k + 1);
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (month[k] > 12)
                {
                    monthMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nЗначение месяца не может быть более 12";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }                    
                if (day[k] > 31)
                {
                    dayMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nЗначение дня не может быть более 31";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (hour[k] > 24)
                {
                    hourMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nЗначение часа не может быть более 24";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                // Minute errors are stored in hourMessage and therefore appear under the time
                // title.
                if (mnte[k] > 59)
                {
                    hourMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nЗначение минут не может быть более 59 " + mnte[k];
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (year[k] < 0)
                {
                    yearMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nГод не может быть отрицательным";                    
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (month[k] < 0)
                {
                    monthMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nМесяц не может быть отрицательным";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }                    
                if (day[k] < 0)
                {
                    dayMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nДень не может быть отрицательным";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (hour[k] < 0)
                {
                    hourMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nЧас не может быть отрицательным";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                if (mnte[k] < 0)
                {
                    hourMessage = "Обнаружена ошибка в строке " + (k + 1) + "\nМинуты не могут быть отрицательными";
                    Invoke(new MethodInvoker(() => progressForm.Hide()));
                }
                // After the user answers No once, no further prompts are shown, but scanning still
                // runs to the end. Any error sets hasErrors, and that blocks the calculation.
                if (checkCycle)
                {
                    if (yearMessage != "")
                    {
                        dialogResult = MessageBox.Show(yearMessage + questionMessage, "Ошибка в формате года", questionButtons, warningIcon);
                        hasErrors = true;
                        yearMessage = "";
                    }
                    if (monthMessage != "")
                    {
                        dialogResult = MessageBox.Show(monthMessage + questionMessage, "Ошибка в формате месяца", questionButtons, warningIcon);
                        hasErrors = true;
                        monthMessage = "";
                    }
                    if (dayMessage != "")
                    {
                        dialogResult = MessageBox.Show(dayMessage + questionMessage, "Ошибка в формате суток", questionButtons, warningIcon);
                        hasErrors = true;
                        dayMessage = "";
                    }
                    if (hourMessage != "")
                    {
                        dialogResult = MessageBox.Show(hourMessage + questionMessage, "Ошибка в формате времени", questionButtons, warningIcon);
                        hasErrors = true;
                        hourMessage = "";
                    }
                    if (rainMMMessage != "")
                    {
                        dialogResult = MessageBox.Show(rainMMMessage + questionMessage, "Ошибка в формате осадков", questionButtons, warningIcon);                        
                        hasErrors = true;
                        rainMMMessage = "";
                    }
                }
                
                // dialogResult keeps its last answer. One No stops every later prompt, while Yes
                // or no prompt keeps them on.
                if (dialogResult == DialogResult.No)
                {
                    checkCycle = false;
                }
                
                // An event starts on a zero reading that follows a nonzero one, or on the first
                // line. prevRainMM stays 0 when the current or the previous precipitation field
                // fails its pattern.
                if (rainMM[k] == 0 )
                {
                    if (prevRainMM != 0 || k == 0)
                    {
                        rainStartKey[rainStartIndex] = k;
                        rainStartIndex++;
                    }
                }
                if (cycle == linesCount) 
                {
                    rainStartKey[rainStartIndex] = linesCount;
                }                
                // On the last line, any recorded error resets the form and shows the main window.
                // hasErrors stays set, so the calculation below is skipped.
                if ((k+1) == linesCount & hasErrors)
                {
                    // All UI work after an error goes through Invoke, because the form's controls
                    // belong to the UI thread.
                    Invoke(new MethodInvoker(() => MessageBox.Show("Расчёт не произведён. \nНеобходимо исправить ошибки в импортированном файле","", MessageBoxButtons.OK,  MessageBoxIcon.Stop)));
                    Invoke(new MethodInvoker(() => this.Show()));
                    Invoke(new MethodInvoker(() => clearData(strArrayEmpty)));
                    // clearData empties the save-path box while savePath still holds the old path,
                    // so TextChanged can set an icon again. Clearing the image afterwards removes
                    // it.
                    Invoke(new MethodInvoker(() => pictureBox_status.Image = null ));
                }                     
                cycle++;
                k++;
            };
            int[] rainstartYear = new int[rainsCount];
            int[] rainstartMonth = new int[rainsCount];
            int[] rainstartDay = new int[rainsCount];
            int[] rainstartHour = new int[rainsCount];
            int[] rainstartMnte = new int[rainsCount];
            int[] rainstopYear = new int[rainsCount];
            int[] rainstopMonth = new int[rainsCount];
            int[] rainstopDay = new int[rainsCount];
            int[] rainstopHour = new int[rainsCount];
            int[] rainstopMnte = new int[rainsCount];
            int[] rainDur = new int[rainsCount];
            double[] rainSum = new double[rainsCount];
            // Longest event in lines, from each start to the next start or the end of the file.
            // Starts at 0, 4 and 10 in 12 lines give 4, 6 and 2, so 6.
            int longestRain = 0;
            for (int r = 0; r < rainsCount; r++)
                longestRain = Math.Max(longestRain, ((r + 1) < rainsCount ? rainStartKey[r + 1] : linesCount) - rainStartKey[r]);
            double[,] rainIntPerMin = new double[rainsCount, longestRain];
            List<double>[] rainInty = new List<double>[rainsCount];
            int intyPoint = 0;
            string[] strArray = new string[rainsCount];
            if (hasErrors == false)
            {
                i = 0;
                // Each event runs on its own thread, but Join before i++ makes the events run one
                // after another. The lambda reads the field i, so the thread must finish before
                // the index moves on.
                while (i < rainsCount)
                {
                    Thread src;
                    src = new Thread(() => rainsProcessing(i, year, month, day, hour, mnte,
                        rainStartKey, rainsCount,
                        rainInty, rainDur, rainMM, rainSum, rainIntPerMin,
                        linesCount, intyPoint,
                        rainstartYear, rainstartMonth, rainstartDay, rainstartHour, rainstartMnte,
                        rainstopYear, rainstopMonth, rainstopDay, rainstopHour, rainstopMnte,
                        strArray
                        )); src.Start();
                    src.Join();

                    // Invoke blocks until the UI thread has updated the progress form. For the
                    // last event, this call also shows the success notice before the output file
                    // below is written.
                    Invoke(new Invoker(SetValueToProgressForm), i, rainsCount, Path.GetFileName(pathToFile));
                    i++;
                };
                try
                {
                    // An existing output file is deleted so that the header starts a new file,
                    // because the writer opens in append mode.
                    if (File.Exists(TextBox_savePath.Text))
                    {
                        File.Delete(TextBox_savePath.Text);
                    }
                    using (StreamWriter sw = new StreamWriter(TextBox_savePath.Text, true, System.Text.Encoding.GetEncoding(1251)))
                    {                        
                        sw.Write("№;Год;Дата;Сумма;Прод.;5;10;20;40;60;90;150;300;720;1440;2880;\n");
                    }
                }
                catch (IOException)
                {
                    MessageBox.Show("Файл для сохранения занят другим приложением. Закройте его.",
                        "Ошибка при сохранении файла",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Rows are appended in event order. writeResults reports its own IOException, so a
                // failed header write does not stop the row writes.
                foreach (string s in strArray)
                {
                    writeResults(s);
                }
                // The reset runs through Invoke because clearData changes controls owned by the UI
                // thread.
                Invoke(new MethodInvoker(() => clearData(strArray)));
                Invoke(new MethodInvoker(() => pictureBox_status.Image = null));
            }
        }
        /// <summary>
        /// Returns the form to its state before a file is chosen. Disabling the save-path button
        /// raises EnabledChanged, which swaps in the grey icon.
        /// </summary>
        public void clearData(string[] strArray)
        {
            Array.Resize(ref strArray, 0);
            TextBox_filepath.Text = "";
            TextBox_savePath.Text = "";
            label_statusMessage.Text = "";

            Label_linesCount.Text = "Количество строк: ";
            Label_periodRsrch.Text = "Исследуемый период: ";
            Label_rainsCount.Text = "Количество дождей: ";
            Button_Start.Enabled = false;
            Button_select_savePath.Enabled = false;
            pathToFile = "";
            savePath = "";
            fileformat = "";
            linesCount = 0;
            rainsCount = 0;
            i = 0;
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the main form ends the whole application, so the help, about and progress
            // forms held in fields don't keep it running. Application.Exit raises this event again
            // under Mono, and that call must not exit again.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }

        private void Help_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpForm.Show();
        }
        private void About_ToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            aboutForm.Show();
        }

        /// <summary>
        /// Swaps the save-path button icon between the normal and the disabled image to match
        /// Enabled.
        /// </summary>
        private void Button_select_savePath_EnabledChanged(object sender, EventArgs e)
        {
            if (Button_select_savePath.Enabled)
            {
                Button_select_savePath.BackgroundImage = RainStat.Properties.Resources.loupe_search;
            }
            else
            {
                Button_select_savePath.BackgroundImage = RainStat.Properties.Resources.loupe_search_disabled;
            }
        }

        /// <summary>
        /// Sets the status icon from savePath, not from the box's text: warning if that file
        /// exists, ok if it doesn't. With no chosen location, the icon is removed.
        /// </summary>
        private void TextBox_savePath_TextChanged(object sender, EventArgs e)
        {
            if (savePath.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                if (!File.Exists(savePath))
                {
                    pictureBox_status.Image = RainStat.Properties.Resources.status_ok;
                }
                else
                {
                    pictureBox_status.Image = RainStat.Properties.Resources.status_warning;
                }
            }
            else
            {
                pictureBox_status.Image = null;
            }
        }
    }
}
