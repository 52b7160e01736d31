/*
 * Builds a keystroke script from the page and speed settings, then plays it on a BackgroundWorker
 * so the form stays responsive while another window is scrolled. A Start click validates the two
 * text boxes and has CreateConfigurationFile write the script into configurationFileContents and
 * save the settings. It then hands that string to backgroundWorker1_DoWork, which parses it
 * through CsvClass and sends each row to ScriptFunctions according to its first field. Activating
 * this form again cancels the worker between rows, and completion re-enables the button and
 * restores the window. MainForm_Load reads the saved settings back into the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Media;

namespace MangaReaderAssistant
{
    public class MainForm : Form
    {
        #region CONSTANTS

        // Constants
        private const int DefaultNumberPages = 20;
        /// <summary>
        /// DefaultReadingSpeed and DefaultInternetSpeed are track bar positions, not milliseconds;
        /// both bars run from 0 to 40.
        /// </summary>
        private const int DefaultReadingSpeed = 5;
        private const int DefaultNumberMovesPerPage = 20;
        private const int DefaultInternetSpeed = 20;
        /// <summary>
        /// Turns a track bar position into milliseconds, so position 5 gives a 500 ms wait;
        /// CreateConfigurationFile divides by it again to store the position.
        /// </summary>
        private const int TimeDelayFactor = 100;

        #endregion

        #region VARIABLES

        // Designer components
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage mainTabPage;
        private System.Windows.Forms.TabPage advancedTabPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage helpTabPage;
        private BelteLinWebLinkControlApplication.WebLinkControl webLinkControl1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox numberPagesTextBox;
        private System.Windows.Forms.Button startReadingButton;
        private System.Windows.Forms.TextBox numberMovesPerPageTextBox;
        private System.Windows.Forms.TrackBar internetSpeedTrackBar;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button viewHelpButton;
        private System.Windows.Forms.TrackBar readingSpeedTrackBar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;

        // Fields, enums, and others
        private string configurationFileContents;
        /// <summary>
        /// Folder of the executable, where viewHelpButton_Click looks for Help.pdf.
        /// </summary>
        private string mainDirectory;

        #endregion

        /// <summary>
        /// Dispose processing
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a finalizer
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.mainTabPage = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.startReadingButton = new System.Windows.Forms.Button();
            this.numberPagesTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.advancedTabPage = new System.Windows.Forms.TabPage();
            this.readingSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.internetSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numberMovesPerPageTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.helpTabPage = new System.Windows.Forms.TabPage();
            this.viewHelpButton = new System.Windows.Forms.Button();
            this.webLinkControl1 = new BelteLinWebLinkControlApplication.WebLinkControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tabControl1.SuspendLayout();
            this.mainTabPage.SuspendLayout();
            this.advancedTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readingSpeedTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internetSpeedTrackBar)).BeginInit();
            this.helpTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.mainTabPage);
            this.tabControl1.Controls.Add(this.advancedTabPage);
            this.tabControl1.Controls.Add(this.helpTabPage);
            this.tabControl1.Location = new System.Drawing.Point(1, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(442, 385);
            this.tabControl1.TabIndex = 0;
            // 
            // mainTabPage
            // 
            this.mainTabPage.Controls.Add(this.label6);
            this.mainTabPage.Controls.Add(this.startReadingButton);
            this.mainTabPage.Controls.Add(this.numberPagesTextBox);
            this.mainTabPage.Controls.Add(this.label1);
            this.mainTabPage.Location = new System.Drawing.Point(4, 33);
            this.mainTabPage.Margin = new System.Windows.Forms.Padding(6);
            this.mainTabPage.Name = "mainTabPage";
            this.mainTabPage.Padding = new System.Windows.Forms.Padding(6);
            this.mainTabPage.Size = new System.Drawing.Size(434, 348);
            this.mainTabPage.TabIndex = 0;
            this.mainTabPage.Text = "Main";
            this.mainTabPage.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(88, 233);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(268, 48);
            this.label6.TabIndex = 16;
            this.label6.Text = "Note: Stop reading by showing\r\nthis window (use Alt+Tab).";
            // 
            // startReadingButton
            // 
            this.startReadingButton.Location = new System.Drawing.Point(92, 157);
            this.startReadingButton.Name = "startReadingButton";
            this.startReadingButton.Size = new System.Drawing.Size(255, 36);
            this.startReadingButton.TabIndex = 6;
            this.startReadingButton.Text = "Start reading";
            this.startReadingButton.UseVisualStyleBackColor = true;
            this.startReadingButton.Click += new System.EventHandler(this.startReadingButton_Click);
            // 
            // numberPagesTextBox
            // 
            this.numberPagesTextBox.Location = new System.Drawing.Point(265, 70);
            this.numberPagesTextBox.Name = "numberPagesTextBox";
            this.numberPagesTextBox.Size = new System.Drawing.Size(82, 29);
            this.numberPagesTextBox.TabIndex = 4;
            this.numberPagesTextBox.Text = "20";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(88, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of pages:";
            // 
            // advancedTabPage
            // 
            this.advancedTabPage.Controls.Add(this.readingSpeedTrackBar);
            this.advancedTabPage.Controls.Add(this.label4);
            this.advancedTabPage.Controls.Add(this.label3);
            this.advancedTabPage.Controls.Add(this.label2);
            this.advancedTabPage.Controls.Add(this.internetSpeedTrackBar);
            this.advancedTabPage.Controls.Add(this.label7);
            this.advancedTabPage.Controls.Add(this.label8);
            this.advancedTabPage.Controls.Add(this.label9);
            this.advancedTabPage.Controls.Add(this.numberMovesPerPageTextBox);
            this.advancedTabPage.Controls.Add(this.label5);
            this.advancedTabPage.Location = new System.Drawing.Point(4, 33);
            this.advancedTabPage.Margin = new System.Windows.Forms.Padding(6);
            this.advancedTabPage.Name = "advancedTabPage";
            this.advancedTabPage.Padding = new System.Windows.Forms.Padding(6);
            this.advancedTabPage.Size = new System.Drawing.Size(434, 348);
            this.advancedTabPage.TabIndex = 1;
            this.advancedTabPage.Text = "Advanced";
            this.advancedTabPage.UseVisualStyleBackColor = true;
            // 
            // readingSpeedTrackBar
            // 
            this.readingSpeedTrackBar.BackColor = System.Drawing.Color.White;
            this.readingSpeedTrackBar.Location = new System.Drawing.Point(68, 150);
            this.readingSpeedTrackBar.Maximum = 40;
            this.readingSpeedTrackBar.Name = "readingSpeedTrackBar";
            this.readingSpeedTrackBar.Size = new System.Drawing.Size(255, 50);
            this.readingSpeedTrackBar.TabIndex = 18;
            this.readingSpeedTrackBar.Value = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(64, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 20);
            this.label4.TabIndex = 17;
            this.label4.Text = "Faster";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(266, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 20);
            this.label3.TabIndex = 16;
            this.label3.Text = "Slower";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(64, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 24);
            this.label2.TabIndex = 15;
            this.label2.Text = "Reading speed:";
            // 
            // internetSpeedTrackBar
            // 
            this.internetSpeedTrackBar.BackColor = System.Drawing.Color.White;
            this.internetSpeedTrackBar.Location = new System.Drawing.Point(68, 269);
            this.internetSpeedTrackBar.Maximum = 40;
            this.internetSpeedTrackBar.Name = "internetSpeedTrackBar";
            this.internetSpeedTrackBar.Size = new System.Drawing.Size(255, 50);
            this.internetSpeedTrackBar.TabIndex = 14;
            this.internetSpeedTrackBar.Value = 20;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(268, 246);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 20);
            this.label7.TabIndex = 13;
            this.label7.Text = "Slower";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(64, 246);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 20);
            this.label8.TabIndex = 12;
            this.label8.Text = "Faster";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(64, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(135, 24);
            this.label9.TabIndex = 11;
            this.label9.Text = "Internet speed:";
            // 
            // numberMovesPerPageTextBox
            // 
            this.numberMovesPerPageTextBox.Location = new System.Drawing.Point(319, 38);
            this.numberMovesPerPageTextBox.Name = "numberMovesPerPageTextBox";
            this.numberMovesPerPageTextBox.Size = new System.Drawing.Size(49, 29);
            this.numberMovesPerPageTextBox.TabIndex = 8;
            this.numberMovesPerPageTextBox.Text = "20";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(64, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(246, 24);
            this.label5.TabIndex = 6;
            this.label5.Text = "Number of moves per page:";
            // 
            // helpTabPage
            // 
            this.helpTabPage.Controls.Add(this.viewHelpButton);
            this.helpTabPage.Controls.Add(this.webLinkControl1);
            this.helpTabPage.Location = new System.Drawing.Point(4, 33);
            this.helpTabPage.Name = "helpTabPage";
            this.helpTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpTabPage.Size = new System.Drawing.Size(434, 348);
            this.helpTabPage.TabIndex = 2;
            this.helpTabPage.Text = "Help";
            this.helpTabPage.UseVisualStyleBackColor = true;
            // 
            // viewHelpButton
            // 
            this.viewHelpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewHelpButton.Location = new System.Drawing.Point(92, 81);
            this.viewHelpButton.Name = "viewHelpButton";
            this.viewHelpButton.Size = new System.Drawing.Size(238, 36);
            this.viewHelpButton.TabIndex = 20;
            this.viewHelpButton.Text = "View help";
            this.viewHelpButton.UseVisualStyleBackColor = true;
            this.viewHelpButton.Click += new System.EventHandler(this.viewHelpButton_Click);
            // 
            // webLinkControl1
            // 
            this.webLinkControl1.Location = new System.Drawing.Point(92, 176);
            this.webLinkControl1.Name = "webLinkControl1";
            this.webLinkControl1.Size = new System.Drawing.Size(238, 82);
            this.webLinkControl1.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 385);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Manga Reader Assistant";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.tabControl1.ResumeLayout(false);
            this.mainTabPage.ResumeLayout(false);
            this.mainTabPage.PerformLayout();
            this.advancedTabPage.ResumeLayout(false);
            this.advancedTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readingSpeedTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internetSpeedTrackBar)).EndInit();
            this.helpTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region UiMethods

        /// <summary>
        /// MainForm constructor
        /// </summary>
        public MainForm()
        {
            // Must run first: every control used below and in the handlers is created here, and
            // the Load, Activated, Click and worker events are wired here.
            InitializeComponent();

            // Get location of directory
            mainDirectory = Application.StartupPath;
            // Stays empty until CreateConfigurationFile succeeds, so a failed build hands an empty
            // script to the worker.
            configurationFileContents = "";
        }

        /// <summary>
        /// Validate parameters
        /// </summary>
        private bool ValidateParameters()
        {
            // Initialize return value
            bool returnValue = false;

            // Perform validation: track bar values are always valid, so only the two text boxes
            // need checking.
            int numberPages = 0;
            int numberMovesPerPage = 0;
            // Convert.ToInt32 throws FormatException for non-digit text and OverflowException
            // beyond the Int32 range; either case shows a message and returns false. Zero and
            // negative values pass and later make the script loops run no times.
            try { numberPages = Convert.ToInt32(numberPagesTextBox.Text); }
            catch (Exception) { MessageBox.Show("Error: enter a valid integer number for \"Number of pages\"."); return returnValue; }
            try { numberMovesPerPage = Convert.ToInt32(numberMovesPerPageTextBox.Text); }
            catch (Exception) { MessageBox.Show("Error: enter a valid integer number for \"Number of moves per page\"."); return returnValue; }

            // Set return value
            returnValue = true;

            // Return
            return returnValue;
        }

        /// <summary>
        /// Create the reading script
        /// </summary>
        private void CreateConfigurationFile()
        {
            // Initialize values
            int numberPages = DefaultNumberPages;
            // Track bar position times 100: position 5 becomes 500 ms between moves, and position
            // 0 gives Wait,0.
            int readingSpeedMilliSec = readingSpeedTrackBar.Value * TimeDelayFactor;
            int numberMovesPerPage = DefaultNumberMovesPerPage;
            // Pause placed before each page's moves, so the default position 20 becomes 2000 ms.
            int internetSpeedMilliSec = internetSpeedTrackBar.Value * TimeDelayFactor;
            // These parses repeat ValidateParameters, so after it passes they normally succeed; a
            // failure here returns before configurationFileContents or the settings change.
            try { numberPages = Convert.ToInt32(numberPagesTextBox.Text); }
            catch (Exception) { MessageBox.Show("Error: enter a valid integer number for \"Number of pages\"."); return; }
            try { numberMovesPerPage = Convert.ToInt32(numberMovesPerPageTextBox.Text); }
            catch (Exception) { MessageBox.Show("Error: enter a valid integer number for \"Number of moves per page\"."); return; }

            // Create script
            try
            {
                // Local variables
                string movePageScript = "Wait," + internetSpeedMilliSec + "\r\n";
                string readCurrentStripScript = "";
                int i;
                int j;

                // Create line for moving to next page
                for (i = 0; i < numberMovesPerPage; i++)
                {
                    // Each move is a pause followed by a Down key, so 20 moves add 40 rows.
                    movePageScript += "Wait," + readingSpeedMilliSec + "\r\n";
                    movePageScript += "SendKeys,\"{down}\"\r\n";
                }
                // After the last move, one more pause and a Right key turn the page; with the
                // defaults one page block is 43 rows taking 2000 + 21 × 500 = 12500 ms.
                movePageScript += "Wait," + readingSpeedMilliSec + "\r\n";
                movePageScript += "SendKeys,\"{right}\"\r\n";

                // Create script contents
                readCurrentStripScript = numberPages + "\r\n" + readingSpeedMilliSec + "\r\n" + numberMovesPerPage + "\r\n" + internetSpeedMilliSec + "\r\n";
                // The four header values are not keywords, so any row they form is ignored by the
                // dispatcher; the 200 ms wait comes before the Alt+Tab, which %{tab} denotes in
                // SendKeys notation.
                readCurrentStripScript += "Wait,200\r\n";
                readCurrentStripScript += "SendKeys,\"%{tab}\"\r\n"; // Switch to manga window
                // The same block is appended once per page, so 20 pages give 6 + 20 × 43 = 866
                // rows; the string grows with pages times moves.
                for (j = 0; j < numberPages; j++)
                {
                    readCurrentStripScript += movePageScript;
                }

                // Store script
                configurationFileContents = readCurrentStripScript;

                // Store settings
                Properties.Settings.Default.NumberPages = numberPages;
                // Dividing by TimeDelayFactor gives back the exact track bar position, which
                // MainForm_Load later assigns to the bar.
                Properties.Settings.Default.ReadingSpeed = readingSpeedMilliSec/TimeDelayFactor;
                Properties.Settings.Default.NumberMovesPerPage = numberMovesPerPage;
                Properties.Settings.Default.InternetSpeed = internetSpeedMilliSec/TimeDelayFactor;
                // Persists the user-scoped values so the next start of the program restores them.
                Properties.Settings.Default.Save();
            }
            catch (Exception) { MessageBox.Show("An error has occured during reading."); }
        }

        /// <summary>
        /// Handle start reading button click event
        /// </summary>
        private void startReadingButton_Click(object sender, EventArgs e)
        {
            // Validate parameters
            if (ValidateParameters() == false) { return; }

            // Request user to press OK to continue
            MessageBox.Show("Please open the manga window and then click Ok.");

            // Execute script
            try
            {
                // Update visual
                startReadingButton.Enabled = false;
                // Lets the disabled button repaint before the script is built on this thread.
                Application.DoEvents();

                // Create the reading script
                CreateConfigurationFile();

                // Create parameters input structure
                // The base DoWorkEventArgs argument is unused; the script travels in the typed
                // properties instead.
                BackgroundScriptExecutionArguments arguments = new BackgroundScriptExecutionArguments(new object());
                // If CreateConfigurationFile returned early, this is whatever it last stored
                // successfully.
                arguments.ScriptToExecute = configurationFileContents;
                // One pass; DoWork loops over the whole script this many times.
                arguments.NumberRepeats = 1;
                // The button stays disabled until RunWorkerCompleted, which keeps a second
                // RunWorkerAsync from being started while the worker is busy.
                backgroundWorker1.RunWorkerAsync(arguments);
            }
            catch (System.Exception) { MessageBox.Show("An error has occured during reading."); }
        }

        /// <summary>
        /// Handle load
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Get settings
            try
            {
                int numberPages = Properties.Settings.Default.NumberPages;
                int readingSpeed = Properties.Settings.Default.ReadingSpeed;
                int numberMovesPerPage = Properties.Settings.Default.NumberMovesPerPage;
                int internetSpeed = Properties.Settings.Default.InternetSpeed;
                numberPagesTextBox.Text = numberPages.ToString();
                // Setting a TrackBar value outside 0 to 40 throws ArgumentOutOfRangeException,
                // which lands in the catch and resets all four controls to the constants.
                readingSpeedTrackBar.Value = readingSpeed;
                numberMovesPerPageTextBox.Text = numberMovesPerPage.ToString();
                internetSpeedTrackBar.Value = internetSpeed;
            }
            catch (System.Exception)
            {
                numberPagesTextBox.Text = DefaultNumberPages.ToString();
                readingSpeedTrackBar.Value = DefaultReadingSpeed;
                numberMovesPerPageTextBox.Text = DefaultNumberMovesPerPage.ToString();
                internetSpeedTrackBar.Value = DefaultInternetSpeed;
            }
        }

        /// <summary>
        /// Interrupt reading
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // The script's own Alt+Tab moves focus away, so this fires when the user switches
            // back; cancellation is only requested and takes effect at DoWork's next row check.
            if (backgroundWorker1.IsBusy == true)
            {
                // Cancel reading
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Script execution
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Local variables
            BackgroundScriptExecutionArguments arguments = e.Argument as BackgroundScriptExecutionArguments;
            // e.Argument is the object given to RunWorkerAsync; it must be a
            // BackgroundScriptExecutionArguments, since the as cast yields null for anything else.
            string scriptString = arguments.ScriptToExecute;
            int numberRepeats = arguments.NumberRepeats;
            CsvClass csvClass = null;

            // Read data from string
            try
            {
                // Read data
                csvClass = new CsvClass();
                // A parse failure shows a message and ends the work, after which
                // RunWorkerCompleted still runs and re-enables the button.
                csvClass.LoadCsvDataFromString(scriptString);
            }
            catch (Exception) { MessageBox.Show("An error occurred while loading the configuration to play."); return; }

            // Execute script for specified number of repeats
            for (int repeatNum = 0; repeatNum < numberRepeats; repeatNum++)
            {
                // Check if cancelling
                if (backgroundWorker1 != null && backgroundWorker1.IsBusy == true && backgroundWorker1.CancellationPending == true)
                {
                    // Returning rather than breaking ends all remaining repeats.
                    return;
                }

                // Process events
                for (int i = 0; i < csvClass.NumberRows; i++)
                {
                    // Check if cancelling
                    if (backgroundWorker1 != null && backgroundWorker1.IsBusy == true && backgroundWorker1.CancellationPending == true)
                    {
                        // Breaking stops this pass, and the check at the top of the repeat loop
                        // then returns.
                        break;
                    }

                    // Process events
                    try
                    {
                        // The first field is compared with ==, which is case-sensitive, against
                        // the ScriptFunctions keywords; a row matching none of them does nothing.
                        if (csvClass.GetCsvData(i, 0) == ScriptFunctions.Comment_KeyWord)
                        {
                            ScriptFunctions.Comment_Function(csvClass.GetCsvData(i, 1));
                        }
                        else if (csvClass.GetCsvData(i, 0) == ScriptFunctions.Wait_KeyWord)
                        {
                            // A non-numeric field throws into the catch below, which reports the
                            // zero-based row index and abandons the rest of this pass.
                            ScriptFunctions.Wait_Function(csvClass.GetCsvData(i, 1));
                        }
                        else if (csvClass.GetCsvData(i, 0) == ScriptFunctions.LeftClick_KeyWord)
                        {
                            ScriptFunctions.LeftClick_Function(csvClass.GetCsvData(i, 1), csvClass.GetCsvData(i, 2));
                        }
                        else if (csvClass.GetCsvData(i, 0) == ScriptFunctions.RightClick_KeyWord)
                        {
                            ScriptFunctions.RightClick_Function(csvClass.GetCsvData(i, 1), csvClass.GetCsvData(i, 2));
                        }
                        else if (csvClass.GetCsvData(i, 0) == ScriptFunctions.SendKeys_KeyWord)
                        {
                            // The field is passed whole; SendKeys_Function keeps only the text
                            // between its first and last double quote.
                            ScriptFunctions.SendKeys_Function(csvClass.GetCsvData(i, 1));
                        }
                        else if (csvClass.GetCsvData(i, 0) == ScriptFunctions.Drag_KeyWord)
                        {
                            // Drag reads four fields in the order start x, start y, end x, end y.
                            ScriptFunctions.Drag_Function(csvClass.GetCsvData(i, 1), csvClass.GetCsvData(i, 2), csvClass.GetCsvData(i, 3), csvClass.GetCsvData(i, 4));
                        }
                    }
                    catch (System.Exception) { MessageBox.Show("An error has occured on line " + i); break; }
                }
            }
        }
        /// <summary>
        /// Handle reading complete event
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Enable button
            startReadingButton.Enabled = true;

            // Bring form back in focus (so manga window does not cover this window)
            WindowState = FormWindowState.Minimized;
            // Blocks the UI thread for 200 ms between minimizing and restoring the window.
            System.Threading.Thread.Sleep(200);
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Handle view help button click
        /// </summary>
        private void viewHelpButton_Click(object sender, EventArgs e)
        {
            // Open the help file beside the program
            try { Process.Start(mainDirectory + "\\Help.pdf"); }
            catch (Exception) { MessageBox.Show("An error occured while loading the help file. Try re-installing the application."); }
        }

        #endregion

    }
}
