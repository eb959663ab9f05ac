/*
 * Defines the service exception type, which carries an error code, a type name, a source, a
 * resolution, a description, a detail and an optional SmResponse. HandleException is the
 * conversion path: the constructors that take an Exception call it to copy values according to the
 * runtime type of the source exception. FormatException turns a populated instance back into
 * readable multi-line text. Every string field starts empty, so on a fresh instance callers can
 * test them with IsNullOrEmpty.
 */
namespace GaldaLor.SnapManager
{
	using System;
	using System.ServiceModel;
	using System.Diagnostics;
	using System.Runtime.Serialization;

	#region SmExceptionClasses

	/// <summary>
	/// Service side exception that carries an error code, a resolution and optional response data.
	/// Its own Message and StackTrace hide the base Exception members. The constructors that take
	/// a message also give it to the base, so a handler that sees a plain Exception reads it.
	/// </summary>
	public class SmException : Exception
	{
		/// <summary>
		/// Zero unless set. The parameterless constructor uses -1, and FormatException leaves the
		/// code out when it is 0.
		/// </summary>
		protected int nErrorCode;

		/// <summary>
		/// Null unless the (message, response) constructor or the Response setter supplies one.
		/// </summary>
		protected SmResponse response;

		protected string strType = string.Empty;

		protected string strHelpLink = string.Empty;

		protected string strSource = string.Empty;

		protected string strResolution = string.Empty;

		protected string strDescription = string.Empty;

		protected string strStackTrace = string.Empty;

		protected string strDetail = string.Empty;

		protected string strMessage = string.Empty;

		/// <summary>
		/// Marks an unset instance with error code -1; the text members stay empty.
		/// </summary>
		public SmException()
		{
			ErrorCode = -1;
			Message = string.Empty;
			Detail = string.Empty;
			StackTrace = string.Empty;
		}

		public SmException(int ErrorCode, string Message) : base(Message)
		{
			this.ErrorCode = ErrorCode;
			this.Message = Message;
		}

		public SmException(int ErrorCode, string Message, string StackTrace) : base(Message)
		{
			this.ErrorCode = ErrorCode;
			this.Message = Message;
			this.StackTrace = StackTrace;
		}

		public SmException(int ErrorCode, string Message, string Detail, string StackTrace) : base(Message)
		{
			this.ErrorCode = ErrorCode;
			this.Message = Message;
			this.Detail = Detail;
			this.StackTrace = StackTrace;
		}

		public SmException(string Message, SmResponse response) : base(Message)
		{
			this.Message = Message;
			this.response = response;
		}

		public SmException(string Message) : base(Message)
		{
			this.Message = Message;
		}

		/// <summary>
		/// Sets only the code; Message stays empty because no message is given.
		/// </summary>
		public SmException(int ErrorCode)
		{
			this.ErrorCode = ErrorCode;
		}

		/// <summary>
		/// The base gets neither a message nor an inner exception, so e's data lives only in the
		/// fields HandleException copies.
		/// </summary>
		public SmException(System.Exception e)
		{
			HandleException(e);
		}

		/// <summary>
		/// HandleException first overwrites Message with e's text, and then strMsg is put in front
		/// on its own line. For strMsg "Backup failed" and an inner message "Access denied" the
		/// result is "Backup failed\nAccess denied". If e is null, Message becomes strMsg followed
		/// by a newline.
		/// </summary>
		public SmException(System.Exception e, string strMsg) : base(strMsg, e)
		{
			HandleException(e);
			this.Message = strMsg + "\n" + this.Message;
		}

		/// <summary>
		/// Builds up to three sections: the message, with "[Error Code: n]" appended when n is
		/// non-zero; a Details block of Description and Detail lines; and a Resolution line. For
		/// Message "Snapshot failed", ErrorCode 5, Detail "Volume busy" and Resolution "Retry", the
		/// result is "Snapshot failed[Error Code: 5]\nDetails: Volume busy\nResolution: Retry". An
		/// empty Message drops the error code as well.
		/// </summary>
		public static string FormatException(SmException ex)
		{
			// test for null first.
			string exMessage = string.Empty;
			if (ex == null)
				return exMessage;
			if (!string.IsNullOrEmpty(ex.Message))
			{
				exMessage = exMessage + ex.Message;
				if (ex.ErrorCode != 0)
					exMessage = exMessage + "[Error Code: " + ex.ErrorCode.ToString() + "]";
				exMessage = exMessage + "\n";
			}

			string exDetails = string.Empty;
			if (!string.IsNullOrEmpty(ex.Description))
				exDetails = exDetails + ex.Description + "\n";

			if (!string.IsNullOrEmpty(ex.Detail))
				exDetails = exDetails + ex.Detail + "\n";

			if (!string.IsNullOrEmpty(exDetails))
				exMessage = exMessage + "Details: " + exDetails;

			if (!string.IsNullOrEmpty(ex.Resolution))
				exMessage = exMessage + "Resolution: " + ex.Resolution;

			return exMessage;
		}

		/// <summary>
		/// Runs the first case that matches ex's runtime type, so order matters: FaultException
		/// derives from CommunicationException and must be tested before it. Only the COMException
		/// and SmException cases copy an error code, and only SmException copies Resolution,
		/// Description and Detail. The default case leaves Type unchanged. Fields that the matching
		/// case does not assign keep their earlier values.
		/// </summary>
		public void HandleException(Exception ex)
		{
			// test for null first.
			if (ex == null)
				return;

			switch (ex)
			{
				case FaultException exc:
					HelpLink = exc.HelpLink;
					Message = exc.Message;
					Source = exc.Source;
					StackTrace = exc.StackTrace;
					Type = exc.GetType().ToString();
					break;

				case CommunicationException comEx:
					HelpLink = comEx.HelpLink;
					Message = comEx.Message;
					Source = comEx.Source;
					StackTrace = comEx.StackTrace;
					Type = comEx.GetType().ToString();
					break;

				case System.Runtime.InteropServices.COMException comEx:
					HelpLink = comEx.HelpLink;
					Message = comEx.Message;
					Source = comEx.Source;
					StackTrace = comEx.StackTrace;
					Type = comEx.GetType().ToString();
					ErrorCode = comEx.ErrorCode;
					break;

				case SmException smEx:
					HelpLink = smEx.HelpLink;
					Message = smEx.Message;
					Source = smEx.Source;
					StackTrace = smEx.StackTrace;
					Type = smEx.GetType().ToString();
					Resolution = smEx.Resolution;
					Description = smEx.Description;        
					Detail = smEx.Detail;
					ErrorCode = smEx.ErrorCode;
					break;

				case System.Management.ManagementException mgmtEx:
					HelpLink = mgmtEx.HelpLink;
					Message = mgmtEx.Message;
					Source = mgmtEx.Source;
					StackTrace = mgmtEx.StackTrace;
					Type = mgmtEx.GetType().ToString();
					// GetBaseException gives the innermost exception, or mgmtEx itself when there
					// is no inner one. Its text is appended in brackets, followed by a newline.
					var ex1 = mgmtEx.GetBaseException();

					if (ex1 != null)
					{
						Message = Message + "\n" + "[" + ex1.Message + "]";
						Message = Message + "\n";
					}
					break;

				default:
					Message = ex.Message;
					Source = ex.Source;
					StackTrace = ex.StackTrace;
					HelpLink = ex.HelpLink;
					break;
			}
		}

		[DataMember]
		public string Type
		{
			get
			{
				return strType;
			}
			set
			{
				strType = value;
			}
		}

		[DataMember]
		public string HelpLink
		{
			get
			{
				return strHelpLink;
			}
			set
			{
				strHelpLink = value;
			}
		}

		[DataMember]
		public string Source
		{
			get
			{
				return strSource;
			}
			set
			{
				strSource = value;
			}
		}

		[DataMember]
		public string Resolution
		{
			get
			{
				return strResolution;
			}
			set
			{
				strResolution = value;
			}
		}

		[DataMember]
		public string Description
		{
			get
			{
				return strDescription;
			}
			set
			{
				strDescription = value;
			}
		}

		[DataMember]
		public string StackTrace
		{
			get
			{
				return strStackTrace;
			}
			set
			{
				strStackTrace = value;
			}
		}

		[DataMember]
		public string Detail
		{
			get
			{
				return strDetail;
			}
			set
			{
				strDetail = value;
			}
		}

		[DataMember]
		public string Message
		{
			get
			{
				return strMessage;
			}
			set
			{
				strMessage = value;
			}
		}

		[DataMember]
		public int ErrorCode
		{
			get
			{
				return nErrorCode;
			}
			set
			{
				nErrorCode = value;
			}
		}

		[DataMember]
		public SmResponse Response
		{
			get
			{
				return response;
			}
			set
			{
				response = value;
			}
		}
	}
	
	#endregion SmExceptionClasses
}
