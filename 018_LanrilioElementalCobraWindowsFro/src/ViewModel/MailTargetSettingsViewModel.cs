using System;
using System.Windows.Media;

using Lanrilio.Localization;
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Target = Lanrilio.Elemental.Cobra.Automation.Targets.Target.Mail;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
   /// <summary>
   /// ViewModel for the user control MailTargetSettings.
   /// </summary>
   internal class MailTargetSettingsViewModel : TargetSettingsViewModelBase
   {
      private Target target;

      /// <summary>
      /// The default target has one empty receiver.
      /// </summary>
      public MailTargetSettingsViewModel() : this(new Target(new string[] { string.Empty }))
      {
      }

      public MailTargetSettingsViewModel(Target mailTarget)
      {
         this.target = mailTarget;
         // The subject editor is single-line text and the attachment editor uses file-name rules.
         // The templates are copied in before the TokenTextChanged handlers are attached, so the
         // initial values do not call onTargetSettingsChanged.
         this.SubjectTokenEditorViewModel = new TokenEditorViewModel(TokenEditorModes.SINGLE_LINE_TEXT);
         this.AttachmentFileNameTokenEditorViewModel = new TokenEditorViewModel(TokenEditorModes.FILE_NAME);
         this.SubjectTokenEditorViewModel.TokenText = mailTarget.SubjectTemplate;
         this.AttachmentFileNameTokenEditorViewModel.TokenText = mailTarget.AttachmentTemplate;
         this.SubjectTokenEditorViewModel.TokenTextChanged += this.subjectTokenEditorViewModel_TokenTextChanged;
         this.AttachmentFileNameTokenEditorViewModel.TokenTextChanged += this.attachmentFileNameTokenEditorViewModel_TokenTextChanged;
      }

      /// <summary>
      /// Gets a value which indicates whether this object is lisenced to use with the current license.
      /// </summary>
      public override bool IsLicensed
      {
         get
         {
            return true; // Mail is allways available.
         }
      }

      /// <summary>
      /// Gets or sets the target that is associated with this settings tile.
      /// </summary>
      public override Automation.Targets.Target Target
      {
         get
         {
            return this.target;
         }
         set
         {
            // A target that is not a mail target is ignored. On a swap, the token editors are
            // refilled and the dependent properties are notified, and onTargetSettingsChanged is
            // not called.
            if (value is Target mailTarget)
            {
               this.target = mailTarget;
               this.SubjectTokenEditorViewModel.TokenText = this.target.SubjectTemplate;
               this.AttachmentFileNameTokenEditorViewModel.TokenText = this.target.AttachmentTemplate;
               this.RaisePropertyChanged(nameof(this.Receivers));
               this.RaisePropertyChanged(nameof(this.Content));
               this.RaisePropertyChanged(nameof(this.SubjectTokenEditorViewModel));
               this.RaisePropertyChanged(nameof(this.AttachmentFileNameTokenEditorViewModel));
            }
         }
      }

      /// <summary>
      /// Gets the description of the target.
      /// </summary>
      public override string Description
      {
         get
         {
            return this.LocalizedResources.GetStringResource("MailTarget");
         }
      }

      /// <summary>
      /// Gets the icon of the target.
      /// </summary>
      public override ImageSource Icon
      {
         get
         {
            return this.LocalizedResources.GetResource<ImageSource>("mailTargetImg");
         }
      }

      /// <summary>
      /// Gets or sets the TokenEditorViewModel of the token editor for the SMTP subject token.
      /// </summary>
      public TokenEditorViewModel SubjectTokenEditorViewModel { get; set; }

      /// <summary>
      /// Gets or sets the TokenEditorViewModel of the token editor for the attachmentFilename.
      /// </summary>
      public TokenEditorViewModel AttachmentFileNameTokenEditorViewModel { get; set; }

      /// <summary>
      /// Gets or sets the receivers of the mail.
      /// </summary>
      public string Receivers
      {
         get
         {
            // Receivers are shown joined by "; ", for example ["a@x", "b@y"] becomes "a@x; b@y".
            return string.Join("; ", this.target.Receivers);
         }
         set
         {
            // All spaces are removed before splitting on ';', so "a@x; b@y" becomes ["a@x",
            // "b@y"]. A trailing ';' leaves an empty entry, and null gives an empty array.
            this.set(() => this.target.Receivers = value?.Replace(" ", "").Split(';') ?? new string[0], nameof(this.Receivers));
            this.onTargetSettingsChanged();
         }
      }

      /// <summary>
      /// Gets or sets the content of the mail.
      /// </summary>
      public string Content
      {
         get
         {
            return this.target.ContentTemplate;
         }
         set
         {
            // Null is stored as an empty string.
            this.target.ContentTemplate = value ?? string.Empty;
            this.RaisePropertyChanged(nameof(this.Content));
            this.onTargetSettingsChanged();
         }
      }

      /// <summary>
      /// Subject token editor: Triggered if token text changed. Sets property Subject accordingly.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void subjectTokenEditorViewModel_TokenTextChanged(object sender, TextChangedEventArgs e)
      {
         // Token editor changes are written straight to the target, without a PropertyChanged on
         // this view-model.
         this.target.SubjectTemplate = e.NewValue;
         this.onTargetSettingsChanged();
      }

      /// <summary>
      /// Attachment filename token editor: Triggered if token text changed. Sets property AttachmentFileNameTemplate accordingly.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void attachmentFileNameTokenEditorViewModel_TokenTextChanged(object sender, TextChangedEventArgs e)
      {
         this.target.AttachmentTemplate = e.NewValue;
         this.onTargetSettingsChanged();
      }
   }
}
