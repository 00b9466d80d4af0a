/*
 * Builds a client-side exception that carries the details of a failure reported by a web service.
 * It can be built from a WebException's response body, from a SoapException's detail, or from a
 * raw XML string. All three routes fill the same private fields through InitializeServerException
 * whenever a DocumentWebException XML element is found. The static GetSoapException and
 * GetExceptionXML methods produce that element on the server side through GetExceptionElement, so
 * the writer and the readers must agree on element names, attributes and the namespace constant.
 * GetObjectData and the protected constructor carry the same fields through runtime serialization
 * under matching keys.
 */
using System;

namespace MELRILIX.Document.Services.Entity
{

	/// <summary>
	/// This is used to wrap the web service's SoapExceptions.
	/// </summary>
	/// <remarks>Thrown only from client, and
	/// used to facilitate client exception handling of
	/// exceptions that are thrown by our web services on
	/// the server</remarks>
	[Serializable()]
	public class DocumentWebException : Exception {

		/// <summary>
		/// Stays System unless the server XML has a Type attribute equal to "APPLICATION" in any
		/// letter case.
		/// </summary>
		private DocumentWebExceptionType _type;
		


		private string _code;
		private string _message;
		private string _declaredType;
		private string _stackTrace;
		private string _source;
		private string _targetSite;
		/// <summary>
		/// This is the text that ToString returns, so it holds whatever fullest description each
		/// constructor could build.
		/// </summary>
		private string _completeMessage;
		private DateTime _time;

		private Exception _wrappedException;

		/// <summary>
		/// GetExceptionElement writes its elements in this namespace, and the readers look them up
		/// by name plus this namespace, so changing it on one side only stops details from being
		/// found.
		/// </summary>
		private const string DocumentWebExceptionNamespace = "http://profxdocument/schemas/DocumentWebException.xsd";
		/// <summary>
		/// Every field is given a non-null default before the null check, so the properties return
		/// empty strings and DateTime.MinValue when nothing can be extracted.
		/// </summary>
		public DocumentWebException(System.Net.WebException exception)
		{
			_type = DocumentWebExceptionType.System;
			
			_code = String.Empty;
			_message = String.Empty;
			_declaredType = String.Empty;
			_stackTrace = string.Empty;
			_source = String.Empty;
			_targetSite = String.Empty;
			_completeMessage = String.Empty;
			_time = DateTime.MinValue;

			if (exception==null)
			{
				throw new ArgumentNullException("exception");
			}

			try
			{
				this._wrappedException = exception;
				//extract web response
				if (exception.Response!=null)
				{
					// Reading the body to the end and then closing the reader also closes the
					// response stream, so the body can be read only once here.
					System.IO.Stream responseStream = exception.Response.GetResponseStream();
					if (responseStream!=null && responseStream.CanRead)
					{
						System.IO.StreamReader reader = new System.IO.StreamReader(responseStream);
						_completeMessage = reader.ReadToEnd();
						reader.Close();

						try
						{
							
							//verify whether the response content is relevant DocumentWebException
							System.Xml.XmlDocument responseContent = new System.Xml.XmlDocument();
							// With no resolver, external resources referenced by the response body
							// are not fetched while it is parsed.
							responseContent.XmlResolver = null;
							responseContent.LoadXml(_completeMessage);

							if (responseContent.DocumentElement!=null)
							{
								// Only the root element's name is checked on this path, not its
								// namespace as in the string constructor.
								if (responseContent.DocumentElement.Name == "DocumentWebException")
								{
									InitializeServerException(responseContent.DocumentElement);
								}
								else
								{
									// Any other XML root replaces the raw body with its
									// re-serialized markup; if the body is not XML, the parse
									// throws, the catch is silent and the raw text is kept.
									_completeMessage = responseContent.DocumentElement.OuterXml;
								}
							}
							responseContent = null;
						}
						catch
						{
							//do nothing
						}
					}
				}

				// The escaped backslashes make the separator the literal text \n\t, not a line
				// break, so the server trace and the client trace end up on one line.
				_stackTrace = _stackTrace + "\\n\\t" + exception.StackTrace;
				_completeMessage = _completeMessage + "\\n\\t" + exception.StackTrace;
			}
			catch 
			{
				//do nothing
			}
		}

		public DocumentWebException(System.Web.Services.Protocols.SoapException soapException)
		{
			_type = DocumentWebExceptionType.System;
			
			_code = String.Empty;
			_message = String.Empty;
			_declaredType = String.Empty;
			_stackTrace = string.Empty;
			_source = String.Empty;
			_targetSite = String.Empty;
			_completeMessage = String.Empty;
			_time = DateTime.MinValue;

			if (soapException==null)
			{
				throw new ArgumentNullException("soapException");
			}

			this._wrappedException = soapException;
			this._message = soapException.Message;

			InitializeWithSoapException(soapException);
		}

		/// <summary>
		/// The base message is empty, but Message is overridden to return _message, so callers
		/// still see the SOAP message.
		/// </summary>
		public DocumentWebException(System.Web.Services.Protocols.SoapException soapException, Exception innerException) : base(string.Empty,innerException)
		{
			_type = DocumentWebExceptionType.System;
			
			_code = String.Empty;
			_message = String.Empty;
			_declaredType = String.Empty;
			_stackTrace = string.Empty;
			_source = String.Empty;
			_targetSite = String.Empty;
			_completeMessage = String.Empty;
			_time = DateTime.MinValue;

			if (soapException==null)
			{
				throw new ArgumentNullException("soapException");
			}
			if (innerException==null)
			{
				throw new ArgumentNullException("innerException");
			}

			this._wrappedException = soapException;
			this._message = soapException.Message;

			InitializeWithSoapException(soapException);
		}


		/// <summary>
		/// Accepts the string that GetExceptionXML produces; null and whitespace-only input are
		/// rejected before parsing.
		/// </summary>
		public DocumentWebException(string exceptionXml)
		{
			_type = DocumentWebExceptionType.System;
			
			_code = String.Empty;
			_message = String.Empty;
			_declaredType = String.Empty;
			_stackTrace = string.Empty;
			_source = String.Empty;
			_targetSite = String.Empty;
			_completeMessage = String.Empty;
			_time = DateTime.MinValue;

			if (exceptionXml==null)
			{
				throw new ArgumentNullException("exceptionxml");
			}
			if (exceptionXml.Trim() == String.Empty)
			{
				throw new InvalidOperationException("exceptionXml is empty");
			}

			try
			{
				//try to extract exception info from exceptionXml
				System.Xml.XmlDocument exceptionContent = new System.Xml.XmlDocument();
				exceptionContent.XmlResolver = null;
				exceptionContent.LoadXml(exceptionXml);

				//check exceptionContent structure
				if (exceptionContent.DocumentElement.Name == "DocumentWebException" &&
					exceptionContent.DocumentElement.NamespaceURI == DocumentWebExceptionNamespace)
				{
					// Name and namespace must both match. A root with a different namespace, for
					// example, is rejected with InvalidOperationException, which the catch below
					// then wraps.
					InitializeServerException(exceptionContent.DocumentElement);
				}
				else
				{
					throw new InvalidOperationException("exceptionXml is in invalid structure");
				}
			}
			catch(Exception ex)
			{
				// Every failure on this path, including a parse error or the structure check
				// above, comes out as ApplicationException with the original as its inner
				// exception.
				throw new System.ApplicationException("Cannot get the exception details from exceptionXml",ex);
			}
		}

		#region Constructors
		/// <summary>
		/// Reads back exactly the keys that GetObjectData writes; GetString would throw if a key
		/// were absent.
		/// </summary>
		protected DocumentWebException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			
			_type = DocumentWebExceptionType.System;
			
			_code = String.Empty;
			_message = String.Empty;
			_declaredType = String.Empty;
			_stackTrace = string.Empty;
			_source = String.Empty;
			_targetSite = String.Empty;
			_completeMessage = String.Empty;
			_time = DateTime.MinValue;

			if (info==null)
			{
				throw new ArgumentNullException("info");
			}

			_code = info.GetString("_Code");
			_completeMessage = info.GetString("_CompleteMessage");
			_declaredType = info.GetString("_DeclaredType");
			_message = info.GetString("_Message");
			_source = info.GetString("_Source");
			_stackTrace = info.GetString("_StackTraceString");
			_targetSite = info.GetString("_TargetSite");
			_time = info.GetDateTime("_Time");
			_type = (DocumentWebExceptionType)info.GetInt32("_Type");
			_wrappedException = (Exception)info.GetValue("_WrappedException",typeof(Exception));
		}
		#endregion


		private void InitializeWithSoapException(System.Web.Services.Protocols.SoapException soapException)
		{
			// With no detail, only the message is set, so ToString returns an empty string.
			if (soapException.Detail!=null)
			{
				// Looks for the element that GetSoapException places inside the detail, matched by
				// name and namespace.
				System.Xml.XmlElement exceptionElement = soapException.Detail["DocumentWebException",DocumentWebExceptionNamespace];
				if (exceptionElement!=null)
				{
					InitializeServerException(exceptionElement);
				}
				else if (soapException.Detail.InnerXml==string.Empty)
				{
					// An empty detail uses the whole SoapException text and returns early, so the
					// stack trace is appended once and not again below.
					_stackTrace = _stackTrace + "\\n\\t" + soapException.StackTrace;
					_completeMessage = soapException.ToString();
					return;
				}
				else
				{
					// A detail with unrecognised content keeps its inner XML as the complete
					// message.
					_completeMessage = soapException.Detail.InnerXml;
				}
				
				_stackTrace = _stackTrace + "\\n\\t" + soapException.StackTrace;
				_completeMessage = _completeMessage + "\\n\\t" + soapException.StackTrace;
			}
		}

		/// <summary>
		/// Fields are read in order, and a missing child or attribute makes the indexer return
		/// null. The resulting exception is swallowed, so fields read before it keep their server
		/// values and the rest keep their defaults. For example, with no Code element, the complete
		/// message, message and type are set, but the code, stack trace, source, target site, time
		/// and declared type are not.
		/// </summary>
		private void InitializeServerException(System.Xml.XmlNode exceptionElement)
		{
			try
			{
				this._completeMessage = exceptionElement["CompleteMessage",DocumentWebExceptionNamespace].InnerText;
				this._message = exceptionElement["Message",DocumentWebExceptionNamespace].InnerText;
				if (exceptionElement.Attributes["Type"].InnerText.ToUpper() =="APPLICATION")
				{
					this._type = DocumentWebExceptionType.Application;
				}
				else
				{
					this._type = DocumentWebExceptionType.System;
				}
				this._code = exceptionElement["Code",DocumentWebExceptionNamespace].InnerText;
				this._stackTrace = exceptionElement["StackTrace",DocumentWebExceptionNamespace].InnerText;
				this._source = exceptionElement["Source",DocumentWebExceptionNamespace].InnerText;
				this._targetSite = exceptionElement["TargetSite",DocumentWebExceptionNamespace].InnerText;
				// Parsed in Local mode to mirror how GetExceptionElement writes it.
				this._time = System.Xml.XmlConvert.ToDateTime(exceptionElement["Time",DocumentWebExceptionNamespace].InnerText,System.Xml.XmlDateTimeSerializationMode.Local);
				this._declaredType = exceptionElement.Attributes["DeclaringType"].InnerText;
			}
			catch
			{
				//do nothing
			}
		}

		#region public properties
		public override string Message
		{
			get{return this._message;}
		}

		public DocumentWebExceptionType Type
		{
			get{return this._type;}
		}

		public string DeclaredType
		{
			get
			{
				return this._declaredType;
			}
		}

		/// <summary>
		/// For wrapped WebExceptions and SoapExceptions this holds the server trace followed by the
		/// client trace.
		/// </summary>
		public override string StackTrace
		{
			get{return this._stackTrace;}
		}
		public override string Source
		{
			get{return this._source;}
			set{this._source=value;}
		}

		public virtual string TargetSite
		{
			get{return this._targetSite;}
		}	

		public Exception WrappedException
		{
			get{return this._wrappedException;}
		}

		public DateTime Time
		{
			get{return this._time;}
		}
		#endregion

		/// <summary>
		/// Returns the collected text rather than the base exception's formatted output.
		/// </summary>
		public override string ToString()
		{
			return this._completeMessage;
		}

		public string Code
		{
			get { return _code; }
		}

		#region public shared methods
		/// <summary>
		/// Uses an empty code, which GetExceptionElement writes as an empty Code element.
		/// </summary>
		public static System.Web.Services.Protocols.SoapException GetSoapException(Exception exception ,string actor)
		{
			return GetSoapException(exception,actor, String.Empty);
		}
		public static System.Web.Services.Protocols.SoapException GetSoapException(Exception exception ,string actor, string code)
		{
			System.Xml.XmlDocument document = new System.Xml.XmlDocument();
			System.Xml.XmlElement detailElement;
			detailElement = document.CreateElement(System.Web.Services.Protocols.SoapException.DetailElementName.Name,System.Web.Services.Protocols.SoapException.DetailElementName.Namespace);
			detailElement.AppendChild(GetExceptionElement(document ,exception ,code));
			// The fault is reported with the server fault code, and the exception element becomes
			// the single child of the SOAP detail element, where InitializeWithSoapException looks
			// for it.
			return new System.Web.Services.Protocols.SoapException(exception.Message,System.Web.Services.Protocols.SoapException.ServerFaultCode ,actor ,detailElement);
		}
		public static string GetExceptionXML(Exception exception)
		{
			return GetExceptionXML(exception, String.Empty);
		}
		/// <summary>
		/// The returned markup is the input that the string constructor expects.
		/// </summary>
		public static string GetExceptionXML(Exception exception, string code)
		{
			System.Xml.XmlDocument document = new System.Xml.XmlDocument();
			System.Xml.XmlElement exceptionElement = GetExceptionElement(document ,exception, code);
			return exceptionElement.OuterXml;
		}

		/// <summary>
		/// Builds the element shape that InitializeServerException reads: Type and DeclaringType
		/// attributes without a namespace, and Message, Code, StackTrace, Source, TargetSite,
		/// CompleteMessage and Time children in the namespace.
		/// </summary>
		private static System.Xml.XmlElement GetExceptionElement(System.Xml.XmlDocument document, Exception exception, string code)
		{
			System.Xml.XmlAttribute attr;
			System.Xml.XmlElement element;

			System.Xml.XmlElement exceptionElement = document.CreateElement("DocumentWebException",DocumentWebExceptionNamespace);
			
			attr = document.CreateAttribute("Type");
			// Only ApplicationException and its subclasses are marked Application; any other
			// exception is marked System.
			if (exception is System.ApplicationException)
			{
				attr.InnerText = "Application";
			}
			else
			{
				attr.InnerText = "System";
			}
			exceptionElement.Attributes.Append(attr);
			
			attr = document.CreateAttribute("DeclaringType");
			attr.InnerText = exception.GetType().ToString();
			exceptionElement.Attributes.Append(attr);

			element = document.CreateElement("Message",DocumentWebExceptionNamespace);
			element.InnerText = exception.Message;
			exceptionElement.AppendChild(element);

			element = document.CreateElement("Code",DocumentWebExceptionNamespace);
			if (code == null)
			{
				element.InnerText = String.Empty;
			}
			else
			{
				element.InnerText = code;
			}
			exceptionElement.AppendChild(element);

			element = document.CreateElement("StackTrace",DocumentWebExceptionNamespace);
			element.InnerText = exception.StackTrace;
			exceptionElement.AppendChild(element);

			element = document.CreateElement("Source",DocumentWebExceptionNamespace);
			element.InnerText = exception.Source;
			exceptionElement.AppendChild(element);
			
			element = document.CreateElement("TargetSite",DocumentWebExceptionNamespace);
			// The element is still appended when there is no target site, so readers always find
			// it, with empty text.
			if (exception.TargetSite!= null)
			{
				element.InnerText = exception.TargetSite.ToString();
			}
			exceptionElement.AppendChild(element);
			
			element = document.CreateElement("CompleteMessage",DocumentWebExceptionNamespace);
			element.InnerText = exception.ToString();
			exceptionElement.AppendChild(element);

			element = document.CreateElement("Time",DocumentWebExceptionNamespace);
			// The time is the moment the element is built, not the moment the exception was
			// thrown.
			element.InnerText = System.Xml.XmlConvert.ToString(DateTime.Now,System.Xml.XmlDateTimeSerializationMode.Local);
			exceptionElement.AppendChild(element);
			
			return exceptionElement;
		}
		#endregion
		/// <summary>
		/// Each key here must match the one read in the serialization constructor; the type is
		/// stored as an int.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("_Code",_code,typeof(string));
			info.AddValue("_CompleteMessage",_completeMessage,typeof(string));
			info.AddValue("_DeclaredType",_declaredType,typeof(string));
			info.AddValue("_Message",_message,typeof(string));
			info.AddValue("_Source",_source,typeof(string));
			info.AddValue("_StackTraceString",_stackTrace,typeof(string));
			info.AddValue("_TargetSite",_targetSite,typeof(string));
			info.AddValue("_Time",_time,typeof(DateTime));
			info.AddValue("_Type",(int)_type,typeof(int));
			info.AddValue("_WrappedException",_wrappedException,typeof(Exception));			
		}

	}

}
