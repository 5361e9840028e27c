using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

using Reporters;

namespace GUILibrary
{
	/// <summary>
	/// Class inherits from ListView and disables flickering as well as a memory leak.
	/// </summary>
	public class ListViewNonFlicker : ListView
	{
		// Solved Memory leak in ListView was due to wm-msg
		// http://stackoverflow.com/questions/193097/why-is-there-a-memory-leak-in-my-c-sharp-virtual-nonvirtual-listview

		// from http://stackoverflow.com/questions/2180745/why-does-the-listview-control-in-vista-flicker-badly-when-scrolling

		public ListViewNonFlicker()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.EnableNotifyMessage, true);

			this.ShowItemToolTips	= true;
			this.View				= System.Windows.Forms.View.Details;
			this.VirtualMode		= true;
			this.VirtualListSize	= 0;
			this.FullRowSelect		= true;
		}

		public bool setupComplete = false;
		public bool scrollLock = false;

		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public new int VirtualListSize
		{
			get { return base.VirtualListSize; }
			set
			{
				// Used for Scroll Lock, record offset from top
				int thisTopItem = (TopItem == null) ? 0 : TopItem.Index;
				try
				{
					thisTopItem = Math.Min(thisTopItem, Items.Count - 1);		// Back off by 1, prevents crash
					if (thisTopItem > 0)										// No point setting top visible item to same old index
						this.TopItem = Items[thisTopItem];
				}
				catch (Exception ex) { }	// Do Not report
				base.VirtualListSize = value;
				
			}
		}

		public void AdjustLastColumnToFill(int nWidth)
		{
			if (Columns.Count < 1) return;

			for (int i = 0; i < Columns.Count - 1; i++)
			{
				nWidth -= Columns[i].Width;
				if (nWidth < 1) break;
			}
			if (nWidth > 0) Columns[Columns.Count - 1].Width = nWidth;
			return;
		}

		protected override void OnNotifyMessage(Message m)
		{
			//Filter out the WM_ERASEBACKGROUND message
			if (m.Msg != 0x14) { base.OnNotifyMessage(m); }
		}

		private string listViewSettingsFile
		{
			get
			{
				string settingsFilenameBase = "ListViewSettings";
				if (!String.IsNullOrEmpty(Name))					// Name is View Name
					settingsFilenameBase = Name;
				
				const Environment.SpecialFolder specialFolder = Environment.SpecialFolder.LocalApplicationData;
				string folder = Environment.GetFolderPath(specialFolder);

				string f = folder + "\\" +
					Application.ProductName + "\\" +
					settingsFilenameBase + ".xml";

				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(f));
				return f;
			}
		}

		public void LoadSettings()
		{
			setupComplete = false;

			// Load settings, columns widths...
			if (File.Exists(listViewSettingsFile))
			{
				Stream theFile = null;
				try
				{
					theFile = File.Open(listViewSettingsFile, FileMode.Open);

					XmlSerializer s = new XmlSerializer(typeof(Preferences));

					Preferences p = s.Deserialize(theFile) as Preferences;

					foreach (ColumnHeader ch in this.Columns)
						try
						{
							ColumnDetails cd = p.columnDetails.Find(delegate(ColumnDetails d) { return d.text.Equals(ch.Text); });

							ch.Width = cd.width;

							if (ch.Text.Contains("Time") || (ch.Text.Contains("Delta")))
								ch.TextAlign = HorizontalAlignment.Right;
						}
						catch (Exception e) { }
				}
				catch (Exception e)
				{
					Reports.MessagePanic("m1243", e);
				}
				finally
				{
					if (theFile != null)
						theFile.Close();
				}
			}
			else					// If the file is not there (case at start), auto resize columns
			{
				foreach (ColumnHeader ch in this.Columns)
				{
					ch.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
					ch.Width += 10;
					ch.AutoResize(ColumnHeaderAutoResizeStyle.None);
				}
			}
			Invalidate();
			setupComplete = true;
		}

		public void SaveSettings()
		{
			if (!setupComplete)
				return;

			Preferences p = new Preferences();

			foreach (ColumnHeader ch in this.Columns)
				p.columnDetails.Add(new ColumnDetails(ch.Width, ch.Text));

			if (p.columnDetails.Count == 0) // No reason it should be zero, therefor prevent saving over good file
				return;

			Stream theFile = File.Create(listViewSettingsFile);
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(Preferences));
				s.Serialize(theFile, p);
			}
			catch (Exception e)
			{
				Reports.MessagePanic("m1244", e);
			}
			finally
			{
				theFile.Close();
			}
		}
	}
}
