namespace GaldaLor.SnapManager
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Plain result carrying a message and an error code. A non-empty message is what marks a
	/// failure.
	/// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM)]	
	public class SMResult
	{
		[DataMember]
		public int _errorCode;

		[DataMember]
		public string _message = string.Empty;
		/// <summary>
		/// Custom function to Detect and throw exceptions
		/// </summary>
		public static void CheckSMResult(SMResult sd)
		{
			// Throws when the message is non-empty or the code is positive. A negative code with
			// no message does not count as an error, and a null argument causes a
			// NullReferenceException.
			bool bNoException = true;
			//checking whether Message is initialized with some string

			// tests for error conditions.
			if (sd._message != "")
			{
				bNoException = false;
			}

			if (sd._errorCode > 0)
			{
				bNoException = false;
			}

			//if any error conditions, throw an exception
			if (!bNoException)
			{
				throw new Exception(sd._message);
			}
		}

		public SMResult()
		{
			_message = "";
			_errorCode = 0;
		}

		public SMResult(string _message, int _errorCode)
		{
			this._message = _message;
			this._errorCode = _errorCode;
		}

		public SMResult(string _message)
		{
			this._message = _message;
		}

		public SMResult(int _errorCode)
		{
			this._errorCode = _errorCode;
		}

		public SMResult(Exception e)
		{
			this._message = e.Message;
		}

		public SMResult(System.Runtime.InteropServices.COMException e)
		{
			this._message = e.Message;
			this._errorCode = e.ErrorCode;
		}

		/// <summary>
		/// Only the message is checked. A result with just an error code reports success here but
		/// throws in CheckSMResult, and a null message throws NullReferenceException.
		/// </summary>
		public bool Failed()
		{
			return _message.Length > 0;
		}
	}
}
