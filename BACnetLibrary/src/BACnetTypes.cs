/*
 * Defines BACnet value types: character strings with their encodings, COV subscription records,
 * binary present values, booleans, doubles, and a wrapper around any datatype. Each type reads
 * itself from a BuildBuffer, in a constructor or in Decode, and writes itself back through
 * EncodeConstructedData or EncodeContextTag. The field order of the decode and encode paths
 * therefore has to match. Overrides such as MakeMeUnique, CloneDifferent, Increment, Invert and
 * GetMinVal through GetMaxVal produce changed or boundary values of the same type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BaseLibrary;

namespace BACnetLibrary
{
	public class BACnetDatatypeArrayCharacterString: BACnetDatatypeArray
	{
		public override void SetDefaultValue ()
		{
			this.values = new BACnetDatatypeCharacterString[0];
		}

	}

	/// <summary>
	/// Keeps text as raw bytes plus the encoding byte from the wire. Length and equality work on
	/// these bytes. Only UTF8 can be built from a .NET string, while ToString can also read UCS2.
	/// </summary>
	public class BACnetDatatypeCharacterString : BACnetPrimitiveDatatype
	{
		public enum BACnetEncoding
		{
			UTF8 = 0,
			s1 = 1,
			s2 = 2,
			s3 = 3,
			UCS2 = 4,
			ISO8859 = 5
		}

		public BACnetEncoding encoding;
		public byte[] bytes;

		/// <summary>
		/// Counts encoded bytes, not characters: "é" in UTF8 gives 2.
		/// </summary>
		public int Length {
			get {
				return bytes.Length;
			}
		}

		public BACnetDatatypeCharacterString ()
		{
		}

		/// <summary>
		/// encoding is not set here, so it keeps the enum default, UTF8.
		/// </summary>
		public BACnetDatatypeCharacterString (byte[] nbytes)
		{
			this.bytes = nbytes;
		}

		/// <summary>
		/// Only UTF8 is converted; every other encoding throws ProgrammingException.
		/// </summary>
		public BACnetDatatypeCharacterString (BACnetEncoding encoding, string name)
		{
			this.encoding = encoding;
			switch (encoding) {
			case BACnetEncoding.UTF8:
				this.bytes = Encoding.UTF8.GetBytes (name);
				break;
			default:
				throw new ProgrammingException("m1082 - Implment this text encoding: " + encoding.ToString ());

			}
		}

		/// <summary>
		/// For use when the tag has already been read and the payload length is known, so no tag
		/// byte is consumed here.
		/// </summary>
		public static BACnetDatatypeCharacterString FactoryPayload (BuildBuffer bbuf, int length)
		{
			BACnetDatatypeCharacterString rv = new BACnetDatatypeCharacterString ();
			rv.DecodePayload (bbuf, length);
			return rv;
		}

		/// <summary>
		/// len counts the encoding byte plus the character bytes, so zero is rejected and one
		/// yields an empty string.
		/// </summary>
		private void DecodePayload (BuildBuffer bbuf, int len)
		{
			if (len == 0) // Encoding Type is From 2003 Protocol Rev 5. BTL says from rev 4 so we may have to change this back
				throw new BaseLibrary.ProtocolException ("m2627 - Illegal string length (should contain byte for Encoding at least", (BaseLibrary.BuildBufferBase)bbuf, BaseLibrary.ProtocolException.ExceptionType.Panic);
			this.encoding = (BACnetEncoding)bbuf.GetByte ();
			int xdlen = len - 1;
			if (xdlen == 0)
				this.bytes = new byte[0];
			else {
				try {
					// After the encoding byte, ptr points at the first character, so ptr + len - 2
					// is the last payload byte. A trailing zero in UTF8 is dropped from bytes, but
					// ptr still moves past it. For example, len 4 with 'a','b',0 gives bytes "ab"
					// and ptr advances 3.
					if (this.encoding == BACnetEncoding.UTF8 && bbuf.buildbuf [bbuf.ptr + len - 2] == 0) {
						Reporters.Reports.MessageTodo ("m2636 - One day we should report this in BTC", Reporters.ReleaseTarget.PUBLIC);
						if (xdlen > 0)
							xdlen -= 1;
					}

					bytes = new byte[xdlen];
					Array.Copy (bbuf.buildbuf, bbuf.ptr, bytes, 0, xdlen);
					bbuf.ptr += (len - 1);
				}
				catch {
					Reporters.Reports.MessagePanic ("m2637 - d: " + len.ToString () + " : " + bbuf);
					throw new BaseLibrary.ProtocolException ("m1592 - Protocol Error in BACnet String Primitive Datatype", (BaseLibrary.BuildBufferBase)bbuf, BaseLibrary.ProtocolException.ExceptionType.Panic);
				}

			}

		}

		private void ConstructorHelper (BuildBuffer bbuf)
		{
			if (bbuf.isApplication) {
				// When the buffer is in application mode, the tag must be CHARACTER_STRING.
				if (bbuf.applicationTag != MessageTypeApp.APPLICATION_TAG.CHARACTER_STRING)
					throw new BaseLibrary.ProtocolException ("m1487 - Not a string", (BaseLibrary.BuildBufferBase)bbuf, BaseLibrary.ProtocolException.ExceptionType.Panic);
			}

			// The low three bits hold the length. A value of 5 means the length is in the next
			// byte, and 254 there means a two-byte length follows. For example, low bits 5
			// followed by 20 give length 20.
			int len = bbuf.GetByte () & 0x07;
			if (len == 5) {
				len = bbuf.GetByte ();
				if (len == 254)
					len = bbuf.ExtractUInt16 ();
			}

			DecodePayload (bbuf, len);
		}

		public BACnetDatatypeCharacterString (BuildBuffer bbuf)
		{
			ConstructorHelper (bbuf);
		}

		public BACnetDatatypeCharacterString (BuildBuffer bbuf, int contextTag)
		{
			// The high nibble of CheckByte must equal contextTag before ConstructorHelper reads
			// the tag byte.
			if (bbuf.CheckByte >> 4 != contextTag)
				throw new BaseLibrary.ProtocolException ("m0221 - Context not present", BaseLibrary.ProtocolException.ExceptionType.Panic);

			ConstructorHelper (bbuf);
		}

		public static BACnetDatatypeCharacterString FactoryOptional (BuildBuffer bbuf, int context)
		{
			// Returns null when the given context tag is not next, so callers can treat the field
			// as absent.
			if (!bbuf.CheckContext (context))
				return null;
			return new BACnetDatatypeCharacterString (bbuf, context);
		}

		public BACnetDatatypeCharacterString (string s)
		{
			encoding = BACnetEncoding.UTF8;
			bytes = System.Text.Encoding.UTF8.GetBytes(s);
		}

		public override BACnetDatatype Clone ()
		{
			// ToArray gives the clone its own byte array, so changing one leaves the other alone.
			BACnetDatatypeCharacterString rv = new BACnetDatatypeCharacterString (this.bytes.ToArray ());
			rv.encoding = this.encoding;
			return rv;
		}

		public override BACnetDatatype CloneDifferent ()
		{
			// The result differs in its first byte, and an empty string becomes a one-byte string.
			// The new instance has the default UTF8 encoding, not this one's.
			byte[] copyOfBytes = this.bytes.ToArray ();
			if (copyOfBytes.Length >0)
				copyOfBytes [0]++;
			else
				copyOfBytes = new byte[]{ 7 };  // Dumb test data
			return new BACnetDatatypeCharacterString (copyOfBytes);
		}

		/// <summary>
		/// Big-endian UTF-16 gives two bytes per character, so "A" becomes "0041".
		/// </summary>
		public static string UnicodeStr2HexStr(string strMessage)
		{
			byte[] data = Encoding.BigEndianUnicode.GetBytes (strMessage);
			string strHex = BitConverter.ToString(data);
			// So, BigEndianUni.. maps the bytes to 2 bytes unicode values, but puts
			// hyphens between them..
			strHex = strHex.Replace ("-", ""); // Get rid of those hyphens!
			return strHex;
		}

		/// <summary>
		/// Inverse of UnicodeStr2HexStr: "0041" gives back "A".
		/// </summary>
		public static string HexStr2UnicodeStr(string strHex)
		{
			// First convert hex string to hex byte array
			byte[] byteArray = HexStr2HexBytes (strHex);
			// Then convert hex bytes to unicode string
			return HexBytes2UnicodeStr (byteArray);
		}

		public static string HexBytes2UnicodeStr(byte[] ba)
		{
			return Encoding.BigEndianUnicode.GetString(ba, 0, ba.Length);
		}

		public static byte[] HexStr2HexBytes(string strHex)
		{
			strHex = strHex.Replace (" ", "");
			// Two hex digits make one byte, so with an odd digit count the last digit is ignored.
			// Spaces are removed first, so "00 41" acts like "0041".
			int numBytes = strHex.Length / 2;
			byte[] byteArray = new byte[numBytes];
			using (System.IO.StringReader sr = new System.IO.StringReader(strHex))
			{
				for (int i = 0; i < numBytes; i++)
					byteArray[i] = Convert.ToByte(new string(new char[2] { (char)sr.Read(), (char)sr.Read() }), 16);
			}
			return byteArray;
		}

		public override string ToString ()
		{
			try {
				// UCS2 bytes are read as big-endian UTF-16. Other encodings are reported, and a
				// fixed marker string is returned instead of text.
				switch (encoding)
				{
					case BACnetEncoding.UTF8:
						return System.Text.Encoding.UTF8.GetString (this.bytes);
					case BACnetEncoding.UCS2:
						try
						{
							return HexBytes2UnicodeStr(this.bytes);
						}
						catch (Exception ex)
						{

							Reporters.Reports.MessagePanic("m1215", ex);
							return "m2222";
						}

					default:
						Reporters.Reports.MessageTodo("m1277 - Implement Encoding: " + encoding.ToString());
						Reporters.Reports.MessagePanic ("m1502 - Implement Encoding2: " + this.encoding.ToString ());
						return "m2401";
				}
			}
			catch (Exception) {
				throw;
			}

		}

		public override string ToBACnetTypeString ()
		{
			return "CharacterString";
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			bbuf.EncodeApplicationTagString (this);
		}

		public override void EncodeContextTag (BuildBuffer bbuf, int contextNo)
		{
			bbuf.EncodeContextTag (contextNo, this);
		}

		public override bool Equals (object obj)
		{
			// A .NET string is compared by encoding it with this value's encoding, which works for
			// UTF8 alone. Another character string is compared byte for byte, with both encodings
			// ignored. Any other type throws ExceptionTodo.
			if (obj is string) {
				byte[] ys;
				switch (this.encoding) {
				case BACnetEncoding.UTF8:
					ys = Encoding.UTF8.GetBytes (obj as string);
					break;
				default:
					throw new ProgrammingException ("m2668 - Implement this text encoding: " + encoding.ToString ());

				}
				return StructuralComparisons.StructuralEqualityComparer.Equals (this.bytes, ys);
			} else if (obj is BACnetDatatypeCharacterString) {
				byte[] xs = (obj as BACnetDatatypeCharacterString).bytes;
				byte[] ys = this.bytes;
				return StructuralComparisons.StructuralEqualityComparer.Equals (xs, ys);
			} else
				throw new ExceptionTodo ("m1012 - Still have to implement this");
		}

		public override void Increment (int val)
		{

		}

		public override BACnetDatatype StringToDatatype (string strval)
		{
			return new BACnetDatatypeCharacterString (BACnetEncoding.UTF8, strval);

		}

		public override void MakeMeUnique ()
		{
			
			// An empty string first becomes one byte, then the first byte is incremented. A first
			// byte of 255 wraps to 0 in an unchecked context.
			if (this.bytes.Length == 0) {
				this.bytes = new byte[]{ 101 };
			}
			this.bytes [0]++;
		}

		public override int ToInt (int? index = null)
		{
			return 9993;
		}

		public override BACnetDatatype GetMinVal ()
		{
			return new BACnetDatatypeCharacterString ("");
		}

		public override BACnetDatatype GetLoMed ()
		{
			return new BACnetDatatypeCharacterString ("TEST STRING");
		}

		public override BACnetDatatype GetHiMed ()
		{
			return null;
		}

		public override BACnetDatatype GetMaxVal ()
		{
			return new BACnetDatatypeCharacterString ("LONG TEST STRING (64 characters long)  *************************");
		}

		public override void SetDefaultValue ()
		{
			this.encoding = BACnetEncoding.UTF8;
			// The switch always takes the UTF8 branch, because encoding was set on the line
			// before.
			switch (encoding) {
			case BACnetEncoding.UTF8:
				this.bytes = Encoding.UTF8.GetBytes ("DummyData");
				break;
			default:
				throw new ProgrammingException ("m1402 - Implement this text encoding: " + encoding.ToString ());

			}
		}
	}

	/// <summary>
	/// One COV subscription: the recipient's network number and MAC address, process ID, monitored
	/// object and property, confirmed flag, remaining time and optional increment. The BuildBuffer
	/// constructor and EncodeConstructedData read and write the same nested context layout, so
	/// changing one means changing the other to match.
	/// </summary>
	public class BACnetDatastructureCOVsubscription : BACnetDatatype
	{
		public ushort networkNumber;
		public BACnetMACaddress macAddr;
		public uint processID;
		public BACnetDatatypeObjectIdentifier objID;
		public BACnetDatatypePropertyID pid;
		public bool issueconfirmed;
		public int timeremaining;
		public float? increment;

		/// <summary>
		/// Every field except increment gets a fixed value, and only processID comes from the
		/// caller.
		/// </summary>
		public BACnetDatastructureCOVsubscription (uint processID)
		{
			this.networkNumber = 11;
			this.macAddr = new BACnetMACAddressMSTP (3);
			this.processID = processID;
			this.objID = new BACnetDatatypeObjectIdentifier ();
			this.pid = new BACnetDatatypePropertyID ();
			this.issueconfirmed = true;
			this.timeremaining = 1;
		}

		public BACnetDatastructureCOVsubscription(BuildBuffer bbuf)
		{
			//  typedef struct BACnetRecipient.
			//  typedef struct BACnetCOVSubscription
			bbuf.AssertConstructedContextOpeningTag(0);  // BACnetCOVSubscription

			bbuf.AssertConstructedContextOpeningTag(0);  // [0] BACnetRecipientProcess {
			bbuf.AssertConstructedContextOpeningTag(1);   // [0] BACnetAddress   		
			this.networkNumber = (ushort)bbuf.DecodeApplicationTagUInt(); // [0] network Number
			byte[] MACbytes = bbuf.DecodeApplicationTagOctetString();
			// This could be 2 Byte 6 byte or starnge.  Make a MAC address from any of these
			this.macAddr = BACnetMACaddress.FactoryGeneric(MACbytes);
			bbuf.AssertConstructedContextClosingTag(1);  // ]
			bbuf.AssertConstructedContextClosingTag(0);  // ]

			// The process ID comes after the recipient block closes but is still inside the outer
			// context 0.
			this.processID = bbuf.DecodeContextTagUInt(1); //  [1] processIdentifier

			bbuf.AssertConstructedContextClosingTag(0);  // ]

			bbuf.AssertConstructedContextOpeningTag(1);  //[1] monitoredObjectIdentifier {
			this.objID = new BACnetDatatypeObjectIdentifier(bbuf, 0);  // [0] deviceOjbectID 
			this.pid = new BACnetDatatypePropertyID(bbuf, 1);    // [1] propertyIdentifier
			bbuf.AssertConstructedContextClosingTag(1);  // }

			this.issueconfirmed = bbuf.DecodeContextTagBool(2);  // [2] BOOLEAN
			// Remaining time is decoded as a signed value into an int and written back through the
			// int overload.
			this.timeremaining = bbuf.DecodeContextTagSignedInt(3);  // [3] Unsigned  

			// Without context 4, increment stays null and is neither printed nor encoded.
			if (bbuf.CheckContext(4)) {  // [4] REAL
				this.increment = bbuf.DecodeContextTagFloat(4);
			}
		}

		public override string ToString ()
		{
			string rv = string.Format ("NN:{0}, MAC:{1}, {2}, {3}, {4}, {5:6}, {6}", networkNumber.ToString(),
				macAddr.ToString(), processID.ToString(), this.issueconfirmed, this.timeremaining, this.objID, this.pid);
			if (this.increment != null)
				rv += ", " + increment.Value.ToString ("0.00");
			return rv;
		}

		public override void MakeMeUnique (IEnumerable<BACnetDatatype> listOfOthers)
		{
			uint max = 0;
			// Each item must be a BACnetDatastructureCOVsubscription, or the cast throws. An empty
			// list gives process ID 1, and others with 4 and 9 give 10.
			foreach (BACnetDatastructureCOVsubscription item in listOfOthers) {
				if (item.processID > max)
					max = item.processID;
			}
			this.processID = max + 1;
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			bbuf.EncodeContextOpeningTag (0);
			bbuf.EncodeContextOpeningTag (0);
			// Network number and MAC are wrapped in a BACnetAddress so they encode as the context
			// 1 block that the decoder expects.
			new BACnetAddress (this.networkNumber, this.macAddr).EncodeContextTag (bbuf, 1);
			bbuf.EncodeContextClosingTag (0);
			bbuf.EncodeContextTag (1, this.processID);
			bbuf.EncodeContextClosingTag (0);
			bbuf.EncodeContextOpeningTag (1);
			this.objID.EncodeContextTag (bbuf, 0);
			this.pid.EncodeContextTag (bbuf, 1);
			bbuf.EncodeContextClosingTag (1);
			bbuf.EncodeContextTag (2, this.issueconfirmed);
			bbuf.EncodeContextTag (3, this.timeremaining);
			if (this.increment != null)
				bbuf.EncodeContextTag (4, this.increment.Value);
		}

		public override bool Equals (object obj)
		{
			BACnetDatastructureCOVsubscription rhs = obj as BACnetDatastructureCOVsubscription;
			if (rhs == null)
				return false;
			// This is a nullable comparison: two null increments are equal, a null and a value are
			// not.
			if (this.increment != rhs.increment)
				return false;
			if (this.networkNumber != rhs.networkNumber)
				return false;

			if (this.processID != rhs.processID)
				return false;
			if (this.issueconfirmed != rhs.issueconfirmed)
				return false;
			if (this.timeremaining != rhs.timeremaining)
				return false;
			Reporters.Reports.MessageTodo ("m1521 - compare the ones below too", Reporters.ReleaseTarget.PUBLIC);
			return true;
		}
	}

	/// <summary>
	/// Two-state enumerated value: a stored 0 prints as Inactive and any other value as Active. The
	/// decoding constructor accepts only 0 or 1, and MakeMeUnique and Invert flip between 0 and 1.
	/// </summary>
	public class BACnetDatatypeBinaryPV : BACnetDatatypeEnumerated
	{
		public BACnetDatatypeBinaryPV()
		{
		}

		public BACnetDatatypeBinaryPV(BACnetDatatypeBinaryPV orig) : base(orig)
		{

		}

		public BACnetDatatypeBinaryPV(int i) : base(i)
		{
		}

		public BACnetDatatypeBinaryPV(bool flag) : base((flag ? 1:0))
		{
		}

		public BACnetDatatypeBinaryPV(float f) : base(f)
		{
		}

		public BACnetDatatypeBinaryPV(BACnetDatatype.Condition cond)
		{
			switch (cond) {
				case Condition.ConditionA:
					this.value = 0;
					break;
				case Condition.ConditionB:
					this.value = 1;
					break;
				default:
					throw new ProgrammingException ("m2716 - Illegal Condition");
			}
		}

		public BACnetDatatypeBinaryPV(BuildBuffer bbuf)
		{
			// The whole application datatype is decoded first, so a wrong type can be reported by
			// its BACnet type name.
			var datatype = bbuf.DecodeApplicationDatatype ();
			if (!(datatype is BACnetDatatypeEnumerated)) {
				throw new ProtocolException (string.Format ("m2717 - Expecting Enum Datatype, but received {0}", datatype.ToBACnetTypeString ()), ProtocolException.ExceptionType.Panic);
			}
			uint i = (datatype as BACnetDatatypeEnumerated).ToUInt ();
			// Values 0 and 1 are kept; 2 or more throws ProtocolException.
			if (i < 2) {
				this.value = (datatype as BACnetDatatypeEnumerated).ToUInt ();
			} else {
				throw new ProtocolException ("m1209 - BACnetDataTypeBinaryPV out of valid range [0,1], received " + i.ToString (), ProtocolException.ExceptionType.Panic);
			}
		}

		public override void MakeMeUnique ()
		{
			this.value = (this.value == 0 ? (uint)1 : (uint)0);
		}

		public override void Increment (int val)
		{
			value = (uint)(val > 0 ? 0 : 1);
		}

		public override void Invert ()
		{
			this.value = (this.value == 0 ? (uint)1 : (uint)0);
		}

		public override string ToString ()
		{
			// Don't change these strings, they are matched in the GUI. Make a new subclass if required.
			if (this.value == 0)
				return "Inactive";
			else
				return "Active";
		}

		public override string EPICSstring ()
		{
			return this.ToString ().ToLower ();
		}

		public override BACnetDatatype Clone ()
		{
			// The clone goes through the float constructor of the base enumerated type.
			return new BACnetDatatypeBinaryPV ((float)this.value);
		}

		public override BACnetDatatype GetMinVal ()
		{
			return new BACnetDatatypeBinaryPV (false);
		}

		public override BACnetDatatype GetLoMed ()
		{
			return new BACnetDatatypeBinaryPV (false);
		}

		public override BACnetDatatype GetHiMed ()
		{
			return new BACnetDatatypeBinaryPV (true);
		}

		public override BACnetDatatype GetMaxVal ()
		{
			return new BACnetDatatypeBinaryPV (true);
		}

		public override BACnetDatatype Decode (BuildBuffer bbuf)
		{
			// Reads an application-tagged enumeration into this instance and returns the same
			// object.
			this.value = bbuf.DecodeApplicationTagEnum ();
			return this;
		}
	}

	/// <summary>
	/// Handles states like BACnetDatatypeBinaryPV, but ToString prints the stored number and the
	/// decoding constructor does not limit the enumerated value.
	/// </summary>
	public class BACnetDatatypeBinaryLightingPV : BACnetDatatypeEnumerated
	{
		public BACnetDatatypeBinaryLightingPV()
		{
		}

		public BACnetDatatypeBinaryLightingPV(BACnetDatatypeBinaryPV orig) : base(orig)
		{

		}

		public BACnetDatatypeBinaryLightingPV(int i) : base(i)
		{
		}

		public BACnetDatatypeBinaryLightingPV(bool flag) : base((flag ? 1:0))
		{
		}

		public BACnetDatatypeBinaryLightingPV(float f) : base(f)
		{
		}

		public BACnetDatatypeBinaryLightingPV(BACnetDatatype.Condition cond)
		{
			switch (cond) {
				case Condition.ConditionA:
					this.value = 0;
					break;
				case Condition.ConditionB:
					this.value = 1;
					break;
				default:
					throw new ProgrammingException ("m1486 - Illegal Condition");
			}
		}

		public BACnetDatatypeBinaryLightingPV(BuildBuffer bbuf)
		{
			var datatype = bbuf.DecodeApplicationDatatype ();
			if (!(datatype is BACnetDatatypeEnumerated)) {
				throw new ProtocolException (string.Format ("m2196 - Expecting Enum Datatype, but received {0}", datatype.ToBACnetTypeString ()), ProtocolException.ExceptionType.Panic);
			}
			Reporters.Reports.MessageTodo ("m2158 - range check for legal values", Reporters.ReleaseTarget.PUBLIC);
			this.value = datatype.ToUInt ();
		}

		public override void MakeMeUnique ()
		{
			this.value = (this.value == 0 ? (uint)1 : (uint)0);
		}

		public override void Increment (int val)
		{
			value = (uint)(val > 0 ? 0 : 1);
		}

		public override void Invert ()
		{
			this.value = (this.value == 0 ? (uint)1 : (uint)0);
		}

		public override string ToString ()
		{
			// A value built from true through the bool constructor prints as 1.
			return this.value.ToString ();
		}

		public override string EPICSstring ()
		{
			return this.ToString ().ToLower ();
		}

		public override BACnetDatatype Clone ()
		{
			return new BACnetDatatypeBinaryLightingPV ((float)this.value);
		}

		public override BACnetDatatype GetMinVal ()
		{
			return new BACnetDatatypeBinaryLightingPV (false);
		}

		public override BACnetDatatype GetLoMed ()
		{
			return new BACnetDatatypeBinaryLightingPV (false);
		}

		public override BACnetDatatype GetHiMed ()
		{
			return new BACnetDatatypeBinaryLightingPV (true);
		}

		public override BACnetDatatype GetMaxVal ()
		{
			return new BACnetDatatypeBinaryLightingPV (true);
		}

		public override BACnetDatatype Decode (BuildBuffer bbuf)
		{
			this.value = bbuf.DecodeApplicationTagEnum ();
			return this;
		}
	}

	public class BACnetDatatypeDateList: BACnetDatatypeList
	{
		public BACnetDatatypeDateList ()
		{
		}
	}

	/* AdHoc class for data tests, no value if underlying data is multi-typed again */
	public class BACnetDatatypeAny : BACnetPrimitiveDatatype
	{
		/// <summary>
		/// EncodeConstructedData passes straight to this wrapped value, so it must be set first,
		/// for example by SetDefaultValue.
		/// </summary>
		public BACnetDatatype value;

		public override void SetDefaultValue ()
		{
			this.value = new BACnetDatatypeUnsignedInt(0);
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			value.EncodeConstructedData (bbuf);
		}
	}

	/// <summary>
	/// Boolean value. Increment, Invert, MakeMeUnique and CloneDifferent all toggle it.
	/// </summary>
	public class BACnetDatatypeBoolean : BACnetPrimitiveDatatype
	{
		public bool value;

		public BACnetDatatypeBoolean ()
		{
		}

		public BACnetDatatypeBoolean (BuildBuffer bbuf)
		{
			byte b = bbuf.GetByte ();
			// Only the lowest bit counts: 0x03 reads as true, 0x02 as false.
			value = ((b & 0x01) == 1) ? true : false;
		}

		public BACnetDatatypeBoolean (bool f)
		{
			this.value = f;
		}

		public BACnetDatatypeBoolean (Condition cond)
		{
			switch (cond) {
			case Condition.ConditionA:
				this.value = false;
				break;
			case Condition.ConditionB:
				this.value = true;
				break;
			default:
				throw new ProgrammingException ("m0045 - Illegal Condition");
			}
		}

		public override void Increment (int val)
		{
			// The amount is ignored, and every call flips the value.
			value = !value;
		}

		public override void Invert ()
		{
			value = !value;
		}

		public override string ToString ()
		{
			if (value)
				return "TRUE";
			else
				return "FALSE";
		}

		public override string EPICSstring ()
		{
			// EPICS text is lowercase, unlike the uppercase TRUE and FALSE from ToString.
			return value ? "true" : "false";
		}

		public override string ToBACnetTypeString ()
		{
			return "Boolean";
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			bbuf.EncodeApplicationTagBoolean (this.value);
		}

		public override bool Equals (object totest)
		{
			BACnetDatatypeBoolean btest = totest as BACnetDatatypeBoolean;
			// Any other type, and null, compares unequal.
			if (btest == null)
				return false;
			if (btest.value == value)
				return true;
			return false;
		}

		public override bool ToBool ()
		{
			return value;
		}

		public override BACnetDatatype Clone ()
		{
			return new BACnetDatatypeBoolean (value);
		}

		public override void MakeMeUnique ()
		{
			value = !value;
		}

		public override int ToInt (int? index = default(int?))
		{
			return ((value == true) ? 1 : 0);
		}

		public override BACnetDatatype CloneDifferent ()
		{
			return new BACnetDatatypeBoolean (!this.value);
		}

		public override void SetDefaultValue ()
		{
			this.value = true;
		}

		public override BACnetDatatype Decode (BuildBuffer bbuf)
		{
			this.value = bbuf.DecodeApplicationTagBoolean ();
			return this;
		}

	}


	/// <summary>
	/// Double-precision value with arithmetic and comparison helpers that expect the other operand
	/// to be a BACnetDatatypeDouble.
	/// </summary>
	public class BACnetDatatypeDouble : BACnetPrimitiveDatatype
	{
		public double value;

		public BACnetDatatypeDouble ()
		{
		}

		public BACnetDatatypeDouble (double val)
		{
			value = val;
		}

		public BACnetDatatypeDouble (BuildBuffer bbuf)
		{
			this.value = bbuf.DecodeApplicationTagDouble ();
		}

		public BACnetDatatypeDouble (BuildBuffer bbuf, int context)
		{
			this.value = bbuf.DecodeBACnetDatatypeDoubleContext (context);
		}

		public BACnetDatatypeDouble (string val)
		{
			if (string.IsNullOrEmpty (val)) {
				this.value = 0;
			} else
				this.value = Convert.ToDouble (val);
		}

		public override string ToString ()
		{
			// Two decimals, so 3.14159 prints as 3.14.
			return this.value.ToString ("F2"); // Because we discoevered it was important
		}

		public override string ToString (string format)
		{
			return this.value.ToString (format);
		}

		public override string ToBACnetTypeString ()
		{
			return "Double";
		}

		public override void EncodeConstructedData (BuildBuffer bbuf)
		{
			bbuf.EncodeApplicationTagDouble (this.value);
		}

		public override void Increment (int val)
		{
			this.value += val;
		}

		public override BACnetDatatype Clone ()
		{
			return new BACnetDatatypeDouble (value);
		}

		public override void MakeMeUnique ()
		{
			this.value = this.value + 3;
		}

		public override bool Equals (object totest)
		{
			BACnetDatatypeDouble btest = totest as BACnetDatatypeDouble;
			if (btest == null)
				return false;
			if (value == btest.value)
				return true;
			else {
				Reporters.Reports.MessageTodo ("m1689 - Doubles, like reals are real hazy, allow different models to have different resolutions", Reporters.ReleaseTarget.PUBLIC);
				// Values closer than 1.1 count as equal: 10.0 and 11.05 match, but 10.0 and 11.2
				// do not.
				if (Math.Abs (btest.value - value) < 1.1)
					return true;
				return false;
			}
		}

		public override float ToReal ()
		{
			Reporters.Reports.MessageTodo ("m2609 - in application layer, talk in doubles ", Reporters.ReleaseTarget.UNIVERSAL);
			// Narrowing to float loses precision and turns values beyond the float range into
			// infinity.
			return (float)value;
		}

		public override double ToDouble ()
		{
			return value;
		}

		/// <summary>
		/// This and the next three operators cast second to BACnetDatatypeDouble, so any other type
		/// throws InvalidCastException.
		/// </summary>
		public override BACnetDatatype BACnetDatatypeSubtract (BACnetDatatype second)
		{
			return new BACnetDatatypeDouble (this.value - ((BACnetDatatypeDouble)second).value);
		}

		public override BACnetDatatype BACnetDatatypeAdd (BACnetDatatype second)
		{
			return new BACnetDatatypeDouble (this.value + ((BACnetDatatypeDouble)second).value);
		}

		public override bool BACnetDatatypeLessthanEqual (BACnetDatatype second)
		{
			return this.value <= ((BACnetDatatypeDouble)second).value;
		}

		public override bool BACnetDatatypeGreaterthanEqual (BACnetDatatype second)
		{
			return this.value >= ((BACnetDatatypeDouble)second).value;
		}

		public override BACnetDatatype BACnetDatatypeMultiply (double second)
		{
			return new BACnetDatatypeDouble (this.value * second);
		}

		public override BACnetDatatype BACnetDatatypeDivide (double second)
		{
			return new BACnetDatatypeDouble (this.value / second);
		}

		public override BACnetDatatype GetMinVal ()
		{
			return new BACnetDatatypeDouble (double.MinValue);
		}

		public override BACnetDatatype GetLoMed ()
		{
			return new BACnetDatatypeDouble (-2724324.3424);
		}

		public override BACnetDatatype GetHiMed ()
		{
			return new BACnetDatatypeDouble (7423432.4343);
		}

		public override BACnetDatatype GetMaxVal ()
		{
			return new BACnetDatatypeDouble (double.MaxValue);
		}

		public override BACnetDatatype StringToDatatype (string strval)
		{
			double val; 
			// Unparsable text throws rather than falling back to a default.
			if (double.TryParse (strval, out val)) {
				return new BACnetDatatypeDouble (val);
			}
			else
				throw new System.Exception("m2610");
		}

		public override void SetDefaultValue ()
		{
			this.value = 33.3;
		}

		public override BACnetDatatype Decode (BuildBuffer bbuf)
		{
			// Reads an application-tagged double into this instance and returns the same object.
			this.value = bbuf.DecodeApplicationTagDouble ();
			return this;
		}

	}

	}
