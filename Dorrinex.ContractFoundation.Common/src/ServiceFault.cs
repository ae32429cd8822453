/*
 * Turns an exception or a message into a serializable service fault that carries a message and
 * optional stack text.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Dorrinex.ContractFoundation.Common
{
    [DataContract(Name = "ServiceFault", Namespace = "http://contracts.dorrinex.de/common")]
    public class ServiceFault : IExtensibleDataObject
    {
        /// <summary>
        /// A null innerException throws NullReferenceException, and an exception that was never
        /// thrown has a null StackTrace.
        /// </summary>
        public ServiceFault(Exception innerException)
        {
            Message = innerException.Message;
            StackTrace = innerException.StackTrace;
        }

        /// <summary>
        /// StackTrace stays null.
        /// </summary>
        public ServiceFault(string message)
        {
            Message = message;
        }

        public ServiceFault(string message, Exception innerException)
        {
            Message = message;
            // Stores the full ToString text, which holds the type, the message and inner
            // exceptions as well as the trace.
            StackTrace = innerException.ToString();
        }

        [DataMember(Name = "Message")]
        public string Message { get; set; }

        [DataMember]
        public string StackTrace { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
