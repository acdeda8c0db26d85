/*
 * Wraps a material with its display name, name type, library name, library type and view group so
 * it can be listed in the UI. The constructor and Update both pass their values to setData with
 * FACTORY_LIBRARY.
 */
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Materials;
using Lanrilio.Elemental.Cobra.Common;

using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   public class MaterialViewModel : ViewModelBase
   {
      /// <summary>
      /// Stores the name type as its integer value, cast by the constructor and by Update.
      /// </summary>
      protected int nameTypeId;

      public MaterialViewModel(Material factoryMaterial, string name, MaterialName.NameType nameType, string libraryName, MaterialViewGroup group)
      {
         // Materials built through this constructor are always tagged as FACTORY_LIBRARY.
         this.setData(factoryMaterial, name, (int)nameType, libraryName, MaterialLibraryTypes.FACTORY_LIBRARY, group);
      }

      /// <summary>
      /// Lets list controls that have no template show the display name.
      /// </summary>
      public override string ToString()
      {
         return DisplaydName;
      }

      public string DisplaydName { get; protected set; }

      public MaterialViewGroup Group { get; protected set; }

      public IMaterial Material { get; protected set; }

      public MaterialLibraryTypes MaterialLibraryType { get; protected set; }

      public string MaterialLibraryName { get; protected set; }

      public int NameTypeId { get { return this.nameTypeId; } }

      public void Update(Material factoryMaterial, string name, MaterialName.NameType nameType, string libraryName, MaterialViewGroup group)
      {
         this.setData(factoryMaterial, name, (int)nameType, libraryName, MaterialLibraryTypes.FACTORY_LIBRARY, group);
         // Only NameTypeId and DisplaydName are announced; the other properties set by setData
         // raise no change notification.
         this.raisePropertyChanged();
      }

      protected void setData(IMaterial material, string name, int nameType, string libraryName, MaterialLibraryTypes libraryType, MaterialViewGroup group)
      {
         this.Material = material;
         this.MaterialLibraryType = libraryType;
         this.MaterialLibraryName = libraryName;

         this.Group = group;

         // Name and name type are taken only from a Material instance; for any other IMaterial
         // they keep their previous values, which are null and 0 on the first call.
         if (material is Material factoryMaterial)
         {
            this.DisplaydName = name;
            this.nameTypeId = nameType;
         }
      }

      protected void raisePropertyChanged()
      {
         this.RaisePropertyChanged(nameof(this.NameTypeId));
         this.RaisePropertyChanged(nameof(this.DisplaydName));
      }
   }
}
