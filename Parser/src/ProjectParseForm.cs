/*
 * Collects a project's name, version and description plus a file path, then parses the file on a
 * BackgroundWorker so the window stays responsive. Before the worker starts, the entered values
 * and the file name are written into the static ProgramInfo fields. The parse button and
 * GUIItems.projectsTreeView stay disabled until RunWorkerCompleted re-enables them. DgmlParser
 * event handlers use Invoke to reach the UI thread, where they move the progress bar, update
 * labels and start a one-second countdown timer. Another click handler converts the same file
 * through IdToText synchronously.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Parser
{
    public partial class ProjectParseForm : Form
    {
        /// <summary>
        /// Seconds left in the estimate. The parser's countdown event sets it, and each timer tick
        /// lowers it by one.
        /// </summary>
        private int displayCounter = 0;
        private DgmlParser dgmlParser = new DgmlParser();

        public ProjectParseForm()
        {
            InitializeComponent();
            initializeGUI();
            
            // A 1000 ms interval makes each tick one second, which matches the seconds that tick
            // shows.
            estimatedRemainingCounter.Interval = 1000;

            runParse.WorkerSupportsCancellation = true;

            // Parsing runs on the worker thread, and controls may only be touched from the UI
            // thread, so the handlers below marshal their control updates with Invoke.
            dgmlParser.OnProgressUpdate += new DgmlParser.ProgressUpdate(dgmlParser_OnProgressUpdate);
            dgmlParser.OnCountDownSet += new DgmlParser.countDownSet(dgmlParser_OnCountDownSet);
            dgmlParser.OnNotifyLabel += new DgmlParser.NotifyLabel(dgmlParser_OnNotifyLabel);
            dgmlParser.OnInsertToLogTextBox += new DgmlParser.insertToLogTextBox(dgmlParser_OnInsertToLogTextBox);
            parseButton.Enabled = true;

            filePathBox.Text = @"C:\Users\Windows 7\Desktop\Parser.dgml";
            projectNameTextBox.Text = "a";
            versionTextBox.Text = "a";
        }

 

        void dgmlParser_OnInsertToLogTextBox(string text)
        {
      

        }

        void dgmlParser_OnNotifyLabel()
        {
            this.Invoke(new Action(() =>
            {
                estimatedLabel.Text = "Calculating the remaining ";
            }));
        }

        public void initializeGUI()
        {
            // With AutoSize off, the 2-pixel height and the 3D border draw the label as a thin
            // sunken divider and clip its dashed text.
            horizontalLine.AutoSize = false;
            horizontalLine.Height = 2;
            horizontalLine.BorderStyle = BorderStyle.Fixed3D;
            
        }
        void dgmlParser_OnCountDownSet(int value)
        {
            this.displayCounter = value;
            // Only the timer start is marshalled to the UI thread, where its Tick handler updates
            // estimatedLabel.
            this.Invoke(new Action(() =>
            {
                estimatedRemainingCounter.Enabled = true;
                estimatedRemainingCounter.Start();

            }));
        }

        void dgmlParser_OnProgressUpdate(int value, string currentlyParsedNode, string remaining)
        {
            this.Invoke(new Action(() =>
            {
                // The designer sets neither Minimum nor Maximum, so Value must stay within the
                // defaults of 0 to 100, or ProgressBar throws ArgumentOutOfRangeException.
                this.progressBar1.Value = value;
                this.currentlyParsedLabel.Text = currentlyParsedNode;
                this.remainingParsedLabel.Text = remaining;
            }));
        }

        public void changeStyle()
        {
            MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Each font is rebuilt from the current size, so calling this a second time enlarges
            // the text again.
            this.label1.Font = new Font("Calibri", label1.Font.Size + 2.0F);
            this.browsePrompt.Font = new Font("Calibri", browsePrompt.Font.Size + 1.0F);
            this.parseButton.Font = new Font("Calibri", parseButton.Font.Size + 1.0F);
            this.CenterToScreen();
     
        }

        private void browsePrompt_Click(object sender, EventArgs e)
        {
            OpenFileDialog filePathBrowser = new OpenFileDialog();
            filePathBrowser.ShowDialog();
            // A cancelled dialog leaves FileName empty, which clears filePathBox and leaves
            // isValidFileToParse to judge an empty path.
            String xmlFilePath = filePathBrowser.FileName;

            filePathBox.Text = xmlFilePath;
            if (Utilities.isValidFileToParse(xmlFilePath))
            {

                parseButton.Enabled = true;
            }
            else
            {

                parseButton.Enabled = false;
            }

        }

        private void parseButton_Click(object sender, EventArgs e)
        {
            // Controls are disabled first. Any path that does not start the worker falls through
            // to re-enable them below. The started path returns and leaves that to
            // RunWorkerCompleted.
            parseButton.Enabled = false;
            GUIItems.projectsTreeView.Enabled = false;
            ProgramInfo.projectName = projectNameTextBox.Text;
            ProgramInfo.projectVersion = versionTextBox.Text;
            ProgramInfo.description = descriptionTextBox.Text;

            String filepath = filePathBox.Text;
            if (ProgramInfo.databaseSelected)
            {
                // importFile runs before isValidSubmit, and && skips the empty-field check
                // whenever the import fails.
                if (dgmlParser.importFile(filepath) && isValidSubmit())
                {
                    setFilenameFromPath(filepath);
                    runParse.RunWorkerAsync();
                    return;
                }
            }
            else
            {
                // With no database chosen, the settings window opens without blocking, and parsing
                // does not start.
                MessageBox.Show("You must select a database");
                Form form = new DatabaseSettings();
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Show();
            }

            parseButton.Enabled = true;
            GUIItems.projectsTreeView.Enabled = true;
        }

        private bool isValidSubmit()
        {
            // Only exactly empty strings fail: a name made of spaces passes, and the description
            // may be empty.
            if (ProgramInfo.projectName == "" || ProgramInfo.projectVersion == "")
            {
                MessageBox.Show("ProjectName Or ProjectVersion should not be empty");
                return false;
            }
            return true;

        }

        private void databaseOptions_Click(object sender, EventArgs e)
        {
            Form form = new DatabaseSettings();
            form.Show();
        }

        private void openDirectory()
        {
        }

      


        /// <summary>
        /// The capture keeps the last segment after a backslash. For example, C:\dir\Parser.dgml
        /// gives Parser.dgml. With no backslash, filename becomes empty.
        /// </summary>
        private void setFilenameFromPath(String filepath)
        {
            String stringRegex = @".*\\(.+)";
            Match match = Regex.Match(filepath, stringRegex);

       
            ProgramInfo.filename = match.Groups[1].ToString();
        }

        private void idToText_Click(object sender, EventArgs e)
        {
     

        }





        private void checkButton_Click(object sender, EventArgs e)
        {
            Form checkForm = new CheckScreen();
            checkForm.Show();
        }

   

        private void RunExternal_Click(object sender, EventArgs e)
        {

         }

        private void runParse_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // This runs on a thread-pool thread. An exception thrown by parse is caught by
            // BackgroundWorker and arrives as e.Error in the completed handler.
            dgmlParser.parse();
        }

        /// <summary>
        /// This runs on the UI thread, so controls can be touched directly. A parse that threw
        /// shows its error instead of "Completed".
        /// </summary>
        private void runParse_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            MessageBox.Show(e.Error == null ? "Completed" : e.Error.Message);
            GUIItems.projectsTreeView.Enabled = true;
            parseButton.Enabled = true;
            GUIItems.updateTreeView();

            openDirectory();
        }

        private void tick(object sender, EventArgs e)
        {
            // Counts down to zero, and the next tick stops the timer. Starting from 3, the label
            // shows 2, 1 and then 0 seconds, and the fourth tick stops the timer, leaving the last
            // text in place.
            if (displayCounter != 0)
            {
                displayCounter--;
                estimatedLabel.Text = "Approximately " + displayCounter.ToString() + " seconds Left";
            }
            else
            {
                estimatedRemainingCounter.Stop();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            runParse.Dispose();
            progressBar1.Value = 0;
      

        }



        private void createProjectClick(object sender, EventArgs e)
        {
            Form form = new CheckScreen();
            form.Show();
        }

        private void openDatabaseItemClick(object sender, EventArgs e)
        {
            Form form = new DatabaseSettings();
            form.Show();

        }

        private void convertIdToTextClick(object sender, EventArgs e)
        {
      
            IdToText idToTextForm = new IdToText();

            String filepath = filePathBox.Text;

            // Import and conversion run synchronously on the UI thread, so the window does not
            // respond until all three conversions finish. ProgramInfo.filename is set before they
            // start.
            if (idToTextForm.importFile(filepath))
            {
                setFilenameFromPath(filepath);

                idToTextForm.convertAliases();
                idToTextForm.convertNodes();
                idToTextForm.convertLinks();

                openDirectory();
            }
            else
            {
                MessageBox.Show("File not found");
            }
        }


    }
}
