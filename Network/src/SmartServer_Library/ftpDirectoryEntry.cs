/*
 * Models one FTP listing entry as a tree node: FTP.GetDirectoryListing adds one per listed name
 * and marks folders, and the path methods climb the Parent chain joining each Text with "/".
 */
using System;
using System.Windows.Forms;

namespace SmartServer_Library
{
	[Serializable]
	public class ftpDirectoryEntry : TreeNode
	{
		public bool isFolder = false;
		public bool readOnly = false;

		public ftpDirectoryEntry(string name)
		{
			this.Text = name;
		}

		public void IsFolder()
		{
			isFolder = true;
			this.ImageIndex = 1;
			this.SelectedImageIndex = 1;
		}

		public void IsRoot()
		{
			isFolder = true;
			this.ImageIndex = 2;
			this.SelectedImageIndex = 2;
		}

		/// <summary>
		/// Climbs to the nearest entry marked as a folder, itself included; null if none exists.
		/// </summary>
		public string GetFolderPath()
		{
			ftpDirectoryEntry node = this.Parent as ftpDirectoryEntry;

			if (this.isFolder == true)
				return GetFullPath();
			else if (node != null)
				return node.GetFolderPath();
			else
				return null;
		}

		public string GetFullPath()
		{
			ftpDirectoryEntry node = this.Parent as ftpDirectoryEntry;

			if (node != null)
				return node.GetFullPath() + "/" + this.Text;
			else
				return this.Text;
		}

		/// <summary>
		/// Checks direct children only, by exact Text.
		/// </summary>
		public ftpDirectoryEntry FindNode(string name)
		{
			foreach (TreeNode node in this.Nodes)
			{
				if (node.Text == name)
					return node as ftpDirectoryEntry;
			}

			return null;
		}
	}
}
