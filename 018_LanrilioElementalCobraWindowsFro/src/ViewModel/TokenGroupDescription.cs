/*
 * Groups TokenViewModel items in a collection view by their Group; any other item lands in the
 * null group. Names match only when both are TokenViewGroup values that compare equal with ==.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class TokenGroupDescription : System.ComponentModel.GroupDescription
    {
        public override object GroupNameFromItem(object item, int level, System.Globalization.CultureInfo culture)
        {
            return (item as TokenViewModel)?.Group;
        }

        public override bool NamesMatch(object groupName, object itemName)
        {
            if (groupName is TokenViewGroup && itemName is TokenViewGroup)
                return (TokenViewGroup)groupName == (TokenViewGroup)itemName;
            else
                return false;
        }
    }
}
