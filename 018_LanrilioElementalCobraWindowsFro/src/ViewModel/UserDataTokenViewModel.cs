/*
 * Edits a token whose text is "UserData" followed by a name, and offers the known user data IDs as
 * choices for that name. The token text lives in the base class; Name strips or adds the prefix.
 * The ID list is re-announced whenever the service communicator reports a change.
 */
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class UserDataTokenViewModel : TokenViewModel
    {
        public string Name
        {
            // Substring(8) removes the 8-character prefix the setter adds: "UserDataCity" gives
            // "City"; a token shorter than 8 characters throws.
            get { return token.Substring(8); }
            set
            {
                set(() => token = ("UserData" + value), nameof(Token), nameof(Name));

                RaisePropertyChanged(nameof(Name));
            }
        }

        public IEnumerable<string> UserDataIds
        {
            get
            {
                // Sorted by lowercase form, so "b", "A", "c" become A, b, c; the current Name is
                // then appended after them when missing.
                var ids = mainModel.UserDataIds.OrderBy((s) => s.ToLower()).ToList();

                if (ids.None((s) => s == Name))
                {
                    ids.Add(Name);
                }

                return ids;
            }
        }

        public UserDataTokenViewModel(string text) : base(text, TokenViewGroup.USER_FIELD)
        {
            serviceCommunicator.UserDataIdsChanged += serviceCommunicator_UserDataIdsChanged;
        }

        /// <summary>
        /// The finalizer detaches the handler and swallows any exception from doing so.
        /// </summary>
        ~UserDataTokenViewModel()
        {
            try
            {
                serviceCommunicator.UserDataIdsChanged -= serviceCommunicator_UserDataIdsChanged;
            }
            catch { }
        }

        private void serviceCommunicator_UserDataIdsChanged(object sender, StringArrayOperationEventArgs e)
        {
            RaisePropertyChanged(nameof(UserDataIds));
        }
    }
}
