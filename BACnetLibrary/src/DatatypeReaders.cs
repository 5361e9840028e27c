using BaseLibrary;
using System;
using System.Collections.Generic;
namespace BACnetLibrary
{
    /// <summary>
    /// Pair of object and property
    /// </summary>
    public class BACnetObjectPropertyPair
	{
		/// <summary>
		/// Link to the object
		/// </summary>
		public BACnetObject bacnetObject;

		/// <summary>
		/// Link to the property
		/// </summary>
		public BACnetProperty bacnetProperty;

		/// <summary>
		/// Constructor for the object-property pair
		/// </summary>
		/// <param name="bacnetObjectin"></param>
		/// <param name="bacnetPropertyin"></param>
		public BACnetObjectPropertyPair(BACnetObject bacnetObjectin, BACnetProperty bacnetPropertyin)
		{
			bacnetObject = bacnetObjectin;
			bacnetProperty = bacnetPropertyin;
		}
	}

	/// <summary>
	/// Result of the readAccessProperty operation
	/// </summary>
	public class ReadAccessPropertyResult
	{
		/// <summary>
		/// Link to the property identifier
		/// </summary>
		public PROPERTY_ID propertyId;

		/// <summary>
		/// Link to array index (optional)
		/// </summary>
		public uint? arrayIndex = null;

		/// <summary>
		/// Link to the property (if exists)
		/// </summary>
		public BACnetProperty property = null;

		/// <summary>
		/// Link to the error (if exists)
		/// </summary>
		public BACnetError error = null;

		/// <summary>
		/// String value for the class
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (error != null)
			{
				return error.ToString();
			}
			else if (property != null)
			{
				return property.ToString();
			}
			else return "???";
		}

		/// <summary>
		/// Encoder of the BACnet packet for the operation result
		/// </summary>
		/// <param name="bbuf"></param>
		public void Encode(BuildBuffer bbuf)
		{
			//NOTE generates contextClosed and Opening tags
			bbuf.EncodeContextTag(2, (int)propertyId);
			if (arrayIndex != null)
			{
				bbuf.EncodeContextTag(3, (uint)arrayIndex);
			}
			if (error == null)
			{
				bbuf.EncodeContextOpeningTag(4);
				property.Encode(bbuf);
				bbuf.EncodeContextClosingTag(4);
			}
			else
			{
				bbuf.EncodeContextOpeningTag(5);
				error.Encode(bbuf);
				bbuf.EncodeContextClosingTag(5);
			}
		}
	}

	/// <summary>
	/// Result of the readAccessProperty operation, for an object
	/// </summary>
	public class ReadAccessResult
	{
		/// <summary>
		/// Link to the object identifier
		/// </summary>
		public BACnetPropertyObjectIdentifier objectIdentifier;

		/// <summary>
		/// List of property reading results for each property requested
		/// </summary>
		public List<ReadAccessPropertyResult> listOfResults = new List<ReadAccessPropertyResult>();

		/// <summary>
		/// Accessor method to the result list
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ReadAccessPropertyResult GetReadAccessPropertyResult(int index)
		{
			if (index >= listOfResults.Count)
			{
				throw new ProgrammingException("m0031");
			}

			return listOfResults[index];
		}

		/// <summary>
		/// Encode the read result to BACnet packet
		/// </summary>
		/// <param name="bbuf"></param>
		public void Encode(BuildBuffer bbuf)
		{
			objectIdentifier.EncodeContextTag(bbuf, 0);
			bbuf.EncodeContextOpeningTag(1);
			foreach (ReadAccessPropertyResult rapr in listOfResults)
			{
				rapr.Encode(bbuf);
			}
			bbuf.EncodeContextClosingTag(1);
		}


		/// <summary>
		/// String value for the class
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string s = objectIdentifier.ToString();
			foreach (ReadAccessPropertyResult rbpr in listOfResults)
			{
				s += " " + rbpr.ToString();
			}

			return s;
		}
	}


	/// <summary>
	/// Operation result for all objects
	/// </summary>
	public class ListReadAccessResultList
	{
		/// <summary>
		/// List of results for each object
		/// </summary>
		public List<ReadAccessResult> results = new List<ReadAccessResult>();

		/// <summary>
		/// String value for the class
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string s = "";
			foreach (ReadAccessResult rar in results)
			{
				s += rar.ToString() + " ";
			}
			return s;
		}
	}
}
