/*
 * Groups material items in a WPF collection view by their Group value, with three group names
 * predefined in a fixed order. Items that are not MaterialViewModel get a null group name, and
 * names match only when both sides are MaterialViewGroup values and are equal.
 */
using System.Globalization;

using System.ComponentModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   public class MaterialGroupDescription : GroupDescription
   {
      public MaterialGroupDescription()
      {
         this.GroupNames.Add(MaterialViewGroup.FROM_NAME);
         this.GroupNames.Add(MaterialViewGroup.SELECTED_ALIAS);
         this.GroupNames.Add(MaterialViewGroup.FROM_SPECIFICATION);
      }

      public override object GroupNameFromItem(object item, int level, CultureInfo culture)
      {
         return (item as MaterialViewModel)?.Group;
      }

      public override bool NamesMatch(object groupName, object itemName)
      {
         if (groupName is MaterialViewGroup g && itemName is MaterialViewGroup i)
         {
            return g == i;
         }
         return false;
      }
   }

}
