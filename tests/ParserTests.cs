/*
 * Drives menuScreen and the forms it opens in its tabs through FormDriver, on an Access file and
 * on a new MySQL database made for each run. Start sets the working directory to the test folder,
 * so config.txt is read and written there. SelectDatabase, register and login must run in that
 * order before any project can be created. CreateProject starts the parse and pumps messages until
 * it ends. Rows reads the results back through the application's static database handler.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FarsiLibrary.Win;
using MySql.Data.MySqlClient;
using Parser;
using Xunit;

namespace SYVEZA.Tests
{
    /// <summary>
    /// The code map parser as menuScreen joins its forms, on the Access stand-in file and on a
    /// fresh database of the MariaDB server that DB/mariadb starts.
    /// </summary>
    public partial class ParserTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own TestDatabase and
        /// folder.
        /// </summary>
        private TestDatabase db = new TestDatabase();
        /// <summary>
        /// The most recently started menuScreen, closed when the test ends.
        /// </summary>
        private menuScreen shown;

        public void Dispose()
        {
            shown.Close();
        }

        /// <summary>A new MariaDB database made from the schema; returns its connection string.</summary>
        public static string NewMySqlDatabase()
        {
            // The "N" format gives 32 hex digits with no hyphens. The name is therefore a valid
            // unquoted identifier and differs on every call.
            string strName = "test" + Guid.NewGuid().ToString("N");
            using (MySqlConnection connection = new MySqlConnection("Server=127.0.0.1;Port=3306;Uid=root;Pwd=;"))
            {
                connection.Open();
                // A single command creates the database, switches to it and runs the whole schema
                // script against it.
                new MySqlCommand("CREATE DATABASE " + strName + "; USE " + strName + ";" + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")), connection).ExecuteNonQuery();
            }
            return "Server=127.0.0.1;Uid=root;Pwd=;Database=" + strName + ";Port=3306;";
        }

        /// <summary>menuScreen started in the test folder; without config.txt it opens the database settings.</summary>
        private FormDriver Start()
        {
            // Setting the folder first means menuScreen finds, or fails to find, the test's own
            // config.txt.
            Environment.CurrentDirectory = db.Folder;
            shown = new menuScreen();
            shown.Show();
            return new FormDriver(shown);
        }

        protected static FormDriver LastTab(FormDriver menu)
        {
            FATabStrip tabs = menu.Get<FATabStrip>("tabControl");
            // Each tab holds the form as its first control, and the newest tab is the last one.
            return new FormDriver(tabs.TabPages[tabs.TabPages.Count - 1].Controls[0]);
        }

        /// <summary>Selects the database through DatabaseSettings, as a user does.</summary>
        private FormDriver SelectDatabase(FormDriver menu, string strEngine)
        {
            // Start opened the database settings in the newest tab, because no config.txt exists
            // yet.
            FormDriver settings = LastTab(menu);
            if (strEngine == "ACCESS")
            {
                settings.Get<TextBox>("msAccessBrowseTextBox").Text = db.FilePath;
                settings.Click("msAccessConnectDatabaseButton_Click");
            }
            else
            {
                // The builder splits the new connection string, so the form receives the same
                // server, port, user and database. The password box is left as it is.
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(NewMySqlDatabase());
                settings.Get<TextBox>("mySQLUsernameTextBox").Text = builder.UserID;
                settings.Get<TextBox>("mySQLServerTextBox").Text = builder.Server;
                settings.Get<TextBox>("mySQLPortTextBox").Text = builder.Port.ToString();
                settings.Get<TextBox>("mySQLDatabaseNameTextBox").Text = builder.Database;
                settings.Click("mySqlSelectButton_Click");
            }
            return settings;
        }

        private static void Type(FormDriver form, params string[] arrTexts)
        {
            // Boxes are filled in the form's control order, so the first text goes to the first
            // box. Any extra boxes are left unchanged.
            TextBox[] arrBoxes = form.Form.Controls.OfType<TextBox>().ToArray();
            for (int i = 0; i < arrTexts.Length; i++)
            {
                arrBoxes[i].Text = arrTexts[i];
            }
        }

        /// <summary>Registers alice and logs her in, through the menus.</summary>
        protected FormDriver Login(string strEngine)
        {
            FormDriver menu = Start();
            SelectDatabase(menu, strEngine);
            // After a valid database is chosen, registration comes first, so the login below finds
            // the user.
            menu.Click("registerToolStripMenuItem_Click");
            FormDriver register = LastTab(menu);
            Type(register, "alice", "secret");
            register.Click("registerButton_Click");
            menu.Click("loginToolStripMenuItem_Click");
            FormDriver login = LastTab(menu);
            Type(login, "alice", "secret");
            login.Click("loginButton_Click");
            return menu;
        }

        protected static DataTable Rows(string strSQL)
        {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            // The result lands in the handler's shared dataSet. It is copied because the next
            // query refills that same table.
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(strSQL, new object[0]);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            return StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Copy();
        }

        /// <summary>File > Project > Create Project, waiting for the parse to complete.</summary>
        protected static FormDriver CreateProject(FormDriver menu, string strName, string strVersion, string strFile)
        {
            // Lets work that the parse posts back to the UI thread run whenever DoEvents pumps
            // messages below.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            menu.Click("createProjectToolStripMenuItemClick");
            FormDriver parse = LastTab(menu);
            parse.Get<TextBox>("projectNameTextBox").Text = strName;
            parse.Get<TextBox>("versionTextBox").Text = strVersion;
            parse.Get<TextBoxBase>("descriptionTextBox").Text = "the shop";
            parse.Get<TextBox>("filePathBox").Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", strFile);
            Button parseButton = parse.Get<Button>("parseButton");
            // The Completed message, or a refusal, is dismissed and its text kept in the parse
            // form's Messages.
            parse.Messages.AddRange(FormDriver.CloseMessageBoxes(() =>
            {
                parse.Click("parseButton_Click");
                // Waits at most 600 × 50 ms = 30 s for the parse button to be enabled again. If
                // the button stays enabled, as when the input is refused, the loop ends at once.
                for (int i = 0; i < 600 && !parseButton.Enabled; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }));
            return parse;
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void DatabaseSettingsAcceptAndRefuse(string strEngine)
        {
            FormDriver menu = Start();
            FormDriver settings = SelectDatabase(menu, strEngine);
            // Last is used because the form may show more than one message on the way.
            Assert.Equal("Valid Database", settings.Messages.Last());
            // A valid database moves the user on to the login form in a new tab.
            Assert.IsType<LoginForm>(LastTab(menu).Form);

            if (strEngine == "ACCESS")
            {
                // A file that does not exist has to be refused.
                settings.Get<TextBox>("msAccessBrowseTextBox").Text = Path.Combine(db.Folder, "missing.accdb");
                settings.Click("msAccessConnectDatabaseButton_Click");
            }
            else
            {
                // The earlier MySQL fields stay filled, so only the password differs.
                settings.Get<TextBox>("mySQLPasswordTextBox").Text = "wrong";
                settings.Click("mySqlSelectButton_Click");
            }
            Assert.Equal("Invalid Connection", settings.Messages.Last());
            // A refused connection also clears the selection that the first connect set.
            Assert.False(ProgramInfo.databaseSelected);
        }

        [Fact]
        public void RegisterStoresAUserAndRefusesEmptyFields()
        {
            FormDriver menu = Start();
            SelectDatabase(menu, "ACCESS");
            menu.Click("registerToolStripMenuItem_Click");
            FormDriver register = LastTab(menu);
            // An empty password must be refused before anything is stored.
            Type(register, "alice", "");
            register.Click("registerButton_Click");
            Assert.Equal("Username Or Password should not be empty", register.Messages.Single());
            Type(register, "alice", "secret");
            register.Click("registerButton_Click");
            // The second attempt stores exactly one row: ID 1, the name and the password as typed.
            Assert.Equal(new object[] { 1L, "alice", "secret" }, db.Query("SELECT * FROM DatabaseUser").Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void LoginIsKeptForTheNextStart(string strEngine)
        {
            FormDriver menu = Start();
            SelectDatabase(menu, strEngine);
            menu.Click("registerToolStripMenuItem_Click");
            Type(LastTab(menu), "alice", "secret");
            LastTab(menu).Click("registerButton_Click");
            menu.Click("loginToolStripMenuItem_Click");
            FormDriver login = LastTab(menu);
            Type(login, "alice", "wrong");
            login.Click("loginButton_Click");
            Assert.Equal("Wrong username or password", login.Messages.Single());
            // A failed login leaves userID at -1.
            Assert.Equal(-1, ProgramInfo.userID);

            Type(login, "alice", "secret");
            login.Click("loginButton_Click");
            Assert.Equal(1, ProgramInfo.userID);
            Assert.True(menu.Get<ToolStripMenuItem>("fileToolStripMenuItem").Enabled);
            Assert.Equal("Projects", menu.Get<TreeView>("projectsTreeView").Nodes[0].Text);
            string[] arrConfig = File.ReadAllLines(Path.Combine(db.Folder, "config.txt"));
            // The first three lines of config.txt hold the user, the password and the engine, each
            // behind a letter prefix.
            Assert.Equal(new[] { "U:alice", "P:secret", "D:" + strEngine }, arrConfig.Take(3));

            // Resetting userID shows that the second Start logs in again from config.txt alone.
            ProgramInfo.userID = -1;
            menu = Start();
            Assert.Equal(1, ProgramInfo.userID);
            Assert.Contains("You are Logged in with ID : 1", menu.Get<RichTextBox>("logTextBox").Text);
        }

        [Fact]
        public void LogoutEmptiesTheConfigAndTheTree()
        {
            FormDriver menu = Login("ACCESS");
            menu.Click("logoutToolStripMenuItem_Click");
            // Logging out leaves config.txt empty, so a later Start opens no session.
            Assert.Equal("", File.ReadAllText(Path.Combine(db.Folder, "config.txt")));
            Assert.Empty(menu.Get<TreeView>("projectsTreeView").Nodes);
            Assert.True(menu.Get<ToolStripMenuItem>("loginToolStripMenuItem").Enabled);
            Assert.True(menu.Get<ToolStripMenuItem>("registerToolStripMenuItem").Enabled);
            Assert.Equal(-1, ProgramInfo.userID);
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void CreateProjectParsesTheCodeMap(string strEngine)
        {
            FormDriver menu = Login(strEngine);
            // An empty project name is refused, and nothing is parsed.
            FormDriver parse = CreateProject(menu, "", "1.0", "Shop.dgml");
            Assert.Equal("ProjectName Or ProjectVersion should not be empty", parse.Messages.Single());

            parse = CreateProject(menu, "Shop", "1.0", "Shop.dgml");
            Assert.Equal("Completed", parse.Messages.Single());
            // The bar reaches 100 once the parse ends.
            Assert.Equal(100, parse.Get<ProgressBar>("progressBar1").Value);
            Assert.Equal("Shop", menu.Get<TreeView>("projectsTreeView").Nodes[0].Nodes[0].Text);
            Assert.Equal(new object[] { "Shop", "1.0", "the shop" }, Rows("SELECT Name, Version, Description FROM Project").Rows[0].ItemArray);

            // Kinds, parents, full paths, external nodes and accessibility.
            Assert.Equal(new[] {
                "Shop.dll Assembly 0", "Data.dll Assembly 0", "Shop.dll/Shop Namespace 0 Shop.dll", "Data.dll/Data Namespace 0 Data.dll",
                "Shop.dll/Shop/Cart Class 0 Shop.dll/Shop Public", "Shop.dll/Shop/Item Class 0 Shop.dll/Shop Public",
                "Shop.dll/Shop/Cart/Add Method 0 Shop.dll/Shop/Cart Public", "Shop.dll/Shop/Cart/items Field 0 Shop.dll/Shop/Cart Private",
                "Shop.dll/Shop/Cart/Total Property 0 Shop.dll/Shop/Cart Public", "Data.dll/Data/Repo Class 0 Data.dll/Data Public",
                "Data.dll/Data/IRepo Interface 0 Data.dll/Data Public", "Data.dll/Data/Repo/Save Method 0 Data.dll/Data/Repo Public",
                "Data.dll/Data/Repo/Entry NestedType 0 Data.dll/Data/Repo Internal", "Shop.dll/Shop/Item/Price Property 0 Shop.dll/Shop/Item Public",
                "mscorlib.dll Assembly 1", "mscorlib.dll/System Namespace 1 mscorlib.dll", "mscorlib.dll/System/Object Class 1 mscorlib.dll/System Public" },
                Rows("SELECT Node.FullPath, Node.Kind, Node.IsExternal, Parent.FullPath AS ParentPath, Type.Accessibility, Member.Accessibility AS MemberAccessibility FROM Node " +
                     "LEFT JOIN Namespace ON Namespace.NodeID = Node.ID LEFT JOIN Type ON Type.NodeID = Node.ID LEFT JOIN Member ON Member.NodeID = Node.ID " +
                     "LEFT JOIN Node Parent ON Parent.ID = COALESCE(Namespace.ParentID, Type.ParentID, Member.ParentID) ORDER BY Node.ID")
                .Rows.Cast<DataRow>().Select(dr => string.Join(" ", dr.ItemArray.Select(o => o.ToString()).Where(s => s != ""))));
            // Each row joins full path, kind, IsExternal, parent path and accessibility, skipping
            // empty values. Nodes without a parent or accessibility therefore yield fewer words,
            // e.g. "Shop.dll Assembly 0".
            Assert.Equal(new[] { "Shop.dll", "Data.dll", "mscorlib.dll" }, Rows("SELECT Label FROM Assembly ORDER BY NodeID").Rows.Cast<DataRow>().Select(dr => dr[0]));

            // Links between stored nodes, with the category and the nested category.
            Assert.Equal(new[] { "Add Item Calls 0", "Add Save Calls 0", "Add items FieldWrite 0", "Add items FieldRead 1", "Item Cart InheritsFrom 0", "Repo IRepo Implements 0", "Cart Object InheritsFrom 0" },
                Rows("SELECT S.Label, T.Label AS TLabel, LinkCategory.Category, LinkCategory.IsSubCategory FROM Link, LinkCategory, Node S, Node T " +
                     "WHERE LinkCategory.LinkID = Link.ID AND S.ID = Link.SourceID AND T.ID = Link.TargetID AND LinkCategory.Category <> 'Contains' ORDER BY LinkCategory.ID")
                .Rows.Cast<DataRow>().Select(dr => string.Join(" ", dr.ItemArray)));

            // A second version's IDs follow the first's.
            CreateProject(menu, "Shop", "2.0", "Shop2.dgml");
            // Version 2.0 has 18 nodes: 17 from 1.0, minus Item.Price, plus Cache and Cache.Get.
            Assert.Equal(new[] { "1 17", "2 18" }, Rows("SELECT PID, COUNT(*) AS C FROM Node GROUP BY PID ORDER BY PID").Rows.Cast<DataRow>().Select(dr => string.Join(" ", dr.ItemArray)));
            // Node IDs run on across projects, so 2.0 starts right after 1.0's 17 nodes.
            Assert.Equal(18L, Convert.ToInt64(Rows("SELECT MIN(ID) FROM Node WHERE PID=2").Rows[0][0]));

            // The node listing is named after the file, whatever its folder; a file that is not a
            // code map is reported.
            Directory.CreateDirectory(Path.Combine(db.Folder, "my.maps"));
            // A folder name containing a dot checks that the listing name comes only from the file
            // name.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Shop.dgml"), Path.Combine(db.Folder, "my.maps", "Shop-3.dgml"));
            CreateProject(menu, "Shop", "3.0", db.Folder + "\\my.maps\\Shop-3.dgml");
            // The listing is written to the working directory, not to the map's folder.
            Assert.True(File.Exists(Path.Combine(db.Folder, "Shop-3.dgml_ParsedFile.txt ")));
            File.WriteAllText(Path.Combine(db.Folder, "notes.dgml"), "not a code map");
            // A file that is not a code map must end with some other message than Completed.
            Assert.NotEqual("Completed", CreateProject(menu, "Notes", "1.0", Path.Combine(db.Folder, "notes.dgml")).Messages.Single());
        }

        [Fact]
        public void DoubleClickOnAVersionShowsItsInformation()
        {
            FormDriver menu = Login("ACCESS");
            CreateProject(menu, "Shop", "1.0", "Shop.dgml");
            TreeNode project = menu.Get<TreeView>("projectsTreeView").Nodes[0].Nodes[0];
            menu.Click("projectsTreeView_AfterExpand", null, new TreeViewEventArgs(project));
            TreeNode version = project.Nodes[0];
            // Double-clicking the version node itself opens the information form in a new tab.
            menu.Click("projectsTreeView_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(version, MouseButtons.Left, 2, 0, 0));
            Form information = LastTab(menu).Form;
            // The labels are read in control order and give name, version and description.
            Assert.Equal(new[] { "Name: Shop", "Version: 1.0", "Description: the shop" }, information.Controls.OfType<Label>().Select(label => label.Text));
        }
    }
}
