/*
 * A tree node representing a communication channel, labelled by channel type. Update recomputes
 * the label.
 */
using System;
using System.Net;

using BACnetLibrary;

namespace GUILibrary
{
	public class TreeNodeChannel : myTreeNode
	{
		public CommChannelBACnet channel;

		public ushort? networkNumber = null;

		public TreeNodeChannel(CommChannelBACnet channel)
		{
			this.ImageKey = SelectedImageKey = "network port.png";

			this.channel = channel;
			this.Text = ToString();
		}

		override public string ToString()
		{
			// A null channel fails every is test, so it reaches the null branch. The BBMD label
			// shows the local UDP port.
			if (channel is CommChannelBACnetFDClient)
				return channel.ToString();

			else if (channel is CommChannelBACnetBBMD)
				return String.Format("FD Server Chan, Port: {0}", ((channel as CommChannelBACnetIP).udpComms.localIPEP as IPEndPoint).Port);

			else if (channel == null)
				return "m1846";

			else
				return channel.ToString();
		}

		public override void Update()
		{
			this.Text = ToString();
		}
	}
}
