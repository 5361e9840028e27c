/*
 * Packs and unpacks the 32-bit protocol object identifier: the top 10 bits hold the object type
 * and the low 22 bits hold the instance. The buffer, uint and enum constructors all go through
 * StoreLocal or store the fields directly, and ToUInt rebuilds the same 32 bits for the three
 * encoders. The static typeNames table is shared by ToString and the "Dev:2000" string
 * constructor, so it maps short names in both directions. MakeMeUnique and CloneDifferent both
 * produce a distinct identifier by adding one to the instance.
 */
using Reporters;
using System;
using System.Collections.Generic;
using BaseLibrary;
using System.Linq;

namespace BACnetLibrary
{
	public class BACnetDatatypeObjectIdentifier : BACnetDatatype
	{
		// Object ID consists of object type - 10 bits, and object_identifier - 22 bits
		public BACnetEnums.OBJECT_TYPE objectType;
		public uint objectInstance;

		public BACnetDatatypeObjectIdentifier()
		{

		}

		public BACnetDatatypeObjectIdentifier(BACnetDatatypeObjectIdentifier oldOid)
		{
			this.objectType = oldOid.objectType;
			this.objectInstance = oldOid.objectInstance;
		}

		public BACnetDatatypeObjectIdentifier(uint oid)
		{
			this.StoreLocal(oid);
		}

		/// <summary>
		/// Splits a raw identifier into its two fields. For example, 0x00800005 &gt;&gt; 22 gives
		/// type 2, and 0x00800005 &amp; 0x3FFFFF gives instance 5. Types that the enum does not
		/// define are still stored. Only those below 128 log a warning; 128 and above are accepted
		/// silently as user-defined.
		/// </summary>
		private void StoreLocal(uint oid)
		{
			uint lobjty = (oid >> 22) & 0x3ff;
			if (Enum.IsDefined(typeof(BACnetEnums.OBJECT_TYPE), (int)lobjty))
			{
				// ok, defined type
			}
			else if (lobjty < 128) // not deprecated
			{
				Reports.MessageLog("msxxxx - Using ASHRAE reserved Object Type: " + lobjty.ToString(), true, false); // Warning
			}
			else
			{
				// User-defined object types are allowed here
			}
			this.objectType = (BACnetEnums.OBJECT_TYPE)lobjty;
			this.objectInstance = oid & 0x3FFFFF;
		}

		private void DecodeGeneric(BuildBuffer bbuf, int tagOrContext)
		{
			var oid = bbuf.DecodeGenericUInt(true, tagOrContext);
			this.StoreLocal(oid);
		}

		/// <summary>
		/// Without a context number, this reads application tag 12, the same tag that
		/// EncodeApplicationTag writes as 0xC4.
		/// </summary>
		public BACnetDatatypeObjectIdentifier(BuildBuffer bbuf)
		{
			var oid = bbuf.DecodeGenericUInt(false, 12);
			this.StoreLocal(oid);
		}

		public BACnetDatatypeObjectIdentifier(BuildBuffer bbuf, int contextNo)
		{
			var oid = bbuf.DecodeGenericUInt(true, contextNo);
			this.StoreLocal(oid);
		}


		/// <summary>
		/// Instances above 0x3FFFFF do not fit in 22 bits. They throw unless allowIllegalID is set,
		/// in which case the value is stored as given.
		/// </summary>
		public BACnetDatatypeObjectIdentifier(BACnetEnums.OBJECT_TYPE objt, uint objinst, bool allowIllegalID = false)
		{
			if (objinst > BACnetEnums.BACNET_MAX_INSTANCE) if (!allowIllegalID)
					throw new ProgrammingException("m0022 - Illegal instance value");
			this.objectType = objt;
			this.objectInstance = objinst;
		}

		/// <summary>
		/// Looks up the prefix by value in typeNames, so "Dev:2000" yields DEVICE with instance
		/// 2000. A missing colon, an unknown prefix or a non-numeric instance each throw with a
		/// different code.
		/// </summary>
		public BACnetDatatypeObjectIdentifier(string objectIDstring)
		// Format: "Dev:2000"
		{
			string[] splits = objectIDstring.Split(':');
			if (splits.Length != 2) throw new Exception("m0021 - " + objectIDstring); // missing ":" in ID

			var type = typeNames.FirstOrDefault(t => t.Value.Equals(splits[0]));
			if (type.Value == null) throw new Exception("m0023 - " + objectIDstring); // unknown object id
			uint inst;
			if (uint.TryParse(splits[1], out inst))
			{
				this.objectInstance = inst;
				this.objectType = type.Key;
			}
			else
				throw new Exception("m0026 - " + objectIDstring); // unknown object inst
		}

		/// <summary>
		/// Unlike the constructors, this rejects object types that the enum does not define. When
		/// optional is true and the next tag is not this context, it returns null without consuming
		/// anything.
		/// </summary>
		public static BACnetDatatypeObjectIdentifier Factory(BuildBuffer bbuf, int contextNo, bool optional = false)
		{
			if (optional)
				if (!bbuf.CheckContext(contextNo))
					return null;

			int pushptr = bbuf.ptr;
			int oid = bbuf.DecodeGenericInt(true, contextNo);
			int type = (oid >> 22) & 0x3ff;
			if (Enum.IsDefined(typeof(BACnetEnums.OBJECT_TYPE), type))
			{
				return new BACnetDatatypeObjectIdentifier((BACnetEnums.OBJECT_TYPE)type, (uint)oid & 0x3fffff,false);
			}
			// illegal type
			bbuf.ptr = pushptr; // restore, for easier logging
			throw new ProtocolException(string.Format("m0528 - Illegal Object Type [{0}]", type), bbuf, ProtocolException.ExceptionType.ApduAbort);
		}


		public override void EncodeConstructedData(BuildBuffer bbuf)
		{
			// 0xC4 is a tag header with application tag number 12 and length 4, followed by the
			// four bytes of ToUInt, most significant first.
			bbuf.AddByte(0xC4); // for constructed, contextno must not be used
			var oidi = this.ToUInt();
			bbuf.AddByte((oidi >> 24) & 0xff);
			bbuf.AddByte((oidi >> 16) & 0xff);
			bbuf.AddByte((oidi >> 8) & 0xff);
			bbuf.AddByte(oidi & 0xff);
		}

		public override void EncodeContextTag(BuildBuffer bbuf, int context)
		{
			// The header holds the context number in the high nibble, the context-class bit 0x8
			// and length 4. For example, context 1 gives 0x1C.
			bbuf.AddByte((context << 4) | 0x8 | 4);
			var oidi = this.ToUInt();
			bbuf.AddByte((oidi >> 24) & 0xff);
			bbuf.AddByte((oidi >> 16) & 0xff);
			bbuf.AddByte((oidi >> 8) & 0xff);
			bbuf.AddByte(oidi & 0xff);
		}

		public override void EncodeApplicationTag(BuildBuffer bbuf) // not for constructed!
		{
			bbuf.AddByte(0xC4); // application Tag
			var oidi = this.ToUInt();
			bbuf.AddByte((oidi >> 24) & 0xff);
			bbuf.AddByte((oidi >> 16) & 0xff);
			bbuf.AddByte((oidi >> 8) & 0xff);
			bbuf.AddByte(oidi & 0xff);
		}

		public override void Increment(int val)
		{
		}

		public override void MakeMeUnique()
		{
			this.objectInstance = this.objectInstance + 1;
		}

		public override BACnetDatatype Clone()
		{
			return new BACnetDatatypeObjectIdentifier(this);
		}
		public override BACnetDatatype CloneDifferent()
		{
			return new BACnetDatatypeObjectIdentifier(this.objectType, this.objectInstance + 1, false);
		}

		public override bool Equals(object obj)
		{
			var oid = obj as BACnetDatatypeObjectIdentifier;
			if (oid == null) return false;
			return this.LocalEquals(oid);
		}

		public bool LocalEquals(BACnetDatatype dataType)
		{
			var oid = dataType as BACnetDatatypeObjectIdentifier;
			if (oid == null) return false;
			if (oid.objectInstance != this.objectInstance) return false;
			if (oid.objectType != this.objectType) return false;
			return true;
		}

		public bool Equals(BACnetPropertyObjectIdentifier oid)
		{
			return oid.Equals(this);
		}

		public override int GetHashCode()
		{
			// Equal identifiers always have equal type and instance, so they get equal hashes, as
			// Equals requires.
			return (int)this.objectType + (int)this.objectInstance;
		}

		/// <summary>
		/// The output is the short name from typeNames or a fallback prefix, then the instance
		/// padded to seven digits. For example, ANALOG_INPUT 5 gives "AI:0000005". Unlisted types
		/// below 128 print "ASHRAE Reserved:", and others print "Usr:".
		/// </summary>
		public override string ToString()
		{
			var rvstr = "Usr:";
			if (typeNames.ContainsKey(this.objectType))
				rvstr = typeNames[this.objectType] + ":";
			else if ((int)this.objectType < 128)
				rvstr = "ASHRAE Reserved:";
			rvstr += string.Format(this.objectInstance.ToString("D7"));
			return rvstr;
		}


		/// <summary>
		/// Builds "(description,instance)" from the enum description, with spaces replaced by
		/// hyphens and the text lowercased.
		/// </summary>
		public override string EPICSstring()
		{
			string atmp = "(";
			string btmp = BACnetEnums.EnumToDescription(this.objectType);
			btmp = btmp.Replace(' ', '-');
			btmp = btmp.ToLower();
			atmp = atmp + btmp + ",";
			atmp = atmp + this.objectInstance.ToString();
			atmp += ")";
			return atmp;
		}

		public override uint ToUInt()
		{
			// This is the inverse of StoreLocal. Shifting the type left by 22 and OR-ing in the
			// instance gives back the original 32 bits, provided the instance fits in 22 bits.
			return ((UInt32)this.objectType << 22) | this.objectInstance;
		}

		/// <summary>
		/// Orders by instance number only, so two identifiers of different types can compare as
		/// equal. A non-identifier argument fails the cast.
		/// </summary>
		public override int CompareTo(BACnetDatatype other)
		{
			return this.objectInstance.CompareTo(((BACnetDatatypeObjectIdentifier)other).objectInstance);
		}

		public override void SetDefaultValue()
		{
			// we could set a neutral oid, instance 1, type analog*
			this.objectInstance = 1;
			this.objectType = BACnetEnums.OBJECT_TYPE.ANALOG_INPUT;
		}


		/// <summary>
		/// Short names used for both printing and parsing. A type missing from this table can be
		/// printed but not parsed from a string.
		/// </summary>
		static Dictionary<BACnetEnums.OBJECT_TYPE, string> typeNames = new Dictionary<BACnetEnums.OBJECT_TYPE, string>
		{
			{ BACnetEnums.OBJECT_TYPE.DEVICE,   "Dev" },
			{ BACnetEnums.OBJECT_TYPE.ANALOG_OUTPUT,    "AO"},
			{ BACnetEnums.OBJECT_TYPE.ANALOG_VALUE, "AV" },
			{ BACnetEnums.OBJECT_TYPE.ANALOG_INPUT, "AI" },
			{ BACnetEnums.OBJECT_TYPE.BINARY_OUTPUT, "BO" },
			{ BACnetEnums.OBJECT_TYPE.BINARY_VALUE, "BV" },
			{ BACnetEnums.OBJECT_TYPE.BINARY_INPUT, "BI" },
			{ BACnetEnums.OBJECT_TYPE.CHARACTERSTRING_VALUE, "CSV" },
			{ BACnetEnums.OBJECT_TYPE.MULTI_STATE_INPUT, "MSI" },
			{ BACnetEnums.OBJECT_TYPE.MULTI_STATE_OUTPUT, "MSO" },
			{ BACnetEnums.OBJECT_TYPE.MULTI_STATE_VALUE, "MSV" },
			{ BACnetEnums.OBJECT_TYPE.CALENDAR, "CAL" },
			{ BACnetEnums.OBJECT_TYPE.COMMAND, "CMD" },
			{ BACnetEnums.OBJECT_TYPE.EVENT_ENROLLMENT, "EENR" },
			{ BACnetEnums.OBJECT_TYPE.FILE, "File" },
			{ BACnetEnums.OBJECT_TYPE.GROUP, "GRP" },
			{ BACnetEnums.OBJECT_TYPE.LOAD_CONTROL, "LCTR" },
			{ BACnetEnums.OBJECT_TYPE.LOOP, "LOOP" },
			{ BACnetEnums.OBJECT_TYPE.NOTIFICATION_CLASS, "NC" },
			{ BACnetEnums.OBJECT_TYPE.NETWORK_PORT, "NP" },
			{ BACnetEnums.OBJECT_TYPE.PROGRAM, "PROG" },
			{ BACnetEnums.OBJECT_TYPE.SCHEDULE, "SCH" },
			{ BACnetEnums.OBJECT_TYPE.AVERAGING, "AVG" },
			{ BACnetEnums.OBJECT_TYPE.TRENDLOG, "TLOG" },
			{ BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_POINT, "LSP" },
			{ BACnetEnums.OBJECT_TYPE.LIFE_SAFETY_ZONE, "LSZ" },
			{ BACnetEnums.OBJECT_TYPE.ACCUMULATOR, "ACC" },
			{ BACnetEnums.OBJECT_TYPE.PULSE_CONVERTER, "PC" },
			{ BACnetEnums.OBJECT_TYPE.EVENT_LOG, "ELOG" },
			{ BACnetEnums.OBJECT_TYPE.GLOBAL_GROUP,    "GG" },
			{ BACnetEnums.OBJECT_TYPE.TREND_LOG_MULTIPLE, "TLM" },
			{ BACnetEnums.OBJECT_TYPE.STRUCTURED_VIEW,"SV" },
			{ BACnetEnums.OBJECT_TYPE.ACCESS_DOOR,  "AD" },
			{ BACnetEnums.OBJECT_TYPE.TIMER, "TMR" },
			{ BACnetEnums.OBJECT_TYPE.ACCESS_CREDENTIAL, "AC" },
			{ BACnetEnums.OBJECT_TYPE.ACCESS_POINT, "AP" },
			{ BACnetEnums.OBJECT_TYPE.ACCESS_RIGHTS, "AR" },
			{ BACnetEnums.OBJECT_TYPE.ACCESS_USER, "AU" },
			{ BACnetEnums.OBJECT_TYPE.ACCESS_ZONE, "AZ" },
			{ BACnetEnums.OBJECT_TYPE.CREDENTIAL_DATA_INPUT, "CDI" },
			{ BACnetEnums.OBJECT_TYPE.NETWORK_SECURITY, "NS" },
			{ BACnetEnums.OBJECT_TYPE.BITSTRING_VALUE, "BSV" },
			{ BACnetEnums.OBJECT_TYPE.DATE_PATTERN_VALUE, "DPV" },
			{ BACnetEnums.OBJECT_TYPE.DATE_VALUE, "DV" },
			{ BACnetEnums.OBJECT_TYPE.DATETIME_PATTERN_VALUE, "DTPV" },
			{ BACnetEnums.OBJECT_TYPE.DATETIME_VALUE, "DTV" },
			{ BACnetEnums.OBJECT_TYPE.INTEGER_VALUE, "IV" },
			{ BACnetEnums.OBJECT_TYPE.LARGE_ANALOG_VALUE, "LAV" },
			{ BACnetEnums.OBJECT_TYPE.OCTETSTRING_VALUE, "OS" },
			{ BACnetEnums.OBJECT_TYPE.POSITIVE_INTEGER_VALUE, "PIV" },
			{ BACnetEnums.OBJECT_TYPE.TIME_PATTERN_VALUE, "TPV" },
			{ BACnetEnums.OBJECT_TYPE.TIME_VALUE, "TV" },
			{ BACnetEnums.OBJECT_TYPE.NOTIFICATION_FORWARDER, "AF" },
			{ BACnetEnums.OBJECT_TYPE.ALERT_ENROLLMENT, "AE" },
			{ BACnetEnums.OBJECT_TYPE.CHANNEL, "CHAN" },
			{ BACnetEnums.OBJECT_TYPE.LIGHTING_OUTPUT, "LO" },
		};
	}
}
