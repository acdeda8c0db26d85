/*
 * Two enums: token view groups, and token editor modes ranging from single-line text to full
 * paths.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public enum TokenViewGroup
    {
        GENERAL,
        USER_FIELD
    }
    public enum TokenEditorModes
    {
        SINGLE_LINE_TEXT,
        FILE_NAME,
        LOCAL_FULL_PATH_WITH_FILE_NAME,
        REMOTE_FULL_PATH_WITH_FILE_NAME
    }
}
