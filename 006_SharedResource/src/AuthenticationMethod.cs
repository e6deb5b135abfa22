/*
 * Authentication methods with explicit values; Basic is 0, so an unset field defaults to Basic.
 */
namespace Shared.Resource
{
    using Newtonsoft.Json;

    public enum AuthenticationMethod
    {
        Basic = 0,
        ClientCertificate = 1,
        Deferred = 2,
        OAuth2AuthorizationCodeGrant = 3,
        GoogleOAuth2 = 4,
        OAuth2ClientCredentialsGrant = 5,
    }
}
