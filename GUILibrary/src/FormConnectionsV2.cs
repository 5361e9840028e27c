/*
 * Edits the saved list of BACnet connections in a grid and restarts the manager's listeners with
 * the result. The constructor builds the columns, records their names in the ConnectionColumnName
 * statics that every handler reads, binds the grid to the list loaded from connectionFilename and
 * gives that list to the manager. Grid events then keep the decimal and hex port cells in step,
 * reset a row's defaults when its type changes, and grey out cells the chosen type does not use.
 * OK saves settings, closes listeners, writes the list file, restarts listeners and runs the two
 * delegates in that order; Cancel only reloads settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Xml.Serialization;

using BACnetLibrary;
using Reporters;
using BaseLibrary;

namespace GUILibrary
{
    public partial class FormConnectionsV2 : GUILibrary.FormOurStandard
    {

        /// <summary>
        /// Rebuilt on every access from the local application data folder and the product name,
        /// with a backslash separator; the constructor, OK and StartListeners all use this same
        /// path.
        /// </summary>
        public static string connectionFilename { get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + Application.ProductName + @"\connectionsv2.xml"; ; } }

        /// <summary>
        /// Set once in the constructor and used by OK to close listeners, save the list and restart
        /// them.
        /// </summary>
        BACnetManager ourBACnetManager; //we will get this passed
        /// <summary>
        /// Both may be null; OK invokes them after the listeners restart, ourStartScan first.
        /// </summary>
        delegateOnCompletion ourStartScan, ourOnCompletion; //run after OK has restarted the listeners
        //Connections needed since they can be moved out of the manager if they are invalid
        public SortableBindingList<ConnectionDetails> tempConnectionList;
        /// <summary>
        /// Set by the first Enable edit in CellEndEdit and not cleared anywhere in this class.
        /// </summary>
        bool changeUnderway;
        /// <summary>
        /// Together with changeUnderway this limits the clear-the-other-rows pass in CellEndEdit to
        /// a single run per dialog instance.
        /// </summary>
        bool onlyClearOthersOnFirstClick; //should it clear others when you click on em

        /// <summary>
        /// Row under the most recent right-click; DoDelete_Click removes it when the menu's Delete
        /// item is chosen.
        /// </summary>
        DataGridViewRow rowToDelete;
        /// <summary>
        /// Last ComboBox editing control seen in EditingControlShowing; cb_SelectedIndexChanged
        /// reads its Text.
        /// </summary>
        ComboBox cb;
        /// <summary>
        /// Kept so the previous menu can be disposed before a new one is built, leaving at most one
        /// live menu.
        /// </summary>
        ContextMenuStrip rowContextMenuStrip;

        //A simple method to easily create our columns
        private void AddMyColumn(string name, string newHeader = null,
              DataGridViewAutoSizeColumnMode autoSizeMode = DataGridViewAutoSizeColumnMode.None,
              Type newType = null, int? newWidth = null)
        {
            // newType must be a DataGridViewColumn type with a parameterless constructor;
            // otherwise CreateInstance or the cast throws and the constructor's catch reports it.
            DataGridViewColumn dvc;
            if (newType == null)
                dvc = new DataGridViewTextBoxColumn();
            else
                dvc = (DataGridViewColumn)Activator.CreateInstance(newType);

            dvc.Name = name;
            // With no header given, the header shows the column name, e.g. "Enable".
            dvc.HeaderText = newHeader ?? name;
            dvc.AutoSizeMode = autoSizeMode;
            // Width is only set when given; the constructor later overwrites every column's
            // AutoSizeMode anyway.
            if (newWidth.HasValue)
                dvc.Width = (int)newWidth;
            dataGridViewConnections.Columns.Add(dvc);
        }

        /// <summary>
        /// They must pass in the BACnetManager they are using.
        /// </summary>
        public FormConnectionsV2(Form mainForm, BACnetManager bm, delegateOnCompletion ourStartScan = null, delegateOnCompletion ourOnCompletion = null, bool allOptions = true)
        {
            // Must run first: everything below works on dataGridViewConnections, which
            // InitializeComponent creates.
            InitializeComponent();

            // Any failure in setup is reported through MessagePanic and the form is still
            // constructed, possibly with only part of its columns.
            try
            {
                // Mirrors the static flag; checkBoxEnableBTA_Click toggles that flag rather than
                // reading Checked, so the two only stay in step because of this initial copy.
                checkBoxEnableBTA.Checked = BACnetTrafficAnalyzer.enableBTA;

                //Remember our BACnetManager
                ourBACnetManager = bm;
                // Gives the dialog its owner, so it opens centred over mainForm (StartPosition is
                // CenterParent).
                Owner = mainForm;
                this.ourStartScan = ourStartScan;
                this.ourOnCompletion = ourOnCompletion;

                // Added first, so Enable sits at column index 0, which CellEndEdit tests by index
                // rather than by name.
                AddMyColumn("Enable",null, DataGridViewAutoSizeColumnMode.ColumnHeader, typeof(DataGridViewCheckBoxColumn));
                // The only combo column; EditingControlShowing hooks any ComboBox editor, so a
                // combo selection change always means a type change.
                dataGridViewConnections.Columns.Add(new DataGridViewComboBoxColumn() { Name = "datalinkType", HeaderText ="Type", Width = 80});
                dataGridViewConnections.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ifName", HeaderText = "Local Interface" });
                AddMyColumn("localPort1","Local Port",DataGridViewAutoSizeColumnMode.ColumnHeader);
                dataGridViewConnections.Columns.Add(new DataGridViewTextBoxColumn() { Name = "portHex", HeaderText = "Local Port(Hex)" });
                dataGridViewConnections.Columns.Add(new DataGridViewTextBoxColumn() { Name = "RemoteIP", HeaderText = "Remote IP" });
                AddMyColumn("remotePort1", "Remote Port", DataGridViewAutoSizeColumnMode.ColumnHeader);
                AddMyColumn("remotePort_Hex", "Remote Port(Hex)");
                dataGridViewConnections.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "localNAT", HeaderText = "Local NAT" });
                dataGridViewConnections.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "remoteNAT", HeaderText = "Remote NAT" });
                dataGridViewConnections.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Description", HeaderText = "Description", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

                //Map for easy referencing in code
                ConnectionColumnName.enabled = "Enable";
                // Handlers address cells through these shared static names, so they must be set
                // before the grid is bound and its events fire.
                ConnectionColumnName.localIFname = "ifName";
                ConnectionColumnName.localPortDec = "localPort1";
                // Reading Name back from the column gives the same string used when it was added,
                // e.g. "portHex".
                ConnectionColumnName.localPortHex = dataGridViewConnections.Columns["portHex"].Name;
                ConnectionColumnName.remoteIPaddress = dataGridViewConnections.Columns["RemoteIP"].Name;
                ConnectionColumnName.remotePortDec = "remotePort1";
                ConnectionColumnName.remotePortHex = "remotePort_Hex";
                ConnectionColumnName.behindNATme = dataGridViewConnections.Columns["localNAT"].Name;
                ConnectionColumnName.behindNATthem = dataGridViewConnections.Columns["remoteNAT"].Name;
                ConnectionColumnName.connectionType = dataGridViewConnections.Columns["datalinkType"].Name;
                ConnectionColumnName.description = dataGridViewConnections.Columns["Description"].Name;

                //Connect to Data
                dataGridViewConnections.AutoGenerateColumns = false;
                // With AutoGenerateColumns off, only these columns appear; each DataPropertyName
                // must match a ConnectionDetails property name exactly or that column stays
                // unbound.
                dataGridViewConnections.Columns[ConnectionColumnName.enabled].DataPropertyName = "Enable";
                dataGridViewConnections.Columns[ConnectionColumnName.connectionType].DataPropertyName = "connectionType";
                dataGridViewConnections.Columns[ConnectionColumnName.localIFname].DataPropertyName = "ifName";
                dataGridViewConnections.Columns[ConnectionColumnName.localPortDec].DataPropertyName = "localPort1";
                dataGridViewConnections.Columns[ConnectionColumnName.localPortHex].DataPropertyName = "localPort_Hex";
                dataGridViewConnections.Columns[ConnectionColumnName.remoteIPaddress].DataPropertyName = "remoteIP_Address";
                dataGridViewConnections.Columns[ConnectionColumnName.remotePortDec].DataPropertyName = "remotePort1";
                dataGridViewConnections.Columns[ConnectionColumnName.remotePortHex].DataPropertyName = "remotePort_Hex";
                dataGridViewConnections.Columns[ConnectionColumnName.behindNATthem].DataPropertyName = "Remote_NAT";
                dataGridViewConnections.Columns[ConnectionColumnName.behindNATme].DataPropertyName = "Local_NAT";
                dataGridViewConnections.Columns[ConnectionColumnName.description].DataPropertyName = "Description";
                ((DataGridViewComboBoxColumn)dataGridViewConnections.Columns[ConnectionColumnName.connectionType]).DataSource = Enum.GetValues(typeof(ConnectionDetails.ConnectionType));
                dataGridViewConnections.Columns[ConnectionColumnName.connectionType].ValueType = typeof(ConnectionDetails.ConnectionType);

                // Rows come from the file at connectionFilename; edits made in the grid go into
                // this list.
                tempConnectionList = BACnetManager.LoadConnectionList(connectionFilename);
                // Binding here lets DataBindingComplete color every loaded row.
                dataGridViewConnections.DataSource = tempConnectionList;

                //Change column widths
                foreach (DataGridViewColumn column in dataGridViewConnections.Columns)
                {
                    // Overrides the auto-size modes given when the columns were added.
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                // The last column (Description) takes the remaining width so the grid fills its
                // anchored area.
                if(dataGridViewConnections.ColumnCount > 0)
                    dataGridViewConnections.Columns[dataGridViewConnections.ColumnCount - 1].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.Fill;

                // The manager is given the list the grid edits, before OK is pressed.
                ourBACnetManager.managerConnectionList = tempConnectionList;
            }
            catch (System.Exception ex)
            {
                Reporters.Reports.MessagePanic("m2181", ex);
            }
        }

        private void FormConnections_Load(object sender, EventArgs e)
        {
            // Uses the application-wide icon from BaseLib.
            this.Icon = BaseLib.globalIcon;

            Reporters.Reports.MessageTodo("m2406 - implement this idea to ID process when opening socket");
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Discards settings changed in memory since the last save, such as the interface
            // chosen in CellEnter; the connection list file is not rewritten.
            GUILibrary.Properties.Settings.Default.Reload();
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Any failure skips the remaining steps, is reported, and the dialog still closes
            // below.
            try
            {
                //Save all of the settings
                GUILibrary.Properties.Settings.Default.Save();

                // Listeners are closed before the list is saved and before they are restarted with
                // the new list.
                ourBACnetManager.CloseAllListeners(); //Close those programatically

                // The file is written before StartListeners, which is handed the same filename.
                ourBACnetManager.SaveConnectionList(connectionFilename, tempConnectionList);

                // Runs after Settings.Save, so StartListeners reads the interface setting the user
                // just chose.
                StartListeners(ourBACnetManager);
                ourStartScan?.Invoke();
                ourOnCompletion?.Invoke();
            }
            catch (System.Exception ex)
            {
                Reporters.Reports.MessagePanic("m2407", ex);
            }

            // Reached on success and after a reported failure alike.
            this.Close();
        }

        private void checkBoxEnableBTA_Click(object sender, EventArgs e)
        {
            // Click fires after the checkbox has already toggled Checked, and this flips the
            // static flag to match.
            BACnetTrafficAnalyzer.enableBTA = !BACnetTrafficAnalyzer.enableBTA;
        }

        /// <summary>
        /// Static so it can be called without opening the dialog; it passes the saved interface
        /// setting and the fixed connection filename.
        /// </summary>
        public static void StartListeners(BACnetManager ourBACnetManager)
        {
            staticsForBACnetLibrary.StartListeners(ourBACnetManager, Properties.Settings.Default.interfaceToUse,connectionFilename);
        }

        private void dataGridViewConnections_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // On the first edit of the Enable column (index 0) every other row is unchecked,
                // leaving the edited row as the only enabled connection; both flags are then set
                // and stay set, so later Enable edits leave other rows untouched.
                if (e.ColumnIndex == 0 && e.RowIndex != -1 && !changeUnderway && !onlyClearOthersOnFirstClick && e.RowIndex >= 0) //if not changing already and if have the enable item
                {
                    changeUnderway = true; //start changing

                    onlyClearOthersOnFirstClick = true;
                    for (int x = 0; x < dataGridViewConnections.RowCount; x++)
                    {
                        if (x != e.RowIndex)
                        {
                            // Rows are addressed by index, so this also runs over the new row at
                            // the bottom of the grid.
                            dataGridViewConnections.Rows[x].Cells[ConnectionColumnName.enabled].Value = false; //Set them to false
                        }
                    }
                }

                DataGridView senderDGV = sender as DataGridView; //who sent it?

                if(e.RowIndex > senderDGV.RowCount) //funky things if this is a new row
                {
                    return;
                }

                // Decimal local port edited: write its hex form, e.g. 47808 becomes "BAC0". Text
                // that does not parse, such as "Any", leaves the hex cell as it was.
                if (senderDGV.Columns[e.ColumnIndex].Name.Equals(ConnectionColumnName.localPortDec))
                {
                    //get our value
                    int temp;
                    if (Int32.TryParse(senderDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), out temp))
                    { 
                        senderDGV.Rows[e.RowIndex].Cells[ConnectionColumnName.localPortHex].Value = temp.ToString("X"); 
                    }
                }
                else if (senderDGV.Columns[e.ColumnIndex].Name.Equals(ConnectionColumnName.localPortHex)) //Did they change the hex value?
                {
                    int temp;
                    // Hex parsing is culture-invariant and accepts either letter case; HexNumber
                    // does not accept a "0x" prefix, so "0xBAC0" fails and nothing changes.
                    if (Int32.TryParse(senderDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out temp))
                    {
                        senderDGV.Rows[e.RowIndex].Cells[ConnectionColumnName.localPortDec].Value = temp.ToString();
                        // Rewrites the hex cell in the canonical form, e.g. "bac0" becomes "BAC0"
                        // while the decimal cell gets "47808".
                        senderDGV.Rows[e.RowIndex].Cells[ConnectionColumnName.localPortHex].Value = temp.ToString("X");
                    } 
                } 
                else if (senderDGV.Columns[e.ColumnIndex].Name.Equals(ConnectionColumnName.remotePortDec)) //did they change the dec value
                {
                    int dec;
                    // Same decimal-to-hex sync for the remote port.
                    if (Int32.TryParse(senderDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), out dec))
                        senderDGV.Rows[e.RowIndex].Cells[ConnectionColumnName.remotePortHex].Value = dec.ToString("X"); //update the hex value
                }
                else if (senderDGV.Columns[e.ColumnIndex].Name.Equals(ConnectionColumnName.remotePortHex)) //did they change the hex value
                {
                    int temp;
                    // Same hex-to-decimal sync, with normalisation, for the remote port.
                    if (Int32.TryParse(senderDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out temp))
                    {
                        senderDGV.Rows[e.RowIndex].Cells[ConnectionColumnName.remotePortDec].Value = temp.ToString();
                        senderDGV.Rows[e.RowIndex].Cells[ConnectionColumnName.remotePortHex].Value = temp.ToString("X"); //make sure they are the same
                    }
                }
                // Recolors after every edit, since a port or type change can change which cells
                // are greyed.
                ColorizeRowAccordingToRules(senderDGV.Rows[e.RowIndex]);
            }
            catch (System.Exception ex)
            {
                Reporters.Reports.MessagePanic("m2408", ex);
            }
        }

        /// <summary>
        /// Every cell starts white and the row's connection type decides which ones turn light
        /// grey; all nine colors are written back together at the end.
        /// </summary>
        private void ColorizeRowAccordingToRules(DataGridViewRow row)
        {
            try
            {
                Color localPortBackground = Color.White;
                Color localIF1Background = Color.White;
                Color remotePortBackground = Color.White;
                Color localNATBackground = Color.White;
                Color remoteIPback = Color.White;
                Color remoteNATback = Color.White;

                //Generally black out the port section if it is the wrong kind of network type
                if (row.Cells[ConnectionColumnName.connectionType].Value == null)
                    return;
                // Works because the column's ValueType is the enum; any other value throws here
                // and lands in the catch.
                ConnectionDetails.ConnectionType connectionType = (ConnectionDetails.ConnectionType)row.Cells[ConnectionColumnName.connectionType].Value;
                switch (connectionType)
                {
                    // Normal and BBMD rows grey out the remote IP, remote port and both NAT cells.
                    case ConnectionDetails.ConnectionType.Normal:
                    case ConnectionDetails.ConnectionType.BBMD:
                        Color bgcolor = Color.LightGray;

                        remoteNATback = bgcolor; 
                        localNATBackground = bgcolor;
                        remotePortBackground = bgcolor;
                        remoteIPback = bgcolor;
                        break;
                    case ConnectionDetails.ConnectionType.Foreign_Device:
                    case ConnectionDetails.ConnectionType.Direct:
                        // Foreign_Device and Direct rows grey the local port and interface only
                        // when the local port is empty; a value such as "Any" keeps them white.
                        if (row.Cells[ConnectionColumnName.localPortDec].Value == null || row.Cells[ConnectionColumnName.localPortDec].Value.ToString().Length == 0) //Check for null
                        {
                            localPortBackground = localIF1Background = Color.LightGray;
                        }
                        else
                        {
                            localPortBackground = Color.White; //back to default
                        }
                        break;
                    // Any other type leaves every cell white.
                    default:
                        break;
                }

                //Re-brush all
                row.Cells[ConnectionColumnName.connectionType].Style.SelectionBackColor = Color.Blue;
                row.Cells[ConnectionColumnName.remoteIPaddress].Style.BackColor = remoteIPback;
                row.Cells[ConnectionColumnName.localIFname].Style.BackColor = localIF1Background;
                row.Cells[ConnectionColumnName.localPortDec].Style.BackColor = localPortBackground;
                row.Cells[ConnectionColumnName.localPortHex].Style.BackColor = localPortBackground;
                row.Cells[ConnectionColumnName.remotePortDec].Style.BackColor = remotePortBackground;
                row.Cells[ConnectionColumnName.remotePortHex].Style.BackColor = remotePortBackground;
                row.Cells[ConnectionColumnName.behindNATme].Style.BackColor = localNATBackground;
                row.Cells[ConnectionColumnName.behindNATthem].Style.BackColor = remoteNATback;
            }
            catch(System.Exception ex)
                { 
                    Reporters.Reports.MessagePanic("m2183", ex);
                }
        }

        private void dataGridViewConnections_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void dataGridViewConnections_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            dataGridViewConnections.Update();
        }

        private void dataGridViewConnections_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //name cell is generally missing text contents; not so on the new row (DefaultValuesNeeded fills it; Mono enters it while binding and the value would land in the first connection)
            if (dataGridViewConnections[ConnectionColumnName.connectionType, e.RowIndex].Value == null && !dataGridViewConnections.Rows[e.RowIndex].IsNewRow)
            {
                // Bound rows with no type get Normal; the new row is skipped so the value is not
                // written while binding.
                dataGridViewConnections[ConnectionColumnName.connectionType, e.RowIndex].Value = ConnectionDetails.ConnectionType.Normal;
            }

            // Recolors on entry, which also covers new rows that RowsAdded or binding did not
            // color.
            ColorizeRowAccordingToRules(this.dataGridViewConnections.Rows[e.RowIndex]);
        }

        //Prevent crash when editing an empty row
        private void dataGridViewConnections_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Errors not tied to a column are ignored.
            if (e.ColumnIndex < 0) return;

            var column = dataGridViewConnections.Columns[e.ColumnIndex];
            // Handling this event stops the grid's default error dialog; the type column is
            // reported under its own code so it can be told apart from the rest.
            if (column.Name == "connectionType")
            {
                Reports.MessagePanic("m2409 " + column.Name);
                return;
            }
            Reports.MessagePanic("m2185 " + column.Name);
        }

        private void DoDelete_Click(object sender, EventArgs e)
        {
            // The grid cannot remove its uncommitted new row, so it is skipped, as is the case of
            // no right-click yet.
            if (rowToDelete != null && !rowToDelete.IsNewRow)
                dataGridViewConnections.Rows.Remove(rowToDelete);
        }

        private void DynamicContextMenuStripForRow(Control sender, Point location)
        {
            // The previous menu is disposed each time so right-clicks do not pile up menus.
            rowContextMenuStrip?.Dispose();
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            rowContextMenuStrip = contextMenuStrip;
            contextMenuStrip.SuspendLayout();

            ToolStripMenuItem deleteRow = new ToolStripMenuItem("Delete", null, this.DoDelete_Click);
            contextMenuStrip.Items.Add(deleteRow);   
            
            contextMenuStrip.ResumeLayout(false);
            // Location is in sender's client coordinates, as computed by CellMouseClick.
            contextMenuStrip.Show(sender, location);
        }

        private void dataGridViewConnections_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (row index -1) are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            //Is it a right click?
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // e.Location is relative to the clicked cell, so the cell's origin is added, e.g.
                // a click at (10,5) in a cell at (100,50) opens the menu at (110,55).
                Rectangle clickedCell = dataGridViewConnections.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                rowToDelete = dataGridViewConnections.Rows[e.RowIndex];

                DynamicContextMenuStripForRow((Control)sender, new Point(clickedCell.Left + e.Location.X, clickedCell.Top + e.Location.Y));
            }

            // Every click on a row repaints it at once, right-click or not.
            dataGridViewConnections.InvalidateRow(e.RowIndex);
            dataGridViewConnections.Update();
        }

        //Sets a row to a certain type - for clarity - each row is only one type
        private void SetRowDefaultsForType(DataGridViewRow row, ConnectionDetails.ConnectionType type)
        {
            // Overwrites the interface, description and all four port cells, so changing a row's
            // type discards what the user typed in them.
            row.Cells[ConnectionColumnName.connectionType].Value = type;
            row.Cells[ConnectionColumnName.localIFname].Value = "Any";
            row.Cells[ConnectionColumnName.description].Value = "Add a description to save entry";
            if (type == ConnectionDetails.ConnectionType.Foreign_Device || type == ConnectionDetails.ConnectionType.Direct)
            {
                // Foreign_Device and Direct rows get a free local port ("Any"/"Sys") and a remote
                // port of 47808, which is 0xBAC0 in hex.
                row.Cells[ConnectionColumnName.localPortDec].Value = "Any";
                row.Cells[ConnectionColumnName.localPortHex].Value = "Sys";
                row.Cells[ConnectionColumnName.remotePortDec].Value = "47808";
                row.Cells[ConnectionColumnName.remotePortHex].Value = "BAC0";
            }
            else
            {
                // Other types listen on local port 47808 and leave the remote port empty.
                row.Cells[ConnectionColumnName.localPortDec].Value = "47808";
                row.Cells[ConnectionColumnName.localPortHex].Value = "BAC0";
                row.Cells[ConnectionColumnName.remotePortDec].Value = "";
                row.Cells[ConnectionColumnName.remotePortHex].Value = "";
            }
        }

        /// <summary>
        /// Only the first of the e.RowCount added rows is colored here; the rest are colored by
        /// DataBindingComplete or RowEnter.
        /// </summary>
        private void dataGridViewConnections_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if(dataGridViewConnections.Rows[e.RowIndex].Cells.Count > 5)
                ColorizeRowAccordingToRules(dataGridViewConnections.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Fires when the user starts typing in the new row, which is filled as a Normal
        /// connection; the repaint below shows the defaults at once.
        /// </summary>
        private void dataGridViewConnections_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            //Set all fields to what they would like
            SetRowDefaultsForType(e.Row, ConnectionDetails.ConnectionType.Normal);
            dataGridViewConnections.InvalidateRow(e.Row.Index);
            dataGridViewConnections.Update();
        }

        private void dataGridViewConnections_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering the interface cell, by mouse or keyboard, opens the interface chooser every
            // time.
            if (e.ColumnIndex == dataGridViewConnections.Columns[ConnectionColumnName.localIFname].Index)
            {
                dataGridViewConnections.BeginEdit(true); //let them change cells
                FormChooseInterface fci = new FormChooseInterface();
                if (fci.ShowDialog(this) == DialogResult.OK) //an empty setting means the default, Any
                {
                    dataGridViewConnections.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = String.IsNullOrEmpty(Properties.Settings.Default.interfaceToUse) ? "Any" : Properties.Settings.Default.interfaceToUse;
                    dataGridViewConnections.RefreshEdit(); //else EndEdit puts back the text the edit began with
                }
                // Commits the cell whether or not the chooser was confirmed.
                dataGridViewConnections.EndEdit();
                dataGridViewConnections.InvalidateRow(e.RowIndex);
                dataGridViewConnections.Update();
            }
        }

        private void dataGridViewConnections_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Recolors every row once binding finishes, including rows loaded in the constructor.
        /// </summary>
        private void dataGridViewConnections_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewConnections.Rows)
            {
                ColorizeRowAccordingToRules(row);
            }
        }

        private void dataGridViewConnections_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }

        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the grid's combo editing control is handled; any other sender is ignored.
            DataGridViewComboBoxEditingControl comboBox = sender as DataGridViewComboBoxEditingControl; //make sure there is one
            if (comboBox == null)
                return;

            // User has changed combobox, ergo reset the datagridview
            Console.WriteLine("Changed: {0} {1}",
                comboBox.EditingControlRowIndex, comboBox.EditingControlFormattedValue);

            //Set the row defaults for the type selected
            if (comboBox.EditingControlValueChanged)
            {
                DataGridViewRow row = comboBox.EditingControlDataGridView.Rows[comboBox.EditingControlRowIndex];
                // The combo's DataSource is the enum array, so SelectedValue is the chosen
                // ConnectionType.
                ConnectionDetails.ConnectionType type = (ConnectionDetails.ConnectionType)comboBox.SelectedValue; //get the type
                // Defaults go in first, then coloring, so the colors follow the new port values,
                // e.g. Direct with "Any" keeps the local port white.
                SetRowDefaultsForType(row, type);
                ColorizeRowAccordingToRules(row);

                //Make sure the changes shows up right away
                comboBox.EditingControlDataGridView.InvalidateRow(comboBox.EditingControlRowIndex);
                comboBox.EditingControlDataGridView.Update();
                dataGridViewConnections.Update();
            }

            int value;
            if (Int32.TryParse(cb.Text, out value))
            {
                Console.WriteLine(value);
            }
        }

        private void dataGridViewConnections_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            Console.WriteLine("Showing: " + this.dataGridViewConnections.CurrentCell?.ToString());
            // Try to reference the ComboBox control
            cb = e.Control as ComboBox;
            // Non-combo editors (text and checkbox cells) are left alone, though cb still takes
            // the null result.
            if (cb != null)
            {
                // Remove an existing event-handler, if present, to avoid
                // adding multiple handlers when the editing control is reused.
                cb.SelectedIndexChanged -=
                    new EventHandler(cb_SelectedIndexChanged);

                // Add the event handler. 
                cb.SelectedIndexChanged +=
                    new EventHandler(cb_SelectedIndexChanged);
            }
        }
    }
}
