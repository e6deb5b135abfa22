/*
 * UI field kinds; Text, valued 0, is an unset FieldType's default.
 */
namespace SyncExtractor
{
    public enum UIFieldType
    {
        Text = 0,
        Password = 1,
    }
}
