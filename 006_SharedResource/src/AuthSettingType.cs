/*
 * Values start at 1, so a default value of 0 matches no named setting.
 */
namespace Shared.Resource
{
    public enum AuthSettingType
    {
        File = 1,
        Text = 2,
        Uri = 3,
        Email = 4,
        Password = 5,
        HiddenSecret = 6,
        HiddenDefault = 7,
        ServiceSecret = 8
    }
}
