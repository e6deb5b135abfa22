using Shared.Core.Logging;

namespace Shared.Resource
{
    /// <summary>
    /// Represents an authentication secret, e.g. a username/password pairing.
    /// </summary>        
    public class AuthenticationSecretResource : Resource
    {
        private const string RelName = "AuthenticationSecret";

        /// <summary>
        /// Gets the Rel.
        /// </summary>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Gets or sets the display name of the secret.
        /// 
        /// This is useful when displaying the option in UI, or attempting to find a particular
        /// well known setting.
        /// </summary>
        public string SecretDisplayName { get; set; }

        /// <summary>
        /// Gets or sets kind of the secret.
        /// </summary>
        public string SecretKind { get; set; }

        /// <summary>
        /// Gets or sets the value of the secret; should not be dumped to logs/displayed.
        /// </summary>
        [AuditIgnore]
        public object SecretValue { get; set; }

        /// <summary>
        /// Creates an authentication secret.
        /// </summary>
        /// <param name="displayName">Name of the secret</param>
        /// <param name="value">Value of the secret; should not be dumped to logs/displayed.</param>
        public static AuthenticationSecretResource FromFile(string displayName, object value)
        {
            return new AuthenticationSecretResource
            {
                SecretDisplayName = displayName,
                SecretKind = AuthSettingType.File.ToString(),
                SecretValue = value,
            };
        }

        /// <summary>
        /// Creates an authentication secret.
        /// </summary>
        /// <param name="displayName">Name of the secret</param>
        /// <param name="value">Value of the secret; should not be dumped to logs/displayed.</param>
        public static AuthenticationSecretResource FromText(string displayName, object value)
        {
            return new AuthenticationSecretResource
            {
                SecretDisplayName = displayName,
                SecretKind = AuthSettingType.Text.ToString(),
                SecretValue = value,
            };
        }

        /// <summary>
        /// Creates an authentication secret.
        /// </summary>
        /// <param name="displayName">Name of the secret</param>
        /// <param name="value">Value of the secret; should not be dumped to logs/displayed.</param>
        public static AuthenticationSecretResource FromUri(string displayName, object value)
        {
            return new AuthenticationSecretResource
            {
                SecretDisplayName = displayName,
                SecretKind = AuthSettingType.Uri.ToString(),
                SecretValue = value,
            };
        }

        /// <summary>
        /// Creates an authentication secret.
        /// </summary>
        /// <param name="displayName">Name of the secret</param>
        /// <param name="value">Value of the secret; should not be dumped to logs/displayed.</param>
        public static AuthenticationSecretResource FromEmail(string displayName, object value)
        {
            return new AuthenticationSecretResource
            {
                SecretDisplayName = displayName,
                SecretKind = AuthSettingType.Email.ToString(),
                SecretValue = value,
            };
        }

        /// <summary>
        /// Creates an authentication secret.
        /// </summary>
        /// <param name="displayName">Name of the secret</param>
        /// <param name="value">Value of the secret; should not be dumped to logs/displayed.</param>
        public static AuthenticationSecretResource FromPassword(string displayName, object value)
        {
            return new AuthenticationSecretResource
            {
                SecretDisplayName = displayName,
                SecretKind = AuthSettingType.Password.ToString(),
                SecretValue = value,
            };
        }

        /// <summary>
        /// Creates an authentication secret.
        /// </summary>
        /// <param name="displayName">Name of the secret</param>
        /// <param name="value">Value of the secret; should not be dumped to logs/displayed.</param>
        public static AuthenticationSecretResource FromHiddenSecret(string displayName, object value)
        {
            return new AuthenticationSecretResource
            {
                SecretDisplayName = displayName,
                SecretKind = AuthSettingType.HiddenSecret.ToString(),
                SecretValue = value,
            };
        }
    }
}
