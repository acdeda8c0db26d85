/*
 * Lists the three grouping choices used for material views.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public enum MaterialViewGroup
    {
        FROM_NAME,
        FROM_SPECIFICATION,
        SELECTED_ALIAS,
    }
}
