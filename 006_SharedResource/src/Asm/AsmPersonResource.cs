/*
 * Person resource mapped from JSON, with an alias derived from its identifier.
 */
namespace Shared.Resource.Asm
{
    using Newtonsoft.Json;
    using Shared.Core.Logging;
    using Shared.Resource;

    public class AsmPersonResource : Resource
    {
        public const string RelName = "ASMPerson";

        [JsonProperty("managed_apple_id")]
        public string ManagedAppleId { get; set; }

        /// <summary>
        /// Takes the text before the first '@', or the whole value if there is none; a null
        /// ManagedAppleId makes Split throw.
        /// </summary>
        [PiiData]
        public string Alias => ManagedAppleId.Split('@')[0];

        [JsonProperty("passcode_type")]
        public string PasscodeType { get; set; }

        public override string Rel => RelName;
    }
}
