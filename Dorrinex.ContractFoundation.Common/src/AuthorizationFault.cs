/*
 * Defines an authorization fault data contract that holds a user message, a technical message and
 * the name of the claim involved.
 */
#region Using Directives

using System.Runtime.Serialization;

#endregion

namespace Dorrinex.ContractFoundation.Common
{
    [DataContract(Name = "AuthorizationFault", Namespace = "http://contracts.dorrinex.de/common")]
    public class AuthorizationFault : IExtensibleDataObject
    {
        [DataMember(Name = "Message")]
        public string Message { get; set; }

        [DataMember(Name = "TechnicalMessage")]
        public string TechnicalMessage { get; set; }

        [DataMember(Name = "ClaimName")]
        public string ClaimName { get; set; }

        /// <summary>
        /// The DataContractSerializer puts members it does not recognize here, so they survive a
        /// round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
