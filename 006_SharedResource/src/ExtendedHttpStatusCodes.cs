/*
 * Defines HTTP status 507 (Insufficient Storage) as a plain integer constant.
 */
namespace Shared.Resource
{
    public sealed class ExtendedHttpStatusCodes
    {
        public const int InsufficientStorage = 507;
    }
}
