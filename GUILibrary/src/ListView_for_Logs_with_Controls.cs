/*
 * Shows log strings in a virtual-mode list whose backing store is logList. Add grows
 * VirtualListSize and scrolls to the newest entry unless scroll lock is on. The button text and
 * colour mirror the lock state, which a button click or a right-click toggles.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GUILibrary
{
	public class ListView_for_Logs_with_Controls : ListViewNonFlicker
	{
		private List<string> logList = new List<string>();

		public void Add(string logString)
		{
			BeginUpdate();
			logList.Add(logString);
			// The size is set after the append, so every index the retrieve handler is asked for
			// exists in logList.
			VirtualListSize = logList.Count;
			if (!scrollLock && (VirtualListSize > 0))
				this.EnsureVisible(VirtualListSize - 1);
			EndUpdate();
		}

		public void lvlRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			ListViewItem item = new ListViewItem(logList[e.ItemIndex]);
			e.Item = item;
		}

		public void lvlMouseClick(Button buttonScrollLock, object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				SetScrollLockState(buttonScrollLock, !scrollLock);
		}

		public void SetScrollLockState(Button buttonScrollLock, bool paused = true)
		{
			this.scrollLock = paused;

			if (buttonScrollLock != null)
			{
				buttonScrollLock.Text = paused ? "Unlock" : "Scroll Lock";
				if (!paused)
				{
					// An empty Color together with UseVisualStyleBackColor returns the button to
					// its normal look.
					buttonScrollLock.BackColor = new System.Drawing.Color();
					buttonScrollLock.UseVisualStyleBackColor = true;
				}
				else
				{
					buttonScrollLock.BackColor = System.Drawing.Color.Coral;
				}
			}
		}

		public void lvlButtonScrollLockClick(Button buttonScrollLock)
		{
			lock (this)
			{
				this.SelectedIndices.Clear();
				SetScrollLockState(buttonScrollLock, !scrollLock);
			}
		}

		public void lvlButtonClearClick(Button scrollLockButton)
		{
			lock (this)
			{
				// The size is zeroed before the list is cleared, so no redraw asks for an index
				// that is gone.
				VirtualListSize = 0;
				logList.Clear();
				Invalidate();
				SetScrollLockState(scrollLockButton, false);
			}
		}
	}
}
