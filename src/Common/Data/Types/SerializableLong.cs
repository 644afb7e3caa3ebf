/*
 * Wraps a long in a class that XmlSerializer writes as a "Long" root element, with the number in a
 * "value" child element; ToString returns the number as text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Landevik.Common.Data.Types
{
	/// <summary>
	/// Classes "primitives" pour pouvoir être sérialisées facilement en XML
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(ElementName = "Long", IsNullable = false)]
	[System.Serializable]
	public class SerializableLong
	{
		private long val;
		[XmlElementAttribute("value")]
		public long Value
		{
			get { return val; }
			set { val = value; }
		}

		public SerializableLong(long _v)
		{
			val = _v;
		}

		/// <summary>
		/// XmlSerializer needs a parameterless constructor to create the object when reading XML.
		/// </summary>
		public SerializableLong() { }

		~SerializableLong() { }

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
