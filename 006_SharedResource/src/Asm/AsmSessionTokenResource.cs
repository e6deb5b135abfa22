/*
 * Session token resource; the token comes from JSON auth_session_token, while ErrorCode has no
 * JsonProperty and keeps its property name.
 */
namespace Shared.Resource.Asm
{
    using Newtonsoft.Json;
    using Shared.Core.Logging;
    using Shared.Resource;

    public class AsmSessionTokenResource : Resource
    {
        public const string RelName = "ASMSessionToken";

        [JsonProperty("auth_session_token")]
        public string SessionToken { get; set; }

        public string ErrorCode { get; set; }

        public override string Rel => RelName;
    }
}
