using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;

using ftp;
using ftpclient;
using ftpserver;

using rs232;

namespace prideren
{
	public class PRIDERENEnquery
	{
		private string m_type;
		private string m_name;

		private PRIDERENParamList m_paramList;
		
		public string Type
		{
			get { return m_type; }
			set { m_type = value; }
		}
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		public PRIDERENParamList ParamList
		{
			get { return m_paramList; }
		}

		public override string ToString()
		{
			return Name;
		}

		public PRIDERENEnquery(XmlNode node)
		{
			m_type = node.Name;
			// A missing "nam" attribute falls back to "UNKNOWN", but each "par" child below must
			// carry "nam" or the constructor throws.
			m_name = node.Attributes["nam"] != null ? node.Attributes["nam"].InnerXml : "UNKNOWN";
			m_paramList = new PRIDERENParamList();

			XmlNodeList nodeList = node.SelectNodes("par");
			if (nodeList != null)
			{
				foreach (XmlNode nodePar in nodeList)
				{
					m_paramList.Add(nodePar.Attributes["nam"].InnerXml, nodePar.InnerXml);
				}
			}
		}
	}
	public class PRIDERENEnqueryList : ArrayList
	{
		public PRIDERENEnqueryList(XmlNode root)
		{
			InitializeFromNode(root);
		}
			
		public PRIDERENEnqueryList(string fileName, string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);

			InitializeFromNode(doc.SelectSingleNode(path));
		}

		private void InitializeFromNode(XmlNode node)
		{
			// A missing path or an empty node leaves the list empty rather than failing.
			if (node == null || node.ChildNodes == null) return;

			foreach (XmlNode child in node.ChildNodes)
			{
				// Only element children become entries; comments, text and whitespace nodes are
				// skipped.
				if (child.NodeType == XmlNodeType.Element)
				{
					Add(new PRIDERENEnquery(child));
				}
			}
		}

	}

    /// <summary>
    /// Represents a parsed PRIDEREN body section.
    /// </summary>
    public class Body
    {
        private PRIDERENParamList m_attributes;
        private PRIDERENParamList m_elements;
        private PRIDERENParamList m_parameters;

        /// <summary>
        /// Gets packet attributes.
        /// </summary>
        public PRIDERENParamList Attributes
        {
            get => m_attributes;
        }
        /// <summary>
        /// Gets packet elements (or packet attributes).
        /// </summary>
        public PRIDERENParamList Elements
        {
            get => m_elements;
        }
        /// <summary>
        /// Gets packet parameters.
        /// </summary>
        public PRIDERENParamList Parameters
        {
            get => m_parameters;
        }

        public Body(PRIDERENParamList attributes, PRIDERENParamList elements, PRIDERENParamList parameters)
        {
            m_attributes = attributes;
            m_elements = elements;
            m_parameters = parameters;
        }

        /// <summary>
        /// Gets a string representation of the attribute's value with the specified name.
        /// </summary>
        /// <param name="name">The name to search for the parameter.</param>
        /// <param name="def">The default return value if name not found.</param>
        /// <returns>Returns a string representation of the attribute's value.</returns>
        public string GetAttributeValue(string name, string def = null)
		{
			try
			{
				// Any exception from the lookup or from ToString is swallowed, so a caller cannot
				// tell a missing name from a failed conversion; both yield def.
				if (m_attributes != null && m_attributes.ContainsName(name))
				{
					return m_attributes[name].val.ToString();
				}
			}
			catch 
			{
			}

			return def;
		}

        /// <summary>
        /// Gets a string representation of the element's value with the specified name.
        /// </summary>
        /// <param name="name">The name to search for the parameter.</param>
        /// <param name="def">The default return value if name not found.</param>
        /// <returns>Returns a string representation of the element's value.</returns>
        public string GetElementValue(string name, string def = null)
		{
			try
			{
				if (m_elements != null && m_elements.ContainsName(name))
				{
					return m_elements[name].val.ToString();
				}
			}
			catch 
			{
			}
			
			return def;
		}

        /// <summary>
        /// Gets a string representation of the parameter's value with the specified name.
        /// </summary>
        /// <param name="name">The name to search for the parameter.</param>
        /// <param name="def">The default return value if name not found.</param>
        /// <returns>Returns a string representation of the parameter's value.</returns>
        public string GetParameterValue(string name, string def = null)
		{
			try
			{
				if (m_parameters != null && m_parameters.ContainsName(name))
				{
					return m_parameters[name].val.ToString();
				}
			}
			catch 
			{
			}
			
			return def;
		}
	}

    /// <summary>
    /// Represents PRIDEREN body section parser base class.
    /// </summary>
    public class BodyParser
    {
        protected Body m_body;
        /// <summary>
        /// Gets the parsed body data.
        /// </summary>
        public Body Body
        {
            get => m_body;
        }

        /// <summary>
        /// Parse PRIDEREN body.
        /// </summary>
        /// <param name="body">The body section of a PRIDEREN packet.</param>
        /// <param name="hdr">The header part of a PRIDEREN packet.</param>
        /// <param name="reply">Reply information about the packet.</param>
        /// <returns>Returns true on sucess.</returns>
        public virtual bool Parse(string body, PRIDERENPacketHeader hdr, Reply reply)
		{
			// defaults
			m_body = new Body(null, null, null);
			return false;
		}
	}

    /// <summary>
    /// Represents a PRIDEREN body parser that is using XML.
    /// </summary>
    public class BodyParserXML : BodyParser
	{
		private XmlDocument m_doc;

		public BodyParserXML()
		{
			// create the m_doc xml document
			m_doc = new XmlDocument();
		}

        /// <summary>
        /// Parse PRIDEREN body.
        /// </summary>
        /// <param name="body">The body section of a PRIDEREN packet.</param>
        /// <param name="hdr">The header part of a PRIDEREN packet.</param>
        /// <param name="reply">Reply information about the packet.</param>
        /// <returns>Returns true on sucess.</returns>
        public override bool Parse(string body, PRIDERENPacketHeader hdr, Reply reply)
		{
			XmlNode node = null;
			// Body stays null during parsing and is only set on a successful parse or at the end
			// of the catch path.
			m_body = null;

			try
			{
				// load AMXL body from string
				m_doc.Load(new MemoryStream(Encoding.ASCII.GetBytes(body)));

				PRIDERENParamList attributesList = new PRIDERENParamList();
				PRIDERENParamList elementList = new PRIDERENParamList();
				PRIDERENParamList parameterList = new PRIDERENParamList();

				// search for packet type in xml
				node = m_doc.SelectSingleNode(hdr.Type);

				// if there was a reply requested (normal)and we know it, look for a more specific node
				if (reply != null)
				{
					// child nodes other than the requested packet type are kept as attributes
					foreach (XmlNode child in node.SelectNodes("*"))
					{
						if (reply.PacketType != child.Name)
							attributesList.Add(child.Name, child.InnerText);
					}

                    string value = hdr.Type + "/" + reply.PacketType;
                    // From here on, node is the reply child, so the attributes, elements and
                    // parameters below come from it, not from the root.
                    node = m_doc.SelectSingleNode(value);
				}

				// if the node for the packet was found inside the xml
				if (node != null)
				{
					foreach (XmlNode nodeAt in node.Attributes)
					{
						attributesList.Add(nodeAt.Name, nodeAt.InnerText);
					}

					foreach (XmlNode nodeEl in node.SelectNodes("*"))
					{
						// Every child except "par" becomes an element; "par" children become
						// parameters, keyed by their "nam" attribute.
						if ("par" != nodeEl.Name)
							elementList.Add(nodeEl.Name, nodeEl.InnerText);
					}

					foreach (XmlNode nodePar in node.SelectNodes("par"))
					{
						// A "par" without a "nam" attribute throws here, and the whole parse
						// fails.
						parameterList.Add(nodePar.Attributes["nam"].InnerText, nodePar.InnerText);
					}

                    m_body = new Body(attributesList, elementList, parameterList);
					return true;
				}
				else
				{
                    // no node found; warn
                    return false;
				}
			}
			catch(Exception ex)
			{
				// could not parse body text. Warn
				
			}

            m_body = new Body(null, null, null);
			return false;
		}
	}

    /// <summary>
    /// Represents a PRIDEREN body parser that is using XML-alike.
    /// </summary>
    public class BodyParserXMLAlike : BodyParser
	{
        /// <summary>
        /// Parse PRIDEREN body.
        /// </summary>
        /// <param name="body">The body section of a PRIDEREN packet.</param>
        /// <param name="hdr">The header part of a PRIDEREN packet.</param>
        /// <param name="reply">Reply information about the packet.</param>
        /// <returns>Returns true on sucess.</returns>
        public override bool Parse(string body, PRIDERENPacketHeader hdr, Reply reply)
		{
            PRIDERENParamList attributesList = null;
            PRIDERENParamList elementList = null;
            PRIDERENParamList parameterList = null;

            char[] colon = new char[] { ':' };

			m_body = null;

			try
			{
				// split body in attributes:elements:parameters
				string [] bodyParts = body.Split(colon);

				// parse attributes
				if (bodyParts != null && bodyParts.Length >= 1)
                {
                    attributesList = ParsePart(bodyParts[0]);

					// parse elements
					if (bodyParts.Length >= 2)
                    {
                        elementList = ParsePart(bodyParts[1]);

						// parse parameters
						if (bodyParts.Length >= 3)
							parameterList = ParsePart(bodyParts[2]);
					}
				}

                // Missing sections stay null rather than empty, so readers must go through the
                // Body getters, which check for null.
                m_body = new Body(attributesList, elementList, parameterList);
                return true;
			}
			catch(Exception ex)
			{
				// could not parse body text. Warn
			}

            m_body = new Body(null, null, null);
            return false;
		}

		private PRIDERENParamList ParsePart(string part)
		{
			char[] semiColon = new char[] { ';' };
			char[] equals = new char[] { '=' };

			try
			{
                PRIDERENParamList priderenParamList = new PRIDERENParamList();

				// Empty entries are dropped, so "a=1;;b=2" and a trailing ';' are harmless. An
				// empty part gives an empty list.
				string [] vals = part.Split(semiColon, StringSplitOptions.RemoveEmptyEntries);

				if (vals != null && vals.Length > 0)
				{
					for (int i = 0; i < vals.Length; i++)
					{
						// Entries without a value, such as "a=" or "a", are dropped. With "a=b=c"
						// only "b" is kept as the value of a.
						string [] pair = vals[i].Split(equals, StringSplitOptions.RemoveEmptyEntries);

						if (pair != null && pair.Length > 1)
						{
							priderenParamList.Add(pair[0], pair[1]);
						}
					}
				}

				return priderenParamList;
			}
			catch
			{
			}

			// Returns null only if splitting or adding throws; the caller then stores null for
			// that section.
			return null;
		}
	}

    /// <summary>
    /// Represents a PRIDEREN body parser that is using JSON.
    /// </summary>
    public class BodyParserJSON : BodyParser
	{
		public JavaScriptSerializer serializer;

		public BodyParserJSON()
		{
			serializer = new JavaScriptSerializer();
			// Lifts the default length limit so large bodies deserialize.
			serializer.MaxJsonLength = Int32.MaxValue;

			List<JavaScriptConverter> converters = new List<JavaScriptConverter>();
			// Both converters must be registered. MessageJSON parsing relies on the message
			// converter, and PRIDERENParamList properties rely on the list converter.
			converters.Add(new PRIDERENParamListJSONConvertor());
			converters.Add(new MessageJSONConvertor());
			serializer.RegisterConverters(converters);
		}

        /// <summary>
        /// Parse PRIDEREN body.
        /// </summary>
        /// <param name="body">The body section of a PRIDEREN packet.</param>
        /// <param name="hdr">The header part of a PRIDEREN packet.</param>
        /// <param name="reply">Reply information about the packet.</param>
        /// <returns>Returns true on sucess.</returns>
        public override bool Parse(string body, PRIDERENPacketHeader hdr, Reply reply)
		{
			m_body = null;

			try
			{
				// Tabs and newlines are stripped everywhere, including inside string values,
				// before deserializing.
				if (body.Contains("\t"))
					body = body.Replace("\t", "");

				if (body.Contains("\n"))
					body = body.Replace("\n", "");

				MessageJSON message = serializer.Deserialize<MessageJSON>(body);
				// Through MessageJSONConvertor, only parameters is filled; attributes and elements
				// stay null.
				m_body = new Body(message.attributes, message.elements, message.parameters);
				return true;
			}
			catch (Exception e)
			{
			}

			m_body = new Body(null, null, null);
			return false;
		}
	}

    public class MessageJSON
    {
        public Reply4JSON rep { get; set; }
        public string type { get; set; }
        public PRIDERENParamList attributes { get; set; }
        public PRIDERENParamList elements { get; set; }
        public PRIDERENParamList parameters { get; set; }

        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;

            MessageJSON m = (MessageJSON)obj;

            bool b = m.type.Equals(type);
            // With one rep null and the other not, the right side is evaluated on a null m.rep or
            // compares against null; each list comparison below follows the same pattern.
            b = b && (m.rep == null ? rep == null : m.rep.Equals(rep));
            b = b && (m.attributes == null ? attributes == null : m.attributes.Equals(attributes));
            b = b && (m.elements == null ? elements == null : m.elements.Equals(elements));
            b = b && (m.parameters == null ? parameters == null : m.parameters.Equals(parameters));

            return b;
        }

        public override int GetHashCode()
        {
            // The hash is by reference while Equals compares content, so equal messages may hash
            // differently in dictionaries or sets.
            return base.GetHashCode();
        }

    }
    public class Reply4JSON
    {
        public int sta { get; set; }
        public string inf { get; set; }

        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;

            Reply4JSON m = (Reply4JSON)obj;
            return m.sta == sta && m.inf.Equals(inf);
        }
	}

    /// <summary>
    /// Represents a JSON message serializer/deserializer class.
    /// </summary>
    public class MessageJSONConvertor : JavaScriptConverter
	{
		public override IEnumerable<Type> SupportedTypes
		{
			get { return new ReadOnlyCollection<Type>(new List<Type>(new Type[] { typeof(MessageJSON) })); }
		}

		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");

			if (type == typeof(MessageJSON))
			{
				MessageJSON msg = new MessageJSON();

				IDictionary<string, object> dict = dictionary;

				// A reply-shaped message has exactly three keys: "sta", "inf" and one wrapper, for
				// example {"sta":0,"inf":"ok","dev":{...}}. Any other shape is read flat.
				if (dictionary.ContainsKey("sta") && dictionary.ContainsKey("inf") && dictionary.Count == 3)
				{
					msg.rep = new Reply4JSON();
					// This cast requires "sta" to arrive as a JSON integer; a string or a decimal
					// throws.
					msg.rep.sta = (int)dictionary["sta"];
					msg.rep.inf = dictionary["inf"].ToString();

					// This removes keys from the dictionary passed in, so the only key left is the
					// wrapper, which FirstOrDefault then picks.
					dictionary.Remove("sta");
					dictionary.Remove("inf");

					// If the remaining value is not an object, dict stays the original dictionary
					// (now with one key), and that single key becomes the only parameter.
					if (dictionary.FirstOrDefault().Value is IDictionary<string, object>)
						dict = dictionary.FirstOrDefault().Value as IDictionary<string, object>;
				}
			
				PRIDERENParamList list = new PRIDERENParamList();
			
				if (dict != null && dict.Count > 0)
				{
					foreach (var item in dict)
					{
						PRIDERENParam priderenParam = new PRIDERENParam(item.Key, item.Value);
						list.Add(priderenParam);
					}
				}

				// An empty object leaves parameters null rather than an empty list.
				if (list.Count != 0)
					msg.parameters = list;

				return msg;
			}

			return null;
		}

		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			if (obj != null)
			{
				MessageJSON m = obj as MessageJSON;

				var retVal = new Dictionary<string, object>();

				if (m != null)
				{
					// Attributes, elements and parameters are flattened into one dictionary; a
					// name occurring in more than one list makes Dictionary.Add throw.
					if (m.attributes != null)
					{
						foreach (PRIDERENParam param in m.attributes)
						{
							retVal.Add(param.nam, param.val);
						}
					}

					if (m.elements != null)
					{
						foreach (object obj2 in m.elements)
						{
							if(obj2 is PRIDERENParam)
							{
								PRIDERENParam param = obj2 as PRIDERENParam;
								retVal.Add(param.nam, param.val);
							}
						}
					}

					if (m.parameters != null)
					{
						foreach (object obj2 in m.parameters)
						{
							if (obj2 is PRIDERENParam)
							{
								PRIDERENParam param = obj2 as PRIDERENParam;
								retVal.Add(param.nam, param.val);
							}
						}
					}

					if (m.rep != null)
					{
						// With a reply set, the output mirrors what Deserialize expects: {type:
						// {"sta", "inf", ...fields}}. A field named "sta" or "inf" collides and
						// throws.
						Dictionary<string, object> wrappedRetVal = new Dictionary<string, object>();
						Dictionary<string, object> realRetVal = new Dictionary<string, object>();

						realRetVal.Add("sta", m.rep.sta);
						realRetVal.Add("inf", m.rep.inf);

						foreach (var item in retVal)
						{
							realRetVal.Add(item.Key, item.Value);
						}

						// A null type makes Dictionary.Add throw here.
						wrappedRetVal.Add(m.type, realRetVal);

						return wrappedRetVal;
					}

					return retVal;
				}
			}

			return new Dictionary<string, object>();
		}
	}

    /// <summary>
    /// Represents a JSON parameter list serializer/deserializer class.
    /// </summary>
    public class PRIDERENParamListJSONConvertor : JavaScriptConverter
	{
		public override IEnumerable<Type> SupportedTypes
		{
			get { return new ReadOnlyCollection<Type>(new List<Type>(new Type[] { typeof(PRIDERENParamList) })); }
		}

		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			if (dictionary == null) throw new ArgumentNullException("dictionary");

			if (type == typeof(PRIDERENParamList))
			{
				PRIDERENParamList priderenParamList = new PRIDERENParamList();

				foreach (var kvp in dictionary)
				{
					// Only strings, ints, bools and nested objects are kept; arrays, decimals,
					// longs and nulls are silently dropped.
					if (kvp.Value is String)
						priderenParamList.Add(kvp.Key, (string)kvp.Value);
					
					if (kvp.Value is int || kvp.Value is bool)
						priderenParamList.Add(new PRIDERENParam(kvp.Key, kvp.Value));
					
					// Nested objects are stored whole, as the dictionary value of a single param.
					if (kvp.Value is Dictionary<string, object>)
					{
						PRIDERENParam priderenParam = new PRIDERENParam(kvp.Key, kvp.Value);
						priderenParamList.Add(priderenParam);
					}
				}

				return priderenParamList;
			}

			return null;
		}

		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			if (obj != null)
			{
				PRIDERENParamList priderenParamList = obj as PRIDERENParamList;

				if (priderenParamList != null)
				{
					var retVal = new Dictionary<string, object>();

					foreach (object obj2 in priderenParamList)
					{
						if (obj2 is PRIDERENParam)
						{
							PRIDERENParam param = obj2 as PRIDERENParam;
							retVal.Add(param.nam, param.val);
						}
					}

					return retVal;
				}
			}

			return new Dictionary<string, object>();
		}
		
	}
	
	public class Reply
	{
		private readonly ManualResetEvent m_event;

		public Reply(int id, string replyType, string packetType)
		{
			ID = id;
			ReplyType = replyType;
			PacketType = packetType;

			// The event starts unsignaled; whoever fills Body, State and Info is expected to Set
			// it so the waiting sender can continue.
			m_event = new ManualResetEvent(false);

			Body = null;
			State = null;
			Info = null;
			SessionCache = string.Empty;
		}

		public int ID { get; set; }
		public string ReplyType { get; set; }
		public string PacketType { get; set; }
        public string ReplyNam { get; set; }

		public ManualResetEvent Event => m_event;
		public Body Body { get; set; }
		public string State { get; set; }
		public string Info { get; set; }
		public string SessionCache { get; set; }
	}
	public class ReplyList : ArrayList
	{
		/// <summary>
		/// Creates and stores the reply in one step, so the caller can wait on the returned object.
		/// </summary>
		public Reply Add(int id, string type, string packetType)
		{
			Reply reply = new Reply(id, type, packetType);
			Add(reply);
			return reply;
		}

		public Reply Add(Reply reply)
		{
			base.Add(reply);
			return reply;
		}
	}

	/// <summary>
	/// Represents a PRIDEREN RS232 protocol class.
	/// </summary>
	public class PRIDEREN_RS232 : PRIDEREN, IRS232
	{
		private RS232 m_rs232;

        /// <summary>
        /// Gets the PRIDEREN RS232 protocol object.
        /// </summary>
		public RS232 RS232
		{
			get => m_rs232;
		}

		public PRIDEREN_RS232(ITCCP iPRIDEREN, PRIDERENIdentification identification)
			: this(iPRIDEREN, identification, BODY_TYPE.XML)
		{
		}

		public PRIDEREN_RS232(ITCCP iPRIDEREN, PRIDERENIdentification identification, BODY_TYPE bodyType)
			: base(iPRIDEREN, identification, bodyType)
		{
			m_rs232 = null;

			// Outgoing data from the PRIDEREN base is routed to the serial port by this handler.
			OnSendData += new EventHandlerSendData(PRIDEREN_RS232_OnSendData);
		}

		private bool PRIDEREN_RS232_OnSendData(object sender, System.EventArgs e)
		{
			OnSendDataEventArgs dat = (OnSendDataEventArgs)e;

			try
			{
				// If Open was never called or it failed, m_rs232 is null; the exception is
				// reported through OnError and the send returns false.
				return m_rs232.Send(dat.Data, false);
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return false;
		}

        /// <summary>
        /// Opens the RS232 serial communication.
        /// </summary>
        /// <param name="port">COM port</param>
        /// <param name="baudRate">baud rate</param>
        /// <param name="parity">RS232 parity setting</param>
        /// <param name="dataBits">data bits in RS232 setting</param>
        /// <param name="stopBits">stop bits in RS232 setting</param>
        /// <param name="handshake">handshake in RS232 setting</param>
        /// <param name="typeTX">transmit protocol setting: RAW or SLIP.</param>
        /// <param name="typeRX">receive protocol setting: RAW or SLIP.</param>
		public bool Open(string port, int baudRate, string parity, int dataBits, string stopBits,
			string handshake, RS232_PROTOCOL_TYPE typeTX, RS232_PROTOCOL_TYPE typeRX)
		{
			try
			{
				// create and start RS232 object
				m_rs232 = new RS232(this);
				m_rs232.SetLogging("rs232.log", false, false);
				m_rs232.SetProtocol(typeTX, (typeTX == RS232_PROTOCOL_TYPE.SLIP) ? "1,4" : null, true);
				m_rs232.SetProtocol(typeRX, (typeRX == RS232_PROTOCOL_TYPE.SLIP) ? "1,4" : null, false);
				// The port is started before the PRIDEREN base so that incoming data has a protocol
				// layer to feed once Start runs.
				m_rs232.Start(port, baudRate, parity, dataBits, stopBits, handshake, 1000, 1000, 100, 1024);

				// start PRIDEREN
				Start();

				return true;
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return false;
		}

		public bool Close()
		{
			try
			{
				// Order matters: disconnect at protocol level while the port can still carry
				// traffic, then stop PRIDEREN, then release the port.
				Disconnect(true);

				Stop();

				if (m_rs232 != null)
				{
					m_rs232.Stop();
					// Logging is switched off before the reference is dropped, so a later Open
					// starts with fresh settings.
					m_rs232.SetLogging(null, false, false);
					m_rs232 = null;
				}
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return false;
		}

        /// <summary>
        /// Error hook.
        /// </summary>
        /// <param name="rs232">The <see cref="RS232"/> object reference.</param>
        /// <param name="error">Error to report.</param>
        /// <param name="info">Error info.</param>
        /// <returns>Returns true if you handle the event.</returns>
		public bool Error(RS232 rs232, string error, string info)
		{
			try
			{
				m_iPRIDEREN.OnError(this, error + " [" + info + "]");
			}
			catch
			{
			}
			// Always claims the error as handled, even if forwarding it threw.
			return true;
		}

        /// <summary>
        /// RS232 data hook.
        /// </summary>
        /// <param name="rs232">The <see cref="RS232"/> object reference.</param>
        /// <param name="buffer">Cyclic buffer containing the data received.</param>
        /// <param name="data">Data received in ASCII.</param>
        /// <param name="dataHex">Data received in HEX.</param>
        /// <returns>Returns true if you handle this event.</returns>
		public bool DataIn(RS232 rs232, DataBuffer buffer, string data, string dataHex)
		{
			try
			{
				// Only the ASCII form is passed on; the buffer and the hex form are ignored.
				ReceiveData(data);
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}
			return true;
		}
	}

	/// <summary>
	/// Represents a PRIDEREN TCP/IP protocol class.
	/// </summary>
	public class PRIDEREN_TCP : PRIDEREN, IFtpEvent
	{
        /// <summary>
        /// internal FTP object reference for TCP/IP communication. Used as ftpclient or ftpserver.
        /// </summary>
		private Ftp m_tcp;

        /// <summary>
        /// The IP address to connect.
        /// </summary>
		private string m_ip;
        /// <summary>
        /// The port to connect the ip with.
        /// </summary>
		private int m_port;
        /// <summary>
        /// Additional interface to implement.
        /// </summary>
		private ITCCP_TCP m_iPRIDEREN_TCP;

        /// <summary>
        /// Used for failsafe reconnect.
        /// </summary>
		private bool m_b_reConnect;
        /// <summary>
        /// Used for failsafe reconnect thread.
        /// </summary>
		private Thread m_threadConnect;
        /// <summary>
        /// Logging file name; currently unused.
        /// </summary>
		private string m_loggingFile;
        /// <summary>
        /// Stores whether the heartbeat feature is enabled or not.
        /// </summary>
		private bool _enableHeartbeat;

        /// <summary>
        /// Gets the reference to the Ftp object.
        /// </summary>
		public Ftp Tcp
		{
			get => m_tcp;
		}
        /// <summary>
        /// Gets the IP address of the connection.
        /// </summary>
		public string IP
		{
			get => m_ip;
		}
        /// <summary>
        /// Gets the port of the connection.
        /// </summary>
		public int Port
		{
			get => m_port;
		}
        /// <summary>
        /// Gets the whether this is a client or not.
        /// </summary>
		public bool IsClient
		{
			// Servers are opened with m_ip set to null; that is the only thing telling the two
			// modes apart.
			get => m_ip != null;
		}

		public PRIDEREN_TCP(ITCCP iPRIDEREN, ITCCP_TCP iPRIDEREN_TCP, PRIDERENIdentification identification)
            : this(iPRIDEREN, iPRIDEREN_TCP, identification, BODY_TYPE.XML)
		{
		}

		public PRIDEREN_TCP(ITCCP iPRIDEREN, ITCCP_TCP iPRIDEREN_TCP, PRIDERENIdentification identification, BODY_TYPE bodyType)
			: base(iPRIDEREN, identification, bodyType)
		{
			m_iPRIDEREN_TCP = iPRIDEREN_TCP;

			m_tcp = null;

			OnSendData += new EventHandlerSendData(PRIDEREN_TCP_OnSendData);
		}

        // check for socket checks http://msdn.microsoft.com/en-us/library/system.net.sockets.socket.poll.aspx
        // from comments of http://social.msdn.microsoft.com/Forums/en/netfxnetcom/thread/519eb8a3-dbb8-4666-9d75-ef9bbd6bc2cf
		private bool IsConnect(FtpClient client)
        {
            try
            {
                // A socket that polls readable with zero bytes available has been closed by the
                // peer. A socket that does not poll writable also counts as disconnected. Any
                // other state counts as connected.
                return !((client.FtpConnection.Socket.Available == 0)
                    && (client.FtpConnection.Socket.Poll(1, SelectMode.SelectRead)))
                    || !(client.FtpConnection.Socket.Poll(1, SelectMode.SelectWrite));
            }
            catch (SocketException)
            {
                return false;
            }
        }

		private bool PRIDEREN_TCP_OnSendData(object sender, System.EventArgs e)
		{
			OnSendDataEventArgs dat = (OnSendDataEventArgs)e;

			try
			{
				if (m_tcp is FtpClient)
				{
					FtpClient client = (FtpClient)m_tcp;

					// With heartbeat on, the reconnect thread owns reconnection, so a send while
					// disconnected just fails.
					if (_enableHeartbeat)
					{
						// with heartbeat enabled, rely on the client connection state
						if (!client.IsConnected())
							return false;
					}
					else
					{
						if (!IsConnect(client))
						{
							// first fire disconnected event
							m_tcp.FtpEvent(client.FtpConnection, FTP_EVENT_TYPE.FTP_DISCONNECTED, "Socket is disconnected with remote " + m_ip, false);

							// reopen connection
							client.Open(m_ip, m_port);
						}
					}

					if (client.Command(dat.Data) == FTP_ERR.FTP_OK)
					{
						return true;
					}
				}
				
				if (m_tcp is FtpServer)
				{
					FtpServer server = (FtpServer)m_tcp;

					// FTP server has a special command to send data to all connections
					// we could let choose to use the "normal" COMMAND or this
					// special CMD. Currently we send to all connections

					if (server.Command(dat.Data) == FTP_ERR.FTP_OK)
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return false;
		}

        /// <summary>
        /// Client thread to check for connection. Starts a new connection if connection
        /// was terminated (or not yet started). Checks connection every 3 seconds.
        /// </summary>
		public void ThreadConnect()
		{
			FtpClient client = (FtpClient)m_tcp;

			try
			{
				// Polls every 3 s; clearing m_b_reConnect stops the loop within one sleep.
				while (m_b_reConnect)
				{
					client = m_tcp as FtpClient;
					if (client != null && !client.IsConnected())
					{
						client.Open(m_ip, m_port);
					}

					Thread.Sleep(3000);
				}
			}
			catch (Exception ex)
			{
				// Errors after m_b_reConnect is cleared, including the abort from Close, are not
				// reported.
				if (m_b_reConnect)
				{
					m_iPRIDEREN.OnError(this, ex);
				}
			}

			// signal termination
			m_threadConnect = null;
		}

        /// <summary>
        /// Starts the protocol as a client.
        /// </summary>
        /// <param name="ip">The IP server address.</param>
        /// <param name="port">The IP server port.</param>
        /// <param name="encodingToUse">The encoding to use; ASCII encoding if null.</param>
        /// <param name="b_setupConnection">Configuration whether to establish a connection at startup.
        /// Also defines whether a heartbeat feature should be available</param>
        public bool OpenClient(string ip, int port, Encoding encodingToUse = null, bool b_setupConnection = true)
        {
			// b_setupConnection both turns on the heartbeat and is passed to Start.
			_enableHeartbeat = b_setupConnection;

            bool b_ok = false;

			try
			{
                Start(_enableHeartbeat);

				m_ip = ip;
				m_port = port;

				FtpClient oldClient = m_tcp as FtpClient;
				if (oldClient != null && oldClient.IsConnected())
				{
					oldClient.Close();
				}

				m_tcp = null;
				// Null encoding falls back to ASCII.
				FtpClient client = new FtpClient { Encoding = encodingToUse ?? Encoding.ASCII };
                m_tcp = client;

                client.UseAsTcpIpOnly = true;
                client.CatchEvent(this);

				// The flag must be set before the thread starts, or the loop exits at once.
				m_b_reConnect = true;
				// A still-running thread from an earlier open is reused rather than duplicated; it
				// reads m_tcp on each pass, so it picks up the new client.
				if (m_threadConnect == null || !m_threadConnect.IsAlive)
				{
					m_threadConnect = new Thread(ThreadConnect);
					m_threadConnect.Start();
				}

				b_ok = true;
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return b_ok;
		}

        /// <summary>
        /// Starts the protocol as a server.
        /// </summary>
        /// <param name="port">The port where the server listens.</param>
        public bool OpenServer(int port)
		{
			bool b_ok = false;

			try
			{
				// Servers never use the heartbeat.
				Start(false);

				m_ip = null;
				m_port = port;

				FtpServer server = new FtpServer();
				server.UseAsTcpIpOnly = true;
				server.CatchEvent(this);

				// m_tcp is set only when listening succeeds; on failure it keeps its previous
				// value.
				b_ok = server.Listen(0, port) == FTP_ERR.FTP_OK;

				if (b_ok)
				{
					m_tcp = server;
				}
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return b_ok;
		}

		public bool Close()
		{
			try
			{
				Stop();

				if (m_tcp != null)
				{
					if (m_tcp is FtpClient)
					{
                        FtpClient client = m_tcp as FtpClient;

						// Cleared before the abort so the thread's catch stays silent.
						m_b_reConnect = false;

						if (client.IsConnected())
						{
							client.Close();
						}

						if (m_threadConnect != null && m_threadConnect.IsAlive)
						{
							m_threadConnect.Abort();
							m_threadConnect = null;
						}
					}
					else
					{
						FtpServer server = m_tcp as FtpServer;
						server.Close();
					}

					m_tcp = null;
				}
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}

			return true;
		}

        /// <summary>
        /// Implements <see cref="FtpEvent(Ftp, FtpConnection, FTP_EVENT_TYPE, string, bool)"/>
        /// </summary>
		public void FtpEvent(Ftp ftp, FtpConnection connection, FTP_EVENT_TYPE type, string info, bool b_concat)
		{
			try
			{
				if (connection == null)
				{
					// happens on close inside FTP dll
					return;
				}

				switch (type)
				{
					case FTP_EVENT_TYPE.FTP_LOG:
						// FTP log output; warn
						m_iPRIDEREN.OnError(this, info);
						break;

					// Disconnects need no action here; state is reported through
					// FtpCtrlStateChange.
					case FTP_EVENT_TYPE.FTP_DISCONNECTED:
						break;

					case FTP_EVENT_TYPE.FTP_RECV_DATA:
						// Received text goes straight into the PRIDEREN parser, as with serial DataIn.
						ReceiveData(info);
						break;
				}
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}
		}

        /// <summary>
        /// Implements <see cref="FtpCtrlStateChange(Ftp, FtpConnection)"/>
        /// </summary>
		public void FtpCtrlStateChange(Ftp ftp, FtpConnection connection)
		{
			try
			{
				if (connection != null)
				{
					m_iPRIDEREN.OnTrace(this, "TCP/IP connection [" + connection.ConnectionID + "]: " + connection.StateCtrl.ToString());
					if (m_iPRIDEREN_TCP != null)
						m_iPRIDEREN_TCP.IsConnected(connection.StateCtrl == FTP_STATE_CTRL.FTP_CONNECTED);
				}
				else
				{
					// Unlike the branch above, this call does not check m_iPRIDEREN_TCP for null.
					m_iPRIDEREN_TCP.IsConnected(false);
					m_iPRIDEREN.OnTrace(this, "TCP/IP connection: " + FTP_STATE_CTRL.FTP_DISCONNECTED.ToString());
				}
			}
			catch (Exception ex)
			{
				m_iPRIDEREN.OnError(this, ex);
			}
		}

        /// <summary>
        /// Implements <see cref="FtpDataStateChange(Ftp, FtpConnection)"/>
        /// </summary>
		public void FtpDataStateChange(Ftp ftp, FtpConnection connection)
		{
		}

        /// <summary>
        /// Implements <see cref="FtpReceivedDataHook(Ftp, FtpConnection, byte[], int)"/>
        /// </summary>
		public bool FtpReceivedDataHook(Ftp ftp, FtpConnection connection, byte[] data, int size)
		{
			// Returning false leaves received data to the FtpEvent path.
			return false;
		}
	}
}
