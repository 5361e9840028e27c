/*
 * A tree node for a network, identified by a local UDP port, a routed network number, or, for a
 * foreign device, a far endpoint. ToString builds the label from whichever of these are set.
 * Update and the constructors store that label as Text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BaseLibrary;


namespace GUILibrary
{
	public class TreeNodeNetwork : myTreeNode
	{
		public int? udpPort = null;					// A value for local UDP port opened on this thread
		public ushort? networkNumber = null;		// Or for routed networks

		// For Foreign Device
		internal int nodeHeight;

		public myIPEndPoint farEndPoint = null;		// directly connected addressing back to far end

		/// <summary>
		/// True only when a local UDP port was given, as with the int constructor.
		/// </summary>
		public bool isDirectlyConnected
		{
			get { return (udpPort == null) ? false : true; }
		}

		public override string ShowParent { get { return base.ShowParent; } }	// Disable

		public TreeNodeNetwork() : base() { }
		public TreeNodeNetwork(ushort netnumb)
		{
			this.ImageKey = SelectedImageKey = "N.png";
			networkNumber = netnumb;
			this.Text = ToString();
		}
		/// <summary>
		/// Delegates to the network-number constructor using the route address's network number.
		/// </summary>
		public TreeNodeNetwork(BACnetLibrary.BACnetRoute route) : this(route.bacnetAddress.networkNumber) { }
		public TreeNodeNetwork(int udpPort)
		{
			this.ImageKey = SelectedImageKey = "N.png";
			this.udpPort = udpPort;
			this.Text = ToString();
		}

		/// <summary>
		/// Lazily yields only the direct child nodes that are devices and skips every other node
		/// type.
		/// </summary>
		public IEnumerable<TreeNodeDevice> AllTreeNodeDevicesOnNetwork()
		{
			foreach (TreeNode tn in this.Nodes)
			{
				if (tn is TreeNodeDevice)
					yield return tn as TreeNodeDevice;
			}
		}

		override public string ToString()
		{
			string s = "";

			// The far-endpoint label takes precedence and reads udpPort.Value, so it needs udpPort
			// to be set.
			if (farEndPoint != null)	// Don't print device instance, don't have it at this time
			{
				return String.Format("FD: Port:{0} -> {1}", udpPort.Value, farEndPoint);
			}

			// With port 47808 and network 5 the label is "Network, Port: 47808  Network Number:
			// 5". With neither set, it is empty.
			if (udpPort != null)
				s += "Network, Port: " + udpPort.Value.ToString() + "  ";

			if (networkNumber != null)
				s += "Network Number: " + networkNumber.Value.ToString();

			return s;
		}

		public override void Update()
		{
			this.Text = ToString();
		}

		/// <summary>
		/// Copies the network number, port, image key and text onto the clone made by the base
		/// class.
		/// </summary>
		public override object Clone()
		{
			TreeNodeNetwork re = base.Clone() as TreeNodeNetwork;
			re.networkNumber = this.networkNumber;
			re.udpPort = this.udpPort;
			re.ImageKey = this.ImageKey;
			re.Text = this.Text;

			return re;
		}
	}
}
