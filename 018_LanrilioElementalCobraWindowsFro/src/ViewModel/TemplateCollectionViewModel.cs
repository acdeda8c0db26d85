/*
 * Keeps a UI-side mirror of a shared template list, wrapping each template in a TemplateViewModel
 * and replaying each of the list's CollectionChanged events on the UI thread. After construction
 * the owner supplies the list, the current selection and the template name as delegates through
 * the Bind methods, and it assigns the commands through their setters. Until then, reads that use
 * them give null or an empty name. A separate list of default templates sets the type from which a
 * unique new-template name is built. Selection, edit mode and language changes become
 * property-change and CanExecuteChanged notifications, so bindings read their values again.
 */
using System.Collections.ObjectModel;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Linq;
using System.Collections.Specialized;
using Lanrilio.Extentions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class TemplateCollectionViewModel<Ttemplate> : LocalViewModelBase where Ttemplate : NamedStorable, ILocalizedTypeName
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// These delegates are supplied by the Bind methods and stay null until bound. Each reader
        /// calls them with ?., so an unbound delegate yields null or an empty name instead of
        /// throwing.
        /// </summary>
        private Func<string> getTemplateName;

        private Func<NotifyingList<Ttemplate>> getTemplatesFunction;
        private Func<Ttemplate> getCurrentTemplateFunction;
        private Action<Ttemplate> setCurrentTemplateAction;

        private RelayCommand createNewTemplateCommand;
        private RelayCommand editTemplateCommand;
        private RelayCommand copyTemplateCommand;
        private RelayCommand deleteTemplateCommand;
        private RelayCommand cancelEditTemplateCommand;
        private RelayCommand saveTemplateCommand;

        /// <summary>
        /// This is the chosen default template, whose TypeName seeds the generated new-template
        /// name. It is null when the default list is empty.
        /// </summary>
        protected LocalizedTypeNameViewModel currentDefaultTemplateViewModel;

        private string newTemplateName;
        private bool isPrepareAddNewTemplate;
        private bool isEditingTemplate;
        private bool showOriginalName;

        /// <summary>
        /// The constructor copies the templates into view models, wraps each default template,
        /// selects the first default (null if there are none) and builds the first new-template
        /// name without notifications. Notifications are skipped because CreateNewTemplateCommand
        /// is still null at this point.
        /// </summary>
        public TemplateCollectionViewModel(NotifyingList<Ttemplate> templates, NotifyingList<Ttemplate> defaultTemplates)
        {
            this.TemplateViewModels = new ObservableCollection<TemplateViewModel<Ttemplate>>();
            this.DefaultTemplateViewModels = new ObservableCollection<LocalizedTypeNameViewModel>();
            
            // The copy and the CollectionChanged subscription run as one delegate under the list's
            // read lock. If the lock cannot be taken, the second delegate runs instead.
            templates.Lock.TryReadLockOnce(() =>
            {
                logger.Trace($"Adding '{templates?.Count.ToString() ?? "NULL"}' templates...");
                // Add viewmodels
                foreach (Ttemplate template in templates)
                {
                    this.TemplateViewModels.Add(new TemplateViewModel<Ttemplate>(template));
                }
                // Catch changes in the templates collection.
                templates.CollectionChanged += this.templates_CollectionChanged;
                logger.Trace($"Templates added.");
            }, () =>
            {
                logger.Error("Unable to acquire lock to initialize the templates collection.");
                // Even without the initial copy the handler is attached, so later changes still
                // reach TemplateViewModels, which then starts out empty.
                templates.CollectionChanged += this.templates_CollectionChanged;
            });

            // Add default templates viewmodels
            foreach (Ttemplate templ in defaultTemplates)
            {
                ILocalizedTypeName ltn = templ;
                this.DefaultTemplateViewModels.Add(new LocalizedTypeNameViewModel(ltn));
            }
            
            // Set the current default
            this.currentDefaultTemplateViewModel = this.DefaultTemplateViewModels.FirstOrDefault();

            // Generate a new template name.
            this.generateNewTemplateName(false);

            // Bind languagechage, as there are some bindings based on localized strings.
            LocalizedResources.AddLanguageChangedHandler(this.languagChanged);
        }

        public ObservableCollection<TemplateViewModel<Ttemplate>> TemplateViewModels { get; }

        public TemplateViewModel<Ttemplate> CurrentTemplateViewModel
        {
            get
            {
                // The selection is read from the owner's delegate on every get. If there is no
                // selection or no bound delegate, the result is null.
                Ttemplate currentTemplate = this.getCurrentTemplateFunction?.Invoke();
                if (currentTemplate == null)
                    return null;

                // The view model is matched by comparing templates with ==. If no view model wraps
                // the current template, the result is null.
                return TemplateViewModels.FirstOrDefault(viewModel => viewModel.Template == currentTemplate);
            }
            set
            {
                Ttemplate templateSelected = value?.Template;

                var templates = this.getTemplatesFunction?.Invoke();
                if (templates == null)
                    return;

                // The chosen template is looked up in the bound list under a read lock, so only a
                // template still in the list becomes current. A null value, a template no longer
                // in the list or a failed lock leaves the owner's selection unchanged.
                Ttemplate newSelectedTemplate = templates.Lock.TryReadLockOnce(() =>
                {
                    return templates.FirstOrDefault(template => template == templateSelected);
                }, () =>
                {
                    logger.Error($"Unable to acquire lock to get the selected template in the template collection.");
                    return default(Ttemplate);
                });

                if (newSelectedTemplate != null)
                    this.setCurrentTemplateAction?.Invoke(newSelectedTemplate);

                // The edit, copy and delete commands are assigned by the owner and may still be
                // null, which is why ?. is used. Raising CanExecuteChanged makes them query
                // CanExecute against the new selection.
                this.EditTemplateCommand?.RaiseCanExecuteChanged();
                this.CopyTemplateCommand?.RaiseCanExecuteChanged();
                this.DeleteTemplateCommand?.RaiseCanExecuteChanged();
                // This is raised even when nothing was applied, so the binding reads the getter
                // again and shows the owner's actual selection.
                this.RaisePropertyChanged("CurrentTemplateViewModel");
            }
        }

        public LocalizedTypeNameViewModel CurrentDefaultTemplateViewModel
        {
            get { return this.currentDefaultTemplateViewModel; }

            set
            {
                this.currentDefaultTemplateViewModel = value;
                // A different default type changes the base of the generated name, so the name is
                // rebuilt and published again.
                this.generateNewTemplateName();

                this.RaisePropertyChanged("CurrentDefaultTemplateViewModel");
            }

        }

        public ObservableCollection<LocalizedTypeNameViewModel> DefaultTemplateViewModels { get; protected set; }

        /// <summary>
        /// Returns the name of the template previously bound by BindTemplateName.
        /// </summary>
        public string TemplateName
        {
            get
            {
                // Example: while editing with ShowOriginalName on, a bound name B and a current
                // template named A give "B (previously A)", with the localized word for
                // previously. If the names are equal, the current name is blank, or either flag is
                // off, the bound name is returned unchanged.
                var templateName = this.getTemplateName?.Invoke() ?? string.Empty;
                if (this.IsEditingTemplate && this.ShowOriginalName)
                {
                    if (!string.IsNullOrWhiteSpace(this.CurrentTemplateViewModel?.Name) && !templateName.Equals(this.CurrentTemplateViewModel.Name))
                        return templateName + " (" + LocalizedResources.GetStringResource("previously") + " " + this.CurrentTemplateViewModel.Name + ")";
                }
                else
                {
                    return templateName;
                }
                return templateName;
            }
        }

        public string NewTemplateName
        {
            get { return this.newTemplateName; }
            set
            {
                this.newTemplateName = value;
                this.RaisePropertyChanged("NewTemplateName");
                // CreateNewTemplateCommand must be assigned before this setter runs.
                this.CreateNewTemplateCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A function to get the selected template name.
        /// </summary>
        public void BindTemplateName(Func<string> templatNameFunction)
        {
            // Raising TemplateName makes bindings read the name through the new delegate right
            // away.
            this.getTemplateName = templatNameFunction;
            this.RaisePropertyChanged("TemplateName");
        }

        /// <summary>
        /// A function to get the templates.
        /// </summary>
        public void BindTemplates(Func<NotifyingList<Ttemplate>> getTemplatesFunction)
        {
            this.getTemplatesFunction = getTemplatesFunction;    
        }

        /// <summary>
        /// Functions to get the current selected template and to notify when it has changed in this model.
        /// </summary>
        public void BindCurrentTemplate(Func<Ttemplate> getCurrentTemplateFunction, Action<Ttemplate> setCurrentTemplateAction)
        {
            this.getCurrentTemplateFunction = getCurrentTemplateFunction;
            this.setCurrentTemplateAction = setCurrentTemplateAction;
            // TemplateName is raised because its edit-mode form compares the name against the
            // current template's name.
            this.RaisePropertyChanged("TemplateName");
        }

        /// <summary>
        /// Force an update of the template name in this model and all bindings.
        /// </summary>
        public void UpdateTemplateName()
        {
            this.RaisePropertyChanged("TemplateName");
        }

        /// <summary>
        /// For one-way bindings, a funtion to notify when the current selected template has been changed a level above (in the view).
        /// </summary>
        public void UpdateCurrentTemplate()
        {
            this.RaisePropertyChanged("CurrentTemplateViewModel");
            this.generateNewTemplateName();
        }

        public void UpdateDefaultTemplates(NotifyingList<Ttemplate> defaultTemplates)
        {
            // The whole rebuild runs on the UI thread because DefaultTemplateViewModels is bound.
            // Going through the CurrentDefaultTemplateViewModel setter rebuilds the new-template
            // name and notifies bindings. With an empty list the current default becomes null.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.DefaultTemplateViewModels.Clear();
                foreach (var template in defaultTemplates)
                {
                    this.DefaultTemplateViewModels.Add(new LocalizedTypeNameViewModel(template));
                }
                this.CurrentDefaultTemplateViewModel = this.DefaultTemplateViewModels.FirstOrDefault();
            });
        }

        public bool IsPrepareAddNewTemplate
        {
            get { return this.isPrepareAddNewTemplate; }
            set
            {
                // The name is rebuilt before the flag changes, so the add form opens with a name
                // that is unique among the current templates. CreateNewTemplateCommand must
                // already be assigned.
                generateNewTemplateName();
                this.Set(nameof(this.IsPrepareAddNewTemplate), ref this.isPrepareAddNewTemplate, value);
                this.CreateNewTemplateCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEditingTemplate
        {
            get { return this.isEditingTemplate; }
            set
            {
                this.Set(nameof(this.IsEditingTemplate), ref this.isEditingTemplate, value);
                // The text of TemplateName depends on this flag, so TemplateName is raised after
                // every set.
                this.RaisePropertyChanged("TemplateName");
            }
        }

        public bool ShowOriginalName
        {
            get { return this.showOriginalName; }
            set
            {
                this.Set(nameof(this.ShowOriginalName), ref this.showOriginalName, value);
                this.RaisePropertyChanged("TemplateName");
            }
        }

        /// <summary>
        /// The owner creates and assigns the commands. This class only raises their
        /// CanExecuteChanged and the matching property change when one is replaced.
        /// </summary>
        public RelayCommand CreateNewTemplateCommand
        {
            get
            {
                return this.createNewTemplateCommand;
            }
            set
            {
                this.createNewTemplateCommand = value;
                this.RaisePropertyChanged("CreateNewTemplateCommand");
            }
        }

        public RelayCommand CopyTemplateCommand
        {
            get
            {
                return this.copyTemplateCommand;
            }
            set
            {
                this.copyTemplateCommand = value;
                this.RaisePropertyChanged("CopyTemplateCommand");
            }
        }


        public RelayCommand DeleteTemplateCommand
        {
            get
            {
                return this.deleteTemplateCommand;
            }
            set
            {
                this.deleteTemplateCommand = value;
                this.RaisePropertyChanged("DeleteTemplateCommand");
            }
        }

        public RelayCommand EditTemplateCommand
        {
            get
            {
                return this.editTemplateCommand;
            }
            set
            {
                this.editTemplateCommand = value;
                this.RaisePropertyChanged("EditTemplateCommand");
            }
        }

        public RelayCommand CancelEditTemplateCommand
        {
            get
            {
                return this.cancelEditTemplateCommand;
            }
            set
            {
                this.cancelEditTemplateCommand = value;
                this.RaisePropertyChanged("CancelEditTemplateCommand");
            }
        }

        public RelayCommand SaveTemplateCommand
        {
            get
            {
                return this.saveTemplateCommand;
            }
            set
            {
                this.saveTemplateCommand = value;
                this.RaisePropertyChanged("SaveTemplateCommand");
            }
        }

        private void generateNewTemplateName(bool raiseChanged = true)
        {
            // Without a current default, the type part passed to the resource is the text NULL.
            var typeName = this.currentDefaultTemplateViewModel?.TypeName ?? "NULL";
            var newTemp = LocalizedResources.GetStringResource("newTemplate", typeName);
            var baseName = newTemp;
            int i = 0;
            // Example: with templates named N and "N (2)" already present, where N is the
            // localized base name, the loop yields "N (2)" and then "N (3)". The first clash jumps
            // i from 0 to 2, and later clashes pre-increment it. string.Equals compares ordinally
            // and is case-sensitive.
            while (this.TemplateViewModels.Where(viewModel => viewModel.Name.Equals(newTemp)).Any())
            {
                newTemp = string.Format("{0} ({1})", baseName, i > 0 ? ++i : i += 2);
            }
            this.newTemplateName = newTemp;

            // Both notifications are sent to the UI thread, and run inline when already on it. The
            // second one needs CreateNewTemplateCommand to be assigned.
            if (raiseChanged)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    this.RaisePropertyChanged("NewTemplateName");
                });
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    this.CreateNewTemplateCommand.RaiseCanExecuteChanged();
                });
            }
        }

        private void languagChanged(object sender, LanguageChangedEventArgs e)
        {
            // Only the edit-mode form of TemplateName holds localized text (the word for
            // previously), so it is raised again only while editing.
            if (this.IsEditingTemplate)
                this.RaisePropertyChanged("TemplateName");
        }

        private void templates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            logger.Trace($"Templates collection changed.");
            // Each branch handles only the first item of NewItems or OldItems, so a change that
            // carries several items adds, removes or replaces one view model.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    logger.Trace($"Template '{((NamedStorable)e.NewItems[0])?.Name ?? "NULL"}' was added.");
                    // Get new viewmodel
                    var newViewModel = new TemplateViewModel<Ttemplate>((Ttemplate)e.NewItems[0]);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The index is capped at the current count. If the list reports
                        // NewStartingIndex 5 while only 3 view models exist, the new one is
                        // appended at position 3.
                        this.TemplateViewModels.Insert(Math.Min(e.NewStartingIndex, this.TemplateViewModels.Count), newViewModel);
                        this.RaisePropertyChanged("CurrentTemplateViewModel");
                    });
                    break;
                case NotifyCollectionChangedAction.Remove:
                    logger.Trace($"Template '{((NamedStorable)e.OldItems[0])?.Name ?? "NULL"}' was removed.");

                    // Get the viewmodel to remove
                    var toRemoveViewModel = this.TemplateViewModels.FirstOrDefault(viewModel => viewModel.Template == (Ttemplate)e.OldItems[0]);
                    if (toRemoveViewModel != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            this.TemplateViewModels.Remove(toRemoveViewModel);
                            this.RaisePropertyChanged("CurrentTemplateViewModel");
                        });
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    logger.Trace($"Template '{((NamedStorable)e.OldItems[0])?.Name ?? "NULL"}' was replaced.");
                    // Replace the template in the viewmodel as we want to work on the same template as declared above. Just update the data.
                    var toUpdateViewModel = this.TemplateViewModels.FirstOrDefault(vm => vm.Template == (Ttemplate)e.OldItems[0]);
                    if (toUpdateViewModel != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // The existing view model is kept and only its Template is swapped.
                            // Anything bound to that view model, such as the current selection,
                            // keeps pointing at it.
                            toUpdateViewModel.Template = (Ttemplate)e.NewItems[0];
                        });
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    logger.Trace("Templates were reset.");
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // A reset clears every view model; nothing is read again from the list
                        // here.
                        this.TemplateViewModels.Clear();
                        this.RaisePropertyChanged("CurrentTemplateViewModel");
                    });
                    break;
            }

            // This runs on the raising thread after every event, including actions no branch
            // handles. DeleteTemplateCommand must be assigned before the list first changes.
            this.DeleteTemplateCommand.RaiseCanExecuteChanged();
        }
    }
}
