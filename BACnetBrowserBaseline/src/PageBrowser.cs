/*
 * Shows one page of a page set at a time: the page's device picture scaled into the left pane,
 * with that page's rows bound to the grid. Page order, the current page, loading and saving are
 * all held by DeviceBrowserManager. On load the form restores window and column layout, may
 * auto-load the last page file once, and shows the current page. In demo mode it starts a
 * background worker whose periodic progress reports advance to the next page on the UI thread.
 * Toolbar and menu handlers change the manager's page set and then redraw through DisplayPage or
 * DisplayBlankPage; closing shuts the manager down, cancels the slideshow and writes the layout
 * back to settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BACnet_Browser_Baseline.Properties;

using BACnetLibrary;

using GUILibrary;

using BaseLibrary;

using Reporters;

namespace BACnet_Browser_Baseline {
    public partial class PageBrowser : Form {
        /// <summary>
        /// Created and started only when demo mode is on at load and null otherwise, so every use
        /// of it is guarded by that same setting.
        /// </summary>
        private BackgroundWorker slideShow;
        /// <summary>
        /// Delay between slides in milliseconds, taken from a setting given in seconds: 5 becomes
        /// 5000.
        /// </summary>
        private int slideShowSpeed;
        /// <summary>
        /// Flag object shared with the creator, so clearing it here stops the auto-load from
        /// running again when another PageBrowser is opened with the same wrapper.
        /// </summary>
        private boolWrapper pageBrowser_FirstTimeLoading;
        private Label labelRun;
        /// <summary>
        /// Handed on to page cloning and to the discovery run started before loading pages.
        /// </summary>
        private BACnetManager ourBACnetManager;

        public PageBrowser(BACnetManager bacnetManager, Label labelRun, boolWrapper pageBrowser_FirstTimeLoading) {
            InitializeComponent();

            // The configuration tool strip starts hidden; Load shows it through ShowConfigControls
            // only when configuration mode is on.
            toolStripConfigOptions.Visible = false;

            this.ourBACnetManager = bacnetManager;
            this.pageBrowser_FirstTimeLoading = pageBrowser_FirstTimeLoading;
            this.labelRun = labelRun;
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress from slideShow_DoWork, so it may touch
        /// controls. Checking CancellationPending drops a report that was already queued when
        /// closing cancelled the worker.
        /// </summary>
        private void slideShow_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            BackgroundWorker b = sender as BackgroundWorker;

            if (b.CancellationPending) { return; }

            if (DeviceBrowserManager.GetCurrentPage() != null) {
                buttonNextPage_Click(null, null);
            }
        }

        /// <summary>
        /// Runs on a pool thread and never touches controls; it only sleeps and reports.
        /// Cancellation or a library shutdown is checked only at the top of each loop, so after
        /// CancelAsync the loop can still sleep one full interval before it ends.
        /// </summary>
        private void slideShow_DoWork(object sender, DoWorkEventArgs e) {
            BackgroundWorker b = sender as BackgroundWorker;

            while (true) {
                if (b.CancellationPending || staticsForBACnetLibrary.shutDownInitiated) {
                    break;
                }
                Thread.Sleep(slideShowSpeed);
                b.ReportProgress(50);
            }
        }

        private void DeviceBrowser_Load(object sender, EventArgs e) {
            Icon = BaseLib.globalIcon;

            Cursor.Current = Cursors.WaitCursor;

            // Window and column layout are restored before any page is shown; LoadGridViewSettings
            // returns at once if the manager has no current page yet.
            LoadFormSizeAndPosition();
            LoadGridViewSettings();

            // Sorting is turned off on every column so clicking a header never reorders the bound
            // rows.
            foreach (DataGridViewColumn j in dataGridViewDevice.Columns) {
                j.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            if (Settings.Default.configModeOn) {
                ShowConfigControls();
            }

            if (Settings.Default.demoModeOn) {
                // ProgressChanged is raised on the thread that called RunWorkerAsync, here the UI
                // thread, which is why page changes go through ReportProgress rather than being
                // made from DoWork.
                slideShow = new BackgroundWorker();
                slideShow.DoWork += new DoWorkEventHandler(slideShow_DoWork);
                slideShow.ProgressChanged += new ProgressChangedEventHandler(slideShow_ProgressChanged);
                slideShow.WorkerReportsProgress = true;
                slideShow.WorkerSupportsCancellation = true;
                slideShowSpeed = Settings.Default.slideShowSpeed * 1000;
                slideShow.RunWorkerAsync();
            }

            var location = staticsForBACnetLibrary.smartServer;

            // Both logo panels take the colour of pixel (1,1) of their picture, so the margin that
            // CenterImage leaves around a smaller logo blends with the logo's own background.
            Color c = ((Bitmap) pictBoxCorpLogo.Image).GetPixel(1, 1);
            panelCorpLogo.BackColor = c;

            pictBoxBACnet.Image = pictBoxBACnet.Image ?? BACnet_Browser_SmartServer.Properties.Resources.BACnetLogo;
            c = ((Bitmap) pictBoxBACnet.Image).GetPixel(1, 1);
            panelBACnetLogo.BackColor = c;

            DevicePage pageView = null;

            // A failure here is shown in a message but is not fatal; loading continues and the
            // window may end up showing the blank page.
            try {
                DeviceBrowserManager.Initialize();
            }
            catch (Exception exp) {
                MessageBox.Show(new Form { TopMost = true }, "Failure in DeviceBrowserManager.Initialize() routine\n" + exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

            // The shared flag is cleared before loading, so the last used file is auto-loaded at
            // most once even if the load fails. An empty or missing path is skipped without a
            // message.
            if (Settings.Default.autoLoadPageBrowser && pageBrowser_FirstTimeLoading.Value) {
                pageBrowser_FirstTimeLoading.Value = false;
                string lastPageView = Settings.Default.lastUsedPageViewFile;

                if (!String.IsNullOrEmpty(Settings.Default.lastUsedPageViewFile)) {
                    if (File.Exists(Settings.Default.lastUsedPageViewFile)) {
                        DeviceBrowserManager.LoadAllPages(Settings.Default.lastUsedPageViewFile);
                    }
                }
            }
            // Only the current page's thread is started here; with no page, the blank page text
            // and image are shown instead.
            pageView = DeviceBrowserManager.GetCurrentPage();

            if (pageView != null) {
                DisplayPage(pageView);
                pageView.StartThread();
            }
            else {
                DisplayBlankPage();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A saved maximized state just maximizes and leaves size and location at their designer
        /// values; any other state restores the saved size and location.
        /// </summary>
        private void LoadFormSizeAndPosition() {
            if (Settings.Default.pageBrowserWindowState == FormWindowState.Maximized) {
                WindowState = FormWindowState.Maximized;
            }
            else {
                Size = Settings.Default.pageBrowserSize;
                Location = Settings.Default.pageBrowserLocation;
            }
        }

        /// <summary>
        /// Also called by the slideshow with null arguments. A null from the manager, as when there
        /// are no pages, leaves the display unchanged.
        /// </summary>
        private void buttonNextPage_Click(object sender, EventArgs e) {
            var pageView = DeviceBrowserManager.GetNextPage();

            if (pageView != null) {
                DisplayPage(pageView);
            }
        }

        /// <summary>
        /// Steps backwards via GetLastPage, with the same null rule as the next-page button.
        /// </summary>
        private void buttonLastPage_Click(object sender, EventArgs e) {
            var pageView = DeviceBrowserManager.GetLastPage();

            if (pageView != null) {
                DisplayPage(pageView);
            }
        }

        /// <summary>
        /// Every redraw path ends here. It does nothing while minimized; the Resize event fires
        /// again on restore and redraws through PageBrowser_Resize.
        /// </summary>
        public void DisplayPage(DevicePage pageView) {
            if (pageView == null || WindowState == FormWindowState.Minimized) {
                return;
            }

            if (pageView.pageImage != null) {
                // The stored image is scaled to the picture box's current size on every call,
                // which is why a form resize redraws the page.
                Image image = ResizeImage(pageView.pageImage, pictureBoxDevice.Width, pictureBoxDevice.Height, false);
                pictureBoxDevice.Image = image;
                // Pixel (1,1) of the scaled image paints the box background so the margins left by
                // CenterImage match the picture.
                Color c = ((Bitmap) pictureBoxDevice.Image).GetPixel(1, 1);

                pictureBoxDevice.BackColor = c;
            }
            else {
                pictureBoxDevice.Image = pictureBoxDevice.InitialImage;
                pictureBoxDevice.BackColor = Color.White;
            }

            Text = "BACnet Browser :: Page Browser : " + pageView.pageName;

            // Binding replaces the grid's rows with the page's row collection; ClearSelection then
            // stops the first row from showing as selected.
            dataGridViewDevice.DataSource = pageView.dpGridRows;
            
            dataGridViewDevice.ClearSelection();

            // The name box shows GetDeviceName(), while the window title uses pageName.
            textBoxDeviceName.Text = pageView.GetDeviceName();
        }

        public Image ResizeImage(Image inputImage, int NewWidth, int MaxHeight, bool OnlyResizeIfWider) {
            /*
             *   GetThumbnailImage resizes this device pageView image to fit
             *   the defined picturebox.  However, the resized image gets rotated.  So the image is rotated back.
             *   I don't fully understand why this works, but it solves the problem,
             */

            inputImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            inputImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            // With OnlyResizeIfWider, an image narrower than the box keeps its own width instead
            // of being stretched; the height limit below can still shrink it.
            if (OnlyResizeIfWider) {
                if (inputImage.Width <= NewWidth) {
                    NewWidth = inputImage.Width;
                }
            }

            // Height follows width so the aspect ratio is kept, using integer division. For a
            // 1000x500 image in a 472x250 box: 500*472/1000 = 236, which fits, so the result is
            // 472x236.
            int newHeight = inputImage.Height * NewWidth / inputImage.Width;
            // For a 400x800 image in the same box, 800*472/400 = 944 exceeds 250, so width becomes
            // 400*250/800 = 125 and the result is 125x250.
            if (newHeight > MaxHeight) {
                // Resize with height instead
                NewWidth = inputImage.Width * MaxHeight / inputImage.Height;
                newHeight = MaxHeight;
            }

            // If the thumbnail call throws, the failure is reported and a fixed 800x600 thumbnail
            // is returned instead, ignoring the aspect ratio.
            try {
                return inputImage.GetThumbnailImage(NewWidth, newHeight, null, IntPtr.Zero);
            }
            catch (Exception) {
                Reports.MessageTodo("A page view's image failed to resize");
                return inputImage.GetThumbnailImage(800, 600, null, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Makes the page editable: shows the delete menu item and the configuration tool strip,
        /// and unlocks the name box, which then commits renames on Enter or when focus leaves it.
        /// </summary>
        public void ShowConfigControls() {
            ToolStripMenuItemDeleteProperty.Visible = true;
            toolStripConfigOptions.Show();
            toolStripConfigOptions.Renderer = new MySR();
            textBoxDeviceName.ReadOnly = false;

        }

        /// <summary>
        /// Appends empty rows until index row exists: with one row and row = 3, three rows are
        /// added and RowCount becomes 4. Rows are never removed here.
        /// </summary>
        public void EstablishGridRow(int row) {
            while (dataGridViewDevice.RowCount <= row) {
                dataGridViewDevice.Rows.Add();
            }
        }

        public DataGridView GetDataGridView() {
            return dataGridViewDevice;
        }

        /// <summary>
        /// Rows are created on demand, so writing below the current end fills the gap with empty
        /// rows first.
        /// </summary>
        public void WriteToCell(int row, int col, string text) {
            if (col > dataGridViewDevice.ColumnCount) { return; }

            EstablishGridRow(row);

            dataGridViewDevice.Rows[row].Cells[col].Value = text;
        }

        /// <summary>
        /// The manager is shut down first, then the slideshow is told to stop; its last queued
        /// report is dropped in slideShow_ProgressChanged. Layout is saved last so it reflects the
        /// window as it closes.
        /// </summary>
        void DeviceBrowser_FormClosing(object sender, FormClosingEventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            DeviceBrowserManager.ShutDown();

            if (Settings.Default.demoModeOn) {
                slideShow?.CancelAsync();
            }

            SaveFormSizeAndPosition();
            SaveGridViewSettings();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Each column becomes "DisplayIndex,Width,Visible,index", for example "02,120,True,0".
        /// Padding to two digits makes string order equal numeric display order for up to 99
        /// columns, which LoadGridViewSettings relies on.
        /// </summary>
        private void SaveGridViewSettings() {
            StringCollection stringColGridSettings = new StringCollection();
            int index = 0;
            foreach (DataGridViewColumn dc in dataGridViewDevice.Columns) {
                stringColGridSettings.Add(String.Format("{0},{1},{2},{3}", dc.DisplayIndex.ToString("D2"), dc.Width, dc.Visible, index++));
            }

            Settings.Default.pageViewGridSettings = stringColGridSettings;
            Settings.Default.Save();
        }

        private void LoadGridViewSettings() {
            if (DeviceBrowserManager.GetCurrentPage() == null) { return; }

            int index = 0;

            try {
                // If the settings collection is null, the NullReferenceException is caught and the
                // last column is set to fill instead.
                StringCollection stringColGridSettings = Settings.Default.pageViewGridSettings;
                string[] strArr = new string[stringColGridSettings.Count];
                stringColGridSettings.CopyTo(strArr, 0);

                // Sorting the saved strings orders them by display index, so positions are
                // assigned left to right and placing one column does not shift columns already
                // placed.
                Array.Sort(strArr);

                for (int i = 0; i < strArr.Length; i++) {
                    string[] split = strArr[i].Split(new Char[] { ',' });
                    index = int.Parse(split[3]);
                    // The fourth field picks the column by its position in Columns; the first
                    // three restore display index, width and visibility.
                    dataGridViewDevice.Columns[index].DisplayIndex = short.Parse(split[0]);
                    dataGridViewDevice.Columns[index].Width = short.Parse(split[1]);
                    dataGridViewDevice.Columns[index].Visible = bool.Parse(split[2]);
                }
                // index now holds the column placed last, the one with the highest display index,
                // so the rightmost saved column takes the leftover width. With no saved lines,
                // index stays 0 and column 0 fills.
                dataGridViewDevice.Columns[index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (NullReferenceException) {
                (dataGridViewDevice.Columns[dataGridViewDevice.ColumnCount - 1]).AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void dataGridViewDevice_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // Clicks on the header row give RowIndex -1 and are ignored.
            if (e.RowIndex < 0) { return; }

            dataGridViewDevice.ClearSelection();
            // The clicked row is selected before the menu opens, so the Opening handler and the
            // delete item act on the row under the pointer.
            dataGridViewDevice.Rows[e.RowIndex].Selected = true;
            if (e.Button == MouseButtons.Right) {
                // The menu appears at the top-left corner of the clicked cell, not at the pointer.
                contextMenuStripPageViewGrid.Show(dataGridViewDevice, dataGridViewDevice.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location);
            }
        }

        private void contextMenuStripPageViewGrid_Opening(object sender, CancelEventArgs e) {
            var selectedRows = dataGridViewDevice.SelectedRows;

            // With no selected row, the items keep the state set by the previous opening.
            if (selectedRows.Count == 0) { return; }

            if (selectedRows.Count == 1) {
                // The first two characters of the selected row's Object_ID pick the menu layout.
                var str = dataGridViewDevice.Rows[dataGridViewDevice.SelectedCells[0].RowIndex].Cells[1].Value.ToString();
                str = str.Substring(0, 2);

                // Only AO, BO, AV and BV show Change Value; AI, BI and any other prefix hide it.
                // Refresh stays visible and delete stays enabled in every case.
                switch (str) {
                    case "AI":
                        ToolStripMenuItemChangeValue.Visible = false;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;

                    case "BI":
                        ToolStripMenuItemChangeValue.Visible = false;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;
                        
                    case "AO":
                        ToolStripMenuItemChangeValue.Visible = true;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;

                    case "BO":
                        ToolStripMenuItemChangeValue.Visible = true;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;

                    case "AV":
                        ToolStripMenuItemChangeValue.Visible = true;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;

                    case "BV":
                        ToolStripMenuItemChangeValue.Visible = true;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;

                    default:
                        ToolStripMenuItemChangeValue.Visible = false;
                        refreshToolStripMenuItem.Visible = true;
                        ToolStripMenuItemDeleteProperty.Enabled = true;
                        break;
                }
            }
        }

        private void ToolStripMenuItemDeleteProperty_Click(object sender, EventArgs e) {
            if (dataGridViewDevice.SelectedCells.Count > 0) {
                var v = dataGridViewDevice.SelectedCells[0];
                // Cells 0 and 1 of the selected cell's row are passed as the two keys that
                // DeletePropertyFromPage uses to find the property.
                var col1 = dataGridViewDevice.Rows[v.RowIndex].Cells[0].Value.ToString();
                var col2 = dataGridViewDevice.Rows[v.RowIndex].Cells[1].Value.ToString();

                var pageView = DeviceBrowserManager.GetCurrentPage();
                if (pageView != null) {
                    pageView.DeletePropertyFromPage(col1, col2);
                }
            }
            else {
                MessageBox.Show(new Form { TopMost = true }, "No cells selected for deletion. Please try again.", "Delete Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ResizeGridViewHeight() {
            if (dataGridViewDevice.RowCount > 0) {
                // Fits the grid to its rows plus two rows of room: with 5 rows of 22 pixels, the
                // height is 7 * 22 = 154.
                dataGridViewDevice.Height = (dataGridViewDevice.RowCount + 2) * dataGridViewDevice.Rows[0].Height;
            }

            this.Refresh();

        }

        private void textBoxDeviceName_KeyDown(object sender, KeyEventArgs e) {
            // Enter commits a rename; leaving the box also commits one, through
            // textBoxDeviceName_Leave.
            if (e.KeyCode == Keys.Return) {
                RenamePage();
            }
        }

        private void toolStripButtonSelectImage_Click(object sender, EventArgs e) {
            var pageView = DeviceBrowserManager.GetCurrentPage();

            if (pageView == null) {
                MessageBox.Show(new Form { TopMost = true }, "You have not created any page views yet. Please create a page first", "Grid Empty", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string imagesDirectory = staticsForBACnetBrowserBaseline.GetImagesDirectory();

            if (!System.IO.Directory.Exists(imagesDirectory)) {
                Directory.CreateDirectory(imagesDirectory);
            }

            // The first use of the dialog starts in the images directory; once InitialDirectory is
            // set, later uses start in the last picture directory from settings.
            if (String.IsNullOrEmpty(openFileDialogImage.InitialDirectory)) {
                openFileDialogImage.InitialDirectory = imagesDirectory;
            }
            else {
                openFileDialogImage.InitialDirectory = Settings.Default.lastUsedPictureDirectory;
            }

            openFileDialogImage.FileName = "Image.jpg";

            if ((openFileDialogImage.ShowDialog(this) == DialogResult.OK) && File.Exists(openFileDialogImage.FileName)) {
                if (pageView != null) {
                    pageView.SetDeviceImage(openFileDialogImage.FileName);
                    DisplayPage(DeviceBrowserManager.GetCurrentPage()); 
                }
                // The directory is only stored in memory here; it is written by the next
                // Settings.Default.Save, for example when the form closes.
                Settings.Default.lastUsedPictureDirectory = Path.GetDirectoryName(openFileDialogImage.FileName);
            }
        }

        private void toolStripButtonClonePage_Click(object sender, EventArgs e) {
            DevicePage pageView = DeviceBrowserManager.GetCurrentPage();

            if (pageView != null) {
                using (NewPageViewDialog newPageName = new NewPageViewDialog()) {
                    // A cancelled dialog clones nothing. The entered name goes straight to Clone;
                    // a null result is reported as a name clash; a successful clone is added,
                    // made current and shown.
                    if (newPageName.ShowDialog(this) != DialogResult.OK)
                        return;
                    DevicePage newPagetoAdd = pageView.Clone(ourBACnetManager, newPageName.newPageName);

                    if (newPagetoAdd != null) {
                        DeviceBrowserManager.AddDevicePage(newPagetoAdd);
                        DeviceBrowserManager.SetCurrentPage(newPagetoAdd);
                        pageView = DeviceBrowserManager.GetCurrentPage();
                        DisplayPage(pageView);
                        return;
                    }

                
                MessageBox.Show(new Form { TopMost = true }, "A page with this name already exists. Please try another name", "Error Cloning Page", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } 
            }
            else {
                MessageBox.Show(new Form { TopMost = true }, "There are no pages to clone.", "Error Cloning Page", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripButtonDeletePage_Click(object sender, EventArgs e) {
            // After removal, the manager's new current page is shown, or the blank page when none
            // is left.
            DeviceBrowserManager.RemoveCurrentPage();
            DevicePage pageView = DeviceBrowserManager.GetCurrentPage();
            if (pageView == null) {
                DisplayBlankPage();
                return;
            }
            DisplayPage(pageView);
        }

        private void DisplayBlankPage() {
            pictureBoxDevice.Image = pictureBoxDevice.InitialImage;
            pictureBoxDevice.BackColor = Color.White;
            textBoxDeviceName.Text = "No Pages Found";
            // Clearing DataSource empties the grid, matching the designer's initial "No Pages
            // Found" state.
            dataGridViewDevice.DataSource = null;
            Text = "BACnet Browser :: Page Browser : No Pages Found";
        }

        private void toolStripButtonSavePages_Click(object sender, EventArgs e) {
            DevicePage pageView = DeviceBrowserManager.GetCurrentPage();

            if (pageView == null) {
                MessageBox.Show(new Form { TopMost = true }, "You have not created any page views yet. Please create a page first", "Grid Empty", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the current page is checked for properties, while SaveAllPages writes every
            // page.
            if (pageView.knownPropertyList2.Count == 0) {
                MessageBox.Show(new Form { TopMost = true }, "There are no items on the grid to save.", "Grid Empty", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string pageViewDirectory = staticsForBACnetBrowserBaseline.GetPageViewFileDirectory();

            if (!System.IO.Directory.Exists(pageViewDirectory)) {
                Directory.CreateDirectory(pageViewDirectory);
            }

            // The extension and filter set here replace the designer's XML settings on every save.
            saveFileDialogPageView.DefaultExt = "bbpv";
            saveFileDialogPageView.Filter = "BACnet Browser Page View|*.bbpv";

            saveFileDialogPageView.InitialDirectory = pageViewDirectory;

            if (!String.IsNullOrEmpty(Settings.Default.lastUsedPageViewFile)) {
                saveFileDialogPageView.FileName = Path.GetFileName(Settings.Default.lastUsedPageViewFile);
            }
            else {
                saveFileDialogPageView.FileName = staticsForBACnetBrowserBaseline.GetAutoGeneratedPageViewFileName();
            }

            DialogResult result = saveFileDialogPageView.ShowDialog();
            if (!String.IsNullOrEmpty(saveFileDialogPageView.FileName) && (result == DialogResult.OK)) {
                Cursor.Current = Cursors.WaitCursor;

                // The path is stored as the last used file before writing, so the auto-load at the
                // next start opens this file.
                Settings.Default.lastUsedPageViewFile = saveFileDialogPageView.FileName;
                Settings.Default.Save();

                
                DeviceBrowserManager.SaveAllPages(saveFileDialogPageView.FileName);

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Passed to StartDiscovery as the completion callback; it does nothing.
        /// </summary>
        private void OnCompletion() {

        }

        private void toolStripButtonLoadPages_Click(object sender, EventArgs e) {

            // A discovery run is started unless one is already running. This happens before the
            // dialog opens, whether or not a file is then chosen.
            if (!Discovery.IsRunning) {
                Discovery.StartDiscovery(ourBACnetManager, OnCompletion, null, null, false, 100, null);
            }


            string pageViewDirectory = staticsForBACnetBrowserBaseline.GetPageViewFileDirectory();

            if (!System.IO.Directory.Exists(pageViewDirectory)) {
                Directory.CreateDirectory(pageViewDirectory);
            }

            openFileDialogPageView.DefaultExt = "bbpv";
            openFileDialogPageView.Filter = "BACnet Browser Page View|*.bbpv";

            openFileDialogPageView.InitialDirectory = pageViewDirectory;

            if (!String.IsNullOrEmpty(Settings.Default.lastUsedPageViewFile)) {
                openFileDialogPageView.FileName = Path.GetFileName(Settings.Default.lastUsedPageViewFile);
            }
            else {
                openFileDialogPageView.FileName = "PageView.bbpv";
            }

            DialogResult result = openFileDialogPageView.ShowDialog();
            if (!String.IsNullOrEmpty(openFileDialogPageView.FileName) && (result == DialogResult.OK)) {
                Cursor.Current = Cursors.WaitCursor;

                Settings.Default.lastUsedPageViewFile = openFileDialogPageView.FileName;
                Settings.Default.Save();

                DeviceBrowserManager.LoadAllPages(openFileDialogPageView.FileName);

                // Every loaded page, not only the current one, gets a grid row for each known
                // property, with its Object_ID filled from objectID. Each property list is locked
                // while it is walked so it cannot change during the loop.
                foreach (DevicePage page in DeviceBrowserManager.GetPages()) {
                    lock (page.knownPropertyList2) {
                        foreach (KnownProperty p in page.knownPropertyList2) {
                            var row = page.EstablishDPgridRow(p);
                            row.Object_ID = p.objectID.ToString();
                        }
                    }
                }


                DevicePage pageView = DeviceBrowserManager.GetCurrentPage();
                if (pageView != null) {
                    DisplayPage(pageView);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void PageBrowser_Resize(object sender, EventArgs e) {
            // Redraws the current page so its image is rescaled to the new picture box size.
            var currentView = DeviceBrowserManager.GetCurrentPage();

            if (currentView != null) {
                DisplayPage(currentView);
            }
        }

        private void RenamePage() {
            DevicePage pageView = null;
            pageView = DeviceBrowserManager.GetCurrentPage();

            if (pageView != null) {
                // The typed name is applied only if the manager reports it free; otherwise the box
                // reverts to the page's name.
                if (DeviceBrowserManager.PageNameAvailable(textBoxDeviceName.Text)) {
                    pageView.Rename(textBoxDeviceName.Text);
                }
                else {
                    MessageBox.Show(new Form { TopMost = true }, "A page with this name already exists. Please try another name", "Error Renaming Page", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxDeviceName.Text = pageView.pageName;
                }
            }

            // With no current page, pageView is null and DisplayPage returns at once.
            DisplayPage(pageView);

        }

        private void textBoxDeviceName_Leave(object sender, EventArgs e) {
            var pageView = DeviceBrowserManager.GetCurrentPage();

            if (pageView != null) {
                // A rename is tried only when the text differs from pageName, so leaving an
                // unchanged box does nothing.
                if (textBoxDeviceName.Text != pageView.pageName) {
                    RenamePage();
                }
            }
        }

        private void dataGridViewDevice_Leave(object sender, EventArgs e) {
            // Dropping the selection when focus leaves means no row stays highlighted in the grid.
            dataGridViewDevice.ClearSelection();
        }

        private void SaveFormSizeAndPosition() {
            Settings.Default.pageBrowserSize = this.Size;
            Settings.Default.pageBrowserLocation = this.Location;
            // The window state is saved too, so LoadFormSizeAndPosition can tell whether to
            // maximize.
            Settings.Default.pageBrowserWindowState = this.WindowState;

            Settings.Default.Save();
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {
            // RefreshKnownProperty_DoWork runs on a pool thread. The worker is not kept in a
            // field, has no completion handler and reports no progress.
            BackgroundWorker refreshKnownProperty = new BackgroundWorker();

            refreshKnownProperty.DoWork += new DoWorkEventHandler(this.RefreshKnownProperty_DoWork);
            refreshKnownProperty.RunWorkerAsync();
        }

        private void RefreshKnownProperty_DoWork(object sender, DoWorkEventArgs e) {
            DeviceBrowserManager.GetCurrentPage()?.RefreshRow((DPgridRow) dataGridViewDevice.SelectedRows[0].DataBoundItem);
        }

        private void ToolStripMenuItemChangeValue_Click(object sender, EventArgs e) {
            try {
                FormWritePresentValue wPV = new FormWritePresentValue(FormMain.SelectedRowToBACnetObject(DeviceBrowserManager.GetCurrentPage(), dataGridViewDevice));
                wPV.ShowDialog(this);
            }
            catch (Exception E) {
                Reports.MessagePanic("m1646", E);
            }
        }

    } // end of partial class PageBrowser
} // end of namespace BACnet_Browser_Baseline
