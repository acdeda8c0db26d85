/*
 * Represents one token of a name template: either a placeholder written as {Name} or
 * {Name,format}, or a piece of literal text, along with a title for display. FromToken parses a
 * token string and picks a specialized view model for it. FullToken and ToString rebuild the token
 * text from the stored parts. The title comes from a fixed text, from a resource name looked up in
 * the current language, or from the raw token, and a language change raises Title again when a
 * resource name is in use.
 */
using Lanrilio.Extentions;
using Lanrilio.Localization;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class TokenViewModel : LocalServiceViewModelBase
    {
        protected string token;
        protected string format;
        protected string titleResourceName;
        protected string fixedTitle;
        protected bool isTextToken;
        public static readonly string TextTokenMarker = "text";

        public TokenViewModel(string token, TokenViewGroup group, bool useDefaultLocalization = false, string titleResourceName = null)
            : this(token, null, group, useDefaultLocalization, titleResourceName)
        {
        }

        /// <summary>
        /// With useDefaultLocalization, the title resource name is derived via CamelCase from
        /// titleResourceName, or from the token when that is null. Otherwise it stays null, and the
        /// title falls back to the token.
        /// </summary>
        public TokenViewModel(string token, string format, TokenViewGroup group, bool useDefaultLocalization = false, string titleResourceName = null)
        {
            this.token = token;
            this.format = format;
            this.Group = group;
            this.isTextToken = false;
            if (useDefaultLocalization)
            {
                if (titleResourceName == null) this.titleResourceName = token.CamelCase();
                else this.titleResourceName = titleResourceName.CamelCase();
            }
            LocalizedResources.AddLanguageChangedHandler(this.languageChanged);
        }

        public static TokenViewModel FromToken(string token)
        {
            // The pattern matches an opening brace, then one or more characters that are not
            // braces or commas, then a closing brace or a comma. Only the first match is used; a
            // string with no match becomes a text token.
            var viewModels = token.FindAll(@"\{[^\{\}\,]+[\},]");
            if (viewModels.Any())
            {
                string core = viewModels.First().Value;
                // Both ends of the match are cut off, so "{TimeStamp," and "{TimeStamp}" both give
                // TimeStamp.
                core = core.Substring(1, core.Length - 2);
                
                string format = string.Empty;
                if (core.StartsWith("UserData"))
                {
                    // UserData placeholders are passed on whole, with no format split off.
                    return new UserDataTokenViewModel(core);
                }
                else
                {
                    if (token.Contains(","))
                    {
                        var i = token.IndexOf(",");
                        // Example: for {TimeStamp,HH:mm} (length 17) the first comma is at 10, so
                        // the format is the 5 characters from position 11, HH:mm, which leaves out
                        // the closing brace. Without a comma the format stays empty.
                        format = token.Substring(i + 1, token.Length - i - 2);
                    }
                }

                bool isTime(string timeFormat)
                {
                    // The check is case-sensitive: H, h or m marks a time format, while M alone
                    // means month. So dd.MM.yyyy picks the date title and HH:mm the time title.
                    return timeFormat.Contains("H") || timeFormat.Contains("m") || timeFormat.Contains("h");
                }

                switch (core)
                {
                    case "CreationTimeStamp":
                        return new TimeStampTokenViewModel(core, isTime(format) ? "creationTime" : "creationDate", format);
                    case "EarliestTimeStamp":
                        return new TimeStampTokenViewModel(core, "dateEarliest", format);
                    case "LatestTimeStamp":
                        return new TimeStampTokenViewModel(core, "dateLatest", format);
                    case "TimeStamp":
                        return new TimeStampTokenViewModel(core, isTime(format) ? "time" : "date", format);
                    case "Logins":
                        return new FixedTokenViewModel(core, "login");
                    case "MaterialNames":
                        return new FixedTokenViewModel(core, "materialNameS");
                    case "SerialNumbers":
                        return new FixedTokenViewModel(core, "serialNumberS");
                    case "PassFailResult":
                        return new FixedTokenViewModel(core, "passFailResult");
                    case "TestResult":
                        return new FixedTokenViewModel(core, "testResult");
                    default:
                        // Any other name becomes a fixed token whose resource name is derived from
                        // the name via CamelCase.
                        return new FixedTokenViewModel(core, core.CamelCase());
                }
            }

            return new TextTokenViewModel(token);
        }

        public virtual string Title
        {
            get
            {
                return this.getTitle();
            }
        }

        public string TitleResourceName
        {
            get { return this.titleResourceName; }
            set
            {
                this.Set(nameof(this.TitleResourceName), ref this.titleResourceName, value);
                // TitleResourceName and FixedTitle are kept mutually exclusive, because setting
                // either one clears the other. Title is raised because it depends on both.
                this.Set(nameof(this.FixedTitle), ref this.fixedTitle, null);
                this.RaisePropertyChanged("Title");
            }
        }

        public string FixedTitle
        {
            get
            {
                return this.fixedTitle;
            }
            set
            {
                this.Set(nameof(this.TitleResourceName), ref this.titleResourceName, null);
                this.Set(nameof(this.FixedTitle), ref this.fixedTitle, value);
                this.RaisePropertyChanged("Title");
            }
        }

        public string Token
        {
            get
            {
                return this.token;
            }
        }

        public string FullToken
        {
            get
            {
                return this.getFullToken();
            }
        }

        public TokenViewGroup Group { get; protected set; }
        public override string ToString()
        {
            return this.getFullToken();
        }

        protected string getTitle()
        {
            // If exactly one of the two is set, it supplies the title. If neither is set, or both
            // are set through the protected fields, the raw token is shown.
            if (this.titleResourceName == null && this.fixedTitle != null) return this.fixedTitle;
            else if (this.titleResourceName != null && this.fixedTitle == null) return LocalizedResources.GetStringResource(this.titleResourceName);
            else return this.token;
        }

        protected string getFullToken()
        {
            // Text tokens are returned as raw text and placeholders in braces. For example, token
            // TimeStamp with format HH:mm gives {TimeStamp,HH:mm}, a null format gives
            // {TimeStamp}, and an empty format still keeps the comma.
            if (this.isTextToken)
                return this.token;
            if (this.format == null)
                return "{" + this.token + "}";
            return "{" + this.token + "," + this.format + "}";
        }

        protected void languageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Titles from FixedTitle or the raw token do not depend on the language, so only
            // resource-based titles are raised again.
            if (this.titleResourceName != null)
                this.RaisePropertyChanged("Title");
        }
    }
}
