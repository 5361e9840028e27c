using BaseLibrary;
using System.Collections.Generic;

namespace BACnetLibrary
{
	/// <summary>
	/// A BACnet Object that has a Present Value
	/// </summary>
	public class BACnetObjectWithPresentValue : BACnetObject, IBACnetObject
	{
		/// <summary>
		/// Present value for the BACnet Object
		/// </summary>
		public BACnetPropertyPresentValue presentValue;

		/// <summary>
		/// Out-of-Service flag for the BACnet Object
		/// </summary>
		public BACnetPropertyOutOfService outOfService = new BACnetPropertyOutOfService();

		/// <summary>
		/// Status flags for the BACnet Object
		/// </summary>
		public BACnetPropertyStatusFlags statusFlags = new BACnetPropertyStatusFlags();

		/// <summary>
		/// Constructor for the BACnet Object that has a present value
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		/// <param name="pv">Present value</param>
		public BACnetObjectWithPresentValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi, BACnetPropertyPresentValue pv) : base(dev, boi)
		{
			presentValue = pv;
			EstablishPropertyWithUpdate(presentValue);
			EstablishPropertyWithUpdate(outOfService);
			EstablishPropertyWithUpdate(statusFlags);
		}

		/// <summary>
		/// Factory to create a BACnet Object with present value
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		/// <returns></returns>
		public static BACnetObjectWithPresentValue Factory(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi)
		{
			return BACnetObject.Factory(dev, boi) as BACnetObjectWithPresentValue;
		}

		/// <summary>
		/// Write to the present value. Do not use this to write to the present value,
		/// instead, use device you want and stack.WriteProperty(), it will do error checking, etc.
		/// </summary>
		/// <param name="val">Value to write in the format of a double</param>
		/// <param name="priority">Priority (typically 16 or 14, in this case 14)</param>
		/// <param name="errorsTolerated">Errors can be encountered (in which case they would be logged, but not reported)</param>
		/// <param name="timeoutsTolerated">Timeouts can be encountered (in which case they would be logged, but not reported)</param>
		public override RespType WritePresentValue(double val, int? priority = null, bool errorsTolerated = false, bool timeoutsTolerated = false)
		{
			return WritePresentValue(new BACnetDatatypeReal(val), priority, errorsTolerated, timeoutsTolerated);
		}

		/// <summary>
		/// Write to the present value. Do not use this to write to the present value,
		/// instead, use device you want and stack.WriteProperty(), it will do error checking, etc.
		/// </summary>
		/// <param name="val">Value to write in the format of a bool</param>
		/// <param name="priority">Priority (typically 16 or 14, in this case 14)</param>
		/// <param name="errorsTolerated">Errors can be encountered (in which case they would be logged, but not reported)</param>
		/// <param name="timeoutsTolerated">Timeouts can be encountered (in which case they would be logged, but not reported)</param>
		public override RespType WritePresentValue(bool val, int? priority = null, bool errorsTolerated = false, bool timeoutsTolerated = false)
		{
			//Convert the boolean to the binary PV, if the object is binary
			if (isBinary)
			{
				return WritePresentValue(new BACnetDatatypeBinaryPV(val), priority, errorsTolerated, timeoutsTolerated);
			}
			//Convert the boolean to the boolean PV and then write
			else return WritePresentValue(new BACnetDatatypeBoolean(val), priority, errorsTolerated, timeoutsTolerated); ;
		}

		/// <summary>
		/// Validates the input string
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public override bool ValidateWriteData(string s)
		{
			throw new ProgrammingException("m0322 - Each Object Type must have it's own data validator. [" + this.ToString() + "]");
		}

		/// <summary>
		/// Minimum value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetMinVal()
		{
			return presentValue.GetMinVal();
		}

		/// <summary>
		/// Low-Medium value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLoMed()
		{
			return presentValue.GetLoMed();
		}

		/// <summary>
		/// High-Medium value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHiMed()
		{
			return presentValue.GetHiMed();
		}

		/// <summary>
		/// Maximum value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetMaxVal()
		{
			return presentValue.GetMaxVal();
		}
	}

	/// <summary>
	/// Loop object type
	/// </summary>
	public class BO_Loop : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Loop constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_Loop(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueReal())
		{ }

		/// <summary>
		/// Validates the input string
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public override bool ValidateWriteData(string s)
		{
			try
			{
				//Trying to convert a test value
				BACnetDatatypeReal b = new BACnetDatatypeReal(s);
			}
			catch
			{
				//Did not work
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Accumulator object type
	/// </summary>
	public class BO_Accumulator : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_Accumulator(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueUnsigned())
		{ }
	}

	/// <summary>
	/// Pulse converter object type
	/// </summary>
	public class BO_PulseConverter : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_PulseConverter(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueReal())
		{ }
	}

	/// <summary>
	/// Large analog value object type
	/// </summary>
	public class BO_LargeAnalogValue : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_LargeAnalogValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueDouble())
		{ }

		/// <summary>
		/// Lowest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLowLimit()
		{
			return new BACnetDatatypeDouble(100);
		}

		/// <summary>
		/// Highest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHighLimit()
		{
			return new BACnetDatatypeDouble(200);
		}

		/// <summary>
		/// Deadband of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetDeadband()
		{
			return new BACnetDatatypeDouble(20);
		}
	}

	/// <summary>
	/// Integer value object type
	/// </summary>
	public class BO_IntegerValue : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_IntegerValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueInteger())
		{ }

		/// <summary>
		/// Lowest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLowLimit()
		{
			return new BACnetDatatypeSignedInt(-10);
		}

		/// <summary>
		/// Highest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHighLimit()
		{
			return new BACnetDatatypeSignedInt(20);
		}

		/// <summary>
		/// Deadband of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetDeadband()
		{
			return new BACnetDatatypeUnsignedInt(2);
		}
	}

	/// <summary>
	/// Bit string value object type
	/// </summary>
	public class BO_BitStringValue : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_BitStringValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueBitString())
		{ }
	}

	/// <summary>
	/// Positive integer value object type
	/// </summary>
	public class BO_PositiveIntegerValue : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_PositiveIntegerValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueUnsigned())
		{ }

		/// <summary>
		/// Lowest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLowLimit()
		{
			return new BACnetDatatypeUnsignedInt(10);
		}

		/// <summary>
		/// Highest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHighLimit()
		{
			return new BACnetDatatypeUnsignedInt(20);
		}

		/// <summary>
		/// Deadband of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetDeadband()
		{
			return new BACnetDatatypeUnsignedInt(2);
		}
	}

	/// <summary>
	/// Lighting output object type
	/// </summary>
	public class BO_LightingOutput : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_LightingOutput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueReal())
		{ }

		/// <summary>
		/// Minimum value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetMinVal()
		{
			return new BACnetDatatypeReal(0.0);
		}

		/// <summary>
		/// Low-Medium value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLoMed()
		{
			return new BACnetDatatypeReal(27.3);
		}

		/// <summary>
		/// High-Medium value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHiMed()
		{
			return new BACnetDatatypeReal(74.7);
		}

		/// <summary>
		/// Maximum value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetMaxVal()
		{
			return new BACnetDatatypeReal(100.0);
		}
	}

	/// <summary>
	/// Command object type
	/// </summary>
	public class BO_Command : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_Command(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueUnsigned())
		{ }
	}

	/// <summary>
	/// Load-control object type
	/// </summary>
	public class BO_LoadControl : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_LoadControl(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueBACnetShedState())
		{ }
	}

	/// <summary>
	/// Channel object type
	/// </summary>
	public class BO_Channel : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_Channel(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueChannelValue())
		{ }
	}

	/// <summary>
	/// Character string value object type
	/// </summary>
	public class BO_CharacterStringValue : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_CharacterStringValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueCharacterString())
		{ }
	}

	/// <summary>
	/// Octect string value object type
	/// </summary>
	public class BO_OctetStringValue : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_OctetStringValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueOctetString())
		{ }
	}

	/// <summary>
	/// Access door object type
	/// </summary>
	public class BO_AccessDoor : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Access door constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_AccessDoor(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueDoorValue())
		{ }
	}

	/// <summary>
	/// Life safety point object type
	/// </summary>
	public class BO_LifeSafetyPoint : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Life safety point constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_LifeSafetyPoint(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueLifeSafetyState())
		{ }
	}

	/// <summary>
	/// Life safety zone object type
	/// </summary>
	public class BO_LifeSafetyZone : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Life safety zone constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_LifeSafetyZone(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueLifeSafetyState())
		{ }
	}

	/// <summary>
	/// Global group object type
	/// </summary>
	public class BO_GlobalGroup : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Global group constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_GlobalGroup(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueGlobalGroup())
		{ }
	}

	/// <summary>
	/// Binary input object type
	/// </summary>
	public class BO_BinaryInput : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Binary input constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_BinaryInput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueBinary(false))
		{ }
	}

	/// <summary>
	/// Analog object type
	/// </summary>
	public class BO_AnalogObjectType : BACnetObjectWithPresentValue, IBACnetObject
	{
		/// <summary>
		/// Analog object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		internal BO_AnalogObjectType(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueReal())
		{ }

		/// <summary>
		/// Lowest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLowLimit()
		{
			return new BACnetDatatypeReal(10);
		}

		/// <summary>
		/// Highest limit of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHighLimit()
		{
			return new BACnetDatatypeReal(20);
		}

		/// <summary>
		/// Deadband of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetDeadband()
		{
			return new BACnetDatatypeReal(2);
		}
	}

	/// <summary>
	/// Analog output object type
	/// </summary>
	public class BO_AnalogOutput : BO_AnalogObjectType, IBACnetObject
	{
		//Relinquish default - value to set when relinquished
		public BACnetPropertyRelinquishDefault relinquishDefault = new BACnetPropertyRelinquishDefault();

		//Array of priorities
		public BACnetPropertyPriorityArray priorityArray = new BACnetPropertyPriorityArray();

		/// <summary>
		/// Analog output constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_AnalogOutput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
		{
			if (boi.objectType != BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT) throw new ProgrammingException("m1003 - Trying to make an Analog Output but Object Identifier is wrong: " + boi.ToString());

			EstablishPropertyWithUpdate(priorityArray);
			EstablishPropertyWithUpdate(relinquishDefault);
		}

		/// <summary>
		/// Validates the input string
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public override bool ValidateWriteData(string s)
		{
			try
			{
				//Trying to convert a test value
				BACnetDatatypeReal b = new BACnetDatatypeReal(s);
			}
			catch
			{
				//Did not work
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Binary output object type
	/// </summary>
	public class BO_BinaryOutput : BACnetObjectWithPresentValue, IBACnetObject
	{
		//Relinquish default - value to set when relinquished
		public BACnetPropertyRelinquishDefault relinquishDefault = new BACnetPropertyRelinquishDefault();

		//Array of priorities
		public BACnetPropertyPriorityArray priorityArray = new BACnetPropertyPriorityArray();

		/// <summary>
		/// Binary output constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_BinaryOutput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueBinary())
		{
			if (boi.objectType != BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT) throw new ProgrammingException("m1585 - Trying to make an Binary Output but Object Identifier is wrong: " + boi.ToString());
			EstablishPropertyWithUpdate(priorityArray);
			EstablishPropertyWithUpdate(relinquishDefault);
		}
	}

	/// <summary>
	/// Binary value object type
	/// </summary>
	public class BO_BinaryValue : BACnetObjectWithPresentValue
	{
		//Relinquish default - value to set when relinquished
		public BACnetPropertyRelinquishDefault relinquishDefault = new BACnetPropertyRelinquishDefault();

		//Array of priorities
		public BACnetPropertyPriorityArray priorityArray = new BACnetPropertyPriorityArray();

		/// <summary>
		/// Binary value constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_BinaryValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueBinary())
		{
			if (boi.objectType != BACnetEnums.OBJECT_TYPE.BINARY_VALUE) throw new ProgrammingException("m0344 - Trying to make an Binary Output but Object Identifier is wrong: " + boi.ToString());
			EstablishPropertyWithUpdate(priorityArray);
			EstablishPropertyWithUpdate(relinquishDefault);
		}
	}

	/// <summary>
	/// Device object type
	/// </summary>
	public class BO_DeviceObject : BACnetObject
	{
		/// <summary>
		/// List of known passwords
		/// </summary>
		[System.Obsolete("m1328 - this parameter does not really belong on the bacnet object for the device, but on the device object (one level down)")]
		private Dictionary<string, string> knownPasswords = new Dictionary<string, string>
		{
			{ "SmartCO2", "<PASSWORD_PLACEHOLDER_1>" },
			{ "ASIC", "<PASSWORD_PLACEHOLDER_2>" },
			{ "BIU-1000", "<PASSWORD_PLACEHOLDER_3>" },
		};

		/// <summary>
		/// Device object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		public BO_DeviceObject(BACnetDevice dev) : base(dev)
		{ }

		/// <summary>
		/// Device object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="instance">Instance number</param>
		public BO_DeviceObject(BACnetDevice dev, uint instance) : this(dev, new BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE.DEVICE, instance, false))
		{ }

		/// <summary>
		/// Device object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="oid">Object identifier (type and instance) - type must be device</param>
		public BO_DeviceObject(BACnetDevice dev, BACnetDatatypeObjectIdentifier oid) : base(dev, oid)
		{
			if (!parentDevice.remote)
			{
				BACnetPropertyProtocolServicesSupported pssDev = new BACnetPropertyProtocolServicesSupported();
				pssDev.SetService(BACnetEnums.SERVICES_SUPPORTED.I_AM, true);
				pssDev.SetService(BACnetEnums.SERVICES_SUPPORTED.I_HAVE, true);
				pssDev.SetService(BACnetEnums.SERVICES_SUPPORTED.READ_PROPERTY, true);
				EstablishPropertyWithUpdate(pssDev);
			}
		}

		/// <summary>
		/// Device object constructor
		/// </summary>
		/// <param name="dev">Link to the BACnet device</param>
		/// <param name="boi">Property object identifier, with type and instance</param>
		public BO_DeviceObject(BACnetDevice dev, BACnetPropertyObjectIdentifier boi) : this(dev, boi.objectID)
		{ }

		/// <summary>
		/// Link to the Property Object List
		/// </summary>
		public BACnetPropertyObjectList propertyObjectList
		{
			get { return (BACnetPropertyObjectList)FindProperty(typeof(BACnetPropertyObjectList)); }
			set { value = (BACnetPropertyObjectList)EstablishPropertyWithUpdate(value); }
		}

		/// <summary>
		/// Link to the Vendor ID
		/// </summary>
		public BACnetPropertyVendorIdentifier vendorID
		{
			get { return (BACnetPropertyVendorIdentifier)FindProperty(typeof(BACnetPropertyVendorIdentifier)); }
			set { value = (BACnetPropertyVendorIdentifier)EstablishPropertyWithUpdate(value); }
		}

		/// <summary>
		/// Link to the Application Software Version
		/// </summary>
		public BACnetPropertyApplicationSoftwareVersion version
		{
			get { return (BACnetPropertyApplicationSoftwareVersion)FindProperty(typeof(BACnetPropertyApplicationSoftwareVersion)); }
			set { value = (BACnetPropertyApplicationSoftwareVersion)EstablishPropertyWithUpdate(value); }
		}

		/// <summary>
		/// Link to the Firmware Version
		/// </summary>
		public BACnetPropertyFirmwareRevision firmwareRevision
		{
			get { return (BACnetPropertyFirmwareRevision)FindProperty(typeof(BACnetPropertyFirmwareRevision)); }
			set { value = (BACnetPropertyFirmwareRevision)EstablishPropertyWithUpdate(value); }
		}

		/// <summary>
		/// Link to the Model Name
		/// </summary>
		public BACnetPropertyModelName modelName
		{
			get { return (BACnetPropertyModelName)FindProperty(typeof(BACnetPropertyModelName)); }
			set { value = (BACnetPropertyModelName)EstablishPropertyWithUpdate(value); }
		}

		/// <summary>
		/// Password for the restart of the device (coldstart)
		/// </summary>
		[System.Obsolete("m1329 - this parameter does not really belong on the bacnet object for the device, but on the device object (one level down)")]
		public string passwordColdstart
		{
			get
			{
				if (parentDevice.deviceParameters == null)
				{
					if (knownPasswords.ContainsKey(modelName.ToString()))
					{
						return knownPasswords[modelName.ToString()];
					}
				}
				else if (parentDevice.deviceParameters.coldstartPassword != null)
				{
					return parentDevice.deviceParameters.coldstartPassword;
				}

				return null;
			}
		}

		/// <summary>
		/// Password for the restart of the device (warmstart)
		/// </summary>
		[System.Obsolete("m1330 - this parameter does not really belong on the bacnet object for the device, but on the device object (one level down)")]
		public string passwordWarmstart
		{
			get
			{
				if (parentDevice.deviceParameters == null)
				{
					if (knownPasswords.ContainsKey(modelName.ToString()))
					{
						return knownPasswords[modelName.ToString()];
					}
				}
				else if (parentDevice.deviceParameters.warmstartPassword != null)
				{
					return parentDevice.deviceParameters.warmstartPassword;
				}

				return null;
			}
		}

		/// <summary>
		/// Password for the communication control
		/// </summary>
		[System.Obsolete("m1331 - this parameter does not really belong on the bacnet object for the device, but on the device object (one level down)")]
		public string passwordCommControl
		{
			get
			{
				if (parentDevice.deviceParameters == null)
				{
					if (knownPasswords.ContainsKey(modelName.ToString()))
					{
						return knownPasswords[modelName.ToString()];
					}
				}
				else if (parentDevice.deviceParameters.commControlPassword != null)
				{
					return parentDevice.deviceParameters.commControlPassword;
				}

				return null;
			}
		}

		/// <summary>
		/// String value for the class
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return propObjectID?.ToString();
		}
	}

	/// <summary>
	/// Multistate type class
	/// </summary>
	public abstract class BO_MultistateType : BACnetObjectWithPresentValue, IBACnetObject
	{
		#region Number_Of_States
		private uint Number_Of_States
		{
			get
			{
				BACnetProperty nos = FindProperty(PROPERTY_ID.NUMBER_OF_STATES);
				if (nos == null)
				{
					Reporters.Reports.MessageTodo("m1980 - There must be a better way...");
					return 2; //default
				}
				else return nos.ToUInt();
			}
		}
		#endregion


		#region Levels (4 Levels: Min, LoMed, HiMed, and Max)
		/// <summary>
		/// Minimum value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetMinVal()
		{
			return new BACnetDatatypeUnsignedInt(1);
		}

		/// <summary>
		/// Low-Medium value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetLoMed()
		{
			return new BACnetDatatypeUnsignedInt((Number_Of_States+1)/2);
		}

		/// <summary>
		/// High-Medium value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetHiMed()
		{
			return new BACnetDatatypeUnsignedInt((Number_Of_States + 2) / 2);
		}

		/// <summary>
		/// Maximum value of the object present value
		/// </summary>
		/// <returns></returns>
		public override BACnetDatatype GetMaxVal()
		{
			return new BACnetDatatypeUnsignedInt(Number_Of_States);
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dev">BACnet device</param>
		/// <param name="boi">Object identifier (type and instance)</param>
		public BO_MultistateType(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi, new BACnetPropertyPresentValueUnsigned())
		{
		}
	}


	/// <summary>
	/// Multistate Output object type
	/// </summary>
	public class BO_MultiStateOutput : BO_MultistateType, IBACnetObject
	{
		public BO_MultiStateOutput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
		{
			if (boi.objectType != BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT) throw new ProgrammingException("m1586 - Trying to make an MSO but Object Identifier is wrong: " + boi.ToString());
		}
	}

	/// <summary>
	/// Multistate Value object type
	/// </summary>
	public class BO_MultiStateValue : BO_MultistateType, IBACnetObject
	{
		public BO_MultiStateValue(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
		{
			if (boi.objectType != BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE) throw new ProgrammingException("m1634 - Trying to make an MSV but Object Identifier is wrong: " + boi.ToString());
		}
	}

	/// <summary>
	/// Multistate Input object type
	/// </summary>
	public class BO_MultiStateInput : BO_MultistateType, IBACnetObject
	{
		public BO_MultiStateInput(BACnetDevice dev, BACnetDatatypeObjectIdentifier boi) : base(dev, boi)
		{
			if (boi.objectType != BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT) throw new ProgrammingException("m0827 - Trying to make an MSO but Object Identifier is wrong: " + boi.ToString());
		}
	}

	/// <summary>
	/// Exceptions that are thrown when feature is not yet implemented
	/// </summary>
	public class ExceptionTodo : System.Exception
	{
		public ExceptionTodo(string msg) : base("Not Implemented yet:" + msg)
		{

		}
	}

}
