/*
 * Base view model that connects every instance to the main model service, the localized resources
 * and license updates, and gives subclasses helpers that run a setter or getter and then raise
 * change notifications. setWithLock and getWithLock guard each property name with its own
 * reader/writer lock, which getLocks creates on first use. Notifications from set and
 * checkRaisePropertyChanged depend on canRaisePropertyChanged, which is false only while this base
 * constructor runs.
 */
using System;
using System.Collections.Generic;

using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   public abstract class LocalViewModelBase : GalaSoft.MvvmLight.ViewModelBase
   {
      private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
      protected IMainModel mainModel;

      /// <summary>
      /// Gate for the notification helpers; it is cleared at the start of the constructor and set
      /// once all subscriptions are in place.
      /// </summary>
      protected bool canRaisePropertyChanged;

      private Dictionary<string, System.Threading.ReaderWriterLockSlim> locks;
      [ThreadStatic]
      private readonly PropertyMap<string, System.Threading.ReaderWriterLockSlim> locksMap;

      /// <summary>
      /// Passed to TryEnterReadLock and TryEnterWriteLock, so it is a timeout in milliseconds.
      /// </summary>
      protected readonly int LOCK_TIMEOUT = App.LOCK_TIMEOUT;

      /// <summary>
      /// Constructor
      /// </summary>
      public LocalViewModelBase()
      {
         this.canRaisePropertyChanged = false;
         this.mainModel = App.GetServiceInstance<IMainModel>();
         this.LocalizedResources = LocalizationHelper.GetLocalizedResources<Properties.Local>();
         this.LocalizedResources.AddLanguageChangedHandler(this.localizedResources_LanguageChanged);

         // The map is built over getLocks, the method that creates and caches one lock per
         // property name.
         this.locksMap = new PropertyMap<string, System.Threading.ReaderWriterLockSlim>(this.getLocks);

         LicensingHelper.AddLicenseUpdatedHandler(this.onLicenseUpdated);

         this.canRaisePropertyChanged = true;
      }

      /// <summary>
      /// Unsubscribes from license updates; any exception is swallowed because an exception
      /// escaping a finalizer would end the process.
      /// </summary>
      ~LocalViewModelBase()
      {
         try
         {
            LicensingHelper.RemoveLicenseUpdatedHandler(this.onLicenseUpdated);
         }
         catch
         {

         }
      }

      /// <summary>
      /// Localized resources.
      /// </summary>
      public LocalizedResources LocalizedResources { get; }

      protected void set(Action action, params string[] properties)
      {
         action.Invoke();
         if (this.canRaisePropertyChanged)
         {
            properties.For((name, _) => RaisePropertyChanged(name));
         }
      }

      /// <summary>
      /// If the write lock is not taken within LOCK_TIMEOUT, the action is skipped but
      /// notifications for propertyName and properties are still raised; exceptions from the action
      /// are logged and not rethrown.
      /// </summary>
      protected void setWithLock(Action action, string propertyName, params string[] properties)
      {
         if (this.locksMap[propertyName].TryEnterWriteLock(this.LOCK_TIMEOUT))
         {
            try
            {
               action();
            }
            catch (Exception ex)
            {
               logger.Error(ex, $"Error setting property '{propertyName ?? "NULL"}' with lock.");
            }
            finally
            {
               this.locksMap[propertyName].ExitWriteLock();
            }
         }
         this.checkRaisePropertyChanged(propertyName);
         this.checkRaisePropertyChanged(properties);
      }

      /// <summary>
      /// Returns default(T), such as null or 0, when the read lock times out or the action throws;
      /// readers of the same name can run together, while a writer shuts them out.
      /// </summary>
      protected T getWithLock<T>(Func<T> action, string propertyName)
      {
         T toRturn = default(T);
         if (this.locksMap[propertyName].TryEnterReadLock(this.LOCK_TIMEOUT))
         {
            try
            {
               toRturn = action.Invoke();
            }
            catch (Exception ex)
            {
               logger.Error(ex, $"Error getting property '{propertyName ?? "NULL"}' with lock.");
            }
            finally
            {
               this.locksMap[propertyName].ExitReadLock();
            }
         }
         return toRturn;
      }

      protected void checkRaisePropertyChanged(params string[] propertyNames)
      {
         if (this.canRaisePropertyChanged)
         {
            propertyNames.For((name, _) => RaisePropertyChanged(name));
         }
      }

      /// <summary>
      /// Gets the locks for the specific property.
      /// </summary>
      /// <param name="propertyName">Name of the property.</param>
      /// <returns>ReaderWriterLockSlim.</returns>
      private System.Threading.ReaderWriterLockSlim getLocks(string propertyName)
      {
         // Repeated calls with the same name return the same instance, so readers and writers of
         // one property share one lock.
         if (this.locks == null)
         {
            this.locks = new Dictionary<string, System.Threading.ReaderWriterLockSlim>();
         }
         if (!this.locks.ContainsKey(propertyName))
         {
            this.locks.Add(propertyName, new System.Threading.ReaderWriterLockSlim());
         }
         return this.locks[propertyName];
      }

      /// <summary>
      /// Fires if an other language was selected. Raises PropertyChanged of the LocalizedResources property.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
      {
         this.RaisePropertyChanged("LocalizedResources");
      }

      /// <summary>
      /// Raises a change for the name LicensingHelper so that bindings on that path re-evaluate
      /// after a license update.
      /// </summary>
      private void onLicenseUpdated(object sender, EventArgs e)
      {
         this.checkRaisePropertyChanged("LicensingHelper");
      }
   }
}
