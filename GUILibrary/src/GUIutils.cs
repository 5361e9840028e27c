/*
 * Builds the right-click menu for property nodes in a BACnet tree view and drains queued packets
 * into the device tree. The Refresh and Change menu items both locate the live property through
 * the clicked node's parent object node. Refresh reads the property again with a timeout. Change
 * opens an editor dialog chosen by property ID. The queue drain runs inside a layout suspension
 * and stops after a fixed time budget, so one call never blocks the UI for long.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using BaseLibrary;

namespace GUILibrary
{
	public class GUIutils
	{
		/// <summary>
		/// The extra tn argument is the node captured by the lambda in ToolStripForProperty, so the
		/// handler acts on the node that was right-clicked rather than the current selection.
		/// </summary>
		private static void WritePropertyToolStripMenuItem_Click(object sender, EventArgs e, TreeNode tn)
		{
			try
			{
				// Need to get the real item
				TreeNodeProperty n = tn as TreeNodeProperty;
				// The node must be a TreeNodeProperty whose parent is a TreeNodeObject; otherwise
				// a panic message is reported and nothing is edited.
				if (n == null) { Reporters.Reports.MessagePanic("m0111 - Error modifying property"); return; }

				TreeNodeObject parentObject = tn.Parent as TreeNodeObject;
				if (parentObject == null) { Reporters.Reports.MessagePanic("m0816 - Error modifying property"); return; }

				BACnetLibrary.BACnetObject bo = parentObject.referencedBACnetObject;

				// The property is looked up by ID on the parent's referenced object, so the dialog
				// edits the object's own property instance.
				BACnetLibrary.BACnetProperty theProperty = bo.FindProperty(n.associatedProperty.propertyID.Value);

				// Stays null for the read-only IDs, which only show a message box, so no dialog
				// opens for them.
				Form editProperty = null;

				switch (theProperty.propertyID)
				{
					case BACnetLibrary.PROPERTY_ID.EXCEPTION_SCHEDULE:		// 38
						editProperty = new FormWriteExceptionSchedule(theProperty.parentBACnetObject);
						break;

					case BACnetLibrary.PROPERTY_ID.OBJECT_TYPE:			// 79
					case BACnetLibrary.PROPERTY_ID.PROPERTY_LIST:			// 371
						MessageBox.Show(String.Format("{0} is read-only", BACnetLibrary.BACnetEnums.EnumToDescription(theProperty.propertyID)));
						break;

					case BACnetLibrary.PROPERTY_ID.UNITS:			// 117
						editProperty = new FormWriteEnum(theProperty, typeof(BACnetLibrary.BACnetEnums.ENGINEERING_UNITS));
						break;

					case BACnetLibrary.PROPERTY_ID.PRESENT_VALUE:				// 85
						editProperty = new FormWritePresentValue(theProperty.parentBACnetObject);
						break;

					default:
						editProperty = new FormModifyGenricProperty(theProperty);
						break;
				}

				// Forms shown with ShowDialog are not disposed when closed, so the dialog is
				// disposed explicitly after it returns.
				if (editProperty != null)
				{
					editProperty.ShowDialog();
					editProperty.Dispose();
				}
			}
			catch (BACnetLibrary.BACnetErrorException be)
			{
				Reporters.Reports.MessagePanic("m0828 - Error modifying property", be);
			}
			catch (System.TimeoutException te)
			{
			}
			catch (System.Exception te)
			{
				Reporters.Reports.MessagePanic("m0199 - " + te.ToString());
			}
		}

		private static void ReadPropertyToolStripMenuItem_Click(object sender, EventArgs e, TreeNode tn)
		{
			try
			{
				TreeNodeProperty n = tn as TreeNodeProperty;
				if (n == null) { Reporters.Reports.MessagePanic("m0117 - Error modifying property"); return; }

				TreeNodeObject parentObject = tn.Parent as TreeNodeObject;
				if (parentObject == null) { Reporters.Reports.MessagePanic("m0118 - Error modifying property"); return; }

				BACnetLibrary.BACnetProperty bp = parentObject.referencedBACnetObject.FindProperty(n.associatedProperty.propertyID.Value);
				// Failures show up as the exception types caught below: protocol errors raise a
				// panic, and a timeout tells the user the shown value may be stale.
				bp.Read(-1, false, 3 /* seconds timeout */);

				Console.WriteLine(bp);
			}
			catch (BACnetLibrary.BACnetErrorException be)
			{
				Reporters.Reports.MessagePanic("m0830 - Error refreshing property");
			}
			catch(System.TimeoutException te)
			{
				MessageBox.Show("Timeout refreshing property, the value shown may be out of date");
			}
			catch (System.Exception te)
			{
				Reporters.Reports.MessagePanic("m0201 - " + te.ToString());
			}
		}

		/// <summary>
		/// A new menu is built on every click and shown at the click point in tree-view
		/// coordinates. Both handlers close over e.Node.
		/// </summary>
		public static void ToolStripForProperty(BufferedTreeView tv, TreeNodeMouseClickEventArgs e)
		{
			ContextMenuStrip cms = new ContextMenuStrip();
			ToolStripMenuItem tsmiReadProperty = new ToolStripMenuItem("Refresh Property");
			ToolStripMenuItem tsmiWriteProperty = new ToolStripMenuItem("Change Property");

			tsmiWriteProperty.Click += (object sender, EventArgs ea) => WritePropertyToolStripMenuItem_Click(sender, ea, e.Node);
			tsmiReadProperty.Click += (object sender, EventArgs ea) => ReadPropertyToolStripMenuItem_Click(sender, ea, e.Node);

			cms.Items.AddRange(
				new[] 
				{
					tsmiReadProperty,
					tsmiWriteProperty
				});
			cms.Name = "a name";
			cms.Size = new Size(175, 48);
			cms.Show(tv, e.Location);
		}

		[Obsolete("Rather Dequeue in higher level and call 'UpdateDeviceTreeview()'")]
		public static void UpdateDeviceTreeFromQueue(DeviceTreeView tv, BaseLibrary.myQueue<BACnetLibrary.BACnetInPacket> pktQueue)
		{
			// Refer to class UpdateDeviceTreeViewHandler.  All this has to be done there since 
			// the actual update of the text takes place in a different thread.  Using
			// a critical section here there may be deadlock!

			if (tv == null) { return; }

			// Paired with ResumeLayout and EndUpdate at the end, so the tree redraws once after
			// the whole batch.
			tv.TreeViewOnUI2.SuspendLayout();
			tv.TreeViewOnUI2.BeginUpdate();

			
			Stopwatch watch = Stopwatch.StartNew();

			// Stops when the queue is empty or 200 ms have passed. For example, with 500 packets
			// at about 1 ms each, roughly 200 are handled and the rest wait for the next call.
			while ((pktQueue.Count != 0) && (watch.ElapsedMilliseconds < 200))
			{
				BACnetLibrary.BACnetInPacket p = pktQueue.Dequeue();
				// Each packet has its own try, so one bad packet does not stop the remaining ones
				// from being processed.
				try
				{
					tv.UpdateDeviceTreeView(p);                        // Process the frame and find it's location in the treeview
				}
				catch (BaseLibrary.ProtocolException pe)
				{
				}
				catch (System.Exception ex)
				{
					Reporters.Reports.MessagePanic(ex.ToString());
				}
			}

			tv.TreeViewOnUI2.ResumeLayout();
			tv.TreeViewOnUI2.EndUpdate();
		}
	}
}
