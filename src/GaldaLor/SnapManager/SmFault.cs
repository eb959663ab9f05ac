/*
 * Defines the data contract that reaches WCF clients inside FaultException<SmFault>, holding the
 * same fields as SmException. GenerateFaultException is the entry point. It turns any exception
 * into an SmException when needed, copies that into a new SmFault and throws the typed fault. The
 * fault's reason text is the SmException message.
 */
namespace GaldaLor.SnapManager
{
	using System;
	using System.Runtime.Serialization;
	using System.ServiceModel;

	/// <summary>
	/// The KnownType entry lets Response carry an SmBackupResponse through the data contract
	/// serializer.
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM)]
	[KnownType(typeof(SmBackupResponse))]
	public class SmFault
	{
		protected int nErrorCode;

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
		/// Message stays "Unknown Error" for a null ex. Otherwise every field is copied from the
		/// SmException, including Response.
		/// </summary>
		public SmFault(SmException ex)
		{
			Message = "Unknown Error";

			if (ex == null)
			{
				return;
			}

			Message = ex.Message;
			ErrorCode = ex.ErrorCode;
			Type = ex.Type;
			HelpLink = ex.HelpLink;
			Source = ex.Source;
			Resolution = ex.Resolution;
			Description = ex.Description;
			StackTrace = ex.StackTrace;
			Detail = ex.Detail;
			Response = ex.Response;
		}

		/// <summary>
		/// Copies only the message, help link, source and stack trace, so ErrorCode stays 0 and
		/// Type stays empty.
		/// </summary>
		public SmFault(Exception ex)
		{
			this.Message = "Unknown Error";

			if (ex == null)
			{
				return;
			}

			Message = ex.Message;
			HelpLink = ex.HelpLink;
			Source = ex.Source;
			StackTrace = ex.StackTrace;
		}

		/// <summary>
		/// The given message replaces the "Unknown Error" default even when it is null.
		/// </summary>
		public SmFault(string message)
		{
			Message = "Unknown Error";
			Message = message;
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

		/// <summary>
		/// Never returns normally despite its return type, because every path throws. An existing
		/// FaultException&lt;SmFault&gt; is rethrown as is. Any other non-SmException goes through
		/// new SmException(ex), so HandleException fills the fields before the fault is built.
		/// </summary>
		public static FaultException<SmFault> GenerateFaultException(Exception ex)
		{
			if (ex is System.ServiceModel.FaultException<SmFault>)
			{
				throw ex;
			}

			SmException smEx;

			if (ex is SmException)
			{
				smEx = (SmException) ex;
				throw new System.ServiceModel.FaultException<SmFault>(new SmFault(ex as SmException), smEx.Message);
			}
			else
			{
				SmException convertedEx = new SmException(ex);
				throw new System.ServiceModel.FaultException<SmFault>(new SmFault(convertedEx), convertedEx.Message);
			}
		}
	}
}
