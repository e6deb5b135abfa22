// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironment: the cloud service role host.
// No role host runs on this machine, so the environment is never available and asking for the
// current role instance fails as it does outside a role.
using System;

namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public static class RoleEnvironment
    {
        /// <summary>
        /// Gets whether the code runs inside a role host; there is none here.
        /// </summary>
        public static bool IsAvailable => false;

        /// <summary>
        /// Gets the role instance the code runs in.
        /// </summary>
        public static RoleInstance CurrentRoleInstance =>
            throw new InvalidOperationException("The role environment is not available.");
    }

    /// <summary>
    /// An instance of a role.
    /// </summary>
    public abstract class RoleInstance
    {
        public abstract string Id { get; }

        public abstract Role Role { get; }
    }

    /// <summary>
    /// A role of the cloud service.
    /// </summary>
    public abstract class Role
    {
        public abstract string Name { get; }
    }
}
