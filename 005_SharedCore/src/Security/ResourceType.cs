/*
 * Enumerates seven resource kinds, implicitly numbered 0 to 6 in declaration order.
 */
namespace Shared.Core.Security
{
    public enum ResourceType
    {
        /// <summary>
        /// Directory is zero, so it is the default value.
        /// </summary>
        Directory,
        MyFiles,
        RootSite,
        Mail,
        OneNote,
        FedGraph,
        Classroom,
    }
}
